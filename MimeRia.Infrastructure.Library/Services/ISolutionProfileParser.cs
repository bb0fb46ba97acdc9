/*
 * Contract that turns an XML string into an array of CompositeUI module info.
 */
using Microsoft.Practices.CompositeUI.Configuration;

namespace MimeRia.Infrastructure.Library.Services
{
  public interface ISolutionProfileParser
  {
    IModuleInfo[] Parse(string xml);
  }
}
