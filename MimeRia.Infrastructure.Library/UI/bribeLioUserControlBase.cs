using System.Windows.Forms;

namespace MimeRia.Infrastructure.Library.UI
{
    /// <summary>Base of the library's smart part views.</summary>
    public class bribeLioUserControlBase : UserControl
    {
    }
}
