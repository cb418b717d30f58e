// Stand-in for the commercial WinForms control suite: the grid's columns, rows, groups, descriptors,
// view definitions, template and event arguments that RadForm1 uses. Own code, written from
// RadForm1's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    public class SortDescriptor
    {
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class GroupDescriptor
    {
        public GroupDescriptor(string propertyName) { PropertyName = propertyName; }

        public string PropertyName { get; }
    }

    /// <summary>Rows gathered under one key; Groups holds the next level's groups, if any.</summary>
    public class Group<T>
    {
        internal readonly List<T> Items = new List<T>();
        internal List<Group<T>> Groups;
        internal bool IsExpanded;
        internal string HeaderText;

        internal Group(object key) { Key = key; }

        public object Key { get; }
    }
}

namespace Telerik.WinControls.UI
{
    public enum GridViewSelectionMode { FullRowSelect }

    public enum RadSortOrder { Descending }

    public class GridViewColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string HeaderText { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get; set; } = true;

        /// <summary>80 kept within MinWidth..MaxWidth (a MaxWidth of 0 sets no upper bound).</summary>
        internal int Width
        {
            get { return Math.Max(MinWidth, MaxWidth > 0 ? Math.Min(80, MaxWidth) : 80); }
        }
    }

    /// <summary>The column of a column-group header cell.</summary>
    public class GridViewGroupColumn : GridViewColumn
    {
        public GridViewColumnGroup Group { get; internal set; }
    }

    public class GridViewCellInfo
    {
        internal GridViewCellInfo(object value) { Value = value; }

        public object Value { get; }
    }

    public class GridViewCellInfoCollection
    {
        private readonly DataRow row;

        internal GridViewCellInfoCollection(DataRow row) { this.row = row; }

        public GridViewCellInfo this[string name] { get { return new GridViewCellInfo(row[name]); } }
    }

    public class GridViewRowInfo
    {
        internal GridViewRowInfo(DataRow row) { Cells = new GridViewCellInfoCollection(row); }

        public GridViewCellInfoCollection Cells { get; }
    }

    public interface IViewDefinition
    {
    }

    /// <summary>Every column, in table order, under one header row.</summary>
    public class TableViewDefinition : IViewDefinition
    {
    }

    /// <summary>Only the columns named in its groups' rows, in that order, under the groups' header rows.</summary>
    public class ColumnGroupsViewDefinition : IViewDefinition
    {
        public List<GridViewColumnGroup> ColumnGroups { get; } = new List<GridViewColumnGroup>();
    }

    public class GridViewColumnGroupRow
    {
        public List<string> ColumnNames { get; } = new List<string>();
    }

    public class GridViewColumnGroup
    {
        public GridViewColumnGroup(string text, string name)
        {
            Text = text;
            Name = name;
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public int RowSpan { get; set; } = 1;
        public List<GridViewColumnGroupRow> Rows { get; } = new List<GridViewColumnGroupRow>();
        public List<GridViewColumnGroup> Groups { get; } = new List<GridViewColumnGroup>();

        /// <summary>The names in its own rows, then those of its child groups.</summary>
        internal IEnumerable<string> AllColumnNames()
        {
            return Rows.SelectMany(r => r.ColumnNames).Concat(Groups.SelectMany(g => g.AllColumnNames()));
        }
    }

    public class GridPrintStyle
    {
        public System.Drawing.Color SummaryCellBackColor { get; set; }
    }

    public class GridViewTemplate : ISupportInitialize
    {
        internal RadGridView Owner;

        public bool AllowAddNewRow { get; set; }
        public bool AllowColumnChooser { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        public bool AllowColumnReorder { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool AllowDragToGroup { get; set; }
        public bool AllowEditRow { get; set; }
        public bool AllowRowHeaderContextMenu { get; set; }
        public bool EnablePaging { get; set; }
        public GridViewSelectionMode SelectionMode { get; set; }
        public bool ShowFilteringRow { get; set; }
        public bool ShowRowHeaderColumn { get; set; }
        public bool EnableCustomGrouping { get; set; }
        public bool AutoExpandGroups { get; set; }
        public IViewDefinition ViewDefinition { get; set; }

        public void ExpandAll() { Owner.ExpandAll(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class CellFormattingEventArgs : EventArgs
    {
        internal CellFormattingEventArgs(GridCellElement cellElement, GridViewColumn column)
        {
            CellElement = cellElement;
            Column = column;
        }

        public GridCellElement CellElement { get; }
        public GridViewColumn Column { get; }
    }

    public delegate void GroupSummaryEvaluateEventHandler(object sender, GroupSummaryEvaluationEventArgs e);

    /// <summary>Value is null: the stand-in has no summary items.</summary>
    public class GroupSummaryEvaluationEventArgs : EventArgs
    {
        internal GroupSummaryEvaluationEventArgs(Group<GridViewRowInfo> group, string formatString)
        {
            Group = group;
            FormatString = formatString;
        }

        public object Value { get { return null; } }
        public Group<GridViewRowInfo> Group { get; }
        public string FormatString { get; set; }
    }

    public delegate void GridViewCustomGroupingEventHandler(object sender, GridViewCustomGroupingEventArgs e);

    public class GridViewCustomGroupingEventArgs : EventArgs
    {
        internal GridViewCustomGroupingEventArgs(GridViewRowInfo row, object groupKey)
        {
            Row = row;
            GroupKey = groupKey;
        }

        public GridViewRowInfo Row { get; }
        public object GroupKey { get; set; }
    }
}
