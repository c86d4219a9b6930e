/*
 * Collects one indoor air-quality meter's properties in a modal dialog, for a new record or for an
 * existing one passed to the constructor. The constructor loads buildings and resets the controls;
 * in edit mode it then copies the entity's values into them. Registration validates the input and
 * writes it back onto the AirQualityMeter property. Sensor checks are packed into a short, one bit
 * per list position, and unpacked the same way. A Retry dialog result keeps the form open after
 * failed validation or a Continue click.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace MelroLix
{
    public class AirQualityMeterEditForm : Form
    {
        /// <summary>
        /// The entity that Registration writes into: a fresh instance in create mode, or the
        /// caller's own instance in edit mode. This form only copies values onto it and makes no
        /// database write.
        /// </summary>
        public AirQualityMeter AirQualityMeter { get; set; }
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised by Continue_Click after each registration, carrying the current AirQualityMeter
        /// so the caller can keep it before the controls are cleared.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        public AirQualityMeterEditForm(AirQualityMeter airQualityMeter = null)
        {
            InitializeComponent();

            // Buildings must be bound first, so that ClearControls can select index 0 and the edit
            // branch can set SelectedValue.
            DataBinding();
            ClearControls();

            // With no building, BuildingId could not be filled, so the form only warns and
            // disables both save buttons.
            if (Buildings.Items.Count > 0)
            {
                if (airQualityMeter == null)
                {
                    Text = "새 공기질 측정기 정보";
                    OK.Text = "등록";

                    AirQualityMeter = new AirQualityMeter();
                }
                else // Edit
                {
                    Text = "공기질 측정기 정보 수정";
                    OK.Text = "변경사항 저장";

                    AirQualityMeter = airQualityMeter;

                    AirQualityMeterName.Text = airQualityMeter.AirQualityMeterName;
                    Buildings.SelectedValue = airQualityMeter.BuildingId;
                    Manufacturer.Text = airQualityMeter.Manufacturer;
                    // Setting Text to a listed model selects it and fires
                    // ModelName_SelectedIndexChanged, which presets the sensor checks.
                    // SetMountedSensors below must run after this, so the stored flags win over
                    // the preset.
                    ModelName.Text = airQualityMeter.ModelName;
                    InstalledLocation.Text = airQualityMeter.Location;
                    ManagementLevel.SelectedIndex = airQualityMeter.ManagementLevel;
                    CalibrationCycle.Text = airQualityMeter.CalibrationCycle;
                    SetMountedSensors(airQualityMeter.MountedSensors);

                    // Hidden in edit mode because Continue registers the entry and then clears the
                    // form for a further one.
                    Continue.Visible = false;
                }
            }
            else // No Building
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        private void AirQualityMeterEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue carries DialogResult.Retry, and Registration sets Retry when validation
            // fails. Cancelling the close here keeps the dialog open in both cases, while OK and
            // Cancel results let it close.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        private void ModelName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = sender as ComboBox;

            // Case numbers are ModelName item positions, and the SetItemChecked indices are
            // MountedSensors positions, so both designer lists must keep their order. Example:
            // picking "BLU ECO D100" (index 1) checks items 0, 1 and 2. No case covers -1, so a
            // model name that is not in the list presets nothing.
            CheckedListBoxExt.CheckAll(MountedSensors, false);

            // 9항목 : 온도, 습도, 이산화탄소, 일산화탄소, 미세먼지, 초미세먼지, 극초미세먼지, 포름알데히드, 총휘발성유기화합물
            switch (c.SelectedIndex) // Model Name
            {
                case 0: // BLU ECO CO
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(3, true); // 일산화탄소
                    break;
                case 1: // BLU ECO D100
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(2, true); // 이산화탄소
                    break;
                case 2: // BLU ECO D200
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(2, true); // 이산화탄소
                    MountedSensors.SetItemChecked(4, true); // 미세먼지
                    MountedSensors.SetItemChecked(5, true); // 초미세먼지
                    MountedSensors.SetItemChecked(6, true); // 극초미세먼지
                    break;
                case 3: // BLU ECO R250
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(2, true); // 이산화탄소
                    MountedSensors.SetItemChecked(4, true); // 미세먼지
                    MountedSensors.SetItemChecked(5, true); // 초미세먼지
                    MountedSensors.SetItemChecked(6, true); // 극초미세먼지
                    MountedSensors.SetItemChecked(7, true); // 포름알데히드
                    MountedSensors.SetItemChecked(8, true); // 총휘발성유기화합물
                    break;
                case 4: // BLU ECO S150
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(3, true); // 일산화탄소
                    MountedSensors.SetItemChecked(4, true); // 미세먼지
                    MountedSensors.SetItemChecked(5, true); // 초미세먼지
                    MountedSensors.SetItemChecked(6, true); // 극초미세먼지
                    break;
                case 5: // BLU ECO S50
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(2, true); // 이산화탄소
                    break;
                case 6: // BLU ECO D200 New
                    MountedSensors.SetItemChecked(0, true); // 온도
                    MountedSensors.SetItemChecked(1, true); // 습도
                    MountedSensors.SetItemChecked(2, true); // 이산화탄소
                    MountedSensors.SetItemChecked(3, true); // 일산화탄소
                    MountedSensors.SetItemChecked(4, true); // 미세먼지
                    MountedSensors.SetItemChecked(5, true); // 초미세먼지
                    MountedSensors.SetItemChecked(6, true); // 극초미세먼지
                    MountedSensors.SetItemChecked(7, true); // 포름알데히드
                    MountedSensors.SetItemChecked(8, true); // 총휘발성유기화합물
                    break;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            // The filled entity is handed to subscribers and then the controls are reset;
            // Continue's Retry result keeps the dialog open for the next meter.
            Registration();

            if (string.IsNullOrEmpty(AirQualityMeterName.Text) || MountedSensors.CheckedItems.Count == 0)
                return;

            RaiseContinueEvent(this, new ContinueEventArgs(AirQualityMeter));
            AirQualityMeter = new AirQualityMeter();
            ClearControls();
        }

        private void DataBinding()
        {
            // ToList loads the buildings before the context is disposed at the end of the using.
            // Ordering by CreateTime makes index 0 in ClearControls the earliest-created building.
            using (var db = new BemsEntities(Helper.ConnectionString))
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
        }

        private void ClearControls()
        {
            AirQualityMeterName.Text = string.Empty;
            Manufacturer.Text = string.Empty;
            ModelName.Text = string.Empty;
            InstalledLocation.Text = string.Empty;
            // Defaults: in the designer lists, index 3 is "A등급" and index 2 is "24개월".
            ManagementLevel.SelectedIndex = 3;
            CalibrationCycle.SelectedIndex = 2;
            MountedSensors.ClearSelected();
            CheckedListBoxExt.CheckAll(MountedSensors, false);

            if (Buildings.Items.Count > 0)
                Buildings.SelectedIndex = 0;
        }

        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, "필수항목", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Save user values
        /// </summary>
        private void Registration()
        {
            // Checks stop at the first failure. Each one sets Retry, so FormClosing keeps the form
            // open with focus on the control at fault.
            if (string.IsNullOrEmpty(AirQualityMeterName.Text))
            {
                ShowValidateMessage("'이름'을 입력하세요.");
                AirQualityMeterName.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            if (MountedSensors.CheckedItems.Count == 0)
            {
                ShowValidateMessage("'센서 종류'를 1개 이상 선택해야 합니다.");
                MountedSensors.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            AirQualityMeter.AirQualityMeterName = AirQualityMeterName.Text;
            // SelectedValue is the bound building's BuildingId because ValueMember names that
            // property. Both save buttons are disabled when no building exists.
            AirQualityMeter.BuildingId = (Guid)Buildings.SelectedValue;
            AirQualityMeter.Manufacturer = Manufacturer.Text;
            AirQualityMeter.ModelName = ModelName.Text;
            AirQualityMeter.Location = InstalledLocation.Text;
            // Stored as the list index, from 0 for "없음" to 3 for "A등급"; the constructor restores
            // it through SelectedIndex.
            AirQualityMeter.ManagementLevel = ManagementLevel.SelectedIndex;
            // CalibrationCycle is an editable combo, so free typed text is stored as well as the
            // listed periods.
            AirQualityMeter.CalibrationCycle = CalibrationCycle.Text;
            AirQualityMeter.MountedSensors = GetMountedSensors();
        }

        private short GetMountedSensors()
        {
            const int MAX_ITEM_COUNT = 16;

            BitArray ba = new BitArray(MountedSensors.Items.Count);

            for (int i = 0; i < MountedSensors.Items.Count; i++)
                ba.Set(i, MountedSensors.GetItemChecked(i));

            // Two bytes hold up to 16 items; the nine-item list uses bits 0 to 8, and the high
            // bits stay zero.
            byte[] tmp = new byte[MAX_ITEM_COUNT / 8];
            ba.CopyTo(tmp, 0); // BitArray to Byte[]

            // CopyTo puts item 0 in the lowest bit of byte 0. Example: items 0 to 2 checked give
            // bytes 7 and 0, so the result is 7. The R250 preset (items 0 to 2 and 4 to 8) gives
            // bytes 247 and 1, so the result is 503.
            return BitConverter.ToInt16(tmp, 0);
        }

        private void SetMountedSensors(short mountedSensors)
        {
            // Reverses GetMountedSensors: bit i sets item i. Every item is set explicitly, so the
            // result replaces any model preset; for example, 7 checks items 0 to 2 and unchecks
            // the other six.
            for (int i = 0; i < MountedSensors.Items.Count; i++)
            {
                Int16 shift = (Int16)(1 << i);

                if ((mountedSensors & shift) == shift)
                    MountedSensors.SetItemChecked(i, true);
                else
                    MountedSensors.SetItemChecked(i, false);
            }
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Continue gets DialogResult.Retry and OK gets DialogResult.OK, and AcceptButton makes
        /// Enter run OK_Click. The item order of ModelName and MountedSensors must stay in step
        /// with the preset switch and with the stored bit positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.Continue = new Button();
            this.OK = new Button();
            this.Cancel = new Button();
            this.label26 = new Label();
            this.CalibrationCycle = new ComboBox();
            this.ManagementLevel = new ComboBox();
            this.label28 = new Label();
            this.label29 = new Label();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.InstalledLocation = new TextBox();
            this.Manufacturer = new ComboBox();
            this.label22 = new Label();
            this.label23 = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label16 = new Label();
            this.Buildings = new ComboBox();
            this.label14 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label13 = new Label();
            this.label5 = new Label();
            this.AirQualityMeterName = new TextBox();
            this.MountedSensors = new CheckedListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.ModelName = new ComboBox();
            this.SuspendLayout();
            // 
            // Continue
            // 
            this.Continue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Continue.DialogResult = DialogResult.Retry;
            this.Continue.Location = new Point(12, 652);
            this.Continue.Name = "Continue";
            this.Continue.Size = new Size(117, 23);
            this.Continue.TabIndex = 28;
            this.Continue.Text = "계속 등록(&C)...";
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.Click += new EventHandler(this.Continue_Click);
            // 
            // OK
            // 
            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.OK.Location = new Point(359, 652);
            this.OK.Name = "OK";
            this.OK.Size = new Size(114, 23);
            this.OK.TabIndex = 29;
            this.OK.Text = "등록";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(479, 652);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 30;
            this.Cancel.Text = "취소";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label26.ForeColor = Color.Red;
            this.label26.Location = new Point(74, 313);
            this.label26.Margin = new Padding(0);
            this.label26.Name = "label26";
            this.label26.Size = new Size(12, 15);
            this.label26.TabIndex = 18;
            this.label26.Text = "*";
            // 
            // CalibrationCycle
            // 
            this.CalibrationCycle.FormattingEnabled = true;
            this.CalibrationCycle.Items.AddRange(new object[] {
            "6개월",
            "12개월",
            "24개월",
            "48개월"});
            this.CalibrationCycle.Location = new Point(182, 369);
            this.CalibrationCycle.Name = "CalibrationCycle";
            this.CalibrationCycle.Size = new Size(250, 23);
            this.CalibrationCycle.TabIndex = 22;
            // 
            // ManagementLevel
            // 
            this.ManagementLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ManagementLevel.FormattingEnabled = true;
            this.ManagementLevel.Items.AddRange(new object[] {
            "없음",
            "C등급",
            "B등급",
            "A등급"});
            this.ManagementLevel.Location = new Point(182, 310);
            this.ManagementLevel.Name = "ManagementLevel";
            this.ManagementLevel.Size = new Size(250, 23);
            this.ManagementLevel.TabIndex = 19;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label28.ForeColor = SystemColors.ControlDarkDark;
            this.label28.Location = new Point(179, 397);
            this.label28.Margin = new Padding(3, 2, 3, 15);
            this.label28.Name = "label28";
            this.label28.Size = new Size(235, 13);
            this.label28.TabIndex = 23;
            this.label28.Text = "예) 전기, 가스 등 계측기는 일반적으로 24개월";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label29.ForeColor = SystemColors.ControlDarkDark;
            this.label29.Location = new Point(179, 338);
            this.label29.Margin = new Padding(3, 2, 3, 15);
            this.label29.Name = "label29";
            this.label29.Size = new Size(212, 13);
            this.label29.TabIndex = 20;
            this.label29.Text = "공기질 측정기의 관리 등급을 선택하세요.";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label30.ForeColor = SystemColors.ControlDarkDark;
            this.label30.Location = new Point(179, 279);
            this.label30.Margin = new Padding(3, 2, 3, 15);
            this.label30.Name = "label30";
            this.label30.Size = new Size(334, 13);
            this.label30.TabIndex = 16;
            this.label30.Text = "공기질 측정기가 설치된 층과 실의 이름까지 상세하게 입력하세요.";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label31.Location = new Point(12, 372);
            this.label31.Margin = new Padding(3, 9, 3, 0);
            this.label31.Name = "label31";
            this.label31.Size = new Size(59, 15);
            this.label31.TabIndex = 21;
            this.label31.Text = "교정 주기";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label32.Location = new Point(12, 313);
            this.label32.Margin = new Padding(3, 9, 3, 0);
            this.label32.Name = "label32";
            this.label32.Size = new Size(59, 15);
            this.label32.TabIndex = 17;
            this.label32.Text = "관리 등급";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label33.Location = new Point(12, 254);
            this.label33.Margin = new Padding(3, 9, 3, 0);
            this.label33.Name = "label33";
            this.label33.Size = new Size(59, 15);
            this.label33.TabIndex = 14;
            this.label33.Text = "설치 위치";
            // 
            // InstalledLocation
            // 
            this.InstalledLocation.Location = new Point(182, 251);
            this.InstalledLocation.MaxLength = 50;
            this.InstalledLocation.Name = "InstalledLocation";
            this.InstalledLocation.Size = new Size(250, 23);
            this.InstalledLocation.TabIndex = 15;
            // 
            // Manufacturer
            // 
            this.Manufacturer.FormattingEnabled = true;
            this.Manufacturer.Items.AddRange(new object[] {
            "㈜한빛센서"});
            this.Manufacturer.Location = new Point(182, 133);
            this.Manufacturer.Name = "Manufacturer";
            this.Manufacturer.Size = new Size(250, 23);
            this.Manufacturer.TabIndex = 9;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label22.ForeColor = SystemColors.ControlDarkDark;
            this.label22.Location = new Point(179, 220);
            this.label22.Margin = new Padding(3, 2, 3, 15);
            this.label22.Name = "label22";
            this.label22.Size = new Size(264, 13);
            this.label22.TabIndex = 13;
            this.label22.Text = "공기질 측정기의 모델 이름 또는 번호를 입력하세요.";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Location = new Point(179, 161);
            this.label23.Margin = new Padding(3, 2, 3, 15);
            this.label23.Name = "label23";
            this.label23.Size = new Size(223, 13);
            this.label23.TabIndex = 10;
            this.label23.Text = "공기질 측정기를 제조한 회사의 이름입니다.";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label24.Location = new Point(12, 195);
            this.label24.Margin = new Padding(3, 9, 3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new Size(43, 15);
            this.label24.TabIndex = 11;
            this.label24.Text = "모델명";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label25.Location = new Point(12, 136);
            this.label25.Margin = new Padding(3, 9, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new Size(43, 15);
            this.label25.TabIndex = 8;
            this.label25.Text = "제조사";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = SystemColors.ControlDarkDark;
            this.label16.Location = new Point(179, 43);
            this.label16.Margin = new Padding(3, 2, 3, 15);
            this.label16.Name = "label16";
            this.label16.Size = new Size(240, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "이름을 입력하세요. 이름은 중복될 수 없습니다.";
            // 
            // Buildings
            // 
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.FormattingEnabled = true;
            this.Buildings.Location = new Point(182, 74);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new Size(250, 23);
            this.Buildings.TabIndex = 6;
            this.Buildings.ValueMember = "BuildingId";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label14.ForeColor = Color.Red;
            this.label14.Location = new Point(46, 77);
            this.label14.Margin = new Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(12, 15);
            this.label14.TabIndex = 5;
            this.label14.Text = "*";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.Location = new Point(179, 102);
            this.label19.Margin = new Padding(3, 2, 3, 15);
            this.label19.Name = "label19";
            this.label19.Size = new Size(223, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "공기질 측정기가 설치된 건물을 선택하세요.";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label18.Location = new Point(12, 77);
            this.label18.Margin = new Padding(3, 9, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(31, 15);
            this.label18.TabIndex = 4;
            this.label18.Text = "건물";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label13.ForeColor = Color.Red;
            this.label13.Location = new Point(46, 18);
            this.label13.Margin = new Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(12, 15);
            this.label13.TabIndex = 1;
            this.label13.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label5.Location = new Point(12, 18);
            this.label5.Margin = new Padding(3, 9, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(31, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "이름";
            // 
            // AirQualityMeterName
            // 
            this.AirQualityMeterName.Location = new Point(182, 15);
            this.AirQualityMeterName.Name = "AirQualityMeterName";
            this.AirQualityMeterName.Size = new Size(250, 23);
            this.AirQualityMeterName.TabIndex = 2;
            // 
            // MountedSensors
            // 
            this.MountedSensors.CheckOnClick = true;
            this.MountedSensors.FormattingEnabled = true;
            this.MountedSensors.Items.AddRange(new object[] {
            "온도",
            "습도",
            "이산화탄소",
            "일산화탄소",
            "미세먼지",
            "초미세먼지",
            "극초미세먼지",
            "포름알데히드",
            "총휘발성유기화합물"});
            this.MountedSensors.Location = new Point(182, 428);
            this.MountedSensors.Name = "MountedSensors";
            this.MountedSensors.Size = new Size(250, 184);
            this.MountedSensors.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new Point(12, 431);
            this.label1.Margin = new Padding(3, 9, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 15);
            this.label1.TabIndex = 24;
            this.label1.Text = "센서 종류";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("맑은 고딕", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(74, 431);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(12, 15);
            this.label2.TabIndex = 25;
            this.label2.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("맑은 고딕", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label3.ForeColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(179, 617);
            this.label3.Margin = new Padding(3, 2, 3, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(270, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "공기질 측정기에 탑재된 센서를 1개 이상 선택하세요.";
            // 
            // ModelName
            // 
            this.ModelName.FormattingEnabled = true;
            this.ModelName.Items.AddRange(new object[] {
            "BLU ECO CO",
            "BLU ECO D100",
            "BLU ECO D200",
            "BLU ECO R250",
            "BLU ECO S150",
            "BLU ECO S50",
            "BLU ECO D200 New"});
            this.ModelName.Location = new Point(182, 192);
            this.ModelName.Name = "ModelName";
            this.ModelName.Size = new Size(250, 23);
            this.ModelName.TabIndex = 22;
            this.ModelName.SelectedIndexChanged += new EventHandler(this.ModelName_SelectedIndexChanged);
            // 
            // AirQualityMeterEditForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(566, 687);
            this.Controls.Add(this.MountedSensors);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.ModelName);
            this.Controls.Add(this.CalibrationCycle);
            this.Controls.Add(this.ManagementLevel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.InstalledLocation);
            this.Controls.Add(this.Manufacturer);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.AirQualityMeterName);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AirQualityMeterEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "공기질 측정기 정보 수정";
            this.FormClosing += new FormClosingEventHandler(this.AirQualityMeterEditForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button Continue;
        private Button OK;
        private Button Cancel;
        private Label label26;
        private ComboBox CalibrationCycle;
        private ComboBox ManagementLevel;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private TextBox InstalledLocation;
        private ComboBox Manufacturer;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label16;
        private ComboBox Buildings;
        private Label label14;
        private Label label19;
        private Label label18;
        private Label label13;
        private Label label5;
        private TextBox AirQualityMeterName;
        /// <summary>
        /// Item position is the bit position in the stored MountedSensors value, so reordering or
        /// inserting items changes what saved records mean.
        /// </summary>
        private CheckedListBox MountedSensors;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox ModelName;
    }
}
