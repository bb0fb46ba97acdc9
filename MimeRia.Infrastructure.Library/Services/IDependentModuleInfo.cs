/*
 * Extends CompositeUI module info with a name and a list of dependency strings.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Configuration;

namespace MimeRia.Infrastructure.Library.Services
{
  public interface IDependentModuleInfo : IModuleInfo
  {
    IList<string> Dependencies
    {
      get;
    }
    string Name
    {
      get;
    }
  }
}
