/*
 * Declares a parameterless delegate type that returns nothing.
 */
namespace MimeRia.Infrastructure.Library.Helper
{
  public delegate void delegateValidateUserResponse();
}
