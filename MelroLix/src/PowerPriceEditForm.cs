/*
 * Collects one building's yearly electricity rates into a PowerPrice object and keeps that object
 * in the PowerPrice property. The constructor binds the buildings and resets the fields. It then
 * either starts a new PowerPrice or loads the given one and locks its building and year. Changing
 * the building shows that building's rate plan and keeps the plan id in RatePlan.Tag, which
 * Automation uses to look up the plan's rates. OK and Continue both copy the controls into
 * PowerPrice through Registration. Continue also raises RaiseContinueEvent and resets the fields,
 * while its Retry result keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    /// <summary>
    /// Used as a modal dialog whose buttons carry DialogResult values: OK closes with OK, Cancel
    /// with Cancel, and Continue's Retry is held open by the FormClosing handler.
    /// </summary>
    public class PowerPriceEditForm : Form
    {
        /// <summary>
        /// Raised once per Continue click, carrying the PowerPrice just filled by Registration.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        /// <summary>
        /// Subscribers get a ContinueEventArgs built around the PowerPrice that Registration has
        /// just filled.
        /// </summary>
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Assigned only in the constructor, so every Continue click fills and hands over this same
        /// instance.
        /// </summary>
        public PowerPrice PowerPrice { get; set; }

        /// <summary>
        /// Captions whose text, position and size come from the form's resources through
        /// ApplyResources in InitializeComponent.
        /// </summary>
        private Label label20;

        private Label label16;

        private Label label11;

        private Label label31;

        private Label label19;

        private Label label15;

        private Label label10;

        private Label label21;

        private Label label18;

        private Label label13;

        private Label label9;

        private Label label5;

        private Label label17;

        private Label label12;

        private Label label8;

        private Label label14;

        private NumericUpDown WinterRate;

        private NumericUpDown OtherRate;

        private NumericUpDown SummerRate;

        private NumericUpDown BaseRate;

        private Button Continue;

        private Button OK;

        private Button Cancel;

        private NumericUpDown BillingYear;

        private Label label3;

        private Label label2;

        private Label label4;

        private Label label1;

        /// <summary>
        /// The visible Text shows the plan name, and Tag holds the plan id. Automation casts Tag
        /// with (int), so the id stored there must be a boxed int.
        /// </summary>
        private Label RatePlan;

        private Label label6;

        private Button Automation;

        /// <summary>
        /// Bound with ValueMember BuildingId, so SelectedValue is the building's Guid. The
        /// DropDownList style stops free text from being typed in.
        /// </summary>
        private ComboBox Buildings;

        private Label label7;
        private Label label22;
        private Label label23;

        /// <summary>
        /// A null powerPrice means create mode; otherwise the given record is edited in place.
        /// </summary>
        public PowerPriceEditForm(PowerPrice powerPrice = null)
        {
            InitializeComponent();
            DataBinding();
            // Binding can select the first building and fill RatePlan through
            // SelectedIndexChanged. ClearControls then blanks RatePlan.Text, which is why the plan
            // is loaded again just below.
            ClearControls();

            if (Buildings.Items.Count > 0)
            {
                // The binding leaves the first building selected, so SelectedValue holds its Guid
                // here.
                var building = Core.GetBuilding((Guid)Buildings.SelectedValue, true);
                RatePlan.Tag = building.PowerRatePlanId;
                RatePlan.Text = building.PowerRatePlanName;

                if (powerPrice == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    // In create mode this empty instance receives the control values only when OK
                    // or Continue runs Registration.
                    PowerPrice = new PowerPrice();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;
                    PowerPrice = powerPrice;
                    // Selecting the stored building can raise SelectedIndexChanged, which
                    // refreshes RatePlan for that building.
                    Buildings.SelectedValue = PowerPrice.BuildingId;
                    // A NumericUpDown Value setter throws ArgumentOutOfRangeException outside
                    // Minimum to Maximum. A stored year must therefore lie in 2000 to 9999, and
                    // each stored rate must fit its control's range.
                    BillingYear.Value = PowerPrice.BillingYear;
                    BaseRate.Value = (decimal)PowerPrice.BaseRate;
                    SummerRate.Value = (decimal)PowerPrice.SummerRate;
                    OtherRate.Value = (decimal)PowerPrice.OtherRate;
                    WinterRate.Value = (decimal)PowerPrice.WinterRate;
                    // An edit covers a single record, so building and year stay fixed and Continue
                    // is hidden.
                    Buildings.Enabled = false;
                    BillingYear.Enabled = false;
                    Continue.Visible = false;
                }
            }
            else
            {
                // With no buildings, SelectedValue is not a Guid, so every button that reads it is
                // disabled.
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Automation.Enabled = false;
                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        /// <summary>
        /// Runs for every close, including Cancel, Escape and the window's close box. Only a Retry
        /// result is held back.
        /// </summary>
        private void PowerPriceEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue's DialogResult is Retry; cancelling this close keeps the dialog open for
            // the next entry.
            if (DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }

        /// <summary>
        /// Fires both on user picks and on the constructor's SelectedValue assignment. It replaces
        /// both Tag and Text, so Automation always reads the plan of the building currently shown.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var building = Core.GetBuilding((Guid)Buildings.SelectedValue, true);
            RatePlan.Tag = building.PowerRatePlanId;
            RatePlan.Text = building.PowerRatePlanName;
        }

        private void Automation_Click(object sender, EventArgs e)
        {
            // Only a Yes answer loads rates; the plan id comes from RatePlan.Tag.
            if (AppMessageBox.Show(Translation.Message25 + "\r\n(" + Translation.Message26 + ")", Translation.Automation ?? "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A new context is opened per click and disposed when the using block ends.
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    // SingleOrDefault gives null when no plan has this id and throws if more than
                    // one row matches.
                    var query = db.PowerRatePlan.Where(w => w.PowerRatePlanId == (int)RatePlan.Tag).SingleOrDefault();
                    // With no matching plan, the four rate fields keep their current values.
                    if (query != null)
                    {
                        // Each database value goes through the same range check as a typed value.
                        // For example, a base rate above 99999 or a seasonal rate above 9999 makes
                        // the setter throw.
                        BaseRate.Value = (decimal)query.BaseRate;
                        SummerRate.Value = (decimal)query.SummerRate;
                        OtherRate.Value = (decimal)query.OtherRate;
                        WinterRate.Value = (decimal)query.WinterRate;
                    }
                }
            }
        }

        /// <summary>
        /// The click handler runs before the button's DialogResult closes the form, so PowerPrice
        /// is filled when ShowDialog returns OK.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        /// <summary>
        /// The button's Retry result is set as the click ends, and FormClosing then cancels the
        /// close, so the user can enter the next record.
        /// </summary>
        private void Continue_Click(object sender, EventArgs e)
        {
            // The order matters: the record is filled first, the handler receives it, and only
            // then are the fields reset.
            Registration();
            RaiseContinueEvent((object)this, new ContinueEventArgs(this.PowerPrice));
            // The handed-on entity stays with the caller; the next entry gets its own instance.
            PowerPrice = new PowerPrice();
            ClearControls();
        }

        /// <summary>
        /// Called once, from the constructor, before any selection is read.
        /// </summary>
        private void DataBinding()
        {
            Buildings.DataSource = Core.GetBuildings(true);
        }

        /// <summary>
        /// BaseRate and the building stay as they are, so a series of Continue entries can share
        /// them; for example, in 2024 the year resets to 2024 and the three seasonal rates to 0.
        /// </summary>
        private void ClearControls()
        {
            RatePlan.Text = string.Empty;
            BillingYear.Value = DateTime.Today.Year;
            SummerRate.Value = decimal.Zero;
            OtherRate.Value = decimal.Zero;
            WinterRate.Value = decimal.Zero;
        }

        /// <summary>
        /// The values are copied without further checks, because each NumericUpDown already keeps
        /// its value inside its own range.
        /// </summary>
        private void Registration()
        {
            PowerPrice.BuildingId = (Guid)Buildings.SelectedValue;
            // The year is limited to 2000 to 9999, so the int cast always fits.
            PowerPrice.BillingYear = (int)BillingYear.Value;
            // BaseRate has no DecimalPlaces setting, so its value is whole and the int cast drops
            // nothing.
            PowerPrice.BaseRate = (int)BaseRate.Value;
            // The decimal to double conversion keeps one-decimal values such as 12.5 exactly as
            // entered.
            PowerPrice.SummerRate = (double)SummerRate.Value;
            PowerPrice.OtherRate = (double)OtherRate.Value;
            PowerPrice.WinterRate = (double)WinterRate.Value;
        }

        /// <summary>
        /// Standard WinForms dispose pattern: managed components are released only when disposing
        /// is true, then the base Form cleans up its handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits set here: seasonal rates run from 0 to 9999 with one decimal, BaseRate from 0 to
        /// 99999, and BillingYear from 2000 to 9999.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPriceEditForm));
            label20 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            WinterRate = new System.Windows.Forms.NumericUpDown();
            OtherRate = new System.Windows.Forms.NumericUpDown();
            SummerRate = new System.Windows.Forms.NumericUpDown();
            BaseRate = new System.Windows.Forms.NumericUpDown();
            Continue = new System.Windows.Forms.Button();
            OK = new System.Windows.Forms.Button();
            Cancel = new System.Windows.Forms.Button();
            BillingYear = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            RatePlan = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            Automation = new System.Windows.Forms.Button();
            Buildings = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            (WinterRate).BeginInit();
            (OtherRate).BeginInit();
            (SummerRate).BeginInit();
            (BaseRate).BeginInit();
            (BillingYear).BeginInit();
            SuspendLayout();
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.ForeColor = System.Drawing.Color.Red;
            label20.Name = "label20";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.ForeColor = System.Drawing.Color.Red;
            label16.Name = "label16";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.ForeColor = System.Drawing.Color.Red;
            label11.Name = "label11";
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.ForeColor = System.Drawing.Color.Red;
            label31.Name = "label31";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label21
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label17.Name = "label17";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label12.Name = "label12";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label8.Name = "label8";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label14.Name = "label14";
            // 
            // WinterRate
            // 
            (WinterRate).DecimalPlaces = 1;
            resources.ApplyResources(WinterRate, "WinterRate");
            (WinterRate).Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            (WinterRate).Name = "WinterRate";
            // 
            // OtherRate
            // 
            (OtherRate).DecimalPlaces = 1;
            resources.ApplyResources(OtherRate, "OtherRate");
            (OtherRate).Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            (OtherRate).Name = "OtherRate";
            // 
            // SummerRate
            // 
            (SummerRate).DecimalPlaces = 1;
            resources.ApplyResources(SummerRate, "SummerRate");
            (SummerRate).Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            (SummerRate).Name = "SummerRate";
            // 
            // BaseRate
            // 
            resources.ApplyResources(BaseRate, "BaseRate");
            (BaseRate).Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            (BaseRate).Name = "BaseRate";
            // 
            // Continue
            // 
            resources.ApplyResources(Continue, "Continue");
            Continue.DialogResult = System.Windows.Forms.DialogResult.Retry;
            Continue.Name = "Continue";
            Continue.UseVisualStyleBackColor = true;
            Continue.Click += new System.EventHandler(Continue_Click);
            // 
            // OK
            // 
            resources.ApplyResources(OK, "OK");
            OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            OK.Name = "OK";
            OK.UseVisualStyleBackColor = true;
            OK.Click += new System.EventHandler(OK_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(Cancel, "Cancel");
            Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Cancel.Name = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // BillingYear
            // 
            resources.ApplyResources(BillingYear, "BillingYear");
            (BillingYear).Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            (BillingYear).Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            (BillingYear).Name = "BillingYear";
            (BillingYear).Value = new decimal(new int[] { 2023, 0, 0, 0 });
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = System.Drawing.Color.Red;
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // RatePlan
            // 
            RatePlan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(RatePlan, "RatePlan");
            RatePlan.Name = "RatePlan";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // Automation
            // 
            resources.ApplyResources(Automation, "Automation");
            Automation.Name = "Automation";
            Automation.UseVisualStyleBackColor = true;
            Automation.Click += new System.EventHandler(Automation_Click);
            // 
            // Buildings
            // 
            Buildings.DisplayMember = "BuildingName";
            Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Buildings.FormattingEnabled = true;
            resources.ApplyResources(Buildings, "Buildings");
            Buildings.Name = "Buildings";
            Buildings.ValueMember = "BuildingId";
            Buildings.SelectedIndexChanged += new System.EventHandler(Buildings_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.ForeColor = System.Drawing.Color.Red;
            label7.Name = "label7";
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            // 
            // PowerPriceEditForm
            // 
            AcceptButton = OK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Cancel;
            Controls.Add(Buildings);
            Controls.Add(label7);
            Controls.Add(label22);
            Controls.Add(label23);
            Controls.Add(Automation);
            Controls.Add(RatePlan);
            Controls.Add(label6);
            Controls.Add(BillingYear);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label4);
            Controls.Add(label1);
            Controls.Add(Continue);
            Controls.Add(OK);
            Controls.Add(Cancel);
            Controls.Add(label20);
            Controls.Add(label16);
            Controls.Add(label11);
            Controls.Add(label31);
            Controls.Add(label19);
            Controls.Add(label15);
            Controls.Add(label10);
            Controls.Add(label21);
            Controls.Add(label18);
            Controls.Add(label13);
            Controls.Add(label9);
            Controls.Add(label5);
            Controls.Add(label17);
            Controls.Add(label12);
            Controls.Add(label8);
            Controls.Add(label14);
            Controls.Add(WinterRate);
            Controls.Add(OtherRate);
            Controls.Add(SummerRate);
            Controls.Add(BaseRate);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PowerPriceEditForm";
            ShowInTaskbar = false;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PowerPriceEditForm_FormClosing);
            (WinterRate).EndInit();
            (OtherRate).EndInit();
            (SummerRate).EndInit();
            (BaseRate).EndInit();
            (BillingYear).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
