namespace MelroLix
{
    partial class ConsumptionAnalysisByMetersForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsumptionAnalysisByMetersForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ConsumptionTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.PageTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Ranges = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Meters = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.Wave = new System.Windows.Forms.ToolStripLabel();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.Monthes = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.Export = new System.Windows.Forms.ToolStripButton();
            this.ExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ConsumptionTable, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SearchToolStrip, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1123, 979);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ConsumptionTable
            // 
            this.ConsumptionTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.ConsumptionTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConsumptionTable.FullRowSelect = true;
            this.ConsumptionTable.HideSelection = false;
            this.ConsumptionTable.Location = new System.Drawing.Point(3, 93);
            this.ConsumptionTable.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.ConsumptionTable.MultiSelect = false;
            this.ConsumptionTable.Name = "ConsumptionTable";
            this.ConsumptionTable.Size = new System.Drawing.Size(1117, 883);
            this.ConsumptionTable.TabIndex = 7;
            this.ConsumptionTable.UseCompatibleStateImageBehavior = false;
            this.ConsumptionTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "#";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "계측기 이름";
            this.columnHeader2.Width = 450;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "소비량";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "전일대비";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "전년동일대비";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "석유환산톤";
            this.columnHeader6.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "탄소배출량";
            this.columnHeader7.Width = 150;
            // 
            // PageTitle
            // 
            this.PageTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PageTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold);
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PageTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PageTitle.Location = new System.Drawing.Point(3, 0);
            this.PageTitle.Name = "PageTitle";
            this.PageTitle.Size = new System.Drawing.Size(246, 30);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "계측기별 소비량 분석";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.Ranges,
            this.toolStripSeparator4,
            this.toolStripLabel3,
            this.Buildings,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.Meters,
            this.toolStripSeparator2,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export});
            this.SearchToolStrip.Location = new System.Drawing.Point(3, 40);
            this.SearchToolStrip.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new System.Windows.Forms.Padding(15, 10, 15, 10);
            this.SearchToolStrip.Size = new System.Drawing.Size(1117, 43);
            this.SearchToolStrip.TabIndex = 1;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel2.Text = "구분";
            // 
            // Ranges
            // 
            this.Ranges.AutoSize = false;
            this.Ranges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            "일별",
            "월별",
            "년별",
            "기간"});
            this.Ranges.Name = "Ranges";
            this.Ranges.Size = new System.Drawing.Size(63, 23);
            this.Ranges.SelectedIndexChanged += new System.EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel3.Text = "건물";
            // 
            // Buildings
            // 
            this.Buildings.AutoSize = false;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(180, 23);
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(43, 20);
            this.toolStripLabel1.Text = "계측기";
            // 
            // Meters
            // 
            this.Meters.AutoSize = false;
            this.Meters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Meters.Items.AddRange(new object[] {
            "전력량계",
            "가스량계",
            "열량계",
            "수도량계"});
            this.Meters.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Meters.Name = "Meters";
            this.Meters.Size = new System.Drawing.Size(100, 23);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel6.Text = "날짜";
            // 
            // Wave
            // 
            this.Wave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            this.Wave.Size = new System.Drawing.Size(15, 20);
            this.Wave.Text = "~";
            // 
            // Years
            // 
            this.Years.AutoSize = false;
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            this.Years.Size = new System.Drawing.Size(63, 23);
            // 
            // Monthes
            // 
            this.Monthes.AutoSize = false;
            this.Monthes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            this.Monthes.Size = new System.Drawing.Size(56, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // Search
            // 
            this.Search.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(51, 20);
            this.Search.Text = "조회";
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Export.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Export.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Size = new System.Drawing.Size(75, 20);
            this.Export.Text = "내보내기";
            this.Export.Click += new System.EventHandler(this.Export_Click);
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            this.ExportFileDialog.Filter = "CSV (쉼표로 분리) (*.csv)|*.csv";
            // 
            // ConsumptionAnalysisByMetersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 1003);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConsumptionAnalysisByMetersForm";
            this.Text = "계측기 별 소비량 분석";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConsumptionAnalysisByMetersForm_FormClosing);
            this.Shown += new System.EventHandler(this.ConsumptionAnalysisByMetersForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Meters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel Wave;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;
        private System.Windows.Forms.ListView ConsumptionTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
    }
}
