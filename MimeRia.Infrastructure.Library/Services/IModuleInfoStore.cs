namespace MimeRia.Infrastructure.Library.Services
{
  /// <summary>
  /// Source of the module list used to load modules.
  /// </summary>
  public interface IModuleInfoStore
  {
    /// <summary>
    /// Returns a XMLstring of all the modules solution files.
    /// </summary>
    string GetModuleListXml();
  }
}
