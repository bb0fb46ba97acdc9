using System.IO;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Utility;


namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Reads the module catalog XML from a file. The default relative name resolves against the
    /// current working directory.
    /// </summary>
    public class ProfileCatalogModuleInfoStore : IModuleInfoStore
    {
        string _catalogFilePath;

        /// <summary>
        /// Default constructor for the ProfileCatalogModuleInfoStore.
        /// </summary>
        public ProfileCatalogModuleInfoStore()
        {
            _catalogFilePath = "ProfileCatalog.xml";
        }

        /// <summary>
        /// Provides the path for the module member catalog such as c:\myapp\modules.xml.
        /// </summary>
        public string CatalogFilePath
        {
            get { return _catalogFilePath; }
            set
            {
                // A null or empty path is rejected, so the stored path is never empty.
                Guard.ArgumentNotNullOrEmptyString(value, "Catalog File Path");
                _catalogFilePath = value;
            }
        }

        #region IModuleInfoStore Members

        /// <summary>
        /// Returns an string with XML information from the catalog storage.
        /// </summary>
        public string GetModuleListXml()
        {
            // Any read error, such as a missing file or denied access, returns null instead of
            // throwing.
            try
            {
                return File.ReadAllText(_catalogFilePath);
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
