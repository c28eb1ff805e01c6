// Stand-in for the grid control library (namespaces Infragistics.Win and
// Infragistics.Win.UltraWinGrid), written from the calls in src/: a DataGridView that shows the
// rows of its DataSource with the column settings of the bands the form adds, lets the user move
// and resize columns, and saves and loads that column layout as XML. Appearances, borders, scroll
// and group-by settings are only held, not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Infragistics.Win
{
    public enum AutoCompleteMode { Default, Append }
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, Solid, Dotted }
    public enum GradientStyle { Default, Vertical, Horizontal }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum CellClickAction { Default, EditAndSelectText }
    public enum HeaderClickAction { Default, SortMulti }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum PropertyCategories { All }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
    }

    public class ColumnHeader
    {
        /// <summary>Header text; null shows the column's key.</summary>
        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
    }

    public class UltraGridColumn
    {
        public UltraGridColumn(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public ColumnHeader Header { get; } = new ColumnHeader();
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public bool Hidden { get; set; }
        /// <summary>Width in pixels; 0 keeps the grid's default width.</summary>
        public int Width { get; set; }
    }

    public class ColumnsCollection : List<UltraGridColumn>
    {
        public void AddRange(object[] columns)
        {
            AddRange(columns.Cast<UltraGridColumn>());
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
        }

        public string Key { get; }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }

    public class UltraGridLayout
    {
        private readonly UltraGrid grid;

        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid;
        }

        public List<UltraGridBand> BandsSerializer { get; } = new List<UltraGridBand>();
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }

        /// <summary>
        /// Writes each band's columns (key, caption, position, width, hidden) as the user left them.
        /// </summary>
        public void SaveAsXml(string path, PropertyCategories categories)
        {
            foreach (var (column, shown) in grid.ShownColumns())
            {
                column.Header.Caption = shown.HeaderText;
                column.Header.VisiblePosition = shown.DisplayIndex;
                column.Width = shown.Width;
                column.Hidden = !shown.Visible;
            }
            new XElement("Layout", BandsSerializer.Select(band => new XElement("Band",
                new XAttribute("Key", band.Key),
                band.Columns.Select(column => new XElement("Column",
                    new XAttribute("Key", column.Key),
                    new XAttribute("Caption", column.Header.Caption ?? column.Key),
                    new XAttribute("VisiblePosition", column.Header.VisiblePosition),
                    new XAttribute("Width", column.Width),
                    new XAttribute("Hidden", column.Hidden)))))).Save(path);
        }

        /// <summary>
        /// Applies a file written by SaveAsXml to the columns of the same keys; throws, changing
        /// nothing, when the file is missing or unreadable.
        /// </summary>
        public void LoadFromXml(string path)
        {
            var saved = XElement.Load(path).Elements("Band").Elements("Column").Select(column => new
            {
                Band = (string)column.Parent.Attribute("Key"),
                Key = (string)column.Attribute("Key"),
                Caption = (string)column.Attribute("Caption"),
                VisiblePosition = (int)column.Attribute("VisiblePosition"),
                Width = (int)column.Attribute("Width"),
                Hidden = (bool)column.Attribute("Hidden"),
            }).ToList();
            foreach (UltraGridBand band in BandsSerializer)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    foreach (var layout in saved.Where(s => s.Band == band.Key && s.Key == column.Key))
                    {
                        column.Header.Caption = layout.Caption;
                        column.Header.VisiblePosition = layout.VisiblePosition;
                        column.Width = layout.Width;
                        column.Hidden = layout.Hidden;
                    }
                }
            }
            grid.ApplyBands();
        }
    }

    /// <summary>
    /// Raises InitializeLayout when it binds to a data source: at EndInit when DataSource was set
    /// between BeginInit and EndInit, else when DataSource is set.
    /// </summary>
    public class UltraGrid : DataGridView, ISupportInitialize
    {
        private bool initializing;
        private bool boundWhileInitializing;
        private const int ResizeMargin = 5;
        private DataGridViewColumn pressedColumn;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            AllowUserToAddRows = false;
            AllowUserToOrderColumns = true;
        }

        public UltraGridLayout DisplayLayout { get; }

        public event InitializeLayoutEventHandler InitializeLayout;

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (base.DataSource is IBindingList oldList)
                {
                    oldList.ListChanged -= OnListChanged;
                }
                Bind(value);
                if (value is IBindingList list)
                {
                    list.ListChanged += OnListChanged;
                }
                if (initializing)
                {
                    boundWhileInitializing = value != null;
                }
                else if (value != null)
                {
                    InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs());
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            if (boundWhileInitializing)
            {
                boundWhileInitializing = false;
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs());
            }
        }

        private void Bind(object dataSource)
        {
            base.DataSource = dataSource;
            ApplyBands();
        }

        /// <summary>Binds again when the data gains a column, which the base grid would not show.</summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded)
            {
                object dataSource = base.DataSource;
                base.DataSource = null;
                Bind(dataSource);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            pressedColumn = null;
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                // Near a header's edge the base grid starts resizing instead.
                Rectangle header = GetColumnDisplayRectangle(hit.ColumnIndex, false);
                if (e.X > header.Left + ResizeMargin && e.X < header.Right - ResizeMargin)
                {
                    pressedColumn = Columns[hit.ColumnIndex];
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// A header dragged onto another header takes that header's place, instead of the click
        /// that would sort; the base grid lets the user resize columns but not move them.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            DataGridViewColumn moved = pressedColumn;
            pressedColumn = null;
            if (AllowUserToOrderColumns && moved != null
                && hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex != moved.Index)
            {
                List<DataGridViewColumn> order = Columns.Cast<DataGridViewColumn>().OrderBy(column => column.DisplayIndex).ToList();
                int target = order.IndexOf(Columns[hit.ColumnIndex]);
                order.Remove(moved);
                order.Insert(target, moved);
                ShowInOrder(order);
                return;
            }
            base.OnMouseClick(e);
        }

        /// <summary>Each band column with the data column of its key that the grid shows.</summary>
        internal List<(UltraGridColumn, DataGridViewColumn)> ShownColumns()
        {
            return DisplayLayout.BandsSerializer.SelectMany(band => band.Columns)
                .Where(column => Columns.Contains(column.Key))
                .OrderBy(column => column.Header.VisiblePosition)
                .Select(column => (column, Columns[column.Key]))
                .ToList();
        }

        /// <summary>Gives the shown columns the captions, widths, hidden states and order of the bands.</summary>
        internal void ApplyBands()
        {
            var columns = ShownColumns();
            foreach (var (column, shown) in columns)
            {
                shown.HeaderText = column.Header.Caption ?? column.Key;
                shown.Visible = !column.Hidden;
                if (column.Width > 0)
                {
                    shown.Width = column.Width;
                }
            }
            ShowInOrder(columns.Select(pair => pair.Item2));
        }

        /// <summary>
        /// Moves each column in turn past the last one. Mono's grid sets a DisplayIndex without
        /// moving the others and then numbers all columns afresh, so ties must not arise.
        /// </summary>
        private void ShowInOrder(IEnumerable<DataGridViewColumn> columns)
        {
            foreach (DataGridViewColumn column in columns)
            {
                column.DisplayIndex = Columns.Count;
            }
            Invalidate();
        }
    }
}
