using System.Collections;
using Infragistics.Win.UltraWinGrid;
using MimeRia.Infrastructure.bribeLioSharedServices.UOM;

namespace MimeRia.Infrastructure.Library
{
    /// <summary>
    /// This class is used to compare the Length Column
    /// </summary>
    public class LengthColumnComparer : IComparer
    {
        /// <summary>
        /// This method sorts the Length column
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            string val1 = ((UltraGridCell)x).Text;
            string val2 = ((UltraGridCell)y).Text;
            double inches1 = convertStringToDouble(val1);
            double inches2 = convertStringToDouble(val2);
            return inches1.CompareTo(inches2);
        }
        /// <summary>
        /// Convert String to Double.
        /// </summary>
        /// <param name="input">Input String</param>
        /// <returns>Return Value</returns>
        private static double convertStringToDouble(string input)
        {
            // The foot-inch text is converted to inches, and the result must parse as a double or
            // the sort throws.
            return System.Convert.ToDouble(StringDimenConvert.GetInstance().ParseFootInchSixTeenthsToInches_FromPMD(input, ""));
        }
    }
}
