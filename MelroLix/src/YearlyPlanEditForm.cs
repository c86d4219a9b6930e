/*
 * A dialog that creates a new YearlyPlan or edits an existing one. The constructor builds the
 * controls, fills the year list from the configured base year and loads the buildings from the
 * database. It then either sets defaults or copies the passed plan and locks its key fields. Each
 * change of building, energy or year refreshes the labels that show the previous year's
 * consumption and target. OK and Continue both call Registration, which writes the inputs into
 * Plan. A DialogResult of Retry makes FormClosing keep the dialog open, and Continue also passes
 * Plan to RaiseContinueEvent before resetting the inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public class YearlyPlanEditForm : Form
    {
        /// <summary>
        /// In create mode this is a fresh instance; in edit mode it is the caller's own instance,
        /// which Registration changes in place.
        /// </summary>
        public YearlyPlan Plan { get; set; }

        #region 로컬변수

        /// <summary>
        /// Holds the Name/Value pairs bound to Years, one per year from the base year to 100 years
        /// later.
        /// </summary>
        private List<CustomValue> _yearsDataSource;

        #endregion

        #region 이벤트생성
        /// <summary>
        /// Handlers get this form as sender and a ContinueEventArgs built from Plan, so the same
        /// YearlyPlan instance arrives on every Continue and is overwritten by the next one.
        /// </summary>
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised on each Continue click with Plan, so the owner can store the entry while the
        /// dialog stays open.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;
        #endregion


        /// <summary>
        /// A null plan means create mode; any other value puts the dialog in edit mode on that
        /// instance.
        /// </summary>
        public YearlyPlanEditForm(YearlyPlan plan = null)
        {
            // InitializeComponent must come first because it creates the controls and wires the
            // SelectedIndexChanged handlers. When InitializeYear then binds Years,
            // SetReferenceData runs but does nothing, since Buildings is still empty.
            InitializeComponent();
            InitializeYear();
            // Binding Buildings fires its SelectedIndexChanged and so SetReferenceData, which
            // casts Years.SelectedValue; InitializeYear must therefore run first.
            DataBinding();

            // With no buildings, both save buttons are disabled because Registration casts
            // Buildings.SelectedValue.
            if (Buildings.Items.Count > 0)
            {
                if (plan == null) //등록
                {
                    Text = "새 연별 에너지 절감목표 정보";
                    OK.Text = "등록";
                    // Registration later writes the inputs into this new instance, and the caller
                    // reads it back through Plan.
                    Plan = new YearlyPlan();

                    // Each of these assignments can fire a SelectedIndexChanged handler and
                    // refresh the reference labels.
                    Buildings.SelectedIndex = 0;
                    Energies.SelectedIndex = 0;
                    Years.SelectedValue = DateTime.Today.Year;
                }
                else //수정
                {
                    Text = "연별 에너지 절감목표 정보 수정";
                    OK.Text = "변경사항 저장";
                    Plan = plan;

                    // Matching is done on the BuildingId ValueMember that the designer sets on
                    // Buildings.
                    Buildings.SelectedValue = plan.BuildingId;
                    // The energy list position is EnergySourceId minus one, so id 3 selects index
                    // 2, the third entry.
                    Energies.SelectedIndex = plan.EnergySourceId - 1;
                    Years.SelectedValue = plan.TargetYear;
                    ReductionTarget.Value = plan.ReductionTarget;

                    // The building, energy and year of an existing plan cannot change, and
                    // Continue is hidden, so only the target is edited.
                    Buildings.Enabled = false;
                    Energies.Enabled = false;
                    Years.Enabled = false;
                    Continue.Visible = false;
                }

                // Called explicitly because an assignment that leaves the index unchanged, such as
                // index 0 right after binding, fires no SelectedIndexChanged event.
                SetReferenceData();//현재선택값의 소비량 및 목표량

            }
            else
            {
                // The dialog still opens after this message, but with no buildings nothing can be
                // saved.
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        /// <summary>
        /// Reapplies the current year once the form is on screen, after any selection changes made
        /// during construction.
        /// </summary>
        private void YearlyPlanEditForm_Shown(object sender, EventArgs e)
        {
            // Runs only in create mode, because Years is disabled in edit mode and keeps the
            // plan's year.
            if (Years.Enabled)
            {
                Years.SelectedValue = DateTime.Today.Year;
            }
        }

        /// <summary>
        /// OK leaves DialogResult at OK and Cancel at Cancel, so both close normally; only Retry is
        /// held back.
        /// </summary>
        private void YearlyPlanEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Retry comes from Continue's button DialogResult or from failed validation in
            // Registration; cancelling the close keeps the dialog open.
            if (DialogResult == DialogResult.Retry)
            {
                e.Cancel = true;
            }
        }

        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetReferenceData();//현재선택값의 소비량 및 목표량
        }

        private void Energies_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetReferenceData();//현재선택값의 소비량 및 목표량
        }

        private void Years_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetReferenceData();//현재선택값의 소비량 및 목표량
        }

        /// <summary>
        /// The button has already set the form's DialogResult to OK before this runs. The form
        /// closes with OK unless Registration replaces it with Retry.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        /// <summary>
        /// Continue's DialogResult is Retry, so the dialog stays open here whether or not
        /// Registration succeeds.
        /// </summary>
        private void Continue_Click(object sender, EventArgs e)
        {
            Registration();

            // 콜백 메소드를 호출한다. 
            if (ReductionTarget.Value == decimal.Zero)
            {
                return;
            }
            // Raised only after Registration has copied the inputs into Plan, so handlers see the
            // values just entered.
            RaiseContinueEvent(this, new ContinueEventArgs(Plan));

            // Resets the inputs for the next entry, and each change refreshes the reference
            // labels.
            Energies.SelectedIndex = 0;
            Years.SelectedValue = DateTime.Today.Year;
            ReductionTarget.Value = 0;

            if (Buildings.Items.Count > 0)
            {
                Buildings.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads every Building row into the Buildings combo box. It is called once, from the
        /// constructor.
        /// </summary>
        private void DataBinding()
        {
            // The context is disposed when the using block ends, so only the list built inside it
            // outlives the block.
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                var query = from b in ctx.Building select b;

                // The list is materialized before the context is disposed, ordered by creation
                // time so index 0 is the oldest building.
                Buildings.DataSource = query.OrderBy(o => o.CreateTime).ToList();
            }
        }

        /// <summary>
        /// Used only by Registration, which blocks a save whose target is zero.
        /// </summary>
        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, "필수항목", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 연도 초기화
        /// </summary>
        private void InitializeYear()
        {
            // For base year B the list holds B through B+100, 101 entries; a year outside this
            // range cannot be selected.
            int thisYear = Program.SettingsManager.Settings.BaseYear;
            // The loop bound is inclusive, so endYear itself is in the list.
            int endYear = thisYear + 100;

            _yearsDataSource = new List<CustomValue>();
            for (int year = thisYear; year <= endYear; year++)
            {
                // Name is the display text. Value holds the year as an int, which SetReferenceData
                // and Registration cast back from SelectedValue.
                _yearsDataSource.Add(new CustomValue { Name = Helper.YearToString(year), Value = year });
            }

            Years.DisplayMember = "Name";
            Years.ValueMember = "Value";
            // Binding replaces the two designer placeholder items, selects the first year and
            // fires Years_SelectedIndexChanged.
            Years.DataSource = _yearsDataSource;
        }

        /// <summary>
        /// Fills LastYearConsumption, LastYearReductionTarget and TargetUnit for the current
        /// building, energy and year. When there are no buildings the labels keep their previous
        /// text.
        /// </summary>
        private void SetReferenceData()
        {
            if (Buildings.Items.Count > 0)
            {
                // References always use the year before the selected one, and the energy enum
                // value is the list index plus one.
                var buildingId = (Guid)Buildings.SelectedValue;
                var year = (int)Years.SelectedValue;
                var energy = (MelroLix.ZeroEnergy.Energy)(Energies.SelectedIndex + 1);
                // The unit is appended to both reference labels and also shown beside the target
                // input.
                var unit = MelroLix.ZeroEnergy.Core.GetEnergyUnit(energy);
                var consumtion = new MelroLix.ZeroEnergy.EnergyConsumption(buildingId, year - 1, false);
                // Looks up the plan for the same building and energy in the previous year. A plan
                // for the selected year itself is not used here.
                var plan = MelroLix.ZeroEnergy.Core.GetYearlyPlan(buildingId, energy, year - 1);

                if (consumtion != null)
                {
                    double consumptionValue;
                    switch (energy)
                    {
                        case MelroLix.ZeroEnergy.Energy.Power:
                            consumptionValue = consumtion.Power ?? 0;
                            break;
                        case MelroLix.ZeroEnergy.Energy.Gas:
                            consumptionValue = consumtion.Gas ?? 0;
                            break;
                        case MelroLix.ZeroEnergy.Energy.DistrictHeatingAndCooling:
                            consumptionValue = consumtion.DistrictHeatingAndCooling ?? 0;
                            break;
                        default:
                            consumptionValue = 0d;
                            break;
                    }
                    // N1 gives one decimal with group separators, e.g. 1234.56 shows as 1,234.6
                    // followed by the unit; a null reading shows as 0.0.
                    LastYearConsumption.Text = $"{consumptionValue:N1}{unit}";
                }

                if (plan != null)
                {
                    // The plan's own text is used as it is, so this label is not reformatted with
                    // the current unit.
                    LastYearReductionTarget.Text = plan.ReductionTargetText;
                }
                else
                {
                    // With no previous-year plan the label shows 0 in the current unit.
                    LastYearReductionTarget.Text = "0" + unit;
                }

                TargetUnit.Text = unit;
            }
        }

        /// <summary>
        /// Either rejects a zero target and sets Retry, or copies all four inputs into Plan. It
        /// neither saves to the database nor closes the form.
        /// </summary>
        private void Registration()
        {
            // Only zero needs rejecting, since a NumericUpDown with the default Minimum of 0
            // cannot go below it.
            if (ReductionTarget.Value == decimal.Zero)
            {
                ShowValidateMessage("'절감 목표량'은 0보다 커야합니다.");
                ReductionTarget.Focus();
                // Overrides the OK button's DialogResult so FormClosing keeps the dialog open for
                // correction.
                DialogResult = DialogResult.Retry;
                return;
            }

            // A building must be selected for this cast, which the constructor ensures by
            // disabling both save buttons when the list is empty.
            this.Plan.BuildingId = (Guid)Buildings.SelectedValue;
            // This is the inverse of the constructor's mapping: index 0 to 2 becomes
            // EnergySourceId 1 to 3.
            this.Plan.EnergySourceId = Energies.SelectedIndex + 1;
            // The value comes from Years' bound list, so it is always between the base year and
            // 100 years later.
            this.Plan.TargetYear = (int)Years.SelectedValue;
            // The cast drops any fraction; with the default zero decimal places the value is
            // already whole.
            this.Plan.ReductionTarget = (int)ReductionTarget.Value;
        }

        #region 디자이너

        private IContainer components;
        private Label LastYearReductionTarget;
        private Label TargetUnit;
        private NumericUpDown ReductionTarget;
        private Label LastYearConsumption;
        private Label label12;
        private Label label6;
        private Label label13;
        private Label label8;
        private Label label7;
        private ComboBox Years;
        private ComboBox Energies;
        private Button Continue;
        private Button OK;
        private Button Cancel;
        private ComboBox Buildings;
        private Label label9;
        private Label label5;
        private Label label2;
        private Label label11;
        private Label label3;
        private Label label19;
        private Label label4;
        private Label label1;
        private Label label18;

        /// <summary>
        /// Runs with disposing true when the form is disposed through Dispose; it releases
        /// components if present, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Continue carries DialogResult.Retry and OK carries DialogResult.OK. With AcceptButton
        /// and CancelButton, these button results feed the closing check in FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.LastYearReductionTarget = new Label();
            this.TargetUnit = new Label();
            this.ReductionTarget = new NumericUpDown();
            this.LastYearConsumption = new Label();
            this.label12 = new Label();
            this.label6 = new Label();
            this.label13 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.Years = new ComboBox();
            this.Energies = new ComboBox();
            this.Continue = new Button();
            this.OK = new Button();
            this.Cancel = new Button();
            this.Buildings = new ComboBox();
            this.label9 = new Label();
            this.label5 = new Label();
            this.label2 = new Label();
            this.label11 = new Label();
            this.label3 = new Label();
            this.label19 = new Label();
            this.label4 = new Label();
            this.label1 = new Label();
            this.label18 = new Label();
            ((ISupportInitialize)(this.ReductionTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // LastYearReductionTarget
            // 
            this.LastYearReductionTarget.AutoSize = true;
            this.LastYearReductionTarget.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.LastYearReductionTarget.ImeMode = ImeMode.NoControl;
            this.LastYearReductionTarget.Location = new Point(179, 296);
            this.LastYearReductionTarget.Margin = new Padding(3, 9, 3, 15);
            this.LastYearReductionTarget.Name = "LastYearReductionTarget";
            this.LastYearReductionTarget.Size = new Size(28, 15);
            this.LastYearReductionTarget.TabIndex = 20;
            this.LastYearReductionTarget.Text = "###";
            // 
            // TargetUnit
            // 
            this.TargetUnit.AutoSize = true;
            this.TargetUnit.Font = new Font("맑은 고딕", 9F);
            this.TargetUnit.ImeMode = ImeMode.NoControl;
            this.TargetUnit.Location = new Point(438, 194);
            this.TargetUnit.Margin = new Padding(3, 9, 3, 0);
            this.TargetUnit.Name = "TargetUnit";
            this.TargetUnit.Size = new Size(31, 15);
            this.TargetUnit.TabIndex = 15;
            this.TargetUnit.Text = "kWh";
            // 
            // ReductionTarget
            // 
            this.ReductionTarget.Location = new Point(182, 192);
            this.ReductionTarget.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ReductionTarget.Name = "ReductionTarget";
            this.ReductionTarget.Size = new Size(250, 23);
            this.ReductionTarget.TabIndex = 14;
            // 
            // LastYearConsumption
            // 
            this.LastYearConsumption.AutoSize = true;
            this.LastYearConsumption.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.LastYearConsumption.ImeMode = ImeMode.NoControl;
            this.LastYearConsumption.Location = new Point(179, 257);
            this.LastYearConsumption.Margin = new Padding(3, 9, 3, 15);
            this.LastYearConsumption.Name = "LastYearConsumption";
            this.LastYearConsumption.Size = new Size(28, 15);
            this.LastYearConsumption.TabIndex = 18;
            this.LastYearConsumption.Text = "###";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label12.ImeMode = ImeMode.NoControl;
            this.label12.Location = new Point(12, 296);
            this.label12.Margin = new Padding(3, 9, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(71, 15);
            this.label12.TabIndex = 19;
            this.label12.Text = "전년 목표량";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label6.ImeMode = ImeMode.NoControl;
            this.label6.Location = new Point(12, 257);
            this.label6.Margin = new Padding(3, 9, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(71, 15);
            this.label6.TabIndex = 17;
            this.label6.Text = "전년 소비량";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label13.ImeMode = ImeMode.NoControl;
            this.label13.Location = new Point(12, 194);
            this.label13.Margin = new Padding(3, 9, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(71, 15);
            this.label13.TabIndex = 12;
            this.label13.Text = "절감 목표량";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("맑은 고딕", 8.25F);
            this.label8.ForeColor = SystemColors.ControlDarkDark;
            this.label8.ImeMode = ImeMode.NoControl;
            this.label8.Location = new Point(179, 220);
            this.label8.Margin = new Padding(3, 2, 3, 15);
            this.label8.Name = "label8";
            this.label8.Size = new Size(286, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "아래의 과거 소비량 또는 목표량을 참고하여 입력하세요.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("맑은 고딕", 8.25F);
            this.label7.ForeColor = SystemColors.ControlDarkDark;
            this.label7.ImeMode = ImeMode.NoControl;
            this.label7.Location = new Point(179, 161);
            this.label7.Margin = new Padding(3, 2, 3, 15);
            this.label7.Name = "label7";
            this.label7.Size = new Size(168, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "목표를 설정할 년도와 달 입니다.";
            // 
            // Years
            // 
            this.Years.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Years.FormattingEnabled = true;
            this.Years.Items.AddRange(new object[] {
            "전력",
            "가스"});
            this.Years.Location = new Point(182, 133);
            this.Years.Name = "Years";
            this.Years.Size = new Size(250, 23);
            this.Years.TabIndex = 10;
            this.Years.SelectedIndexChanged += new EventHandler(this.Years_SelectedIndexChanged);
            // 
            // Energies
            // 
            this.Energies.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Energies.FormattingEnabled = true;
            this.Energies.Items.AddRange(new object[] {
            "전력",
            "가스",
            "지역냉난방"});
            this.Energies.Location = new Point(182, 74);
            this.Energies.Name = "Energies";
            this.Energies.Size = new Size(250, 23);
            this.Energies.TabIndex = 6;
            this.Energies.SelectedIndexChanged += new EventHandler(this.Energies_SelectedIndexChanged);
            // 
            // Continue
            // 
            this.Continue.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.Continue.DialogResult = DialogResult.Retry;
            this.Continue.ImeMode = ImeMode.NoControl;
            this.Continue.Location = new Point(12, 388);
            this.Continue.Name = "Continue";
            this.Continue.Size = new Size(117, 23);
            this.Continue.TabIndex = 21;
            this.Continue.Text = "계속 등록(&C)...";
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.Click += new EventHandler(this.Continue_Click);
            // 
            // OK
            // 
            this.OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.OK.ImeMode = ImeMode.NoControl;
            this.OK.Location = new Point(359, 388);
            this.OK.Name = "OK";
            this.OK.Size = new Size(114, 23);
            this.OK.TabIndex = 22;
            this.OK.Text = "등록";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.ImeMode = ImeMode.NoControl;
            this.Cancel.Location = new Point(479, 388);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 23;
            this.Cancel.Text = "취소";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // Buildings
            // 
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.FormattingEnabled = true;
            this.Buildings.Location = new Point(182, 15);
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new Size(250, 23);
            this.Buildings.TabIndex = 2;
            this.Buildings.ValueMember = "BuildingId";
            this.Buildings.SelectedIndexChanged += new EventHandler(this.Buildings_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label9.ForeColor = Color.Red;
            this.label9.ImeMode = ImeMode.NoControl;
            this.label9.Location = new Point(86, 194);
            this.label9.Margin = new Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(12, 15);
            this.label9.TabIndex = 13;
            this.label9.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label5.ForeColor = Color.Red;
            this.label5.ImeMode = ImeMode.NoControl;
            this.label5.Location = new Point(74, 139);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(12, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label2.ForeColor = Color.Red;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(58, 77);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(12, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label11.ForeColor = Color.Red;
            this.label11.ImeMode = ImeMode.NoControl;
            this.label11.Location = new Point(46, 18);
            this.label11.Margin = new Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(12, 15);
            this.label11.TabIndex = 1;
            this.label11.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("맑은 고딕", 8.25F);
            this.label3.ForeColor = SystemColors.ControlDarkDark;
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(179, 102);
            this.label3.Margin = new Padding(3, 2, 3, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(186, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "목표를 설정할 에너지를 선택하세요.";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("맑은 고딕", 8.25F);
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.ImeMode = ImeMode.NoControl;
            this.label19.Location = new Point(179, 43);
            this.label19.Margin = new Padding(3, 2, 3, 15);
            this.label19.Name = "label19";
            this.label19.Size = new Size(101, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "건물을 선택하세요.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new Point(12, 139);
            this.label4.Margin = new Padding(3, 9, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "해당 년도";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(12, 77);
            this.label1.Margin = new Padding(3, 9, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "에너지";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("맑은 고딕", 9F, FontStyle.Bold);
            this.label18.ImeMode = ImeMode.NoControl;
            this.label18.Location = new Point(12, 18);
            this.label18.Margin = new Padding(3, 9, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(31, 15);
            this.label18.TabIndex = 0;
            this.label18.Text = "건물";
            // 
            // YearlyPlanEditForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(566, 423);
            this.Controls.Add(this.LastYearReductionTarget);
            this.Controls.Add(this.TargetUnit);
            this.Controls.Add(this.ReductionTarget);
            this.Controls.Add(this.LastYearConsumption);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.Years);
            this.Controls.Add(this.Energies);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Buildings);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label18);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YearlyPlanEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "연별 에너지 절감목표 정보";
            this.FormClosing += new FormClosingEventHandler(this.YearlyPlanEditForm_FormClosing);
            this.Shown += new EventHandler(this.YearlyPlanEditForm_Shown);
            ((ISupportInitialize)(this.ReductionTarget)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
