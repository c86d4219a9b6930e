namespace MelroLix
{
    partial class ModbusPointsEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new System.Windows.Forms.GroupBox();
            ModbusPoints = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            AddPoint = new System.Windows.Forms.ToolStripDropDownButton();
            AddCoil = new System.Windows.Forms.ToolStripMenuItem();
            AddDiscreteInput = new System.Windows.Forms.ToolStripMenuItem();
            AddHoldingRegister = new System.Windows.Forms.ToolStripMenuItem();
            AddInputRegister = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            DeletePoint = new System.Windows.Forms.ToolStripButton();
            OK = new System.Windows.Forms.Button();
            Cancel = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(ModbusPoints);
            groupBox1.Controls.Add(toolStrip1);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(9);
            groupBox1.Size = new System.Drawing.Size(602, 493);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "등록된 관제점";
            // 
            // ModbusPoints
            // 
            ModbusPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5 });
            ModbusPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            ModbusPoints.FullRowSelect = true;
            ModbusPoints.HideSelection = false;
            ModbusPoints.Location = new System.Drawing.Point(9, 50);
            ModbusPoints.Name = "ModbusPoints";
            ModbusPoints.Size = new System.Drawing.Size(584, 434);
            ModbusPoints.TabIndex = 1;
            ModbusPoints.UseCompatibleStateImageBehavior = false;
            ModbusPoints.View = System.Windows.Forms.View.Details;
            ModbusPoints.DoubleClick += ModbusPoints_DoubleClick;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "#";
            columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "이름";
            columnHeader2.Width = 220;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "유형";
            columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "주소";
            columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "스왑";
            columnHeader5.Width = 70;
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { AddPoint, toolStripSeparator1, DeletePoint });
            toolStrip1.Location = new System.Drawing.Point(9, 25);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(584, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // AddPoint
            // 
            AddPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            AddPoint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { AddCoil, AddDiscreteInput, AddHoldingRegister, AddInputRegister });
            AddPoint.Image = global::MelroLix.Properties.Resources.Add_16x;
            AddPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            AddPoint.Name = "AddPoint";
            AddPoint.Size = new System.Drawing.Size(29, 22);
            AddPoint.Text = "toolStripDropDownButton1";
            AddPoint.ToolTipText = "관제점 추가";
            // 
            // AddCoil 
            // 
            AddCoil.Name = "AddCoil";
            AddCoil.Size = new System.Drawing.Size(230, 22);
            AddCoil.Text = "Coil (0x01) 추가";
            AddCoil.Click += AddCoil_Click;
            // 
            // AddDiscreteInput
            // 
            AddDiscreteInput.Name = "AddDiscreteInput";
            AddDiscreteInput.Size = new System.Drawing.Size(230, 22);
            AddDiscreteInput.Text = "Discrete Input (0x02) 추가";
            AddDiscreteInput.Click += AddDiscreteInput_Click;
            // 
            // AddHoldingRegister
            // 
            AddHoldingRegister.Name = "AddHoldingRegister";
            AddHoldingRegister.Size = new System.Drawing.Size(230, 22);
            AddHoldingRegister.Text = "Holding Register (0x03) 추가";
            AddHoldingRegister.Click += AddHoldingRegister_Click;
            // 
            // AddInputRegister
            // 
            AddInputRegister.Name = "AddInputRegister";
            AddInputRegister.Size = new System.Drawing.Size(230, 22);
            AddInputRegister.Text = "Input Register (0x04) 추가";
            AddInputRegister.Click += AddInputRegister_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // DeletePoint
            // 
            DeletePoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            DeletePoint.Image = global::MelroLix.Properties.Resources.Cancel_16x;
            DeletePoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            DeletePoint.Name = "DeletePoint";
            DeletePoint.Size = new System.Drawing.Size(23, 22);
            DeletePoint.Text = "선택한 관제점 제거";
            DeletePoint.Click += DeletePoint_Click;
            // 
            // OK
            // 
            OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            OK.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            OK.Location = new System.Drawing.Point(458, 516);
            OK.Name = "OK";
            OK.Size = new System.Drawing.Size(75, 23);
            OK.TabIndex = 1;
            OK.Text = "확인";
            OK.UseVisualStyleBackColor = true;
            OK.Click += OK_Click;
            // 
            // Cancel
            // 
            Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Cancel.Location = new System.Drawing.Point(539, 516);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(75, 23);
            Cancel.TabIndex = 2;
            Cancel.Text = "취소";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // ModbusPointsEditForm
            // 
            AcceptButton = OK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new System.Drawing.Size(626, 551);
            Controls.Add(OK);
            Controls.Add(Cancel);
            Controls.Add(groupBox1);
            Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModbusPointsEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "모드버스 관제점 목록";
            Shown += ModbusPointsEditForm_Shown;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView ModbusPoints;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton DeletePoint;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.ToolStripDropDownButton AddPoint;
        private System.Windows.Forms.ToolStripMenuItem AddCoil;
        private System.Windows.Forms.ToolStripMenuItem AddDiscreteInput;
        private System.Windows.Forms.ToolStripMenuItem AddHoldingRegister;
        private System.Windows.Forms.ToolStripMenuItem AddInputRegister;
    }
}
