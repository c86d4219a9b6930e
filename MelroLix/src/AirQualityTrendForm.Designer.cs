namespace MelroLix.Pages
{
    partial class AirQualityTrendForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The search bar on top, the summary line under it, the chart filling the page and the
        /// table of the first series at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.SearchBar = new System.Windows.Forms.FlowLayoutPanel();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.Items = new System.Windows.Forms.ComboBox();
            this.Sensors = new System.Windows.Forms.ComboBox();
            this.Periods = new System.Windows.Forms.ComboBox();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.Search = new System.Windows.Forms.Button();
            this.Summary = new System.Windows.Forms.Label();
            this.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Table = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Table)).BeginInit();
            this.SearchBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchBar
            // 
            this.SearchBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchBar.Height = 40;
            this.SearchBar.Name = "SearchBar";
            this.SearchBar.Padding = new System.Windows.Forms.Padding(6);
            this.SearchBar.Controls.Add(this.Buildings);
            // 
            // Buildings
            // 
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(180, 23);
            this.Buildings.TabIndex = 0;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.ValueMember = "BuildingId";
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            this.SearchBar.Controls.Add(this.Items);
            // 
            // Items
            // 
            this.Items.Name = "Items";
            this.Items.Size = new System.Drawing.Size(180, 23);
            this.Items.TabIndex = 1;
            this.Items.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Items.DisplayMember = "AirQualityMeterName";
            this.Items.ValueMember = "AirQualityMeterId";
            this.SearchBar.Controls.Add(this.Sensors);
            // 
            // Sensors
            // 
            this.Sensors.Name = "Sensors";
            this.Sensors.Size = new System.Drawing.Size(120, 23);
            this.Sensors.TabIndex = 2;
            this.Sensors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SearchBar.Controls.Add(this.Periods);
            // 
            // Periods
            // 
            this.Periods.Name = "Periods";
            this.Periods.Size = new System.Drawing.Size(100, 23);
            this.Periods.TabIndex = 3;
            this.Periods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SearchBar.Controls.Add(this.FromDate);
            // 
            // FromDate
            // 
            this.FromDate.Name = "FromDate";
            this.FromDate.Size = new System.Drawing.Size(110, 23);
            this.FromDate.TabIndex = 4;
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.SearchBar.Controls.Add(this.ToDate);
            // 
            // ToDate
            // 
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(110, 23);
            this.ToDate.TabIndex = 5;
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.SearchBar.Controls.Add(this.Search);
            // 
            // Search
            // 
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(80, 27);
            this.Search.TabIndex = 6;
            this.Search.Text = Translation.Refresh;
            this.Search.UseVisualStyleBackColor = true;
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Summary
            // 
            this.Summary.Dock = System.Windows.Forms.DockStyle.Top;
            this.Summary.Height = 28;
            this.Summary.Name = "Summary";
            this.Summary.Padding = new System.Windows.Forms.Padding(9, 6, 0, 0);
            // 
            // Chart
            // 
            chartArea1.Name = "ChartArea1";
            this.Chart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.Chart.Legends.Add(legend1);
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chart.Name = "Chart";
            // 
            // Table
            // 
            this.Table.AllowUserToAddRows = false;
            this.Table.AllowUserToDeleteRows = false;
            this.Table.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Table.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Table.Height = 200;
            this.Table.Name = "Table";
            this.Table.ReadOnly = true;
            this.Table.RowHeadersVisible = false;
            // 
            // AirQualityTrendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.Chart);
            this.Controls.Add(this.Table);
            this.Controls.Add(this.Summary);
            this.Controls.Add(this.SearchBar);
            this.Name = "AirQualityTrendForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AirQualityTrendForm_FormClosing);
            this.Shown += new System.EventHandler(this.AirQualityTrendForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Table)).EndInit();
            this.SearchBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel SearchBar;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.ComboBox Items;
        private System.Windows.Forms.ComboBox Sensors;
        private System.Windows.Forms.ComboBox Periods;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.Button Search;
        private System.Windows.Forms.Label Summary;
        private System.Windows.Forms.DataVisualization.Charting.Chart Chart;
        private System.Windows.Forms.DataGridView Table;
    }
}
