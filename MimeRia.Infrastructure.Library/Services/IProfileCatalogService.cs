/*
 * Contract with a settable Url and a method returning a catalog string for a set of roles.
 */
namespace MimeRia.Infrastructure.Library.Services
{
  public interface IProfileCatalogService
  {
    string Url { get; set; }
    string GetProfileCatalog(string[] roles);
  }
}
