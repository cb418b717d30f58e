/*
 * Loads one of two pairs of DataTables from serialized resources and shows the row table in a
 * paged grid that is custom-grouped by spot, under a two-level column-group header. The load
 * button handler drives the order of work: it deserializes the chosen pair and fills
 * mcolCustomGroupSpotName from the per-spot table. It then ranks each spot by its seven-day flash
 * ratio, builds the view definition and binds the rows. Binding triggers the grid events:
 * gridFlashList_CustomGrouping reads the shared dictionary to build HTML group captions, and
 * ViewCellFormatting passes header and data cells to their formatters, so the dictionary must be
 * filled before the data source is set.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace TestGroupingAndPaging
{
    public partial class RadForm1 : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Shared between the load handler, which fills and ranks it, and
        /// gridFlashList_CustomGrouping, which reads it while the grid groups rows. Keys match
        /// without regard to case, so "ab12" and "AB12" are one spot. Its count also sets how many
        /// digits the rank numbers in group captions are padded to.
        /// </summary>
        private Dictionary<string, SpotName> mcolCustomGroupSpotName = new Dictionary<string, SpotName>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Per-spot totals and rank. The load handler fills Name and the seven-day counts from the
        /// per-spot table, then sets Rank after sorting.
        /// </summary>
        private class SpotName
        {
            /// <summary>
            /// Share of seven-day welds that flashed. When WeldCount7 is zero or negative the
            /// result stays 0 rather than dividing by zero; for example 3 flash welds out of 200
            /// gives 0.015.
            /// </summary>
            public double FlashPercentage()
            {
                double dblFlashPercentage = 0;

                // Both counts are long, so the cast to double is what keeps the fraction; integer
                // division would turn 3 / 200 into 0.
                if (WeldCount7 > 0) dblFlashPercentage = (double)FlashWeldCount7 / WeldCount7;

                return dblFlashPercentage;
            }

            public string Name = "";
            public int Rank = 0;
            public long WeldCount7 = 0;
            public long FlashWeldCount7 = 0;
            public double PercentOfAllExpulsions7 = 0;
            public double PercentOfAllWelds7 = 0;

            public long WeldCount30 = 0;
            public long FlashWeldCount30 = 0;
            public double PercentOfAllExpulsions30 = 0;
            public double PercentOfAllWelds30 = 0;

            public long WeldCount90 = 0;
            public long FlashWeldCount90 = 0;
            public double PercentOfAllExpulsions90 = 0;
            public double PercentOfAllWelds90 = 0;
        }

        /// <summary>
        /// Orders spots from highest to lowest flash ratio, which is the order ranks are handed out
        /// in.
        /// </summary>
        private class SortByFlashPercentage : IComparer<SpotName>

        {
            /// <summary>
            /// Returns 1 when y has the larger ratio, so y sorts ahead of x; with x at 0.02 and y
            /// at 0.05 the result is 1. List.Sort is not stable, so spots with equal ratios may
            /// come out in any order and their ranks can swap between loads.
            /// </summary>
            public int Compare(SpotName x, SpotName y)
            {
                double dblX = x.FlashPercentage();
                double dblY = y.FlashPercentage();

                // Exact equality on doubles; spots with the same counts give equal ratios and
                // compare as 0.
                if (dblY == dblX)
                {
                    return 0;
                }
                else if (dblY > dblX)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        public RadForm1()
        {
            InitializeComponent();
        }

        private void RadForm1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When a group has no summary value, the group's key becomes the format string, so the
        /// header shows the key text itself; after custom grouping that key is the HTML caption
        /// built in gridFlashList_CustomGrouping. Groups with a null key are left as the grid
        /// formats them.
        /// </summary>
        private void gridFlashList_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            if (e.Value == null)
            {
                if (e.Group != null && ((Group<GridViewRowInfo>)e.Group).Key != null)
                {
                    e.FormatString = ((Group<GridViewRowInfo>)e.Group).Key.ToString();
                }
            }
        }

        /// <summary>
        /// Replaces the grid's group key for a row with an HTML caption showing the spot's rank,
        /// name and seven-day flash ratio. Every row of a spot gets the same string, so its rows
        /// stay in one group. The key is read from the "SpotName" cell even though the group
        /// descriptor names "_SpotName". Rows whose spot name is missing from the dictionary keep
        /// the grid's own key.
        /// </summary>
        private void gridFlashList_CustomGrouping(object sender, GridViewCustomGroupingEventArgs e)
        {
            string strSpotName = e.Row.Cells["SpotName"].Value.ToString();
            // The rank pad width comes from the number of digits in the spot count: 150 spots
            // gives "150", three digits.
            string strRankLength = mcolCustomGroupSpotName.Count.ToString();
            int intRankPad = strRankLength.Length;
            string strRankPad = "";

            // For three digits this yields two zeros, making the format "00#" below, so rank 7
            // prints as "007" and rank 42 as "042"; with nine spots the format is just "#" and
            // rank 7 prints as "7".
            if (intRankPad > 1) strRankPad = new string('0', intRankPad - 1);

            strRankPad = string.Format("{0}#", strRankPad);

            if (mcolCustomGroupSpotName.ContainsKey(strSpotName))
            {
                SpotName objSpotName = mcolCustomGroupSpotName[strSpotName];

                double dblFlashPercentage = objSpotName.FlashPercentage();
                int intRank = objSpotName.Rank;
                string strRankPaded = intRank.ToString(strRankPad);

                // The markup relies on HTML rendering, which gridFlashList_ViewCellFormatting
                // turns on. The #6DCCFE colour matches the seven-day ForeColor used for data
                // cells. The "P" format multiplies by 100 and adds the culture's percent sign, so
                // 0.015 shows as 1.50% under en-US.
                e.GroupKey = string.Format("<html><color=#E0E0E0><b></b>{0}. <color='tan'><b>{1}</b> <color=#6DCCFE>Explusion %: <b>{2}</b> <color='LightGray'></b>",
                                                                strRankPaded,
                                                                objSpotName.Name,
                                                                dblFlashPercentage.ToString("P"));
            }
        }

        /// <summary>
        /// Runs for each cell element the grid formats. HTML rendering is enabled on every cell
        /// first, then the sender's element type picks the header or data formatter; elements of
        /// any other type only get the HTML setting.
        /// </summary>
        private void gridFlashList_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.DisableHTMLRendering = false;

            if (sender is GridDataCellElement) GridViewDataCellElementController(sender, e);

            if (sender is GridHeaderCellElement) GridHeaderCellElementController(sender, e);
        }

        /// <summary>
        /// Header cells of column groups go to GridViewGroupColumnController; plain column headers
        /// are styled by their upper-cased column Name. Each case sets MinWidth and MaxWidth to the
        /// same value, which fixes the column width; narrow numeric columns get vertical, flipped
        /// text so long titles fit.
        /// </summary>
        public void GridHeaderCellElementController(object sender, CellFormattingEventArgs e)
        {
            GridHeaderCellElement objCell = (GridHeaderCellElement)sender;

            if (objCell != null)
            {
                if (objCell.ColumnInfo is GridViewGroupColumn)
                {
                    GridViewGroupColumnController(sender, e);
                }
                else
                {
                    string strFieldName = objCell.ColumnInfo.Name.ToUpper();
                    bool blnIsGroupColumn = false;

                    switch (strFieldName)
                    {
                        case "AREA":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 52;
                            e.Column.MaxWidth = 52;
                            break;

                        case "ROBOT":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 90;
                            e.Column.MaxWidth = 90;
                            break;

                        // TypeSeries is hidden and flagged so the vertical text settings after the
                        // switch apply to it through e.CellElement.
                        case "TYPESERIES":
                            e.Column.IsVisible = false;
                            blnIsGroupColumn = true;
                            e.CellElement.TextAlignment = ContentAlignment.BottomCenter;
                            e.Column.MaxWidth = 160;
                            e.Column.MinWidth = 160;
                            break;

                        case "SPOTNAME":
                            objCell.TextOrientation = Orientation.Horizontal;
                            objCell.TextAlignment = ContentAlignment.BottomLeft;
                            objCell.FlipText = false;
                            e.Column.MinWidth = 100;
                            e.Column.MaxWidth = 100;
                            break;

                        case "SERIES":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 40;
                            e.Column.MaxWidth = 40;
                            break;

                        case "EXT1":
                        case "EXT2":
                        case "EXT3":
                        case "EXT4":
                        case "EXT5":
                        case "EXT6":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 32;
                            e.Column.MaxWidth = 32;
                            break;

                        case "EXPULSIONS7":
                        case "EXPULSIONS30":
                        case "EXPULSIONS90":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 50;
                            e.Column.MaxWidth = 50;
                            break;

                        case "TOTALWELDS7":
                        case "TOTALWELDS30":
                        case "TOTALWELDS90":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 50;
                            e.Column.MaxWidth = 50;
                            break;

                        case "EXPULSIONPCT7":
                        case "EXPULSIONPCT30":
                        case "EXPULSIONPCT90":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 60;
                            e.Column.MaxWidth = 60;
                            break;

                        case "PCTOFALLEXPULSIONS7":
                        case "PCTOFALLEXPULSIONS30":
                        case "PCTOFALLEXPULSIONS90":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 60;
                            e.Column.MaxWidth = 60;
                            break;

                        case "PCTOFALLWELDS7":
                        case "PCTOFALLWELDS30":
                        case "PCTOFALLWELDS90":
                            objCell.TextOrientation = Orientation.Vertical;
                            objCell.TextAlignment = ContentAlignment.MiddleLeft;
                            objCell.FlipText = true;
                            e.Column.MinWidth = 60;
                            e.Column.MaxWidth = 60;
                            break;

                        // Any column not listed gets horizontal text and a width that can vary
                        // only between 60 and 80.
                        default:
                            objCell.TextOrientation = Orientation.Horizontal;
                            objCell.TextAlignment = ContentAlignment.BottomLeft;
                            objCell.FlipText = false;
                            e.Column.MinWidth = 60;
                            e.Column.MaxWidth = 80;
                            break;
                    }

                    if (blnIsGroupColumn)
                    {
                        e.CellElement.TextOrientation = Orientation.Vertical;
                        e.CellElement.TextAlignment = ContentAlignment.MiddleLeft;
                        e.CellElement.FlipText = true;
                    }

                    // Every column header gets a 10pt Segoe UI font, made only when its size is not 10.
                    if (e.CellElement.Font.Size != 10) e.CellElement.Font = new Font("Segoe UI", 10f);
                }
            }
        }

        /// <summary>
        /// Styles the header of a column group. The type test is repeated because the method is
        /// public and can be called with any header cell.
        /// </summary>
        public void GridViewGroupColumnController(object sender, CellFormattingEventArgs e)
        {
            GridHeaderCellElement objCell = (GridHeaderCellElement)sender;
            GridViewColumn objColumn = objCell.ColumnInfo;

            if (objColumn is GridViewGroupColumn)
            {
                GridViewGroupColumn objColGroup = (GridViewGroupColumn)objColumn;

                // Only headers with a group attached are resized. The match is on the group name,
                // ignoring case, so "FlashList" becomes 14pt and the three day-range groups become
                // 12pt. A new font is made only when the size differs.
                if (objColGroup.Group != null)
                {
                    string strGroupName = objColGroup.Name;

                    switch (strGroupName.ToUpper())
                    {
                        case "FLASHLIST":
                            if (e.CellElement.Font.Size != 14f) e.CellElement.Font = new Font(e.CellElement.Font.FontFamily, 14f);
                            e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                            break;
                        case "LAST7DAYS":
                            if (e.CellElement.Font.Size != 12f) e.CellElement.Font = new Font(e.CellElement.Font.FontFamily, 12f);
                            e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                            break;
                        case "LAST30DAYS":
                            if (e.CellElement.Font.Size != 12f) e.CellElement.Font = new Font(e.CellElement.Font.FontFamily, 12f);
                            e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                            break;
                        case "LAST90DAYS":
                            if (e.CellElement.Font.Size != 12f) e.CellElement.Font = new Font(e.CellElement.Font.FontFamily, 12f);
                            e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Styles data cells by the upper-cased FieldName of their column, unlike the header
        /// formatter, which uses Name. Cell elements are reused for different columns as the grid
        /// scrolls, so each property one column sets is reset in the default branches for the
        /// others; dropping a reset would let an image or colour leak into other columns.
        /// </summary>
        public void GridViewDataCellElementController(object sender, CellFormattingEventArgs e)
        {
            GridDataCellElement objCell = (GridDataCellElement)sender;
            string strFieldName = objCell.ColumnInfo.FieldName.ToUpper();

            if (objCell != null)
            {
                //Clear Image
                switch (strFieldName)
                {
                    // SpotName cells keep any image and image layout; every other column has its
                    // image and its local image alignment and text-image relation values cleared.
                    case "SPOTNAME":
                        break;

                    default:
                        if (objCell.Image != null) objCell.Image = null;
                        objCell.ResetValue(LightVisualElement.ImageProperty, Telerik.WinControls.ValueResetFlags.Local);
                        objCell.ResetValue(LightVisualElement.ImageAlignmentProperty, Telerik.WinControls.ValueResetFlags.Local);
                        objCell.ResetValue(LightVisualElement.TextImageRelationProperty, Telerik.WinControls.ValueResetFlags.Local);
                        break;
                }

                //Set Foreground color for column
                switch (strFieldName)
                {
                    // SpotName cells neither set nor reset their colours.
                    case "SPOTNAME":
                        break;

                    //Seven day colors
                    case "EXPULSIONS7":
                    // Seven-day columns get light blue (109, 204, 254), thirty-day columns orange,
                    // ninety-day columns lavender, so each day range reads as one band.
                    case "TOTALWELDS7":
                    case "EXPULSIONPCT7":
                    case "PCTOFALLEXPULSIONS7":
                    case "PCTOFALLWELDS7":
                        objCell.ForeColor = Color.FromArgb(109, 204, 254);
                        break;

                    //Thirty day colors
                    case "EXPULSIONS30":
                    case "TOTALWELDS30":
                    case "EXPULSIONPCT30":
                    case "PCTOFALLEXPULSIONS30":
                    case "PCTOFALLWELDS30":
                        objCell.ForeColor = Color.FromArgb(214, 125, 76);
                        break;

                    //Ninety day colors
                    case "EXPULSIONS90":
                    case "TOTALWELDS90":
                    case "EXPULSIONPCT90":
                    case "PCTOFALLEXPULSIONS90":
                    case "PCTOFALLWELDS90":
                        objCell.ForeColor = Color.FromArgb(216, 160, 223);
                        break;

                    default:
                        // Other columns drop their ForeColor and BackColor values so a colour left
                        // on a reused element does not carry over.
                        objCell.ResetValue(VisualElement.ForeColorProperty);
                        objCell.ResetValue(VisualElement.BackColorProperty);
                        break;
                }

                // Identity columns are centred; all other columns keep whatever alignment the
                // element already has.
                switch (strFieldName)
                {
                    case "AREA":
                        e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                        break;

                    case "ROBOT":
                        e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                        break;

                    case "SERIES":
                        e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                        break;

                    case "EXT1":
                    case "EXT2":
                    case "EXT3":
                    case "EXT4":
                    case "EXT5":
                    case "EXT6":
                        e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                        break;

                    case "SPOTNAME":
                        e.CellElement.TextAlignment = ContentAlignment.MiddleCenter;
                        break;

                    default:
                        break;
                }

                // Ratio columns hold fractions; the value is parsed from its string form and shown
                // with the "P" format, so 0.0375 displays as 3.75% under en-US. When parsing fails
                // the cell text is left unchanged.
                switch (strFieldName)
                {
                    case "EXPULSIONPCT7":
                    case "PCTOFALLEXPULSIONS7":
                    case "PCTOFALLWELDS7":
                    case "EXPULSIONPCT30":
                    case "PCTOFALLEXPULSIONS30":
                    case "PCTOFALLWELDS30":
                    case "EXPULSIONPCT90":
                    case "PCTOFALLEXPULSIONS90":
                    case "PCTOFALLWELDS90":
                        double dblValue = 0;

                        if (double.TryParse(objCell.Value.ToString(), out dblValue)) objCell.Text = dblValue.ToString("P");
                        break;
                }

                // Every data cell ends on 10pt Segoe UI; a new Font is created only when the size
                // differs.
                if (e.CellElement.Font.Size != 10) e.CellElement.Font = new Font("Segoe UI", 10f);
            }
        }

        /// <summary>
        /// Builds a column-group header and puts it on the grid in place of the table view.
        /// Top-level index 0 is an unnamed group two rows high; index 1 is "Flash List", also two
        /// rows high, holding four one-row subgroups: identity columns, then the 7-, 30- and 90-day
        /// columns. The group names given here are what GridViewGroupColumnController matches to
        /// size header fonts. Column names must match the bound columns' names.
        /// </summary>
        public void CreateFlashListDataGridView(RadGridView objGrid)
        {
            ColumnGroupsViewDefinition objColumnGroupsView = new ColumnGroupsViewDefinition();

            // Added first so that "Flash List" sits at index 1; every ColumnGroups[1] and
            // Groups[n] index below depends on this order of Add calls.
            var FakeColumnGroup = new Telerik.WinControls.UI.GridViewColumnGroup("", "FakeColumnGroup");

            objColumnGroupsView.ColumnGroups.Add(FakeColumnGroup);
            objColumnGroupsView.ColumnGroups[0].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());
            objColumnGroupsView.ColumnGroups[0].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());
            FakeColumnGroup.RowSpan = 2;

            var groupFlashList = new Telerik.WinControls.UI.GridViewColumnGroup("Flash List", "FlashList");

            objColumnGroupsView.ColumnGroups.Add(groupFlashList);
            objColumnGroupsView.ColumnGroups[1].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());
            objColumnGroupsView.ColumnGroups[1].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());
            groupFlashList.RowSpan = 2;

            var groupAreaRobotSpotNameSeriesExt = new Telerik.WinControls.UI.GridViewColumnGroup("", "AreaRobotSpotNameSeriesExtension");

            objColumnGroupsView.ColumnGroups[1].Groups.Add(groupAreaRobotSpotNameSeriesExt);
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());

            var group7Day = new Telerik.WinControls.UI.GridViewColumnGroup("Last 7 Days", "Last7Days");

            objColumnGroupsView.ColumnGroups[1].Groups.Add(group7Day);
            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());

            var group30Day = new Telerik.WinControls.UI.GridViewColumnGroup("Last 30 Days", "Last30Days");

            objColumnGroupsView.ColumnGroups[1].Groups.Add(group30Day);
            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());

            var group90Day = new Telerik.WinControls.UI.GridViewColumnGroup("Last 90 Days", "Last90Days");

            objColumnGroupsView.ColumnGroups[1].Groups.Add(group90Day);
            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows.Add(new Telerik.WinControls.UI.GridViewColumnGroupRow());

            // Groups[0] is the identity subgroup, Groups[1] to Groups[3] are the 7-, 30- and
            // 90-day subgroups, in the order they were added above.
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Area");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Robot");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("_SpotName");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("SpotName");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("TypeSeries");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Series");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext1");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext2");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext3");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext4");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext5");
            objColumnGroupsView.ColumnGroups[1].Groups[0].Rows[0].ColumnNames.Add("Ext6");

            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows[0].ColumnNames.Add("Expulsions7");
            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows[0].ColumnNames.Add("TotalWelds7");
            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows[0].ColumnNames.Add("ExpulsionPct7");
            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows[0].ColumnNames.Add("PctOfAllWelds7");
            objColumnGroupsView.ColumnGroups[1].Groups[1].Rows[0].ColumnNames.Add("PctOfAllExpulsions7");

            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows[0].ColumnNames.Add("Expulsions30");
            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows[0].ColumnNames.Add("TotalWelds30");
            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows[0].ColumnNames.Add("ExpulsionPct30");
            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows[0].ColumnNames.Add("PctOfAllWelds30");
            objColumnGroupsView.ColumnGroups[1].Groups[2].Rows[0].ColumnNames.Add("PctOfAllExpulsions30");

            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows[0].ColumnNames.Add("Expulsions90");
            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows[0].ColumnNames.Add("TotalWelds90");
            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows[0].ColumnNames.Add("ExpulsionPct90");
            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows[0].ColumnNames.Add("PctOfAllWelds90");
            objColumnGroupsView.ColumnGroups[1].Groups[3].Rows[0].ColumnNames.Add("PctOfAllExpulsions90");

            // A new definition is built on every load, so the layout always starts from this
            // method's settings.
            objGrid.ViewDefinition = objColumnGroupsView;

            //When setting a ColumnGroupsViewDefinition as a viewdefinition then any
            //CellSpacing is ignored.  So have to set it in the gridelement
            objGrid.TableElement.CellSpacing = 1;
            objGrid.TableElement.RowSpacing = 1;
        }

        /// <summary>
        /// Reloads the grid in a fixed order: clear the data source and sorting, add the optional
        /// sort, deserialize the chosen tables, add grouping once, rebuild and rank the spot
        /// dictionary, rebuild the column layout, then bind and expand. The dictionary has to be
        /// complete before DataSource is set because custom grouping runs during binding and reads
        /// it.
        /// </summary>
        private void btnLoadData_Click(object sender, EventArgs e)
        {
            DataTable objFlashListDataTable = new DataTable();
            DataTable objSpotNameDataTable = new DataTable();
            // Both tables start empty; if neither radio button is checked the grid is bound to an
            // empty table and the dictionary stays empty, and if both blocks ran the second pair
            // would replace the first.
            BinaryFormatter objDataTableSerializer = new BinaryFormatter();

            //This will make the whole group expanded on the page load of the grid
            gridFlashList.MasterTemplate.AutoExpandGroups = true;

            // Unbinding first means the sort and group changes below are not applied to the rows
            // of the previous load.
            gridFlashList.DataSource = null;
            gridFlashList.SortDescriptors.Clear();

            // With the toggle on, rows sort by seven-day expulsion ratio, highest first; with it
            // off the sort list stays empty after the Clear above.
            if (tsSortDescriptors.Value)
            {
                var sd = new SortDescriptor();
                sd.PropertyName = "ExpulsionPct7";
                sd.Direction = ListSortDirection.Descending;

                gridFlashList.SortDescriptors.Add(sd);

                gridFlashList.ColumnChooserSortOrder = Telerik.WinControls.UI.RadSortOrder.Descending;
            }

            // Each resource is a byte array that BinaryFormatter turns back into a DataTable; one
            // table holds the grid rows and the other one row per spot with its seven-day counts.
            if (rdoSmallerDataTable.IsChecked)
            {
                //Datatables
                using (MemoryStream memoryStream = new MemoryStream(Properties.Resources.UIFlashListDataTable))
                {
                    objFlashListDataTable = (DataTable)objDataTableSerializer.Deserialize(memoryStream);
                }
                using (MemoryStream memoryStream = new MemoryStream(Properties.Resources.FlashListBySpotName))
                {
                    objSpotNameDataTable = (DataTable)objDataTableSerializer.Deserialize(memoryStream);
                }
            }

            if (rdoLargerDataTable.IsChecked)
            {
                //Datatables
                using (MemoryStream memoryStream = new MemoryStream(Properties.Resources.LargeUIFlashListDataTable))
                {
                    objFlashListDataTable = (DataTable)objDataTableSerializer.Deserialize(memoryStream);
                }
                using (MemoryStream memoryStream = new MemoryStream(Properties.Resources.LargeFlashListBySpotName))
                {
                    objSpotNameDataTable = (DataTable)objDataTableSerializer.Deserialize(memoryStream);
                }
            }

            // The group descriptor is only added when none exists, so later loads reuse the one
            // from the first load instead of stacking duplicates.
            if (gridFlashList.GroupDescriptors.Count == 0)
            {
                var groupDesc = new GroupDescriptor("_SpotName");

                gridFlashList.GroupDescriptors.Add(groupDesc);
            }

            // Widens the vertical scrollbar and sets a minimum thumb size that fills its track
            // width.
            gridFlashList.GridViewElement.TableElement.VScrollBar.MinSize = new Size(30, 0);
            gridFlashList.GridViewElement.TableElement.VScrollBar.ThumbElement.MinSize = new Size(20, 0);
            gridFlashList.GridViewElement.TableElement.VScrollBar.ThumbElement.FitToSizeMode = RadFitToSizeMode.FitToParentBounds;

            // The dictionary is cleared on each load, so the counts, the ranks and the rank width
            // come from this data set alone. Spot names are matched without regard to case.
            mcolCustomGroupSpotName.Clear();

            foreach (DataRow DR in objSpotNameDataTable.Rows)
            {
                string strSpotName = DR["SpotName"].ToString();
                // The direct casts require these columns to hold Int64 values; any other type or
                // DBNull throws InvalidCastException.
                long flashWelds7 = (long)DR["FlashWelds7"];
                long totalWelds7 = (long)DR["TotalWelds7"];

                // The first row for a spot name wins; later rows with the same name, in any letter
                // case, are ignored.
                if (mcolCustomGroupSpotName.ContainsKey(strSpotName) == false)
                {
                    var objSpotName = new SpotName();

                    objSpotName.Name = strSpotName;
                    objSpotName.WeldCount7 = totalWelds7;
                    objSpotName.FlashWeldCount7 = flashWelds7;

                    mcolCustomGroupSpotName.Add(strSpotName, objSpotName);
                }
            }

            // Dictionary entries have no useful order, so the spots are copied into a list to be
            // sorted.
            var sorted = new List<SpotName>();

            foreach (var k in mcolCustomGroupSpotName)
            {
                sorted.Add(k.Value);
            }

            sorted.Sort(new SortByFlashPercentage());

            int intRank = 0;

            // Ranks count up from 1 in sorted order, so the highest ratio gets 1. For spots A at 5
            // of 100, B at 1 of 100 and C with no welds (ratio 0), A gets rank 1, B rank 2 and C
            // rank 3.
            if (sorted.Count > 0)
            {
                foreach (var s in sorted)
                {
                    if (mcolCustomGroupSpotName.ContainsKey(s.Name))
                    {
                        intRank += 1;
                        mcolCustomGroupSpotName[s.Name].Rank = intRank;
                    }
                }
            }


            // The view definition is rebuilt before binding so the new columns land in the column
            // groups.
            CreateFlashListDataGridView(gridFlashList);

            // Batching the bind between BeginUpdate and EndUpdate keeps the grid from redrawing
            // while the new rows are grouped and sorted.
            gridFlashList.BeginUpdate();

            gridFlashList.DataSource = objFlashListDataTable;

            gridFlashList.EndUpdate();

            // Expands every group after binding, alongside AutoExpandGroups set at the start of
            // the handler.
            gridFlashList.MasterTemplate.ExpandAll();
        }
    }
}
