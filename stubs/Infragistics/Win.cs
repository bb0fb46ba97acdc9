// Stand-in for Infragistics.Win and Infragistics.Win.Layout of the Infragistics controls library:
// the base control, appearances, value lists and the enums this program sets, written from its
// callers. Layout types only hold the values set on them.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Base of the controls.</summary>
    public class UltraControlBase : Control
    {
    }

    /// <summary>Colours of a part of a control.</summary>
    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
    }

    public enum UIElementBorderStyle
    {
        Default,
        Solid
    }

    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>A list of values a cell offers.</summary>
    public interface IValueList
    {
    }

    /// <summary>A value with the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }

        /// <summary>The object the item stands for (its data value).</summary>
        public object ListObject
        {
            get { return DataValue; }
        }
    }

    public class ValueListItemsCollection : Collection<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
    }

    public class ValueList : IValueList
    {
        public ValueList()
        {
            ValueListItems = new ValueListItemsCollection();
        }

        public ValueListItemsCollection ValueListItems { get; private set; }
    }
}

namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowSpanSizing
    {
        Default,
        AllowAll
    }
}
