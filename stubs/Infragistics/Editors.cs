// Stand-in for Infragistics.Win.UltraWinEditors of the Infragistics controls library: the text,
// combo and check editors this program uses, written from its callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A button shown at the side of an editor.</summary>
    public class DropDownEditorButton
    {
        public string Text { get; set; }
    }

    /// <summary>A text editor: a text box hosted in the control, with side buttons.</summary>
    public class UltraTextEditor : UltraControlBase, ISupportInitialize
    {
        private readonly TextBox textBox = new TextBox();

        public UltraTextEditor()
        {
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            ButtonsRight = new Collection<DropDownEditorButton>();
        }

        public Collection<DropDownEditorButton> ButtonsRight { get; private set; }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A combo editor holding items; SelectedIndex is -1 when nothing is selected.</summary>
    public class UltraComboEditor : UltraControlBase
    {
        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection();
            SelectedIndex = -1;
        }

        public ValueListItemsCollection Items { get; private set; }
        public int SelectedIndex { get; set; }

        /// <summary>Index of the first item whose text starts with the given text (any case), or -1.</summary>
        public int FindString(string text)
        {
            for (int i = 0; text != null && i < Items.Count; i++)
            {
                if (Items[i].DisplayText != null && Items[i].DisplayText.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }
    }

    /// <summary>A check editor; CheckedValue reads and writes Checked ("true" in any case checks it).</summary>
    public class UltraCheckEditor : UltraControlBase
    {
        public bool Checked { get; set; }

        public object CheckedValue
        {
            get { return Checked; }
            set
            {
                bool isChecked;
                Checked = bool.TryParse(Convert.ToString(value), out isChecked) && isChecked;
            }
        }
    }
}
