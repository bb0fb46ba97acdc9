// Stand-in for Infragistics.Win.UltraWinGrid of the Infragistics controls library, written from
// this program's callers. The grid is a control holding its data source and its designer layout
// (bands and columns by key); it draws nothing and raises its events from no code of its own.
// Rows and cells are made by callers: a cell of a bound column reads the row's list object, and
// a value set on a cell is written back to it by the row's Update().
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    public enum SortIndicator
    {
        None,
        Ascending
    }

    public enum LabelPosition
    {
        Default,
        None,
        Top
    }

    public enum HeaderPlacement
    {
        Default,
        FixedOnTop
    }

    public enum Activation
    {
        AllowEdit,
        NoEdit
    }

    public enum AutoFitStyle
    {
        None,
        ExtendLastColumn
    }

    public enum LoadStyle
    {
        Default,
        LoadOnDemand
    }

    public enum AllowAddNew
    {
        Default,
        No
    }

    public enum GroupByRowInitialExpansionState
    {
        Default,
        Expanded
    }

    public enum ScrollBounds
    {
        Default,
        ScrollToLastItem
    }

    public enum ScrollStyle
    {
        Default,
        Immediate
    }

    public enum ViewStyleBand
    {
        Default,
        OutlookGroupBy
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>The grid: a control holding DataSource and DisplayLayout.</summary>
    public class UltraGrid : UltraControlBase, ISupportInitialize
    {
        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout();
        }

        public object DataSource { get; set; }
        public UltraGridLayout DisplayLayout { get; private set; }

#pragma warning disable 0067 // raised by tests (through reflection), as the stand-in has no UI
        public event InitializeRowEventHandler InitializeRow;
        public event CancelableCellEventHandler BeforeCellListDropDown;
        public event CellEventHandler CellListSelect;
        public event CellEventHandler AfterCellListCloseUp;
#pragma warning restore 0067

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Settings shared by the layout and a band.</summary>
    public class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public HeaderPlacement HeaderPlacement { get; set; }
        public Appearance RowAppearance { get; set; }
        public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing { get; set; }
    }

    public class GroupByBox
    {
        public UIElementBorderStyle BandLabelBorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>The grid's layout: its bands and display settings, and its rows.</summary>
    public class UltraGridLayout
    {
        public UltraGridLayout()
        {
            Bands = new BandsCollection();
            GroupByBox = new GroupByBox();
            Override = new UltraGridOverride();
            Rows = new RowsCollection();
        }

        public BandsCollection Bands { get; private set; }

        /// <summary>The designer adds bands through this; it is the Bands collection.</summary>
        public BandsCollection BandsSerializer
        {
            get { return Bands; }
        }

        public GroupByBox GroupByBox { get; private set; }
        public UltraGridOverride Override { get; private set; }
        public RowsCollection Rows { get; private set; }
        public Appearance Appearance { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int InterBandSpacing { get; set; }
        public LoadStyle LoadStyle { get; set; }
        public int MaxBandDepth { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class BandsCollection : KeyedCollection<string, UltraGridBand>
    {
        protected override string GetKeyForItem(UltraGridBand item)
        {
            return item.Key;
        }
    }

    /// <summary>A level of the data (a list, or a list property of the parent band's objects).</summary>
    public class UltraGridBand
    {
        /// <summary>
        /// The parentIndex argument is not kept, so a band here knows no parent band, unlike
        /// Infragistics, whose band takes its parent from it.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection();
            Override = new UltraGridOverride();
        }

        public string Key { get; private set; }
        public ColumnsCollection Columns { get; private set; }
        public UltraGridOverride Override { get; private set; }
        public int IndentationGroupByRow { get; set; }
        public int IndentationGroupByRowExpansionIndicator { get; set; }
        public LabelPosition RowLayoutLabelPosition { get; set; }
        public bool UseRowLayout { get; set; }
        public bool Hidden { get; set; }
    }

    public class ColumnsCollection : KeyedCollection<string, UltraGridColumn>
    {
        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns)
                Add(column);
        }

        protected override string GetKeyForItem(UltraGridColumn item)
        {
            return item.Key;
        }
    }

    public class ColumnHeader
    {
        public int VisiblePosition { get; set; }
        public string Caption { get; set; }
    }

    public class RowLayoutColumnInfo
    {
        public Size ActualCellSize { get; set; }
        public Size ActualLabelSize { get; set; }
        public Size PreferredCellSize { get; set; }
        public Size PreferredLabelSize { get; set; }
        public LabelPosition LabelPosition { get; set; }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    /// <summary>A column; its key names the bound property, or no property for an unbound column.</summary>
    public class UltraGridColumn
    {
        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader();
            RowLayoutColumnInfo = new RowLayoutColumnInfo();
        }

        /// <summary>The designer's unbound-column form; only the key is kept.</summary>
        public UltraGridColumn(string key, int index)
            : this(key)
        {
        }

        /// <summary>The designer's sorted-column form; only the key is kept.</summary>
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden)
            : this(key)
        {
        }

        public string Key { get; private set; }
        public ColumnHeader Header { get; private set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; private set; }
        /// <summary>
        /// A column made with the designer's sorted-column form still starts visible here even when
        /// that form passes hidden as true, because the constructor drops the argument; in
        /// Infragistics it sets Hidden.
        /// </summary>
        public bool Hidden { get; set; }
        public Activation CellActivation { get; set; }
        public IValueList ValueList { get; set; }
    }

    public class RowsCollection : Collection<UltraGridRow>
    {
        public void ExpandAll(bool recursive)
        {
            // Only the top-level rows get Expanded set and recursive is ignored, whereas
            // Infragistics also expands the child rows when recursive is true.
            foreach (UltraGridRow row in this)
                row.Expanded = true;
        }
    }

    public class CellsCollection : KeyedCollection<string, UltraGridCell>
    {
        protected override string GetKeyForItem(UltraGridCell item)
        {
            return item.Column.Key;
        }
    }

    /// <summary>A row of a band showing a list object, with a cell per column of the band.</summary>
    public class UltraGridRow
    {
        public UltraGridRow(UltraGridBand band, object listObject)
        {
            Band = band;
            ListObject = listObject;
            Cells = new CellsCollection();
            // Cells exist only for the columns the band had when the row was built, so a column
            // added later has no cell and looking it up by key throws KeyNotFoundException; in
            // Infragistics every column of the band has a cell.
            foreach (UltraGridColumn column in band.Columns)
                Cells.Add(new UltraGridCell(this, column));
        }

        public UltraGridBand Band { get; private set; }
        public object ListObject { get; private set; }
        public CellsCollection Cells { get; private set; }
        public bool Expanded { get; set; }

        /// <summary>Writes the values set on bound cells to the list object.</summary>
        public void Update()
        {
            foreach (UltraGridCell cell in Cells)
                cell.Commit();
        }
    }

    public class UltraGridCell
    {
        private object value;
        private bool changed;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }

        /// <summary>The value set on the cell, else the bound property's value.</summary>
        public object Value
        {
            get
            {
                PropertyInfo property = BoundProperty;
                return changed || property == null ? value : property.GetValue(Row.ListObject, null);
            }
            set
            {
                this.value = value;
                changed = true;
            }
        }

        public string Text
        {
            // This is plain ToString of the value, with none of the value-list display text or
            // formatting that Infragistics applies to a cell's Text.
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        private PropertyInfo BoundProperty
        {
            // The property is found by reflection on the list object's runtime type, using the
            // column key, whereas Infragistics reads bound values through the data source's
            // property descriptors.
            get { return Row.ListObject == null ? null : Row.ListObject.GetType().GetProperty(Column.Key); }
        }

        internal void Commit()
        {
            PropertyInfo property = BoundProperty;
            if (changed && property != null && property.CanWrite)
            {
                property.SetValue(Row.ListObject, value, null);
                changed = false;
            }
        }
    }

    /// <summary>A row heading the rows grouped under one value of a column.</summary>
    public class UltraGridGroupByRow
    {
        public UltraGridGroupByRow(UltraGridColumn column, object value)
        {
            Column = column;
            Value = value;
            Rows = new RowsCollection();
        }

        public UltraGridColumn Column { get; private set; }
        public object Value { get; private set; }
        public RowsCollection Rows { get; private set; }
        public string Description { get; set; }
    }

    public class CellEventArgs : System.EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; private set; }
    }

    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; private set; }
    }

    public class InitializeRowEventArgs : System.EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; private set; }
    }

    public class InitializeGroupByRowEventArgs : System.EventArgs
    {
        public InitializeGroupByRowEventArgs(UltraGridGroupByRow row)
        {
            Row = row;
        }

        public UltraGridGroupByRow Row { get; private set; }
    }
}
