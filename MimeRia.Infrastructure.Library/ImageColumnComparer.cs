/*
 * Sorts grid cells by the Text of the "State" cell in each cell's own row, using culture-sensitive
 * string comparison rather than the cell's own value.
 */
using System.Collections.Generic;
using System.Collections;
using Infragistics.Win.UltraWinGrid;


namespace MimeRia.Infrastructure.Library
{
    public class ImageColumnComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Both arguments must be UltraGridCell instances, and anything else throws
            // InvalidCastException here.
            UltraGridCell cell1 = (UltraGridCell)x;
            UltraGridCell cell2 = (UltraGridCell)y;
            return (string.Compare(cell1.Row.Cells["State"].Text, cell2.Row.Cells["State"].Text));
        }
    }
}
