namespace MelroLix
{
    partial class MeterGroupMapEditForm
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
            this.label8 = new System.Windows.Forms.Label();
            this.WaterMeter = new System.Windows.Forms.RadioButton();
            this.AirQualityMeter = new System.Windows.Forms.RadioButton();
            this.Calorimeter = new System.Windows.Forms.RadioButton();
            this.GasMeter = new System.Windows.Forms.RadioButton();
            this.PowerMeter = new System.Windows.Forms.RadioButton();
            this.Meters = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.AddMeter = new System.Windows.Forms.Button();
            this.NewMeters = new System.Windows.Forms.ListView();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.RemoveMeter = new System.Windows.Forms.Button();
            this.MeterGroupName = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(12, 18);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "수요처";
            // 
            // WaterMeter
            // 
            this.WaterMeter.AutoSize = true;
            this.WaterMeter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.WaterMeter.Location = new System.Drawing.Point(515, 74);
            this.WaterMeter.Name = "WaterMeter";
            this.WaterMeter.Size = new System.Drawing.Size(73, 19);
            this.WaterMeter.TabIndex = 7;
            this.WaterMeter.TabStop = true;
            this.WaterMeter.Text = "수도량계";
            this.WaterMeter.UseVisualStyleBackColor = true;
            this.WaterMeter.CheckedChanged += new System.EventHandler(this.WaterMeter_CheckedChanged);
            // 
            // AirQualityMeter
            // 
            this.AirQualityMeter.AutoSize = true;
            this.AirQualityMeter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AirQualityMeter.Location = new System.Drawing.Point(408, 74);
            this.AirQualityMeter.Name = "AirQualityMeter";
            this.AirQualityMeter.Size = new System.Drawing.Size(101, 19);
            this.AirQualityMeter.TabIndex = 6;
            this.AirQualityMeter.TabStop = true;
            this.AirQualityMeter.Text = "공기질 측정기";
            this.AirQualityMeter.UseVisualStyleBackColor = true;
            this.AirQualityMeter.CheckedChanged += new System.EventHandler(this.AirQualityMeter_CheckedChanged);
            // 
            // Calorimeter
            // 
            this.Calorimeter.AutoSize = true;
            this.Calorimeter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Calorimeter.Location = new System.Drawing.Point(341, 74);
            this.Calorimeter.Name = "Calorimeter";
            this.Calorimeter.Size = new System.Drawing.Size(61, 19);
            this.Calorimeter.TabIndex = 5;
            this.Calorimeter.TabStop = true;
            this.Calorimeter.Text = "열량계";
            this.Calorimeter.UseVisualStyleBackColor = true;
            this.Calorimeter.CheckedChanged += new System.EventHandler(this.Calorimeter_CheckedChanged);
            // 
            // GasMeter
            // 
            this.GasMeter.AutoSize = true;
            this.GasMeter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GasMeter.Location = new System.Drawing.Point(261, 74);
            this.GasMeter.Name = "GasMeter";
            this.GasMeter.Size = new System.Drawing.Size(73, 19);
            this.GasMeter.TabIndex = 4;
            this.GasMeter.TabStop = true;
            this.GasMeter.Text = "가스량계";
            this.GasMeter.UseVisualStyleBackColor = true;
            this.GasMeter.CheckedChanged += new System.EventHandler(this.GasMeter_CheckedChanged);
            // 
            // PowerMeter
            // 
            this.PowerMeter.AutoSize = true;
            this.PowerMeter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PowerMeter.Location = new System.Drawing.Point(182, 74);
            this.PowerMeter.Name = "PowerMeter";
            this.PowerMeter.Size = new System.Drawing.Size(73, 19);
            this.PowerMeter.TabIndex = 3;
            this.PowerMeter.TabStop = true;
            this.PowerMeter.Text = "전력량계";
            this.PowerMeter.UseVisualStyleBackColor = true;
            this.PowerMeter.CheckedChanged += new System.EventHandler(this.PowerMeter_CheckedChanged);
            // 
            // Meters
            // 
            this.Meters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Meters.FormattingEnabled = true;
            this.Meters.Location = new System.Drawing.Point(182, 99);
            this.Meters.Name = "Meters";
            this.Meters.Size = new System.Drawing.Size(331, 23);
            this.Meters.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("맑은 고딕", 8.25F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(179, 127);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "목록에서 해당 계측기를 선택하세요.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 76);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "계측기";
            // 
            // AddMeter
            // 
            this.AddMeter.Location = new System.Drawing.Point(519, 99);
            this.AddMeter.Name = "AddMeter";
            this.AddMeter.Size = new System.Drawing.Size(75, 23);
            this.AddMeter.TabIndex = 9;
            this.AddMeter.Text = "추가";
            this.AddMeter.UseVisualStyleBackColor = true;
            this.AddMeter.Click += new System.EventHandler(this.AddMeter_Click);
            // 
            // NewMeters
            // 
            this.NewMeters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.NewMeters.FullRowSelect = true;
            this.NewMeters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.NewMeters.HideSelection = false;
            this.NewMeters.Location = new System.Drawing.Point(182, 158);
            this.NewMeters.Name = "NewMeters";
            this.NewMeters.Size = new System.Drawing.Size(331, 338);
            this.NewMeters.TabIndex = 11;
            this.NewMeters.UseCompatibleStateImageBehavior = false;
            this.NewMeters.View = System.Windows.Forms.View.Details;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold);
            this.OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.OK.Location = new System.Drawing.Point(407, 521);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(114, 23);
            this.OK.TabIndex = 13;
            this.OK.Text = "확인";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Cancel.Location = new System.Drawing.Point(527, 521);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 14;
            this.Cancel.Text = "취소";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // RemoveMeter
            // 
            this.RemoveMeter.Location = new System.Drawing.Point(519, 158);
            this.RemoveMeter.Name = "RemoveMeter";
            this.RemoveMeter.Size = new System.Drawing.Size(75, 23);
            this.RemoveMeter.TabIndex = 12;
            this.RemoveMeter.Text = "제거";
            this.RemoveMeter.UseVisualStyleBackColor = true;
            this.RemoveMeter.Click += new System.EventHandler(this.RemoveMeter_Click);
            // 
            // MeterGroupName
            // 
            this.MeterGroupName.AutoSize = true;
            this.MeterGroupName.Location = new System.Drawing.Point(179, 18);
            this.MeterGroupName.Name = "MeterGroupName";
            this.MeterGroupName.Size = new System.Drawing.Size(28, 15);
            this.MeterGroupName.TabIndex = 1;
            this.MeterGroupName.Text = "###";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "이름";
            this.columnHeader1.Width = 310;
            // 
            // MeterGroupMapEditForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(614, 556);
            this.Controls.Add(this.MeterGroupName);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.NewMeters);
            this.Controls.Add(this.RemoveMeter);
            this.Controls.Add(this.AddMeter);
            this.Controls.Add(this.WaterMeter);
            this.Controls.Add(this.AirQualityMeter);
            this.Controls.Add(this.Calorimeter);
            this.Controls.Add(this.GasMeter);
            this.Controls.Add(this.PowerMeter);
            this.Controls.Add(this.Meters);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeterGroupMapEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "수요처의 계측기 맵핑 정보";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton WaterMeter;
        private System.Windows.Forms.RadioButton AirQualityMeter;
        private System.Windows.Forms.RadioButton Calorimeter;
        private System.Windows.Forms.RadioButton GasMeter;
        private System.Windows.Forms.RadioButton PowerMeter;
        private System.Windows.Forms.ComboBox Meters;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button AddMeter;
        private System.Windows.Forms.ListView NewMeters;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button RemoveMeter;
        private System.Windows.Forms.Label MeterGroupName;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
