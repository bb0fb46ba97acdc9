/*
 * Four severity levels valued zero to three, with Suppress as zero.
 */
namespace MimeRia.Infrastructure.Library
{
  public enum SeverityLevel
  {
    Suppress = 0,
    Information = 0x1,
    Fatal = 0x2,
    Critical = 0x3
  }
}
