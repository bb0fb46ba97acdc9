namespace MimeRia.Infrastructure.Library.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        /// <summary>
        /// The manager for this assembly's Properties.Resources.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MimeRia.Infrastructure.Library.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture for the lookups; null means the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap ERROR
        {
            get { return (Bitmap)ResourceManager.GetObject("ERROR", Culture); }
        }

        internal static Bitmap INFORMATION
        {
            get { return (Bitmap)ResourceManager.GetObject("INFORMATION", Culture); }
        }

        internal static Bitmap exclam
        {
            get { return (Bitmap)ResourceManager.GetObject("exclam", Culture); }
        }
    }
}
