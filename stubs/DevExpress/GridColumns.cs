// Stand-in for the DevExpress WinForms controls, built on System.Windows.Forms.
// DevExpress.XtraGrid.Columns and the banded columns and bands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private string _fieldName = string.Empty;
        private string _caption = string.Empty;
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private RepositoryItem? _columnEdit;

        internal ColumnView? View { get; set; }

        public string Name { get; set; } = string.Empty;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public AppearanceObject AppearanceCell { get; } = new();
        public AppearanceObject AppearanceHeader { get; } = new();
        public OptionsColumn OptionsColumn { get; } = new();

        public string FieldName { get => _fieldName; set { _fieldName = value ?? string.Empty; View?.OnColumnsChanged(); } }
        public string Caption { get => _caption; set { _caption = value ?? string.Empty; View?.OnColumnsChanged(); } }
        public RepositoryItem? ColumnEdit { get => _columnEdit; set { _columnEdit = value; View?.OnColumnsChanged(); } }

        public int Width
        {
            get => _width;
            set { _width = Math.Max(value, MinWidth); View?.OnColumnsChanged(); }
        }

        /// <summary>Showing a hidden column puts it after the visible ones; hiding it takes its index away.</summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (View == null)
                {
                    if (value && _visibleIndex < 0) _visibleIndex = int.MaxValue;
                    if (!value) _visibleIndex = -1;
                    return;
                }
                View.MoveVisible(this, value ? int.MaxValue : -1);
            }
        }

        /// <summary>Setting an index moves the column there among the visible ones; a negative index hides it.</summary>
        public int VisibleIndex
        {
            get => _visibleIndex;
            set
            {
                if (View == null)
                {
                    _visibleIndex = value;
                    _visible = value >= 0;
                    return;
                }
                View.MoveVisible(this, value);
            }
        }

        internal void SetVisibleState(int index)
        {
            _visibleIndex = index;
            _visible = index >= 0;
        }

        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public int ColumnHandle => AbsoluteIndex;
        public string GetCaption() => Caption.Length > 0 ? Caption : FieldName;
        public override string ToString() => GetCaption();
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        internal readonly List<GridColumn> List = [];
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view) { _view = view; }

        public int Count => List.Count;
        public GridColumn this[int index] => List[index];
        public GridColumn? this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn? ColumnByFieldName(string fieldName) => List.FirstOrDefault(c => c.FieldName == fieldName);
        public int IndexOf(GridColumn column) => List.IndexOf(column);

        public GridColumn Add(GridColumn column)
        {
            if (List.Contains(column)) return column;
            List.Add(column);
            column.View = _view;
            var wanted = column.VisibleIndex;
            column.SetVisibleState(-1);
            if (wanted >= 0) _view.MoveVisible(column, wanted);
            else _view.OnColumnsChanged();
            return column;
        }


        public void AddRange(GridColumn[] columns)
        {
            _view.BeginUpdate();
            try { foreach (var column in columns) Add(column); }
            finally { _view.EndUpdate(); }
        }

        public void Remove(GridColumn column)
        {
            if (!List.Remove(column)) return;
            column.View = null;
            _view.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (var column in List) column.View = null;
            List.Clear();
            _view.OnColumnsChanged();
        }

        public IEnumerator<GridColumn> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridColumnReadOnlyCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> _list;
        internal GridColumnReadOnlyCollection(List<GridColumn> list) { _list = list; }
        public int Count => _list.Count;
        public GridColumn this[int index] => _list[index];
        public IEnumerator<GridColumn> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Columns;

    public class BandedGridColumn : GridColumn
    {
        public GridBand? OwnerBand { get; internal set; }
        public int RowIndex { get; set; }
        public int ColIndex { get; set; }
        public bool AutoFillDown { get; set; }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        internal BandedGridColumnCollection(ColumnView view) : base(view) { }
        public new BandedGridColumn this[int index] => (BandedGridColumn)List[index];
        public new BandedGridColumn? this[string fieldName] => (BandedGridColumn?)ColumnByFieldName(fieldName);
        public void AddRange(BandedGridColumn[] columns) => base.AddRange(columns);
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    public class GridBand : Component
    {
        private string _caption = string.Empty;
        private bool _visible = true;

        public GridBand()
        {
            Children = new GridBandCollection(null, this);
            Columns = new GridBandColumnCollection(this);
        }

        internal BandedGridView? View { get; set; }
        public GridBand? ParentBand { get; internal set; }
        public string Name { get; set; } = string.Empty;
        public string CustomizationCaption { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int VisibleIndex { get; set; }
        public int RowCount { get; set; } = 1;
        public AppearanceObject AppearanceHeader { get; } = new();
        public OptionsBand OptionsBand { get; } = new();
        public GridBandCollection Children { get; }
        public GridBandColumnCollection Columns { get; }

        public string Caption { get => _caption; set { _caption = value ?? string.Empty; View?.OnColumnsChanged(); } }
        public bool Visible { get => _visible; set { _visible = value; View?.OnColumnsChanged(); } }

        internal void SetView(BandedGridView? view)
        {
            View = view;
            foreach (var child in Children) child.SetView(view);
        }

        /// <summary>Its own columns, then those of its child bands, in order.</summary>
        internal IEnumerable<BandedGridColumn> AllColumns() =>
            Columns.Concat(Children.Where(c => c.Visible).SelectMany(c => c.AllColumns()));

        public override string ToString() => Markup.Strip(Caption);
    }

    public class GridBandColumnCollection : IEnumerable<BandedGridColumn>
    {
        private readonly GridBand _band;
        private readonly List<BandedGridColumn> _list = [];
        internal GridBandColumnCollection(GridBand band) { _band = band; }

        public int Count => _list.Count;
        public BandedGridColumn this[int index] => _list[index];

        public void Add(BandedGridColumn column)
        {
            column.OwnerBand?.Columns._list.Remove(column);
            column.OwnerBand = _band;
            _list.Add(column);
            _band.View?.OnColumnsChanged();
        }

        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }

        public void Remove(BandedGridColumn column)
        {
            if (_list.Remove(column)) column.OwnerBand = null;
            _band.View?.OnColumnsChanged();
        }

        public IEnumerator<BandedGridColumn> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridBandCollection : IEnumerable<GridBand>
    {
        private readonly List<GridBand> _list = [];
        private readonly BandedGridView? _view;
        private readonly GridBand? _parent;

        internal GridBandCollection(BandedGridView? view, GridBand? parent) { _view = view; _parent = parent; }

        public int Count => _list.Count;
        public GridBand this[int index] => _list[index];
        public GridBand? this[string name] => _list.FirstOrDefault(b => b.Name == name);

        public GridBand Add(GridBand band)
        {
            _list.Add(band);
            band.ParentBand = _parent;
            band.SetView(_view ?? _parent?.View);
            (_view ?? _parent?.View)?.OnColumnsChanged();
            return band;
        }

        public void AddRange(GridBand[] bands) { foreach (var band in bands) Add(band); }

        public void Clear()
        {
            _list.Clear();
            (_view ?? _parent?.View)?.OnColumnsChanged();
        }

        public IEnumerator<GridBand> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
