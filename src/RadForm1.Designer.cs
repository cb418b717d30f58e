namespace TestGroupingAndPaging
{
    partial class RadForm1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gridFlashList = new Telerik.WinControls.UI.RadGridView();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.rdoSmallerDataTable = new Telerik.WinControls.UI.RadRadioButton();
            this.rdoLargerDataTable = new Telerik.WinControls.UI.RadRadioButton();
            this.btnLoadData = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.tsSortDescriptors = new Telerik.WinControls.UI.RadToggleSwitch();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlashList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlashList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSmallerDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoLargerDataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsSortDescriptors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridFlashList
            // 
            this.gridFlashList.AutoScroll = true;
            this.gridFlashList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFlashList.EnableCustomGrouping = true;
            this.gridFlashList.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.gridFlashList.Location = new System.Drawing.Point(0, 74);
            // 
            // 
            // 
            this.gridFlashList.MasterTemplate.AllowAddNewRow = false;
            this.gridFlashList.MasterTemplate.AllowColumnChooser = false;
            this.gridFlashList.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridFlashList.MasterTemplate.AllowColumnReorder = false;
            this.gridFlashList.MasterTemplate.AllowDeleteRow = false;
            this.gridFlashList.MasterTemplate.AllowDragToGroup = false;
            this.gridFlashList.MasterTemplate.AllowEditRow = false;
            this.gridFlashList.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.gridFlashList.MasterTemplate.EnableCustomGrouping = true;
            this.gridFlashList.MasterTemplate.EnablePaging = true;
            this.gridFlashList.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.gridFlashList.MasterTemplate.ShowFilteringRow = false;
            this.gridFlashList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridFlashList.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridFlashList.Name = "gridFlashList";
            this.gridFlashList.PrintStyle.SummaryCellBackColor = System.Drawing.Color.DarkGray;
            this.gridFlashList.ShowCellErrors = false;
            this.gridFlashList.ShowGroupPanel = false;
            this.gridFlashList.ShowGroupPanelScrollbars = false;
            this.gridFlashList.ShowNoDataText = false;
            this.gridFlashList.ShowRowErrors = false;
            this.gridFlashList.Size = new System.Drawing.Size(1592, 642);
            this.gridFlashList.TabIndex = 4;
            this.gridFlashList.ThemeName = "VisualStudio2012Dark";
            this.gridFlashList.UseScrollbarsInHierarchy = true;
            this.gridFlashList.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gridFlashList_ViewCellFormatting);
            this.gridFlashList.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.gridFlashList_GroupSummaryEvaluate);
            this.gridFlashList.CustomGrouping += new Telerik.WinControls.UI.GridViewCustomGroupingEventHandler(this.gridFlashList_CustomGrouping);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.rdoSmallerDataTable);
            this.radPanel1.Controls.Add(this.rdoLargerDataTable);
            this.radPanel1.Controls.Add(this.btnLoadData);
            this.radPanel1.Controls.Add(this.radLabel1);
            this.radPanel1.Controls.Add(this.tsSortDescriptors);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1592, 74);
            this.radPanel1.TabIndex = 5;
            this.radPanel1.ThemeName = "VisualStudio2012Dark";
            // 
            // rdoSmallerDataTable
            // 
            this.rdoSmallerDataTable.AutoSize = false;
            this.rdoSmallerDataTable.Location = new System.Drawing.Point(272, 34);
            this.rdoSmallerDataTable.Name = "rdoSmallerDataTable";
            this.rdoSmallerDataTable.Size = new System.Drawing.Size(125, 18);
            this.rdoSmallerDataTable.TabIndex = 11;
            this.rdoSmallerDataTable.TabStop = false;
            this.rdoSmallerDataTable.Text = "Smaller Data Table";
            this.rdoSmallerDataTable.ThemeName = "VisualStudio2012Dark";
            // 
            // rdoLargerDataTable
            // 
            this.rdoLargerDataTable.AutoSize = false;
            this.rdoLargerDataTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdoLargerDataTable.Location = new System.Drawing.Point(272, 12);
            this.rdoLargerDataTable.Name = "rdoLargerDataTable";
            this.rdoLargerDataTable.Size = new System.Drawing.Size(125, 18);
            this.rdoLargerDataTable.TabIndex = 10;
            this.rdoLargerDataTable.Text = "Larger Data Table";
            this.rdoLargerDataTable.ThemeName = "VisualStudio2012Dark";
            this.rdoLargerDataTable.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // btnLoadData
            // 
            this.btnLoadData.Location = new System.Drawing.Point(450, 22);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(110, 24);
            this.btnLoadData.TabIndex = 9;
            this.btnLoadData.Text = "Load Data Set";
            this.btnLoadData.ThemeName = "VisualStudio2012Dark";
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(114, 4);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(86, 18);
            this.radLabel1.TabIndex = 6;
            this.radLabel1.Text = "Sort Descriptors";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // tsSortDescriptors
            // 
            this.tsSortDescriptors.Location = new System.Drawing.Point(114, 28);
            this.tsSortDescriptors.Name = "tsSortDescriptors";
            this.tsSortDescriptors.Size = new System.Drawing.Size(86, 18);
            this.tsSortDescriptors.TabIndex = 0;
            this.tsSortDescriptors.ThemeName = "VisualStudio2012Dark";
            this.tsSortDescriptors.ThumbTickness = 15;
            this.tsSortDescriptors.Value = false;
            // 
            // RadForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1592, 716);
            this.Controls.Add(this.gridFlashList);
            this.Controls.Add(this.radPanel1);
            this.Name = "RadForm1";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "RadForm1";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.RadForm1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridFlashList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlashList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSmallerDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoLargerDataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLoadData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsSortDescriptors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        internal Telerik.WinControls.UI.RadGridView gridFlashList;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadRadioButton rdoSmallerDataTable;
        private Telerik.WinControls.UI.RadRadioButton rdoLargerDataTable;
        private Telerik.WinControls.UI.RadButton btnLoadData;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadToggleSwitch tsSortDescriptors;
    }
}
