namespace Renmevik.Controls
{
	partial class AdvancedLinearGauge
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

		#region 구성 요소 디자이너에서 생성한 코드

		private void InitializeComponent()
		{
			this.Grid = new System.Windows.Forms.TableLayoutPanel();
			this.TitleText = new System.Windows.Forms.Label();
			this.ValueText = new System.Windows.Forms.Label();
			this.Gauge = new Renmevik.Controls.LinearGauge();
			this.Grid.SuspendLayout();
			this.SuspendLayout();
			// 
			// Grid
			// 
			this.Grid.ColumnCount = 4;
			this.Grid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.Grid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.Grid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.Grid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.Grid.Controls.Add(this.TitleText, 1, 0);
			this.Grid.Controls.Add(this.ValueText, 2, 0);
			this.Grid.Controls.Add(this.Gauge, 1, 1);
			this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grid.Location = new System.Drawing.Point(0, 0);
			this.Grid.Margin = new System.Windows.Forms.Padding(0);
			this.Grid.Name = "Grid";
			this.Grid.RowCount = 2;
			this.Grid.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.Grid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Grid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.Grid.Size = new System.Drawing.Size(363, 62);
			this.Grid.TabIndex = 0;
			// 
			// TitleText
			// 
			this.TitleText.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.TitleText.AutoSize = true;
			this.TitleText.Location = new System.Drawing.Point(3, 10);
			this.TitleText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.TitleText.Name = "TitleText";
			this.TitleText.Size = new System.Drawing.Size(133, 12);
			this.TitleText.TabIndex = 0;
			this.TitleText.Text = "AdvancedLinearGauge";
			// 
			// ValueText
			// 
			this.ValueText.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ValueText.AutoSize = true;
			this.ValueText.Font = new System.Drawing.Font("Consolas", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ValueText.Location = new System.Drawing.Point(300, 0);
			this.ValueText.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.ValueText.Name = "ValueText";
			this.ValueText.Size = new System.Drawing.Size(59, 32);
			this.ValueText.TabIndex = 0;
			this.ValueText.Text = "###";
			// 
			// Gauge
			// 
			this.Grid.SetColumnSpan(this.Gauge, 2);
			this.Gauge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Gauge.GaugeBackColor = System.Drawing.Color.Silver;
			this.Gauge.Location = new System.Drawing.Point(3, 35);
			this.Gauge.Maximum = 100;
			this.Gauge.Minimum = 0;
			this.Gauge.Name = "Gauge";
			this.Gauge.PointerColor = System.Drawing.Color.Black;
			this.Gauge.ScaleTextVisible = false;
			this.Gauge.Size = new System.Drawing.Size(356, 24);
			this.Gauge.TabIndex = 1;
			this.Gauge.TickLabelVisible = false;
			this.Gauge.Value = 0D;
			// 
			// AdvancedLinearGauge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Grid);
			this.Name = "AdvancedLinearGauge";
			this.Size = new System.Drawing.Size(363, 62);
			this.Grid.ResumeLayout(false);
			this.Grid.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel Grid;
		private System.Windows.Forms.Label TitleText;
		private System.Windows.Forms.Label ValueText;
		private LinearGauge Gauge;
	}
}
