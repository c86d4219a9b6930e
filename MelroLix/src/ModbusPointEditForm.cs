/*
 * Edits a Modbus point in place. The constructor copies the point's name and address into the
 * controls, plus format and swap for holding and input registers, and hides those rows for any
 * other point type. On OK, Registration validates the name and writes the values straight back
 * into the same object, so the caller reads the result from Point or its own reference. A failed
 * validation sets DialogResult to Retry, which the FormClosing handler turns into a cancelled
 * close so the dialog stays open.
 */
using Renmevik.Drivers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public class ModbusPointEditForm : Form
    {
        private IContainer components;
        private Label label13;
        private Label label28;
        private Label label5;
        private Label label1;
        private Label label16;
        private TextBox PointName;
        private NumericUpDown Address;
        private Label label23;
        private ComboBox DataFormat;
        private Label label3;
        private Label label2;
        private Label label4;
        private CheckBox DataSwap;
        private Label label25;
        private Label label6;
        private Label label7;
        private Button OK;
        private Button Cancel;

        public IModbusData Point { get; }

        public ModbusPointEditForm(IModbusData point)
        {
            InitializeComponent();

            Point = point;

            PointName.Text = point.Name;
            // Address has Maximum 9999, so a point address above that makes this assignment throw
            // ArgumentOutOfRangeException.
            Address.Value = point.Address;
            if (point is ModbusHoldingRegister)
            {
                ModbusHoldingRegister register = point as ModbusHoldingRegister;
                // The cast relies on the combo items being listed in the numeric order of
                // ModbusRegisterFormat.
                DataFormat.SelectedIndex = (int)register.Format;
                DataSwap.Checked = register.Swap;
            }
            else if (point is ModbusInputRegister)
            {
                ModbusInputRegister register = point as ModbusInputRegister;
                DataFormat.SelectedIndex = (int)register.Format;
                DataSwap.Checked = register.Swap;
            }
            else
            {
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                DataFormat.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                label25.Visible = false;
                DataSwap.Visible = false;
            }
        }

        /// <summary>
        /// OK has DialogResult.OK, which the button sets before its Click handler runs, so
        /// Registration can overwrite it with Retry before the form closes.
        /// </summary>
        private void ModbusPointEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Retry)
            {
                e.Cancel = true;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, "필수항목",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
        }

        private void Registration()
        {
            // Only an empty name is rejected; whitespace-only text passes.
            if (string.IsNullOrEmpty(PointName.Text))
            {
                ShowValidateMessage("'이름'을 입력하세요.");
                PointName.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            Point.Name = PointName.Text;
            // The control limits the value to 0–9999, so the cast to ushort cannot overflow.
            Point.Address = (ushort)Address.Value;
            if (Point is ModbusHoldingRegister)
            {
                ModbusHoldingRegister register = Point as ModbusHoldingRegister;
                register.Format = (ModbusRegisterFormat)DataFormat.SelectedIndex;
                register.Swap = DataSwap.Checked;
            }
            else if (Point is ModbusInputRegister)
            {
                ModbusInputRegister register = Point as ModbusInputRegister;
                register.Format = (ModbusRegisterFormat)DataFormat.SelectedIndex;
                register.Swap = DataSwap.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label13 = new Label();
            this.label28 = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label16 = new Label();
            this.PointName = new TextBox();
            this.Address = new NumericUpDown();
            this.label23 = new Label();
            this.DataFormat = new ComboBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.DataSwap = new CheckBox();
            this.label25 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.OK = new Button();
            this.Cancel = new Button();
            this.Address.BeginInit();
            this.SuspendLayout();

            this.label13.AutoSize = true;
            this.label13.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label13.ForeColor = Color.Red;
            this.label13.Location = new Point(46, 18);
            this.label13.Margin = new Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(12, 15);
            this.label13.TabIndex = 1;
            this.label13.Text = "*";

            this.label28.AutoSize = true;
            this.label28.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label28.Location = new Point(12, 18);
            this.label28.Margin = new Padding(3, 9, 3, 0);
            this.label28.Name = "label28";
            this.label28.Size = new Size(31, 15);
            this.label28.TabIndex = 0;
            this.label28.Text = "이름";

            this.label5.AutoSize = true;
            this.label5.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label5.Location = new Point(12, 76);
            this.label5.Margin = new Padding(3, 9, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(31, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "주소";

            this.label1.AutoSize = true;
            this.label1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(86, 136);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(12, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "*";

            this.label16.AutoSize = true;
            this.label16.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.label16.ForeColor = SystemColors.ControlDarkDark;
            this.label16.Location = new Point(179, 43);
            this.label16.Margin = new Padding(3, 2, 3, 15);
            this.label16.Name = "label16";
            this.label16.Size = new Size(240, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "이름을 입력하세요. 이름은 중복될 수 없습니다.";

            this.PointName.Location = new Point(182, 15);
            this.PointName.Name = "PointName";
            this.PointName.Size = new Size(250, 23);
            this.PointName.TabIndex = 2;

            this.Address.Location = new Point(182, 74);
            this.Address.Maximum = 9999;
            this.Address.Name = "Address";
            this.Address.Size = new Size(250, 23);
            this.Address.TabIndex = 6;

            this.label23.AutoSize = true;
            this.label23.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Location = new Point(179, 102);
            this.label23.Margin = new Padding(3, 2, 3, 15);
            this.label23.Name = "label23";
            this.label23.Size = new Size(188, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "0 ~ 9999 사이의 주소를 입력하세요.";

            this.DataFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DataFormat.FormattingEnabled = true;
            this.DataFormat.Items.AddRange(new object[] {
                "Uint16 (부호 없는 16비트 정수)",
                "Uint32 (부호 없는 32비트 정수)",
                "Int16 (부호 있는 16비트 정수)",
                "Int32 (부호 있는 32비트 정수)",
                "Float (32비트 부동 소수점)"});
            this.DataFormat.Location = new Point(182, 133);
            this.DataFormat.Name = "DataFormat";
            this.DataFormat.Size = new Size(250, 23);
            this.DataFormat.TabIndex = 10;

            this.label3.AutoSize = true;
            this.label3.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.label3.ForeColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(179, 161);
            this.label3.Margin = new Padding(3, 2, 3, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(197, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "레지스터 데이터의 형식을 선택하세요.";

            this.label2.AutoSize = true;
            this.label2.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label2.Location = new Point(12, 136);
            this.label2.Margin = new Padding(3, 9, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(71, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "데이터 형식";

            this.label4.AutoSize = true;
            this.label4.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label4.ForeColor = Color.Red;
            this.label4.Location = new Point(46, 76);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(12, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "*";

            this.DataSwap.AutoSize = true;
            this.DataSwap.Location = new Point(182, 192);
            this.DataSwap.Name = "DataSwap";
            this.DataSwap.Size = new Size(62, 19);
            this.DataSwap.TabIndex = 14;
            this.DataSwap.Text = "사용함";
            this.DataSwap.UseVisualStyleBackColor = true;

            this.label25.AutoSize = true;
            this.label25.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.label25.ForeColor = SystemColors.ControlDarkDark;
            this.label25.Location = new Point(179, 216);
            this.label25.Margin = new Padding(3, 2, 3, 15);
            this.label25.Name = "label25";
            this.label25.Size = new Size(263, 26);
            this.label25.TabIndex = 15;
            this.label25.Text = "레지스터가 32비트 이상일 때 상위와 하위 바이트를\r\n교환하여 값을 산출합니다.";

            this.label6.AutoSize = true;
            this.label6.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label6.Location = new Point(12, 196);
            this.label6.Margin = new Padding(3, 9, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(71, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "데이터 스왑";

            this.label7.AutoSize = true;
            this.label7.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(86, 196);
            this.label7.Margin = new Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(12, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "*";

            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, 129);
            this.OK.Location = new Point(359, 268);
            this.OK.Name = "OK";
            this.OK.Size = new Size(114, 23);
            this.OK.TabIndex = 16;
            this.OK.Text = "등록";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);

            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(479, 268);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 17;
            this.Cancel.Text = "취소";
            this.Cancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(566, 303);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.DataSwap);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.DataFormat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.Address);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.PointName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ModbusPointEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "모드버스 관제점";
            this.FormClosing += new FormClosingEventHandler(this.ModbusPointEditForm_FormClosing);
            this.Address.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
