namespace MelroLix
{
    partial class GenerationAnalysisForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerationAnalysisForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series15 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title6 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend5 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title7 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.RatioChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel10 = new System.Windows.Forms.Panel();
            this.YieldComparisonTable = new MelroLix.ComparisonTable();
            this.TotalYield = new MelroLix.ValueLabel();
            this.label74 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.Solar = new MelroLix.ValueLabel();
            this.SolarRate = new MelroLix.ChangeRateLabel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.Geothermal = new MelroLix.ValueLabel();
            this.GeothermalRate = new MelroLix.ChangeRateLabel();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.FuelCell = new MelroLix.ValueLabel();
            this.FuelCellRate = new MelroLix.ChangeRateLabel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.FuelCellHeat = new MelroLix.ValueLabel();
            this.FuelCellHeatRate = new MelroLix.ChangeRateLabel();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Ranges = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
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
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RatioChart)).BeginInit();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PageTitle
            // 
            resources.ApplyResources(this.PageTitle, "PageTitle");
            this.PageTitle.Image = global::MelroLix.Properties.Resources.icons8_combo_chart_24;
            this.PageTitle.Name = "PageTitle";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = System.Drawing.SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea5.AxisX.IsLabelAutoFit = false;
            chartArea5.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea5.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea5.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea5.AxisY.IsLabelAutoFit = false;
            chartArea5.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY.LabelStyle.Format = "{N1}";
            chartArea5.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea5.AxisY.Title = "생산량 (kWh)";
            chartArea5.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea5.Name = "ChartArea1";
            chartArea6.AxisX.IsStartedFromZero = false;
            chartArea6.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea6.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea6.AxisX.Title = "시간";
            chartArea6.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea6.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea6.AxisY.LabelStyle.Format = "{N1}";
            chartArea6.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea6.AxisY.Title = "생산량 (kWh)";
            chartArea6.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea6.Name = "ChartArea2";
            this.TrendChart.ChartAreas.Add(chartArea5);
            this.TrendChart.ChartAreas.Add(chartArea6);
            resources.ApplyResources(this.TrendChart, "TrendChart");
            legend3.Alignment = System.Drawing.StringAlignment.Center;
            legend3.DockedToChartArea = "ChartArea1";
            legend3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend3.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            legend3.IsDockedInsideChartArea = false;
            legend3.IsTextAutoFit = false;
            legend3.Name = "Legend1";
            legend4.Alignment = System.Drawing.StringAlignment.Center;
            legend4.DockedToChartArea = "ChartArea2";
            legend4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend4.IsDockedInsideChartArea = false;
            legend4.IsTextAutoFit = false;
            legend4.LegendItemOrder = System.Windows.Forms.DataVisualization.Charting.LegendItemOrder.ReversedSeriesOrder;
            legend4.Name = "Legend2";
            this.TrendChart.Legends.Add(legend3);
            this.TrendChart.Legends.Add(legend4);
            this.TrendChart.Name = "TrendChart";
            series9.ChartArea = "ChartArea1";
            series9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            series9.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series9.IsValueShownAsLabel = true;
            series9.LabelFormat = "{N1}";
            series9.Legend = "Legend1";
            series9.Name = "당일";
            series9.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series9.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series10.BorderWidth = 2;
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(87)))), ((int)(((byte)(123)))));
            series10.Legend = "Legend1";
            series10.MarkerSize = 9;
            series10.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series10.Name = "전일";
            series10.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series10.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series11.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            series11.BorderWidth = 2;
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(206)))), ((int)(((byte)(73)))));
            series11.Legend = "Legend1";
            series11.MarkerSize = 9;
            series11.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series11.Name = "전년동일";
            series11.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series11.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series12.ChartArea = "ChartArea2";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series12.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series12.IsValueShownAsLabel = true;
            series12.LabelFormat = "{N1}";
            series12.Legend = "Legend2";
            series12.Name = "태양광";
            series12.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series12.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series13.ChartArea = "ChartArea2";
            series13.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series13.EmptyPointStyle.Color = System.Drawing.Color.Transparent;
            series13.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series13.IsValueShownAsLabel = true;
            series13.LabelFormat = "{N1}";
            series13.Legend = "Legend2";
            series13.MarkerSize = 9;
            series13.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series13.Name = "지열";
            series13.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series13.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series14.ChartArea = "ChartArea2";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series14.EmptyPointStyle.Color = System.Drawing.Color.Transparent;
            series14.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series14.IsValueShownAsLabel = true;
            series14.LabelFormat = "{N1}";
            series14.Legend = "Legend2";
            series14.MarkerSize = 9;
            series14.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series14.Name = "연료전지";
            series14.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series14.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series15.ChartArea = "ChartArea2";
            series15.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series15.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series15.IsValueShownAsLabel = true;
            series15.LabelFormat = "{N1}";
            series15.Legend = "Legend2";
            series15.Name = "연료전지(열)";
            series15.ToolTip = "#VALX\\n#SERIESNAME: #VAL{N1}kWh";
            series15.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.TrendChart.Series.Add(series9);
            this.TrendChart.Series.Add(series10);
            this.TrendChart.Series.Add(series11);
            this.TrendChart.Series.Add(series12);
            this.TrendChart.Series.Add(series13);
            this.TrendChart.Series.Add(series14);
            this.TrendChart.Series.Add(series15);
            title5.DockedToChartArea = "ChartArea1";
            title5.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title5.IsDockedInsideChartArea = false;
            title5.Name = "Title1";
            title5.Text = "에너지 생산량";
            title6.DockedToChartArea = "ChartArea2";
            title6.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            title6.IsDockedInsideChartArea = false;
            title6.Name = "Title2";
            title6.Text = "재생 에너지 별 에너지 생산량";
            this.TrendChart.Titles.Add(title5);
            this.TrendChart.Titles.Add(title6);
            this.TrendChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrendChart_MouseMove);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.RatioChart);
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // RatioChart
            // 
            this.RatioChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            chartArea7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            chartArea7.Name = "ChartArea1";
            this.RatioChart.ChartAreas.Add(chartArea7);
            legend5.Alignment = System.Drawing.StringAlignment.Center;
            legend5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            legend5.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend5.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            legend5.ForeColor = System.Drawing.Color.White;
            legend5.IsTextAutoFit = false;
            legend5.Name = "Legend1";
            this.RatioChart.Legends.Add(legend5);
            resources.ApplyResources(this.RatioChart, "RatioChart");
            this.RatioChart.Name = "RatioChart";
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series16.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            series16.LabelForeColor = System.Drawing.Color.White;
            series16.Legend = "Legend1";
            series16.Name = "항목 별";
            this.RatioChart.Series.Add(series16);
            title7.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            title7.ForeColor = System.Drawing.Color.White;
            title7.Name = "Title1";
            title7.Text = "재생 에너지 별 비율";
            this.RatioChart.Titles.Add(title7);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel10.Controls.Add(this.YieldComparisonTable);
            this.panel10.Controls.Add(this.TotalYield);
            this.panel10.Controls.Add(this.label74);
            this.panel10.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // YieldComparisonTable
            // 
            this.YieldComparisonTable.DecreaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            this.YieldComparisonTable.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.YieldComparisonTable.IncreaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(63)))), ((int)(((byte)(114)))));
            resources.ApplyResources(this.YieldComparisonTable, "YieldComparisonTable");
            this.YieldComparisonTable.Name = "YieldComparisonTable";
            this.YieldComparisonTable.PastValue = null;
            this.YieldComparisonTable.Period = MelroLix.SearchPeriod.Daily;
            this.YieldComparisonTable.PreviousValue = null;
            // 
            // TotalYield
            // 
            this.TotalYield.ActualValue = null;
            resources.ApplyResources(this.TotalYield, "TotalYield");
            this.TotalYield.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(192)))), ((int)(((byte)(156)))));
            this.TotalYield.Name = "TotalYield";
            this.TotalYield.StringFormat = "N3";
            this.TotalYield.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.BackColor = System.Drawing.Color.Transparent;
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.Name = "label74";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.Controls.Add(this.label62, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.label63, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.label64, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.label65, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel3, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel4, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel5, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel6, 1, 3);
            this.tableLayoutPanel7.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.Solar);
            this.flowLayoutPanel3.Controls.Add(this.SolarRate);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // Solar
            // 
            this.Solar.ActualValue = null;
            resources.ApplyResources(this.Solar, "Solar");
            this.Solar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.Solar.Name = "Solar";
            this.Solar.StringFormat = "N3";
            this.Solar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SolarRate
            // 
            resources.ApplyResources(this.SolarRate, "SolarRate");
            this.SolarRate.Name = "SolarRate";
            this.SolarRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SolarRate.Value = null;
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.Geothermal);
            this.flowLayoutPanel4.Controls.Add(this.GeothermalRate);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // Geothermal
            // 
            this.Geothermal.ActualValue = null;
            resources.ApplyResources(this.Geothermal, "Geothermal");
            this.Geothermal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.Geothermal.Name = "Geothermal";
            this.Geothermal.StringFormat = "N3";
            this.Geothermal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GeothermalRate
            // 
            resources.ApplyResources(this.GeothermalRate, "GeothermalRate");
            this.GeothermalRate.Name = "GeothermalRate";
            this.GeothermalRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GeothermalRate.Value = null;
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.FuelCell);
            this.flowLayoutPanel5.Controls.Add(this.FuelCellRate);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // FuelCell
            // 
            this.FuelCell.ActualValue = null;
            resources.ApplyResources(this.FuelCell, "FuelCell");
            this.FuelCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.FuelCell.Name = "FuelCell";
            this.FuelCell.StringFormat = "N3";
            this.FuelCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FuelCellRate
            // 
            resources.ApplyResources(this.FuelCellRate, "FuelCellRate");
            this.FuelCellRate.Name = "FuelCellRate";
            this.FuelCellRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuelCellRate.Value = null;
            // 
            // flowLayoutPanel6
            // 
            resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
            this.flowLayoutPanel6.Controls.Add(this.FuelCellHeat);
            this.flowLayoutPanel6.Controls.Add(this.FuelCellHeatRate);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            // 
            // FuelCellHeat
            // 
            this.FuelCellHeat.ActualValue = null;
            resources.ApplyResources(this.FuelCellHeat, "FuelCellHeat");
            this.FuelCellHeat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.FuelCellHeat.Name = "FuelCellHeat";
            this.FuelCellHeat.StringFormat = "N3";
            this.FuelCellHeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FuelCellHeatRate
            // 
            resources.ApplyResources(this.FuelCellHeatRate, "FuelCellHeatRate");
            this.FuelCellHeatRate.Name = "FuelCellHeatRate";
            this.FuelCellHeatRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuelCellHeatRate.Value = null;
            // 
            // SearchToolStrip
            // 
            this.SearchToolStrip.AllowMerge = false;
            this.SearchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.SearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.Ranges,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.Buildings,
            this.toolStripSeparator2,
            this.toolStripLabel6,
            this.Wave,
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export});
            resources.ApplyResources(this.SearchToolStrip, "SearchToolStrip");
            this.SearchToolStrip.Name = "SearchToolStrip";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // Ranges
            // 
            resources.ApplyResources(this.Ranges, "Ranges");
            this.Ranges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ranges.Items.AddRange(new object[] {
            resources.GetString("Ranges.Items"),
            resources.GetString("Ranges.Items1"),
            resources.GetString("Ranges.Items2"),
            resources.GetString("Ranges.Items3")});
            this.Ranges.Name = "Ranges";
            this.Ranges.SelectedIndexChanged += new System.EventHandler(this.Ranges_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // Buildings
            // 
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Buildings.Name = "Buildings";
            this.Buildings.DropDown += new System.EventHandler(this.Buildings_DropDown);
            this.Buildings.SelectedIndexChanged += new System.EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel6
            // 
            resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
            this.toolStripLabel6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel6.Name = "toolStripLabel6";
            // 
            // Wave
            // 
            this.Wave.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Wave.Name = "Wave";
            resources.ApplyResources(this.Wave, "Wave");
            // 
            // Years
            // 
            resources.ApplyResources(this.Years, "Years");
            this.Years.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Years.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Years.Name = "Years";
            // 
            // Monthes
            // 
            resources.ApplyResources(this.Monthes, "Monthes");
            this.Monthes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Monthes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Monthes.Name = "Monthes";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Search
            // 
            resources.ApplyResources(this.Search, "Search");
            this.Search.Image = global::MelroLix.Properties.Resources.Search_glyph71GrayNoHalo_16x;
            this.Search.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Search.Name = "Search";
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Export
            // 
            this.Export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.Export, "Export");
            this.Export.Image = global::MelroLix.Properties.Resources.ASX_TransferDownload_blue_16x;
            this.Export.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.Export.Name = "Export";
            this.Export.Click += new System.EventHandler(this.Export_Click);
            // 
            // ExportFileDialog
            // 
            this.ExportFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.ExportFileDialog, "ExportFileDialog");
            // 
            // GenerationAnalysisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GenerationAnalysisForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerationAnalysisForm_FormClosing);
            this.Shown += new System.EventHandler(this.GenerationAnalysisForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RatioChart)).EndInit();
            this.panel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart RatioChart;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel Wave;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;
        private System.Windows.Forms.Panel panel10;
        private ValueLabel TotalYield;
        private ComparisonTable YieldComparisonTable;
        private ValueLabel Solar;
        private ValueLabel Geothermal;
        private ValueLabel FuelCell;
        private ValueLabel FuelCellHeat;
        private ChangeRateLabel SolarRate;
        private ChangeRateLabel GeothermalRate;
        private ChangeRateLabel FuelCellRate;
        private ChangeRateLabel FuelCellHeatRate;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
