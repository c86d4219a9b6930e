namespace MelroLix
{
    partial class ConsumptionAnalysisByEnergyForm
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsumptionAnalysisByEnergyForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PageTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.TrendChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label74 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.PowerPerYearTitle = new System.Windows.Forms.Label();
            this.PowerPerLastTitle = new System.Windows.Forms.Label();
            this.PowerPerPlanTitle = new System.Windows.Forms.Label();
            this.ExpectedPowerTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.GasPerYearTitle = new System.Windows.Forms.Label();
            this.GasPerLastTitle = new System.Windows.Forms.Label();
            this.GasPerPlanTitle = new System.Windows.Forms.Label();
            this.ExpectedGasTitle = new System.Windows.Forms.Label();
            this.SearchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.Ranges = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Buildings = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.Years = new System.Windows.Forms.ToolStripComboBox();
            this.Monthes = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Search = new System.Windows.Forms.ToolStripButton();
            this.Export = new System.Windows.Forms.ToolStripButton();
            this.ExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.DistrictHeatingAndCoolingPerYearTitle = new System.Windows.Forms.Label();
            this.DistrictHeatingAndCoolingPerLastTitle = new System.Windows.Forms.Label();
            this.DistrictHeatingAndCoolingPerPlanTitle = new System.Windows.Forms.Label();
            this.ExpectedDistrictHeatingAndCoolingTitle = new System.Windows.Forms.Label();
            this.Power = new MelroLix.ValueLabel();
            this.ExpectedPower = new MelroLix.ValueLabel();
            this.PowerPerPlan = new MelroLix.ValueLabel();
            this.PowerPerExpectRate = new MelroLix.ChangeRateLabel();
            this.PowerPerLast = new MelroLix.ValueLabel();
            this.PowerPerPlanRate = new MelroLix.ChangeRateLabel();
            this.PowerPerYear = new MelroLix.ValueLabel();
            this.PowerPerLastRate = new MelroLix.ChangeRateLabel();
            this.PowerPerYearRate = new MelroLix.ChangeRateLabel();
            this.Gas = new MelroLix.ValueLabel();
            this.ExpectedGas = new MelroLix.ValueLabel();
            this.GasPerPlan = new MelroLix.ValueLabel();
            this.GasPerExpectRate = new MelroLix.ChangeRateLabel();
            this.GasPerLast = new MelroLix.ValueLabel();
            this.GasPerPlanRate = new MelroLix.ChangeRateLabel();
            this.GasPerYear = new MelroLix.ValueLabel();
            this.GasPerLastRate = new MelroLix.ChangeRateLabel();
            this.GasPerYearRate = new MelroLix.ChangeRateLabel();
            this.DistrictHeatingAndCooling = new MelroLix.ValueLabel();
            this.ExpectedDistrictHeatingAndCooling = new MelroLix.ValueLabel();
            this.DistrictHeatingAndCoolingPerPlan = new MelroLix.ValueLabel();
            this.DistrictHeatingAndCoolingPerExpectRate = new MelroLix.ChangeRateLabel();
            this.DistrictHeatingAndCoolingPerLast = new MelroLix.ValueLabel();
            this.DistrictHeatingAndCoolingPerPlanRate = new MelroLix.ChangeRateLabel();
            this.DistrictHeatingAndCoolingPerYear = new MelroLix.ValueLabel();
            this.DistrictHeatingAndCoolingPerLastRate = new MelroLix.ChangeRateLabel();
            this.DistrictHeatingAndCoolingPerYearRate = new MelroLix.ChangeRateLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SearchToolStrip.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PageTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1123, 979);
            this.tableLayoutPanel1.TabIndex = 1;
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
            this.PageTitle.Size = new System.Drawing.Size(259, 30);
            this.PageTitle.TabIndex = 0;
            this.PageTitle.Text = "에너지원별 소비량 분석";
            this.PageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Controls.Add(this.SearchToolStrip);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 40);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1117, 936);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.TrendChart, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1117, 893);
            this.tableLayoutPanel2.TabIndex = 15;
            // 
            // TrendChart
            // 
            this.TrendChart.BorderlineColor = System.Drawing.SystemColors.ControlLight;
            this.TrendChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.Format = "{N1}";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Title = "소비량 (kWh)";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisX.MajorTickMark.Enabled = false;
            chartArea2.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.AxisY.LabelStyle.Format = "{N1}";
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY.Title = "소비량 (㎥)";
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            chartArea2.Name = "ChartArea2";
            chartArea3.AxisX.IsLabelAutoFit = false;
            chartArea3.AxisX.IsStartedFromZero = false;
            chartArea3.AxisX.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea3.AxisX.MajorGrid.Enabled = false;
            chartArea3.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.AxisX.MajorTickMark.Enabled = false;
            chartArea3.AxisX.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea3.AxisY.IsLabelAutoFit = false;
            chartArea3.AxisY.LabelStyle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            chartArea3.AxisY.LabelStyle.Format = "{N1}";
            chartArea3.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.AxisY.Title = "소비량(kcal)";
            chartArea3.AxisY.TitleFont = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea3.Name = "ChartArea3";
            this.TrendChart.ChartAreas.Add(chartArea1);
            this.TrendChart.ChartAreas.Add(chartArea2);
            this.TrendChart.ChartAreas.Add(chartArea3);
            this.TrendChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrendChart.Location = new System.Drawing.Point(319, 0);
            this.TrendChart.Margin = new System.Windows.Forms.Padding(0);
            this.TrendChart.Name = "TrendChart";
            series1.ChartArea = "ChartArea1";
            series1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "{N1}";
            series1.Name = "전력";
            dataPoint1.AxisLabel = "전년동일";
            dataPoint1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(203)))), ((int)(((byte)(237)))));
            dataPoint2.AxisLabel = "전일";
            dataPoint2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(178)))), ((int)(((byte)(240)))));
            dataPoint3.AxisLabel = "당일";
            dataPoint3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(140)))), ((int)(((byte)(240)))));
            dataPoint4.AxisLabel = "절감목표";
            dataPoint4.BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.WideUpwardDiagonal;
            dataPoint4.BackSecondaryColor = System.Drawing.Color.Transparent;
            dataPoint4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(140)))), ((int)(((byte)(240)))));
            dataPoint5.AxisLabel = "통계예상";
            dataPoint5.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.None;
            dataPoint5.BackSecondaryColor = System.Drawing.Color.Transparent;
            dataPoint5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(140)))), ((int)(((byte)(240)))));
            dataPoint5.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            dataPoint5.BorderWidth = 1;
            dataPoint5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(65)))), ((int)(((byte)(140)))), ((int)(((byte)(240)))));
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series2.ChartArea = "ChartArea2";
            series2.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series2.IsValueShownAsLabel = true;
            series2.LabelFormat = "{N1}";
            series2.Name = "가스";
            dataPoint6.AxisLabel = "전년동일";
            dataPoint6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(227)))), ((int)(((byte)(187)))));
            dataPoint7.AxisLabel = "전일";
            dataPoint7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(204)))), ((int)(((byte)(126)))));
            dataPoint8.AxisLabel = "당일";
            dataPoint8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(180)))), ((int)(((byte)(65)))));
            dataPoint9.AxisLabel = "절감목표";
            dataPoint9.BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.WideUpwardDiagonal;
            dataPoint9.BackSecondaryColor = System.Drawing.Color.Transparent;
            dataPoint9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(180)))), ((int)(((byte)(65)))));
            dataPoint10.AxisLabel = "통계예상";
            dataPoint10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(180)))), ((int)(((byte)(65)))));
            dataPoint10.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            dataPoint10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(252)))), ((int)(((byte)(180)))), ((int)(((byte)(65)))));
            series2.Points.Add(dataPoint6);
            series2.Points.Add(dataPoint7);
            series2.Points.Add(dataPoint8);
            series2.Points.Add(dataPoint9);
            series2.Points.Add(dataPoint10);
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series3.ChartArea = "ChartArea3";
            series3.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Bold);
            series3.IsValueShownAsLabel = true;
            series3.LabelFormat = "{N1}";
            series3.Name = "지역냉난방";
            dataPoint11.AxisLabel = "전년동일";
            dataPoint11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(179)))), ((int)(((byte)(157)))));
            dataPoint12.AxisLabel = "전일";
            dataPoint12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(121)))), ((int)(((byte)(83)))));
            dataPoint13.AxisLabel = "당일";
            dataPoint13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            dataPoint14.AxisLabel = "절감목표";
            dataPoint14.BackHatchStyle = System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.WideUpwardDiagonal;
            dataPoint14.BackSecondaryColor = System.Drawing.Color.Transparent;
            dataPoint14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            dataPoint15.AxisLabel = "통계예상";
            dataPoint15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            dataPoint15.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            dataPoint15.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            series3.Points.Add(dataPoint11);
            series3.Points.Add(dataPoint12);
            series3.Points.Add(dataPoint13);
            series3.Points.Add(dataPoint14);
            series3.Points.Add(dataPoint15);
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.TrendChart.Series.Add(series1);
            this.TrendChart.Series.Add(series2);
            this.TrendChart.Series.Add(series3);
            this.TrendChart.Size = new System.Drawing.Size(798, 893);
            this.TrendChart.TabIndex = 3;
            this.TrendChart.Text = "chart1";
            title1.DockedToChartArea = "ChartArea1";
            title1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.IsDockedInsideChartArea = false;
            title1.Name = "Title1";
            title1.Text = "전력 소비량";
            title2.DockedToChartArea = "ChartArea2";
            title2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Text = "가스 소비량";
            title3.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title3.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.DimGray;
            title3.IsDockedInsideChartArea = false;
            title3.Name = "Title3";
            title3.Text = "※ 통계예상은 과거 동일기간 실적을 우선 사용하며, 부족하면 최근 동일요일 또는 월별 실적으로 계산합니다.";
            title4.DockedToChartArea = "ChartArea3";
            title4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            title4.IsDockedInsideChartArea = false;
            title4.Name = "Title4";
            title4.Text = "지역냉난방 소비량";
            this.TrendChart.Titles.Add(title1);
            this.TrendChart.Titles.Add(title2);
            this.TrendChart.Titles.Add(title3);
            this.TrendChart.Titles.Add(title4);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Controls.Add(this.panel10);
            this.flowLayoutPanel2.Controls.Add(this.panel1);
            this.flowLayoutPanel2.Controls.Add(this.panel3);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(319, 893);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel10.Controls.Add(this.Power);
            this.panel10.Controls.Add(this.label74);
            this.panel10.Controls.Add(this.tableLayoutPanel7);
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(313, 278);
            this.panel10.TabIndex = 5;
            // 
            // label74
            // 
            this.label74.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label74.BackColor = System.Drawing.Color.Transparent;
            this.label74.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label74.Location = new System.Drawing.Point(5, 5);
            this.label74.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(303, 28);
            this.label74.TabIndex = 0;
            this.label74.Text = "전력 소비량";
            this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.ExpectedPower, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerPlan, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerExpectRate, 2, 3);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerLast, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerPlanRate, 2, 2);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerYear, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerLastRate, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerYearTitle, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerYearRate, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerLastTitle, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.PowerPerPlanTitle, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.ExpectedPowerTitle, 0, 3);
            this.tableLayoutPanel7.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(5, 89);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(303, 184);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // PowerPerYearTitle
            // 
            this.PowerPerYearTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PowerPerYearTitle.AutoSize = true;
            this.PowerPerYearTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.PowerPerYearTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PowerPerYearTitle.Location = new System.Drawing.Point(8, 14);
            this.PowerPerYearTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.PowerPerYearTitle.Name = "PowerPerYearTitle";
            this.PowerPerYearTitle.Size = new System.Drawing.Size(60, 17);
            this.PowerPerYearTitle.TabIndex = 3;
            this.PowerPerYearTitle.Text = "전년동일";
            // 
            // PowerPerLastTitle
            // 
            this.PowerPerLastTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PowerPerLastTitle.AutoSize = true;
            this.PowerPerLastTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.PowerPerLastTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PowerPerLastTitle.Location = new System.Drawing.Point(8, 60);
            this.PowerPerLastTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.PowerPerLastTitle.Name = "PowerPerLastTitle";
            this.PowerPerLastTitle.Size = new System.Drawing.Size(34, 17);
            this.PowerPerLastTitle.TabIndex = 3;
            this.PowerPerLastTitle.Text = "전일";
            // 
            // PowerPerPlanTitle
            // 
            this.PowerPerPlanTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PowerPerPlanTitle.AutoSize = true;
            this.PowerPerPlanTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.PowerPerPlanTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PowerPerPlanTitle.Location = new System.Drawing.Point(8, 106);
            this.PowerPerPlanTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.PowerPerPlanTitle.Name = "PowerPerPlanTitle";
            this.PowerPerPlanTitle.Size = new System.Drawing.Size(60, 17);
            this.PowerPerPlanTitle.TabIndex = 3;
            this.PowerPerPlanTitle.Text = "절감목표";
            // 
            // ExpectedPowerTitle
            // 
            this.ExpectedPowerTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ExpectedPowerTitle.AutoSize = true;
            this.ExpectedPowerTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.ExpectedPowerTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ExpectedPowerTitle.Location = new System.Drawing.Point(8, 152);
            this.ExpectedPowerTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.ExpectedPowerTitle.Name = "ExpectedPowerTitle";
            this.ExpectedPowerTitle.Size = new System.Drawing.Size(34, 17);
            this.ExpectedPowerTitle.TabIndex = 3;
            this.ExpectedPowerTitle.Text = "예상(정확도)";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel1.Controls.Add(this.Gas);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Location = new System.Drawing.Point(0, 284);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(313, 278);
            this.panel1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(303, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "가스 소비량";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.ExpectedGas, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.GasPerPlan, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.GasPerExpectRate, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.GasPerLast, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.GasPerPlanRate, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.GasPerYear, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.GasPerLastRate, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.GasPerYearTitle, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.GasPerYearRate, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.GasPerLastTitle, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.GasPerPlanTitle, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.ExpectedGasTitle, 0, 3);
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(5, 89);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(303, 184);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // GasPerYearTitle
            // 
            this.GasPerYearTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GasPerYearTitle.AutoSize = true;
            this.GasPerYearTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.GasPerYearTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GasPerYearTitle.Location = new System.Drawing.Point(8, 14);
            this.GasPerYearTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.GasPerYearTitle.Name = "GasPerYearTitle";
            this.GasPerYearTitle.Size = new System.Drawing.Size(60, 17);
            this.GasPerYearTitle.TabIndex = 3;
            this.GasPerYearTitle.Text = "전년동일";
            // 
            // GasPerLastTitle
            // 
            this.GasPerLastTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GasPerLastTitle.AutoSize = true;
            this.GasPerLastTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.GasPerLastTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GasPerLastTitle.Location = new System.Drawing.Point(8, 60);
            this.GasPerLastTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.GasPerLastTitle.Name = "GasPerLastTitle";
            this.GasPerLastTitle.Size = new System.Drawing.Size(34, 17);
            this.GasPerLastTitle.TabIndex = 3;
            this.GasPerLastTitle.Text = "전일";
            // 
            // GasPerPlanTitle
            // 
            this.GasPerPlanTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GasPerPlanTitle.AutoSize = true;
            this.GasPerPlanTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.GasPerPlanTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GasPerPlanTitle.Location = new System.Drawing.Point(8, 106);
            this.GasPerPlanTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.GasPerPlanTitle.Name = "GasPerPlanTitle";
            this.GasPerPlanTitle.Size = new System.Drawing.Size(60, 17);
            this.GasPerPlanTitle.TabIndex = 3;
            this.GasPerPlanTitle.Text = "절감목표";
            // 
            // ExpectedGasTitle
            // 
            this.ExpectedGasTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ExpectedGasTitle.AutoSize = true;
            this.ExpectedGasTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.ExpectedGasTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ExpectedGasTitle.Location = new System.Drawing.Point(8, 152);
            this.ExpectedGasTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.ExpectedGasTitle.Name = "ExpectedGasTitle";
            this.ExpectedGasTitle.Size = new System.Drawing.Size(34, 17);
            this.ExpectedGasTitle.TabIndex = 3;
            this.ExpectedGasTitle.Text = "예상(정확도)";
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
            this.Years,
            this.Monthes,
            this.toolStripSeparator1,
            this.Search,
            this.Export});
            this.SearchToolStrip.Location = new System.Drawing.Point(0, 0);
            this.SearchToolStrip.Name = "SearchToolStrip";
            this.SearchToolStrip.Padding = new System.Windows.Forms.Padding(15, 10, 15, 10);
            this.SearchToolStrip.Size = new System.Drawing.Size(1117, 43);
            this.SearchToolStrip.TabIndex = 0;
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
            "년별"});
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
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 20);
            this.toolStripLabel1.Text = "건물";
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
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.panel3.Controls.Add(this.DistrictHeatingAndCooling);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.tableLayoutPanel4);
            this.panel3.Location = new System.Drawing.Point(0, 568);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(313, 278);
            this.panel3.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(303, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "지역냉난방 소비량";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.ExpectedDistrictHeatingAndCooling, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerPlan, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerExpectRate, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerLast, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerPlanRate, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerYear, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerLastRate, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerYearTitle, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerYearRate, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerLastTitle, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.DistrictHeatingAndCoolingPerPlanTitle, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.ExpectedDistrictHeatingAndCoolingTitle, 0, 3);
            this.tableLayoutPanel4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(5, 89);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(303, 184);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // DistrictHeatingAndCoolingPerYearTitle
            // 
            this.DistrictHeatingAndCoolingPerYearTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DistrictHeatingAndCoolingPerYearTitle.AutoSize = true;
            this.DistrictHeatingAndCoolingPerYearTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.DistrictHeatingAndCoolingPerYearTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DistrictHeatingAndCoolingPerYearTitle.Location = new System.Drawing.Point(8, 14);
            this.DistrictHeatingAndCoolingPerYearTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.DistrictHeatingAndCoolingPerYearTitle.Name = "DistrictHeatingAndCoolingPerYearTitle";
            this.DistrictHeatingAndCoolingPerYearTitle.Size = new System.Drawing.Size(60, 17);
            this.DistrictHeatingAndCoolingPerYearTitle.TabIndex = 3;
            this.DistrictHeatingAndCoolingPerYearTitle.Text = "전년동일";
            // 
            // DistrictHeatingAndCoolingPerLastTitle
            // 
            this.DistrictHeatingAndCoolingPerLastTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DistrictHeatingAndCoolingPerLastTitle.AutoSize = true;
            this.DistrictHeatingAndCoolingPerLastTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.DistrictHeatingAndCoolingPerLastTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DistrictHeatingAndCoolingPerLastTitle.Location = new System.Drawing.Point(8, 60);
            this.DistrictHeatingAndCoolingPerLastTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.DistrictHeatingAndCoolingPerLastTitle.Name = "DistrictHeatingAndCoolingPerLastTitle";
            this.DistrictHeatingAndCoolingPerLastTitle.Size = new System.Drawing.Size(34, 17);
            this.DistrictHeatingAndCoolingPerLastTitle.TabIndex = 3;
            this.DistrictHeatingAndCoolingPerLastTitle.Text = "전일";
            // 
            // DistrictHeatingAndCoolingPerPlanTitle
            // 
            this.DistrictHeatingAndCoolingPerPlanTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DistrictHeatingAndCoolingPerPlanTitle.AutoSize = true;
            this.DistrictHeatingAndCoolingPerPlanTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.DistrictHeatingAndCoolingPerPlanTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DistrictHeatingAndCoolingPerPlanTitle.Location = new System.Drawing.Point(8, 106);
            this.DistrictHeatingAndCoolingPerPlanTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.DistrictHeatingAndCoolingPerPlanTitle.Name = "DistrictHeatingAndCoolingPerPlanTitle";
            this.DistrictHeatingAndCoolingPerPlanTitle.Size = new System.Drawing.Size(60, 17);
            this.DistrictHeatingAndCoolingPerPlanTitle.TabIndex = 3;
            this.DistrictHeatingAndCoolingPerPlanTitle.Text = "절감목표";
            // 
            // ExpectedDistrictHeatingAndCoolingTitle
            // 
            this.ExpectedDistrictHeatingAndCoolingTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ExpectedDistrictHeatingAndCoolingTitle.AutoSize = true;
            this.ExpectedDistrictHeatingAndCoolingTitle.Font = new System.Drawing.Font("맑은 고딕", 9.75F);
            this.ExpectedDistrictHeatingAndCoolingTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ExpectedDistrictHeatingAndCoolingTitle.Location = new System.Drawing.Point(8, 152);
            this.ExpectedDistrictHeatingAndCoolingTitle.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.ExpectedDistrictHeatingAndCoolingTitle.Name = "ExpectedDistrictHeatingAndCoolingTitle";
            this.ExpectedDistrictHeatingAndCoolingTitle.Size = new System.Drawing.Size(34, 17);
            this.ExpectedDistrictHeatingAndCoolingTitle.TabIndex = 3;
            this.ExpectedDistrictHeatingAndCoolingTitle.Text = "예상(정확도)";
            // 
            // Power
            // 
            this.Power.ActualValue = null;
            this.Power.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Power.Font = new System.Drawing.Font("Consolas", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Power.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(140)))), ((int)(((byte)(240)))));
            this.Power.Location = new System.Drawing.Point(5, 39);
            this.Power.Margin = new System.Windows.Forms.Padding(7);
            this.Power.Name = "Power";
            this.Power.Size = new System.Drawing.Size(303, 37);
            this.Power.StringFormat = "N3";
            this.Power.TabIndex = 5;
            this.Power.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Power.Unit = "kWh";
            // 
            // ExpectedPower
            // 
            this.ExpectedPower.ActualValue = null;
            this.ExpectedPower.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ExpectedPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.ExpectedPower.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.ExpectedPower.Location = new System.Drawing.Point(73, 147);
            this.ExpectedPower.Margin = new System.Windows.Forms.Padding(0);
            this.ExpectedPower.Name = "ExpectedPower";
            this.ExpectedPower.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ExpectedPower.Size = new System.Drawing.Size(141, 27);
            this.ExpectedPower.StringFormat = "N3";
            this.ExpectedPower.TabIndex = 11;
            this.ExpectedPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExpectedPower.Unit = "kWh";
            // 
            // PowerPerPlan
            // 
            this.PowerPerPlan.ActualValue = null;
            this.PowerPerPlan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerPlan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.PowerPerPlan.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.PowerPerPlan.Location = new System.Drawing.Point(73, 101);
            this.PowerPerPlan.Margin = new System.Windows.Forms.Padding(0);
            this.PowerPerPlan.Name = "PowerPerPlan";
            this.PowerPerPlan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerPlan.Size = new System.Drawing.Size(141, 27);
            this.PowerPerPlan.StringFormat = "N3";
            this.PowerPerPlan.TabIndex = 10;
            this.PowerPerPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerPlan.Unit = "kWh";
            // 
            // PowerPerExpectRate
            // 
            this.PowerPerExpectRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerExpectRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.PowerPerExpectRate.Location = new System.Drawing.Point(217, 150);
            this.PowerPerExpectRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PowerPerExpectRate.Name = "PowerPerExpectRate";
            this.PowerPerExpectRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerExpectRate.Size = new System.Drawing.Size(83, 21);
            this.PowerPerExpectRate.TabIndex = 7;
            this.PowerPerExpectRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerExpectRate.Value = null;
            // 
            // PowerPerLast
            // 
            this.PowerPerLast.ActualValue = null;
            this.PowerPerLast.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.PowerPerLast.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.PowerPerLast.Location = new System.Drawing.Point(73, 55);
            this.PowerPerLast.Margin = new System.Windows.Forms.Padding(0);
            this.PowerPerLast.Name = "PowerPerLast";
            this.PowerPerLast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerLast.Size = new System.Drawing.Size(141, 27);
            this.PowerPerLast.StringFormat = "N3";
            this.PowerPerLast.TabIndex = 9;
            this.PowerPerLast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerLast.Unit = "kWh";
            // 
            // PowerPerPlanRate
            // 
            this.PowerPerPlanRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerPlanRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.PowerPerPlanRate.Location = new System.Drawing.Point(217, 104);
            this.PowerPerPlanRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PowerPerPlanRate.Name = "PowerPerPlanRate";
            this.PowerPerPlanRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerPlanRate.Size = new System.Drawing.Size(83, 21);
            this.PowerPerPlanRate.TabIndex = 7;
            this.PowerPerPlanRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerPlanRate.Value = null;
            // 
            // PowerPerYear
            // 
            this.PowerPerYear.ActualValue = null;
            this.PowerPerYear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerYear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.PowerPerYear.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.PowerPerYear.Location = new System.Drawing.Point(73, 9);
            this.PowerPerYear.Margin = new System.Windows.Forms.Padding(0);
            this.PowerPerYear.Name = "PowerPerYear";
            this.PowerPerYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerYear.Size = new System.Drawing.Size(141, 27);
            this.PowerPerYear.StringFormat = "N3";
            this.PowerPerYear.TabIndex = 8;
            this.PowerPerYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerYear.Unit = "kWh";
            // 
            // PowerPerLastRate
            // 
            this.PowerPerLastRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerLastRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.PowerPerLastRate.Location = new System.Drawing.Point(217, 58);
            this.PowerPerLastRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PowerPerLastRate.Name = "PowerPerLastRate";
            this.PowerPerLastRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerLastRate.Size = new System.Drawing.Size(83, 21);
            this.PowerPerLastRate.TabIndex = 7;
            this.PowerPerLastRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerLastRate.Value = null;
            // 
            // PowerPerYearRate
            // 
            this.PowerPerYearRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PowerPerYearRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.PowerPerYearRate.Location = new System.Drawing.Point(217, 12);
            this.PowerPerYearRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PowerPerYearRate.Name = "PowerPerYearRate";
            this.PowerPerYearRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PowerPerYearRate.Size = new System.Drawing.Size(83, 21);
            this.PowerPerYearRate.TabIndex = 7;
            this.PowerPerYearRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PowerPerYearRate.Value = null;
            // 
            // Gas
            // 
            this.Gas.ActualValue = null;
            this.Gas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Gas.Font = new System.Drawing.Font("Consolas", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Gas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(180)))), ((int)(((byte)(65)))));
            this.Gas.Location = new System.Drawing.Point(5, 39);
            this.Gas.Margin = new System.Windows.Forms.Padding(7);
            this.Gas.Name = "Gas";
            this.Gas.Size = new System.Drawing.Size(303, 37);
            this.Gas.StringFormat = "N1";
            this.Gas.TabIndex = 5;
            this.Gas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Gas.Unit = "㎥";
            // 
            // ExpectedGas
            // 
            this.ExpectedGas.ActualValue = null;
            this.ExpectedGas.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ExpectedGas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.ExpectedGas.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.ExpectedGas.Location = new System.Drawing.Point(73, 147);
            this.ExpectedGas.Margin = new System.Windows.Forms.Padding(0);
            this.ExpectedGas.Name = "ExpectedGas";
            this.ExpectedGas.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ExpectedGas.Size = new System.Drawing.Size(141, 27);
            this.ExpectedGas.StringFormat = "N3";
            this.ExpectedGas.TabIndex = 11;
            this.ExpectedGas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExpectedGas.Unit = "㎥";
            // 
            // GasPerPlan
            // 
            this.GasPerPlan.ActualValue = null;
            this.GasPerPlan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerPlan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.GasPerPlan.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.GasPerPlan.Location = new System.Drawing.Point(73, 101);
            this.GasPerPlan.Margin = new System.Windows.Forms.Padding(0);
            this.GasPerPlan.Name = "GasPerPlan";
            this.GasPerPlan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerPlan.Size = new System.Drawing.Size(141, 27);
            this.GasPerPlan.StringFormat = "N3";
            this.GasPerPlan.TabIndex = 10;
            this.GasPerPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerPlan.Unit = "㎥";
            // 
            // GasPerExpectRate
            // 
            this.GasPerExpectRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerExpectRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.GasPerExpectRate.Location = new System.Drawing.Point(217, 150);
            this.GasPerExpectRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GasPerExpectRate.Name = "GasPerExpectRate";
            this.GasPerExpectRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerExpectRate.Size = new System.Drawing.Size(83, 21);
            this.GasPerExpectRate.TabIndex = 7;
            this.GasPerExpectRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerExpectRate.Value = null;
            // 
            // GasPerLast
            // 
            this.GasPerLast.ActualValue = null;
            this.GasPerLast.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.GasPerLast.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.GasPerLast.Location = new System.Drawing.Point(73, 55);
            this.GasPerLast.Margin = new System.Windows.Forms.Padding(0);
            this.GasPerLast.Name = "GasPerLast";
            this.GasPerLast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerLast.Size = new System.Drawing.Size(141, 27);
            this.GasPerLast.StringFormat = "N3";
            this.GasPerLast.TabIndex = 9;
            this.GasPerLast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerLast.Unit = "㎥";
            // 
            // GasPerPlanRate
            // 
            this.GasPerPlanRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerPlanRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.GasPerPlanRate.Location = new System.Drawing.Point(217, 104);
            this.GasPerPlanRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GasPerPlanRate.Name = "GasPerPlanRate";
            this.GasPerPlanRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerPlanRate.Size = new System.Drawing.Size(83, 21);
            this.GasPerPlanRate.TabIndex = 7;
            this.GasPerPlanRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerPlanRate.Value = null;
            // 
            // GasPerYear
            // 
            this.GasPerYear.ActualValue = null;
            this.GasPerYear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerYear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.GasPerYear.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.GasPerYear.Location = new System.Drawing.Point(73, 9);
            this.GasPerYear.Margin = new System.Windows.Forms.Padding(0);
            this.GasPerYear.Name = "GasPerYear";
            this.GasPerYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerYear.Size = new System.Drawing.Size(141, 27);
            this.GasPerYear.StringFormat = "N3";
            this.GasPerYear.TabIndex = 8;
            this.GasPerYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerYear.Unit = "㎥";
            // 
            // GasPerLastRate
            // 
            this.GasPerLastRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerLastRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.GasPerLastRate.Location = new System.Drawing.Point(217, 58);
            this.GasPerLastRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GasPerLastRate.Name = "GasPerLastRate";
            this.GasPerLastRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerLastRate.Size = new System.Drawing.Size(83, 21);
            this.GasPerLastRate.TabIndex = 7;
            this.GasPerLastRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerLastRate.Value = null;
            // 
            // GasPerYearRate
            // 
            this.GasPerYearRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.GasPerYearRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.GasPerYearRate.Location = new System.Drawing.Point(217, 12);
            this.GasPerYearRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GasPerYearRate.Name = "GasPerYearRate";
            this.GasPerYearRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.GasPerYearRate.Size = new System.Drawing.Size(83, 21);
            this.GasPerYearRate.TabIndex = 7;
            this.GasPerYearRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.GasPerYearRate.Value = null;
            // 
            // DistrictHeatingAndCooling
            // 
            this.DistrictHeatingAndCooling.ActualValue = null;
            this.DistrictHeatingAndCooling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DistrictHeatingAndCooling.Font = new System.Drawing.Font("Consolas", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DistrictHeatingAndCooling.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(64)))), ((int)(((byte)(10)))));
            this.DistrictHeatingAndCooling.Location = new System.Drawing.Point(5, 39);
            this.DistrictHeatingAndCooling.Margin = new System.Windows.Forms.Padding(7);
            this.DistrictHeatingAndCooling.Name = "DistrictHeatingAndCooling";
            this.DistrictHeatingAndCooling.Size = new System.Drawing.Size(303, 37);
            this.DistrictHeatingAndCooling.StringFormat = "N1";
            this.DistrictHeatingAndCooling.TabIndex = 5;
            this.DistrictHeatingAndCooling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DistrictHeatingAndCooling.Unit = "kcal";
            // 
            // ExpectedDistrictHeatingAndCooling
            // 
            this.ExpectedDistrictHeatingAndCooling.ActualValue = null;
            this.ExpectedDistrictHeatingAndCooling.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ExpectedDistrictHeatingAndCooling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.ExpectedDistrictHeatingAndCooling.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.ExpectedDistrictHeatingAndCooling.Location = new System.Drawing.Point(73, 147);
            this.ExpectedDistrictHeatingAndCooling.Margin = new System.Windows.Forms.Padding(0);
            this.ExpectedDistrictHeatingAndCooling.Name = "ExpectedDistrictHeatingAndCooling";
            this.ExpectedDistrictHeatingAndCooling.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ExpectedDistrictHeatingAndCooling.Size = new System.Drawing.Size(141, 27);
            this.ExpectedDistrictHeatingAndCooling.StringFormat = "N3";
            this.ExpectedDistrictHeatingAndCooling.TabIndex = 11;
            this.ExpectedDistrictHeatingAndCooling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExpectedDistrictHeatingAndCooling.Unit = "kcal";
            // 
            // DistrictHeatingAndCoolingPerPlan
            // 
            this.DistrictHeatingAndCoolingPerPlan.ActualValue = null;
            this.DistrictHeatingAndCoolingPerPlan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerPlan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.DistrictHeatingAndCoolingPerPlan.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerPlan.Location = new System.Drawing.Point(73, 101);
            this.DistrictHeatingAndCoolingPerPlan.Margin = new System.Windows.Forms.Padding(0);
            this.DistrictHeatingAndCoolingPerPlan.Name = "DistrictHeatingAndCoolingPerPlan";
            this.DistrictHeatingAndCoolingPerPlan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerPlan.Size = new System.Drawing.Size(141, 27);
            this.DistrictHeatingAndCoolingPerPlan.StringFormat = "N3";
            this.DistrictHeatingAndCoolingPerPlan.TabIndex = 10;
            this.DistrictHeatingAndCoolingPerPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerPlan.Unit = "kcal";
            // 
            // DistrictHeatingAndCoolingPerExpectRate
            // 
            this.DistrictHeatingAndCoolingPerExpectRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerExpectRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerExpectRate.Location = new System.Drawing.Point(217, 150);
            this.DistrictHeatingAndCoolingPerExpectRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DistrictHeatingAndCoolingPerExpectRate.Name = "DistrictHeatingAndCoolingPerExpectRate";
            this.DistrictHeatingAndCoolingPerExpectRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerExpectRate.Size = new System.Drawing.Size(83, 21);
            this.DistrictHeatingAndCoolingPerExpectRate.TabIndex = 7;
            this.DistrictHeatingAndCoolingPerExpectRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerExpectRate.Value = null;
            // 
            // DistrictHeatingAndCoolingPerLast
            // 
            this.DistrictHeatingAndCoolingPerLast.ActualValue = null;
            this.DistrictHeatingAndCoolingPerLast.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.DistrictHeatingAndCoolingPerLast.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerLast.Location = new System.Drawing.Point(73, 55);
            this.DistrictHeatingAndCoolingPerLast.Margin = new System.Windows.Forms.Padding(0);
            this.DistrictHeatingAndCoolingPerLast.Name = "DistrictHeatingAndCoolingPerLast";
            this.DistrictHeatingAndCoolingPerLast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerLast.Size = new System.Drawing.Size(141, 27);
            this.DistrictHeatingAndCoolingPerLast.StringFormat = "N3";
            this.DistrictHeatingAndCoolingPerLast.TabIndex = 9;
            this.DistrictHeatingAndCoolingPerLast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerLast.Unit = "kcal";
            // 
            // DistrictHeatingAndCoolingPerPlanRate
            // 
            this.DistrictHeatingAndCoolingPerPlanRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerPlanRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerPlanRate.Location = new System.Drawing.Point(217, 104);
            this.DistrictHeatingAndCoolingPerPlanRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DistrictHeatingAndCoolingPerPlanRate.Name = "DistrictHeatingAndCoolingPerPlanRate";
            this.DistrictHeatingAndCoolingPerPlanRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerPlanRate.Size = new System.Drawing.Size(83, 21);
            this.DistrictHeatingAndCoolingPerPlanRate.TabIndex = 7;
            this.DistrictHeatingAndCoolingPerPlanRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerPlanRate.Value = null;
            // 
            // DistrictHeatingAndCoolingPerYear
            // 
            this.DistrictHeatingAndCoolingPerYear.ActualValue = null;
            this.DistrictHeatingAndCoolingPerYear.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerYear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(63)))), ((int)(((byte)(84)))));
            this.DistrictHeatingAndCoolingPerYear.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerYear.Location = new System.Drawing.Point(73, 9);
            this.DistrictHeatingAndCoolingPerYear.Margin = new System.Windows.Forms.Padding(0);
            this.DistrictHeatingAndCoolingPerYear.Name = "DistrictHeatingAndCoolingPerYear";
            this.DistrictHeatingAndCoolingPerYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerYear.Size = new System.Drawing.Size(141, 27);
            this.DistrictHeatingAndCoolingPerYear.StringFormat = "N3";
            this.DistrictHeatingAndCoolingPerYear.TabIndex = 8;
            this.DistrictHeatingAndCoolingPerYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerYear.Unit = "kcal";
            // 
            // DistrictHeatingAndCoolingPerLastRate
            // 
            this.DistrictHeatingAndCoolingPerLastRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerLastRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerLastRate.Location = new System.Drawing.Point(217, 58);
            this.DistrictHeatingAndCoolingPerLastRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DistrictHeatingAndCoolingPerLastRate.Name = "DistrictHeatingAndCoolingPerLastRate";
            this.DistrictHeatingAndCoolingPerLastRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerLastRate.Size = new System.Drawing.Size(83, 21);
            this.DistrictHeatingAndCoolingPerLastRate.TabIndex = 7;
            this.DistrictHeatingAndCoolingPerLastRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerLastRate.Value = null;
            // 
            // DistrictHeatingAndCoolingPerYearRate
            // 
            this.DistrictHeatingAndCoolingPerYearRate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.DistrictHeatingAndCoolingPerYearRate.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Bold);
            this.DistrictHeatingAndCoolingPerYearRate.Location = new System.Drawing.Point(217, 12);
            this.DistrictHeatingAndCoolingPerYearRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DistrictHeatingAndCoolingPerYearRate.Name = "DistrictHeatingAndCoolingPerYearRate";
            this.DistrictHeatingAndCoolingPerYearRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DistrictHeatingAndCoolingPerYearRate.Size = new System.Drawing.Size(83, 21);
            this.DistrictHeatingAndCoolingPerYearRate.TabIndex = 7;
            this.DistrictHeatingAndCoolingPerYearRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DistrictHeatingAndCoolingPerYearRate.Value = null;
            // 
            // ConsumptionAnalysisByEnergyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 1003);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConsumptionAnalysisByEnergyForm";
            this.Text = "에너지원별 소비량 분석";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConsumptionAnalysisByEnergyForm_FormClosing);
            this.Shown += new System.EventHandler(this.ConsumptionAnalysisByEnergyForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendChart)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.SearchToolStrip.ResumeLayout(false);
            this.SearchToolStrip.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PageTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataVisualization.Charting.Chart TrendChart;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panel10;
        private ValueLabel Power;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label PowerPerYearTitle;
        private System.Windows.Forms.Label PowerPerLastTitle;
        private System.Windows.Forms.Label PowerPerPlanTitle;
        private System.Windows.Forms.ToolStrip SearchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox Ranges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Buildings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripComboBox Years;
        private System.Windows.Forms.ToolStripComboBox Monthes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Search;
        private System.Windows.Forms.ToolStripButton Export;
        private System.Windows.Forms.Panel panel1;
        private ValueLabel Gas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label GasPerYearTitle;
        private System.Windows.Forms.Label GasPerLastTitle;
        private ChangeRateLabel GasPerYearRate;
        private ChangeRateLabel GasPerLastRate;
        private System.Windows.Forms.Label GasPerPlanTitle;
        private ChangeRateLabel GasPerPlanRate;
        private ChangeRateLabel PowerPerYearRate;
        private ChangeRateLabel PowerPerLastRate;
        private ChangeRateLabel PowerPerPlanRate;
        private System.Windows.Forms.SaveFileDialog ExportFileDialog;
        private System.Windows.Forms.Label ExpectedPowerTitle;
        private ChangeRateLabel PowerPerExpectRate;
        private System.Windows.Forms.Label ExpectedGasTitle;
        private ChangeRateLabel GasPerExpectRate;
        private ValueLabel ExpectedPower;
        private ValueLabel PowerPerPlan;
        private ValueLabel PowerPerLast;
        private ValueLabel PowerPerYear;
        private ValueLabel ExpectedGas;
        private ValueLabel GasPerPlan;
        private ValueLabel GasPerLast;
        private ValueLabel GasPerYear;
        private System.Windows.Forms.Panel panel3;
        private ValueLabel DistrictHeatingAndCooling;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private ValueLabel ExpectedDistrictHeatingAndCooling;
        private ValueLabel DistrictHeatingAndCoolingPerPlan;
        private ChangeRateLabel DistrictHeatingAndCoolingPerExpectRate;
        private ValueLabel DistrictHeatingAndCoolingPerLast;
        private ChangeRateLabel DistrictHeatingAndCoolingPerPlanRate;
        private ValueLabel DistrictHeatingAndCoolingPerYear;
        private ChangeRateLabel DistrictHeatingAndCoolingPerLastRate;
        private System.Windows.Forms.Label DistrictHeatingAndCoolingPerYearTitle;
        private ChangeRateLabel DistrictHeatingAndCoolingPerYearRate;
        private System.Windows.Forms.Label DistrictHeatingAndCoolingPerLastTitle;
        private System.Windows.Forms.Label DistrictHeatingAndCoolingPerPlanTitle;
        private System.Windows.Forms.Label ExpectedDistrictHeatingAndCoolingTitle;
    }
}
