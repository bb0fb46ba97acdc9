using System;
using System.Collections.Generic;

namespace MimeRia.Infrastructure.bribeLioSharedServices.Common
{
    /// <summary>A list of strings that counts its repeats.</summary>
    public class AdvancedList : List<string>
    {
        public static AdvancedList ConvertToAdvancedList(string[] items)
        {
            AdvancedList list = new AdvancedList();
            list.AddRange(items);
            return list;
        }

        /// <summary>How many items equal the text, ignoring case.</summary>
        public int GetCount(string item)
        {
            return FindAll(delegate(string i) { return string.Equals(i, item, StringComparison.OrdinalIgnoreCase); }).Count;
        }
    }
}
