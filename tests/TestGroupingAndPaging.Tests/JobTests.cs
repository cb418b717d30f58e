/*
 * Drives RadForm1 through its controls as a user would, then checks the grid by drawing it to an
 * off-screen bitmap and collecting every cell element passed to ViewCellFormatting. xUnit builds a
 * new instance for each test, so every test gets its own form, shown in the constructor and
 * disposed afterwards. Within a test, LoadDataSet must run before DrawAll for the grid to hold any
 * rows. Group headers are checked against fractions computed separately from the serialized
 * spot-name tables in the form's assembly resources, so their ranks and percentage text are
 * compared with the source data and not with the grid's own values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace TestGroupingAndPaging.Tests
{
    /// <summary>
    /// The jobs of ../shared/JOBS.md, each through RadForm1 as Program creates it: the test makes a
    /// user's choices, clicks "Load Data Set", draws the grid and reads the cells that it formatted.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly RadForm1 form = new RadForm1();

        public JobTests()
        {
            // Showing the form creates its controls' handles before any test clicks or draws.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // The search reaches nested containers; if no control has the name, indexing the empty
            // array throws and the test fails at the lookup.
            return (T)form.Controls.Find(name, true)[0];
        }

        private RadGridView Grid
        {
            get { return Find<RadGridView>("gridFlashList"); }
        }

        private void LoadDataSet(bool smaller)
        {
            // The checked radio button chooses the data set; PerformClick then raises the load
            // button's Click at once, before the test reads the grid.
            Find<RadRadioButton>(smaller ? "rdoSmallerDataTable" : "rdoLargerDataTable").IsChecked = true;
            Find<RadButton>("btnLoadData").PerformClick();
        }

        /// <summary>Draws the whole grid at the given width and returns the cells formatted, in drawing order.</summary>
        private List<GridCellElement> DrawAll(int width)
        {
            var cells = new List<GridCellElement>();
            CellFormattingEventHandler collect = (sender, e) => cells.Add(e.CellElement);

            // Undocking lets the explicit Size set in Draw take effect instead of the parent's
            // layout.
            Grid.Dock = DockStyle.None;
            // The first drawing lays the rows out, so that AutoScrollMinSize holds the grid's whole height.
            Draw(width, 100, null);
            // The 100-pixel margin below the content height leaves every row visible, so all of
            // them are formatted in this one pass; only this pass carries the collecting handler.
            Draw(width, Grid.AutoScrollMinSize.Height + 100, collect);
            return cells;
        }

        /// <summary>Resizes the grid, then draws it once with the handler added after the form's.</summary>
        private void Draw(int width, int height, CellFormattingEventHandler handler)
        {
            Grid.Size = new Size(width, height);
            // Adding a null handler does nothing, so the layout pass collects no cells.
            Grid.ViewCellFormatting += handler;
            using (var bitmap = new Bitmap(width, height)) Grid.DrawToBitmap(bitmap, new Rectangle(0, 0, width, height));
            // Removing the handler stops later draws from appending to a list already returned.
            Grid.ViewCellFormatting -= handler;
        }

        private static bool IsGroupRow(GridCellElement cell)
        {
            // Any other kind of cell the grid formats would also count as a group row here.
            return !(cell is GridDataCellElement) && !(cell is GridHeaderCellElement);
        }

        /// <summary>The group rows' text as drawn: HTML rendering on, so the tags are not shown.</summary>
        private List<string> GroupHeaders()
        {
            var groupRows = DrawAll(300).Where(IsGroupRow).ToList();

            Assert.All(groupRows, r => Assert.False(r.DisableHTMLRendering));
            // Strips every tag before trimming; for example "<b>01. A</b>" becomes "01. A".
            return groupRows.Select(r => Regex.Replace(r.Text, "<[^>]*>", "").Trim()).ToList();
        }

        /// <summary>Each spot name's 7-day expulsion fraction, read from the data set's spot name table.</summary>
        private static Dictionary<string, double> Fractions(string resource)
        {
            var bytes = (byte[])new ResourceManager("TestGroupingAndPaging.Properties.Resources", typeof(RadForm1).Assembly).GetObject(resource);
            var table = (DataTable)new BinaryFormatter().Deserialize(new MemoryStream(bytes));

            // ToDictionary throws on a repeated SpotName, and the casts require Int64 columns. A
            // zero total gives 0 instead of NaN; 3 flash welds of 40 total give 0.075.
            return table.Rows.Cast<DataRow>().ToDictionary(r => (string)r["SpotName"],
                r => (long)r["TotalWelds7"] == 0 ? 0 : (double)(long)r["FlashWelds7"] / (long)r["TotalWelds7"]);
        }

        /// <summary>One header a spot name, "rank. name Explusion %: x.xx %", ranked by fraction, highest first.</summary>
        private static void AssertRanked(List<string> headers, Dictionary<string, double> fractions, string rankFormat)
        {
            var names = new List<string>();
            // Starting at MaxValue lets the first header pass the order check whatever its
            // fraction.
            double previous = double.MaxValue;

            for (int index = 0; index < headers.Count; index++)
            {
                // The name must contain no whitespace, and the percentage needs exactly two
                // decimals.
                Match match = Regex.Match(headers[index], @"^(\d+)\. (\S+) Explusion %: (\d+\.\d\d %)$");
                Assert.True(match.Success, headers[index]);
                // The format fixes the rank's width: the eighth header must read "008" with "000"
                // and "08" with "00".
                Assert.Equal((index + 1).ToString(rankFormat), match.Groups[1].Value);

                double fraction = fractions[match.Groups[2].Value];
                // A fraction of 0.075 becomes 7.5 and must appear as "7.50 %".
                Assert.Equal((fraction * 100).ToString("0.00") + " %", match.Groups[3].Value);
                // Equal fractions pass, so ties may appear in either order.
                Assert.True(fraction <= previous, headers[index]);
                previous = fraction;
                names.Add(match.Groups[2].Value);
            }
            // Comparing sorted lists proves each spot name appears exactly once: a missing or
            // repeated name makes them differ.
            Assert.Equal(fractions.Keys.OrderBy(n => n), names.OrderBy(n => n));
        }

        [Fact]
        public void Start_OpensWithLargerCheckedSwitchOffAndEmptyGrid()
        {
            Assert.True(Find<RadRadioButton>("rdoLargerDataTable").IsChecked);
            Assert.False(Find<RadRadioButton>("rdoSmallerDataTable").IsChecked);
            Assert.False(Find<RadToggleSwitch>("tsSortDescriptors").Value);
            // Before any load, not even a header cell is formatted.
            Assert.Empty(DrawAll(300));
        }

        [Fact]
        public void LargerDataSet_GroupsEverySpotNameInRankOrder()
        {
            LoadDataSet(false);

            var fractions = Fractions("LargeFlashListBySpotName");
            Assert.Equal(250, fractions.Count);
            // A zero fraction makes sure the 0.00 % case is among the headers checked.
            Assert.Contains(0.0, fractions.Values);
            AssertRanked(GroupHeaders(), fractions, "000");
        }

        [Fact]
        public void SmallerDataSet_GroupsItsSpotNamesWithTwoDigitRanks()
        {
            LoadDataSet(true);

            var fractions = Fractions("FlashListBySpotName");
            Assert.Equal(12, fractions.Count);
            AssertRanked(GroupHeaders(), fractions, "00");
        }

        [Fact]
        public void SortSwitchOn_OrdersRowsInEachGroupByExpulsionPct7Descending()
        {
            Find<RadToggleSwitch>("tsSortDescriptors").Value = true;
            LoadDataSet(true);

            var groups = new List<List<double>>();
            // The width is large enough for the ExpulsionPct7 column to be drawn as well.
            foreach (var cell in DrawAll(2000))
            {
                // Data cells belong to the group row drawn last before them; a data cell that
                // comes before any group row makes Last throw.
                if (IsGroupRow(cell)) groups.Add(new List<double>());
                else if (cell is GridDataCellElement && cell.ColumnInfo.Name == "ExpulsionPct7") groups.Last().Add((double)((GridDataCellElement)cell).Value);
            }

            Assert.Equal(12, groups.Count);
            // A group with several rows keeps the order check from passing trivially.
            Assert.Contains(groups, g => g.Count > 1);
            Assert.All(groups, g => Assert.Equal(g.OrderByDescending(v => v), g));
        }

        [Fact]
        public void CellFormatting_SetsHeaderLayoutFontsColoursAndPercentages()
        {
            LoadDataSet(true);

            var cells = DrawAll(2000);
            var headers = cells.OfType<GridHeaderCellElement>().ToList();
            var data = cells.OfType<GridDataCellElement>().ToList();
            Func<string, GridHeaderCellElement> header = name => headers.First(h => h.ColumnInfo.Name == name);

            var area = header("Area");
            Assert.Equal(Orientation.Vertical, area.TextOrientation);
            Assert.Equal(52, area.ColumnInfo.MinWidth);
            Assert.Equal(52, area.ColumnInfo.MaxWidth);
            Assert.Equal(Orientation.Horizontal, header("SpotName").TextOrientation);
            Assert.False(header("TypeSeries").ColumnInfo.IsVisible);
            Assert.IsType<GridViewGroupColumn>(header("FlashList").ColumnInfo);
            Assert.Equal(14f, header("FlashList").Font.Size);
            Assert.Equal(12f, header("Last7Days").Font.Size);

            // A non-zero value makes the text check compare a real percentage, such as 0.0825
            // shown as "8.25 %".
            var pct7 = data.First(c => c.ColumnInfo.Name == "ExpulsionPct7" && (double)c.Value > 0);
            Assert.Equal(((double)pct7.Value * 100).ToString("0.00") + " %", pct7.Text);
            // ARGB values are compared because Color equality also compares names, so a named
            // colour would not equal FromArgb of the same value.
            Assert.Equal(Color.FromArgb(109, 204, 254).ToArgb(), pct7.ForeColor.ToArgb());
            Assert.Equal(Color.FromArgb(214, 125, 76).ToArgb(), data.First(c => c.ColumnInfo.Name == "ExpulsionPct30").ForeColor.ToArgb());
            Assert.All(cells.Where(IsGroupRow), c => Assert.False(c.DisableHTMLRendering));
        }

        [Fact]
        public void LoadAgain_KeepsOneGroupingAndRanksOnlyTheDataSetLoaded()
        {
            LoadDataSet(false);
            LoadDataSet(true);
            var first = GroupHeaders();

            // Loading the same set again must neither add a second group descriptor nor change any
            // header.
            LoadDataSet(true);
            var again = GroupHeaders();

            Assert.Single(Grid.GroupDescriptors);
            Assert.Equal(first, again);
            // The ranks and their width come from the smaller set's 12 spot names, not the 250 loaded before.
            AssertRanked(again, Fractions("FlashListBySpotName"), "00");
        }
    }
}
