// Stands in for DevExpress.XtraGrid: GridControl shows its view's rows in a WinForms DataGridView (virtual mode).
// Views (GridView, BandedGridView, AdvBandedGridView) bind a list, a DataTable or a BindingSource; field names may be
// dotted paths ("DoorLevel.Name"). Rows are sorted by the group/sort columns and shown flat (no group rows, no
// master-detail); a row handle is the row's place in that order. Bands are drawn as a header row above their columns,
// AdvBanded multi-row layouts as one row. A find box filters rows; a check-box column selects rows (CheckBoxRowSelect),
// bound to a field when CheckBoxSelectorField is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize, IPrintable
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly DataGridView Grid;
        internal readonly TextBox FindBox;
        private readonly Panel findPanel;
        private readonly Timer findTimer = new Timer();
        private BaseView mainView;
        private object dataSource;
        private int initCount;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersWidth = 24,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                AutoGenerateColumns = false,
            };
            FindBox = new TextBox { Dock = DockStyle.Fill };
            findPanel = new Panel { Dock = DockStyle.Top, Height = FindBox.PreferredHeight + 8, Padding = new Padding(48, 4, 4, 4), Visible = false };
            findPanel.Controls.Add(FindBox);
            findPanel.Controls.Add(new Label { Text = "Find", Location = new Point(8, 7), AutoSize = true });
            findTimer.Tick += (s, e) => { findTimer.Stop(); (mainView as ColumnView)?.RefreshData(); };
            FindBox.TextChanged += (s, e) =>
            {
                findTimer.Stop();
                findTimer.Interval = Math.Max(1, (mainView as GridView)?.OptionsFind.FindDelay ?? 1);
                findTimer.Start();
            };
            Controls.Add(Grid);
            Controls.Add(findPanel);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                (value as ColumnView)?.SetDataSource(dataSource);
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                (mainView as ColumnView)?.SetDataSource(value);
            }
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ShowOnlyPredefinedDetails { get; set; }

        /// <summary>The stand-in has no printing system.</summary>
        public bool IsPrintingAvailable { get { return false; } }

        /// <summary>Reads the data source again and redraws the rows.</summary>
        public void RefreshDataSource()
        {
            (mainView as ColumnView)?.RefreshData();
        }

        internal bool Initializing { get { return initCount > 0; } }

        internal bool FindPanelVisible { set { findPanel.Visible = value; } }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Grid.ContextMenuStrip = ContextMenuStrip;
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) (mainView as ColumnView)?.RebuildLayout();
        }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var view in views) Add(view); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
    }

    /// <summary>Master-detail levels; kept, but the stand-in shows no detail views.</summary>
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var node in nodes) Add(node); }
    }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { }
    }

    /// <summary>A group summary; groups are shown flat, so it is not shown.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (var item in items) Add(item); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        private bool visible;
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public UnboundColumnType UnboundType { get; set; }
        public Type UnboundDataType { get; set; }

        internal ColumnView View { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                visibleIndex = !value ? -1 : visibleIndex >= 0 ? visibleIndex : View == null ? 0 : View.Columns.Count(c => c.visible);
                View?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                View?.LayoutChanged();
            }
        }

        /// <summary>An unbound column takes its values from the view's CustomUnboundColumnData event.</summary>
        internal bool IsUnbound
        {
            get { return UnboundType != UnboundColumnType.Bound || (UnboundDataType != null && UnboundDataType != typeof(void)); }
        }

        internal string DisplayCaption { get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) Items.Add(Attach(column));
            view.LayoutChanged();
        }

        private GridColumn Attach(GridColumn column)
        {
            column.View = view;
            return column;
        }

        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, Attach(item)); view.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); view.LayoutChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); view.LayoutChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (var info in infos) Items.Add(info);
            view.RefreshData();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, NeverAnimate, AnimateAllContent, AnimateFocusedItem }

    /// <summary>A view of a GridControl.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        public event EventHandler DoubleClick;

        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }

        internal bool Initializing { get { return initCount > 0 || (gridControl != null && gridControl.Initializing); } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (!Initializing) (this as ColumnView)?.RebuildLayout();
        }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row, object value, bool isGetData)
        {
            Column = column;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Arguments of CustomDrawGroupPanel; the stand-in draws no group panel, so the event is not raised.</summary>
    public class CustomDrawEventArgs : EventArgs { }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    /// <summary>
    /// A view with columns over a data list. It keeps the shown order of the list's rows (sorted by SortInfo,
    /// filtered by the find box) and answers row handles (places in that order) with rows and values.
    /// </summary>
    public class ColumnView : BaseView
    {
        private IList list;
        private List<int> shown = new List<int>();
        private readonly HashSet<int> checkedRows = new HashSet<int>();
        private readonly Dictionary<long, object> unboundCache = new Dictionary<long, object>();
        private IBindingList boundList;
        private int updateCount;
        private int lastFocused = GridControl.InvalidRowHandle;
        private readonly List<GridColumn> layout = new List<GridColumn>();
        private bool hasSelector;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>The number of data rows shown.</summary>
        public int DataRowCount { get { return shown.Count; } }

        public int FocusedRowHandle
        {
            get
            {
                var cell = GridControl?.Grid.CurrentCell;
                return cell != null && cell.RowIndex >= 0 && cell.RowIndex < shown.Count ? cell.RowIndex : GridControl.InvalidRowHandle;
            }
            set
            {
                var grid = GridControl?.Grid;
                if (grid == null || !IsDataRow(value) || grid.ColumnCount == 0) return;
                var column = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (column != null) grid.CurrentCell = grid.Rows[value].Cells[column.Index];
            }
        }

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < shown.Count; }

        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle); }

        /// <summary>The data item (list element or DataRowView) of a row, or null.</summary>
        public object GetRow(int rowHandle) { return IsDataRow(rowHandle) ? list[shown[rowHandle]] : null; }

        /// <summary>The row's index in the data source, or -1.</summary>
        public int GetDataSourceRowIndex(int rowHandle) { return IsDataRow(rowHandle) ? shown[rowHandle] : -1; }

        internal object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (!IsDataRow(rowHandle) || column == null) return null;
            int source = shown[rowHandle];
            if (!column.IsUnbound) return FieldAccess.Get(list[source], column.FieldName);
            long key = ((long)source << 16) | (uint)(Columns.IndexOf(column) & 0xFFFF);
            if (unboundCache.TryGetValue(key, out var cached)) return cached;
            var e = new CustomColumnDataEventArgs(column, list[source], null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            unboundCache[key] = e.Value;
            return e.Value;
        }

        /// <summary>Writes a cell: into the row's field, or through CustomUnboundColumnData for an unbound column.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsDataRow(rowHandle) || column == null) return;
            int source = shown[rowHandle];
            if (column.IsUnbound)
            {
                unboundCache.Remove(((long)source << 16) | (uint)(Columns.IndexOf(column) & 0xFFFF));
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, list[source], value, false));
            }
            else
            {
                FieldAccess.Set(list[source], column.FieldName, value);
            }
            GridControl?.Grid.InvalidateRow(rowHandle);
        }

        /// <summary>The selected rows: checked ones in CheckBoxRowSelect mode, else the highlighted ones (or the focused one).</summary>
        public int[] GetSelectedRows()
        {
            var result = new List<int>();
            if (hasSelector)
            {
                for (int i = 0; i < shown.Count; i++) if (IsRowChecked(i)) result.Add(i);
                return result.ToArray();
            }
            var grid = GridControl?.Grid;
            if (grid == null) return result.ToArray();
            if (MultiSelectEnabled)
                foreach (DataGridViewRow row in grid.SelectedRows) if (IsDataRow(row.Index)) result.Add(row.Index);
            if (result.Count == 0 && IsDataRow(FocusedRowHandle)) result.Add(FocusedRowHandle);
            result.Sort();
            return result.ToArray();
        }

        public void SelectAll()
        {
            if (hasSelector)
            {
                for (int i = 0; i < shown.Count; i++) SetRowChecked(i, true);
                GridControl?.Grid.Invalidate();
            }
            else
            {
                GridControl?.Grid.SelectAll();
            }
        }

        public void ClearSelection()
        {
            if (hasSelector)
            {
                for (int i = 0; i < shown.Count; i++) SetRowChecked(i, false);
                GridControl?.Grid.Invalidate();
            }
            else
            {
                GridControl?.Grid.ClearSelection();
            }
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) RebuildLayout();
        }

        internal virtual bool MultiSelectEnabled { get { return false; } }
        internal virtual string SelectorField { get { return null; } }
        internal virtual bool UsesCheckBoxSelector { get { return false; } }
        internal virtual int SelectorWidth { get { return 25; } }
        internal virtual bool AutoPopulate { get { return true; } }
        internal virtual bool FindVisible { get { return false; } }
        internal virtual bool ViewEditable { get { return true; } }

        /// <summary>The columns shown, in their order.</summary>
        internal virtual List<GridColumn> GetLayoutColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        }

        internal virtual void ApplyAppearance(DataGridView grid) { }
        internal virtual void StyleRow(int rowHandle, DataGridViewCellStyle style) { }
        internal virtual void PaintHeaderExtras(DataGridView grid, PaintEventArgs e, List<GridColumn> columns, int firstColumn) { }
        internal virtual int HeaderRows { get { return 1; } }

        internal void LayoutChanged()
        {
            if (!Initializing && updateCount == 0) RebuildLayout();
        }

        internal void SetDataSource(object dataSource)
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            list = ResolveList(dataSource);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            checkedRows.Clear();
            if (AutoPopulate && Columns.Count == 0 && dataSource != null)
            {
                var columns = new List<GridColumn>();
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
                    columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, VisibleIndex = columns.Count });
                BeginUpdate();
                Columns.AddRange(columns.ToArray());
                updateCount--;
            }
            RebuildLayout();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (updateCount == 0 && !Initializing) RefreshData();
        }

        private static IList ResolveList(object dataSource)
        {
            if (dataSource == null) return null;
            if (dataSource is IListSource listSource) return listSource.GetList();
            if (dataSource is IList list) return list;
            if (dataSource is IEnumerable items) return new ArrayList(items.Cast<object>().ToList());
            return new ArrayList { dataSource };
        }

        /// <summary>Orders and filters the rows again and redraws them.</summary>
        internal void RefreshData()
        {
            unboundCache.Clear();
            var grid = GridControl?.Grid;
            List<object> selectedItems = null;
            object focusedItem = GetRow(FocusedRowHandle);
            if (grid != null && !hasSelector)
                selectedItems = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => GetRow(r.Index)).Where(o => o != null).ToList();

            shown = new List<int>();
            int count = list?.Count ?? 0;
            for (int i = 0; i < count; i++) shown.Add(i);
            SortRows();
            FilterRows();

            if (grid == null || Initializing || updateCount > 0) return;
            int columnCount = grid.ColumnCount;
            grid.RowCount = 0;
            if (columnCount > 0) grid.RowCount = shown.Count;
            grid.ClearSelection();
            if (focusedItem != null)
            {
                int focused = IndexOfItem(focusedItem);
                if (focused >= 0) FocusedRowHandle = focused;
            }
            grid.ClearSelection();
            if (selectedItems != null)
                foreach (object item in selectedItems)
                {
                    int index = IndexOfItem(item);
                    if (index >= 0) grid.Rows[index].Selected = true;
                }
            grid.Invalidate();
        }

        private int IndexOfItem(object item)
        {
            for (int i = 0; i < shown.Count; i++) if (ReferenceEquals(list[shown[i]], item)) return i;
            return -1;
        }

        private void SortRows()
        {
            var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            if (sorts.Count == 0 || list == null) return;
            var keys = new Dictionary<int, object[]>();
            foreach (int i in shown) keys[i] = sorts.Select(s => s.Column.IsUnbound ? null : FieldAccess.Get(list[i], s.Column.FieldName)).ToArray();
            shown = shown.OrderBy(i => i, Comparer<int>.Create((a, b) =>
            {
                for (int k = 0; k < sorts.Count; k++)
                {
                    int c = Compare(keys[a][k], keys[b][k]);
                    if (c != 0) return sorts[k].SortOrder == ColumnSortOrder.Descending ? -c : c;
                }
                return a.CompareTo(b);
            })).ToList();
        }

        private static int Compare(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a.GetType() == b.GetType() && a is IComparable comparable) return comparable.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        private void FilterRows()
        {
            string text = GridControl?.FindBox.Text.Trim();
            if (string.IsNullOrEmpty(text) || !FindVisible) return;
            var columns = GetLayoutColumns();
            var kept = new List<int>();
            var all = shown;
            for (int handle = 0; handle < all.Count; handle++)
                if (columns.Any(c => (Convert.ToString(GetRowCellValue(handle, c)) ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    kept.Add(all[handle]);
            shown = kept;
        }

        private bool IsRowChecked(int rowHandle)
        {
            if (SelectorField != null)
            {
                object value = FieldAccess.Get(GetRow(rowHandle), SelectorField);
                return value is bool b && b;
            }
            return checkedRows.Contains(shown[rowHandle]);
        }

        private void SetRowChecked(int rowHandle, bool value)
        {
            if (!IsDataRow(rowHandle)) return;
            if (SelectorField != null) FieldAccess.Set(GetRow(rowHandle), SelectorField, value);
            else if (value) checkedRows.Add(shown[rowHandle]);
            else checkedRows.Remove(shown[rowHandle]);
        }

        /// <summary>Makes the DataGridView's columns from the view's columns and shows the rows.</summary>
        internal void RebuildLayout()
        {
            var control = GridControl;
            if (control == null || control.MainView != this || Initializing || updateCount > 0) return;
            var grid = control.Grid;
            control.FindPanelVisible = FindVisible;
            hasSelector = UsesCheckBoxSelector;
            grid.RowCount = 0;
            grid.Columns.Clear();
            layout.Clear();
            layout.AddRange(GetLayoutColumns());
            bool autoWidth = this is GridView gridView && gridView.OptionsView.ColumnAutoWidth;
            if (hasSelector)
            {
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "__selector", HeaderText = string.Empty, Width = SelectorWidth, Resizable = DataGridViewTriState.False, Frozen = false, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
            foreach (var column in layout)
            {
                DataGridViewColumn shownColumn;
                Type type = FieldType(column);
                if (column.ColumnEdit is RepositoryItemCheckEdit || type == typeof(bool) || type == typeof(bool?)) shownColumn = new DataGridViewCheckBoxColumn();
                else if (column.ColumnEdit is RepositoryItemPictureEdit || typeof(Image).IsAssignableFrom(type ?? typeof(object))) shownColumn = new DataGridViewImageColumn();
                else shownColumn = new DataGridViewTextBoxColumn();
                shownColumn.Name = column.Name ?? column.FieldName;
                shownColumn.HeaderText = column.DisplayCaption;
                shownColumn.Width = Math.Max(column.Width, 5);
                shownColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                shownColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                shownColumn.ReadOnly = !ViewEditable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                if (autoWidth) { shownColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; shownColumn.FillWeight = Math.Max(1, column.Width); }
                if (column.AppearanceCell.Options.UseTextOptions && column.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap) shownColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grid.Columns.Add(shownColumn);
            }
            grid.ReadOnly = false;
            grid.MultiSelect = MultiSelectEnabled || hasSelector;
            int headerRows = HeaderRows;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = (grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font).Height * headerRows + 8 * headerRows;
            ApplyAppearance(grid);
            GridEvents.Attach(grid);
            RefreshData();
        }

        private Type FieldType(GridColumn column)
        {
            if (column.IsUnbound) return column.UnboundDataType ?? (column.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : null);
            if (list == null || list.Count == 0) return null;
            object value = FieldAccess.Get(list[0], column.FieldName);
            if (value != null && !(value is DBNull)) return value.GetType();
            return FieldAccess.GetPropertyType(list[0], column.FieldName);
        }

        /// <summary>Joins the DataGridView's virtual-mode events to the view that the grid shows.</summary>
        private static class GridEvents
        {
            private static readonly HashSet<DataGridView> attached = new HashSet<DataGridView>();

            public static void Attach(DataGridView grid)
            {
                if (!attached.Add(grid)) return;
                grid.Disposed += (s, e) => attached.Remove(grid);
                grid.CellValueNeeded += (s, e) => e.Value = View(grid)?.CellValue(e.RowIndex, e.ColumnIndex);
                grid.CellValuePushed += (s, e) => View(grid)?.PushCellValue(e.RowIndex, e.ColumnIndex, e.Value);
                grid.CurrentCellDirtyStateChanged += (s, e) =>
                {
                    if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                };
                grid.CellFormatting += (s, e) => { if (e.RowIndex >= 0) View(grid)?.StyleRow(e.RowIndex, e.CellStyle); };
                grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) View(grid)?.RaiseDoubleClick(); };
                grid.ColumnHeaderMouseClick += (s, e) =>
                {
                    // The check-box column's header checks all rows, or clears them when all are checked.
                    var view = View(grid);
                    if (view == null || !view.hasSelector || e.ColumnIndex != 0) return;
                    if (view.GetSelectedRows().Length == view.DataRowCount) view.ClearSelection();
                    else view.SelectAll();
                };
                grid.DataError += (s, e) => e.ThrowException = false;
                grid.CurrentCellChanged += (s, e) =>
                {
                    var view = View(grid);
                    if (view == null) return;
                    int focused = view.FocusedRowHandle;
                    if (focused == view.lastFocused) return;
                    view.lastFocused = focused;
                    view.FocusedRowChanged?.Invoke(view, new FocusedRowChangedEventArgs(focused));
                };
                grid.CellPainting += (s, e) =>
                {
                    var view = View(grid);
                    if (view == null || e.RowIndex != -1 || e.ColumnIndex < 0 || view.HeaderRows < 2) return;
                    // Band captions take the upper part of the header; the column caption is drawn in the lower part.
                    int bandHeight = e.CellBounds.Height / 2;
                    var lower = new Rectangle(e.CellBounds.X, e.CellBounds.Y + bandHeight, e.CellBounds.Width, e.CellBounds.Height - bandHeight);
                    e.PaintBackground(e.CellBounds, false);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue ?? e.Value), e.CellStyle.Font ?? grid.Font, lower, e.CellStyle.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                    e.Handled = true;
                };
                grid.Paint += (s, e) =>
                {
                    var view = View(grid);
                    if (view != null && view.HeaderRows > 1) view.PaintHeaderExtras(grid, e, view.layout, view.hasSelector ? 1 : 0);
                };
            }

            private static ColumnView View(DataGridView grid)
            {
                return (grid.Parent as GridControl)?.MainView as ColumnView;
            }
        }

        private object CellValue(int rowHandle, int gridColumn)
        {
            if (!IsDataRow(rowHandle)) return null;
            if (hasSelector)
            {
                if (gridColumn == 0) return IsRowChecked(rowHandle);
                gridColumn--;
            }
            if (gridColumn < 0 || gridColumn >= layout.Count) return null;
            object value = GetRowCellValue(rowHandle, layout[gridColumn]);
            return value is DBNull ? null : value;
        }

        private void PushCellValue(int rowHandle, int gridColumn, object value)
        {
            if (!IsDataRow(rowHandle)) return;
            if (hasSelector)
            {
                if (gridColumn == 0) { SetRowChecked(rowHandle, value is bool b && b); return; }
                gridColumn--;
            }
            if (gridColumn >= 0 && gridColumn < layout.Count) SetRowCellValue(rowHandle, layout[gridColumn], value);
        }
    }

    /// <summary>Reads and writes a row's field by name; a dotted name ("DoorLevel.Name") walks through the properties.</summary>
    internal static class FieldAccess
    {
        public static object Get(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path)) return null;
            var property = Find(item, path, out object owner);
            return property == null ? null : property.GetValue(owner);
        }

        public static Type GetPropertyType(object item, string path)
        {
            return item == null || string.IsNullOrEmpty(path) ? null : Find(item, path, out _)?.PropertyType;
        }

        public static void Set(object item, string path, object value)
        {
            if (item == null || string.IsNullOrEmpty(path)) return;
            var property = Find(item, path, out object owner);
            if (property == null || property.IsReadOnly) return;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (value is string text && property.Converter != null && property.Converter.CanConvertFrom(typeof(string))) value = property.Converter.ConvertFromString(text);
                else if (value is IConvertible) value = Convert.ChangeType(value, target);
            }
            property.SetValue(owner, value ?? (property.PropertyType == typeof(object) || !property.PropertyType.IsValueType ? null : DBNull.Value));
        }

        /// <summary>The property that the path names and the object that holds it: the whole name first (a DataTable column may hold dots), then part by part.</summary>
        private static PropertyDescriptor Find(object item, string path, out object owner)
        {
            owner = item;
            while (owner != null)
            {
                var properties = TypeDescriptor.GetProperties(owner);
                var property = properties.Find(path, false) ?? properties.Find(path, true);
                if (property != null) return property;
                int dot = path.IndexOf('.');
                if (dot < 0) return null;
                var head = properties.Find(path.Substring(0, dot), false) ?? properties.Find(path.Substring(0, dot), true);
                if (head == null) return null;
                owner = head.GetValue(owner);
                path = path.Substring(dot + 1);
            }
            return null;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DetailMode { Default, Classic, Embedded }
    public enum GridBestFitMode { Default, Fast, Full }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization { public bool AllowRowSizing { get; set; } }

    public class GridOptionsDetail
    {
        public DetailMode DetailMode { get; set; }
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public DefaultBoolean ShowEmbeddedDetailIndent { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public int FindDelay { get; set; } = 1000;
        public XtraEditors.FindMode FindMode { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
    }

    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }

    public class GridOptionsPrint
    {
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintPreview { get; set; }
    }

    public class GridOptionsSelection
    {
        public int CheckBoxSelectorColumnWidth { get; set; } = 25;
        public string CheckBoxSelectorField { get; set; }
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
    }

    public class GridOptionsView
    {
        public GridAnimationType AnimationType { get; set; }
        public GridBestFitMode BestFitMode { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridView : ColumnView
    {
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public Rectangle CustomizationFormBounds { get; set; }
        public string PaintStyleName { get; set; }

        /// <summary>The number of leading sort columns that group the rows (rows are shown sorted, not in group rows).</summary>
        public int GroupCount { get; set; }

        public event RowStyleEventHandler RowStyle;
        /// <summary>The stand-in draws no group panel, so there is nothing to custom-draw.</summary>
        public event CustomDrawEventHandler CustomDrawGroupPanel { add { } remove { } }

        /// <summary>Groups are shown flat, so there is nothing to expand.</summary>
        public void ExpandGroupLevel(int level) { }

        /// <summary>Detail views are not shown by the stand-in.</summary>
        public void ExpandMasterRow(int rowHandle) { }

        /// <summary>Detail views are not shown by the stand-in.</summary>
        public void SetMasterRowExpanded(int rowHandle, bool expand) { }

        public void BestFitColumns(bool fast)
        {
            var grid = GridControl?.Grid;
            if (grid != null && GridControl.MainView == this && !OptionsView.ColumnAutoWidth) grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        internal override bool MultiSelectEnabled { get { return OptionsSelection.MultiSelect; } }
        internal override bool UsesCheckBoxSelector { get { return OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect; } }
        internal override string SelectorField { get { return UsesCheckBoxSelector && !string.IsNullOrEmpty(OptionsSelection.CheckBoxSelectorField) ? OptionsSelection.CheckBoxSelectorField : null; } }
        internal override int SelectorWidth { get { return OptionsSelection.CheckBoxSelectorColumnWidth; } }
        internal override bool AutoPopulate { get { return OptionsBehavior.AutoPopulateColumns; } }
        internal override bool FindVisible { get { return OptionsFind.AlwaysVisible; } }
        internal override bool ViewEditable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }

        internal override void ApplyAppearance(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = !(Appearance.HeaderPanel.Options.UseBackColor || Appearance.HeaderPanel.Options.UseForeColor);
            if (Appearance.HeaderPanel.Options.UseBackColor) grid.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            if (Appearance.HeaderPanel.Options.UseForeColor) grid.ColumnHeadersDefaultCellStyle.ForeColor = Appearance.HeaderPanel.ForeColor;
            if (Appearance.HeaderPanel.Options.UseFont && Appearance.HeaderPanel.Font != null) grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (Appearance.Row.Options.UseFont && Appearance.Row.Font != null) grid.DefaultCellStyle.Font = Appearance.Row.Font;
            if (OptionsView.EnableAppearanceEvenRow && Appearance.EvenRow.Options.UseBackColor && Appearance.EvenRow.BackColor.A == 255)
                grid.RowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
            if (OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseBackColor && Appearance.OddRow.BackColor.A == 255)
                grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor;
            if (OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseForeColor)
                grid.AlternatingRowsDefaultCellStyle.ForeColor = Appearance.OddRow.ForeColor;
            if (Appearance.FocusedRow.Options.UseBackColor) grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (Appearance.FocusedRow.Options.UseForeColor) grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>Colours a row as the RowStyle handlers say.</summary>
        internal override void StyleRow(int rowHandle, DataGridViewCellStyle style)
        {
            if (RowStyle == null) return;
            var e = new RowStyleEventArgs(rowHandle);
            RowStyle(this, e);
            if (e.Appearance.Options.UseBackColor) style.BackColor = e.Appearance.BackColor;
            if (e.Appearance.Options.UseForeColor) style.ForeColor = e.Appearance.ForeColor;
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        public bool AutoFillDown { get; set; }
        public int RowCount { get; set; } = 1;
        public int RowIndex { get; set; }
        internal GridBand OwnerBand { get; set; }
    }

    /// <summary>The columns of a band; a column added to a band of a view also joins the view's columns.</summary>
    public class BandedGridColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand band;
        internal BandedGridColumnCollection(GridBand band) { this.band = band; }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            base.InsertItem(index, item);
            item.OwnerBand = band;
            if (band.View != null && !band.View.Columns.Contains(item)) band.View.Columns.Add(item);
            band.View?.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerBand = null;
            base.RemoveItem(index);
            band.View?.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this) column.OwnerBand = null;
            base.ClearItems();
            band.View?.LayoutChanged();
        }
    }

    public class GridBand
    {
        public GridBand() { Columns = new BandedGridColumnCollection(this); }

        public string Caption { get; set; }
        public string Name { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public BandedGridColumnCollection Columns { get; }
        internal BandedGridView View { get; set; }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView view;
        internal GridBandCollection(BandedGridView view) { this.view = view; }

        public void AddRange(GridBand[] bands) { foreach (var band in bands) Add(band); }

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.View = view;
            foreach (var column in item.Columns) if (!view.Columns.Contains(column)) view.Columns.Add(column);
            view.LayoutChanged();
        }
    }

    /// <summary>A grid view whose columns stand in bands; each band's caption is drawn above its columns.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get; }

        internal override int HeaderRows { get { return Bands.Count > 0 ? 2 : 1; } }

        internal override List<GridColumn> GetLayoutColumns()
        {
            var result = new List<GridColumn>();
            foreach (var band in Bands.Where(b => b.Visible && b.VisibleIndex >= 0).OrderBy(b => b.VisibleIndex))
                result.AddRange(band.Columns.Where(c => c.Visible));
            return result;
        }

        internal override void PaintHeaderExtras(DataGridView grid, PaintEventArgs e, List<GridColumn> columns, int firstColumn)
        {
            int bandHeight = grid.ColumnHeadersHeight / 2;
            var font = grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font;
            Color back = grid.EnableHeadersVisualStyles ? SystemColors.Control : grid.ColumnHeadersDefaultCellStyle.BackColor;
            Color fore = grid.EnableHeadersVisualStyles ? SystemColors.ControlText : grid.ColumnHeadersDefaultCellStyle.ForeColor;
            int i = 0;
            while (i < columns.Count)
            {
                var band = (columns[i] as BandedGridColumn)?.OwnerBand;
                Rectangle area = Rectangle.Empty;
                int j = i;
                for (; j < columns.Count && (columns[j] as BandedGridColumn)?.OwnerBand == band; j++)
                {
                    var cell = grid.GetCellDisplayRectangle(firstColumn + j, -1, false);
                    if (cell.Width > 0) area = area.IsEmpty ? cell : Rectangle.Union(area, cell);
                }
                if (!area.IsEmpty)
                {
                    var top = new Rectangle(area.X, area.Y, area.Width - 1, bandHeight - 1);
                    using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, top);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, top);
                    TextRenderer.DrawText(e.Graphics, band?.Caption ?? string.Empty, font, top, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                i = j;
            }
        }
    }

    /// <summary>A banded view whose columns may stand on several rows in a band; the stand-in shows them on one row.</summary>
    public class AdvBandedGridView : BandedGridView { }
}
