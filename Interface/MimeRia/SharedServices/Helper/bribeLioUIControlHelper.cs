using System;
using Infragistics.Win;

namespace MimeRia.Infrastructure.bribeLioSharedServices.Helper
{
    /// <summary>Fills Infragistics controls.</summary>
    public static class bribeLioUIControlHelper
    {
        /// <summary>A value list with an item per value of the enum, shown by its name.</summary>
        public static ValueList GetValueListForEnum(Type enumType)
        {
            ValueList valueList = new ValueList();
            foreach (object value in Enum.GetValues(enumType))
                valueList.ValueListItems.Add(value, value.ToString());
            return valueList;
        }
    }
}
