/*
 * Lets the user create or edit one Solar record for a building in a modal dialog. The constructor
 * loads buildings and solar types into the combo boxes and resets the inputs. It then either
 * starts a new Solar or copies an existing one into the controls. Both save buttons go through
 * Registration, which checks the name and writes the inputs back onto Solar. Any result of Retry
 * keeps the form open through FormClosing. This is how Continue saves one entry, raises
 * RaiseContinueEvent and clears the form for the next entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public class SolarEditForm : Form
    {
        #region Event

        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);

        /// <summary>
        /// Raised by Continue after each entry, with the current Solar in ContinueEventArgs, so a
        /// listener can handle it while the dialog stays open.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        #endregion


        #region Constructor

        /// <summary>
        /// Null when no building exists. Otherwise it is a new Solar in create mode or the passed
        /// object in edit mode, and Registration changes it in place.
        /// </summary>
        public Solar Solar { get; set; }
        public SolarEditForm(Solar solar = null)
        {
            InitializeComponent();

            // Binding must come first, because ClearControls and the edit branch select items by
            // index and by value, which needs filled lists.
            this.DataBinding();
            this.ClearControls();

            // With no buildings there is nothing to attach a Solar to, so both save buttons are
            // disabled and Solar stays null.
            if (this.Buildings.Items.Count > 0)
            {
                if (solar == null)
                {
                    this.Text = Translation.CreateNew;
                    this.OK.Text = Translation.Registration;

                    this.Solar = new Solar();
                }
                else
                {
                    this.Text = Translation.Edit;
                    this.OK.Text = Translation.SaveChanges;

                    this.Solar = solar;

                    this.SolarName.Text = solar.SolarName;
                    this.Buildings.SelectedValue = solar.BuildingId;
                    this.SolarTypes.SelectedValue = solar.SolarTypeId;
                    // A stored value must lie within the 1 to 99 range set on InverterCount; a
                    // missing count keeps the default of 1.
                    this.InverterCount.Value = solar.InverterCount ?? this.InverterCount.Value;
                    // Edit mode hides Continue, since it saves one existing record.
                    this.Continue.Visible = false;
                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.OK.Enabled = false;
                this.Continue.Enabled = false;
            }
        }

        #endregion


        #region Event handlers

        /// <summary>
        /// 폼 종료 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SolarEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Retry)
            {
                // Continue's button result is Retry, and Registration sets Retry on a missing
                // name, so in both cases the close is cancelled and the dialog stays open.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// [확인] 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, EventArgs e)
        {
            this.Registration();
        }

        /// <summary>
        /// [계속등록] 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Continue_Click(object sender, EventArgs e)
        {
            this.Registration();
            if (string.IsNullOrEmpty(this.SolarName.Text))
            {
                return;
            }
            this.RaiseContinueEvent(this, new ContinueEventArgs(this.Solar));
            this.Solar = new Solar();
            this.ClearControls();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Data Binding
        /// </summary>
        private void DataBinding()
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // ToList loads the rows before the context is disposed at the end of the using
                // block. The earliest building by CreateTime becomes the default selection.
                this.Buildings.DataSource = context.Building.OrderBy(o => o.CreateTime).ToList();
                this.SolarTypes.DataSource = context.SolarType.OrderBy(o => o.SolarTypeId).ToList();
            }
        }
        
        /// <summary>
        /// 폼 컨트롤 클리어
        /// </summary>
        private void ClearControls()
        {
            this.SolarName.Text = string.Empty;
            // 1 is the control's minimum.
            this.InverterCount.Value = 1;

            if (this.Buildings.Items.Count > 0)
            {
                this.Buildings.SelectedIndex = 0;
            }

            if (this.SolarTypes.Items.Count > 0)
            {
                this.SolarTypes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 벨리데이션 알림 메시지 출력
        /// </summary>
        /// <param name="message"></param>
        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, Translation.Required, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 태양광 등록/수정
        /// </summary>
        private void Registration()
        {
            // On an empty name the method leaves Solar unchanged and sets Retry, so FormClosing
            // keeps the dialog up for correction.
            if (string.IsNullOrEmpty(this.SolarName.Text))
            {
                this.ShowValidateMessage(Translation.Message16);
                this.SolarName.Focus();
                this.DialogResult = DialogResult.Retry;
                return;
            }

            this.Solar.SolarName = this.SolarName.Text;
            // SelectedValue comes from each combo box's ValueMember, BuildingId or SolarTypeId,
            // and the casts depend on those key types.
            this.Solar.BuildingId = (Guid)this.Buildings.SelectedValue;
            this.Solar.SolarTypeId = (int)this.SolarTypes.SelectedValue;
            // The control shows no decimal places, so the value is whole, and 3.0 becomes 3.
            this.Solar.InverterCount = (int)this.InverterCount.Value;
        }

        #endregion


        #region Windows Form Designer generated code

        private IContainer components = null;
        private Button Continue;
        private Button OK;
        private Button Cancel;
        private ComboBox SolarTypes;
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
        private TextBox SolarName;
        private NumericUpDown InverterCount;

        /// <summary>
        /// Releases the designer components, then lets the base form dispose the controls.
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
        /// Builds the controls. OK is the AcceptButton and Cancel is the CancelButton, so Enter and
        /// Escape trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SolarEditForm));
            this.Continue = new Button();
            this.OK = new Button();
            this.Cancel = new Button();
            this.SolarTypes = new ComboBox();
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
            this.SolarName = new TextBox();
            this.InverterCount = new NumericUpDown();
            ((ISupportInitialize)(this.InverterCount)).BeginInit();
            this.SuspendLayout();
            // 
            // Continue
            // 
            resources.ApplyResources(this.Continue, "Continue");
            this.Continue.DialogResult = DialogResult.Retry;
            this.Continue.Name = "Continue";
            this.Continue.UseVisualStyleBackColor = true;
            this.Continue.Click += new EventHandler(this.Continue_Click);
            // 
            // OK
            // 
            resources.ApplyResources(this.OK, "OK");
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Name = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // SolarTypes
            // 
            resources.ApplyResources(this.SolarTypes, "SolarTypes");
            this.SolarTypes.DisplayMember = "SolarTypeName";
            this.SolarTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SolarTypes.FormattingEnabled = true;
            this.SolarTypes.Name = "SolarTypes";
            this.SolarTypes.ValueMember = "SolarTypeId";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = SystemColors.ControlDarkDark;
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = SystemColors.ControlDarkDark;
            this.label16.Name = "label16";
            // 
            // Buildings
            // 
            resources.ApplyResources(this.Buildings, "Buildings");
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Buildings.FormattingEnabled = true;
            this.Buildings.Name = "Buildings";
            this.Buildings.ValueMember = "BuildingId";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = Color.Red;
            this.label14.Name = "label14";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = Color.Red;
            this.label13.Name = "label13";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SolarName
            // 
            resources.ApplyResources(this.SolarName, "SolarName");
            this.SolarName.Name = "SolarName";
            // 
            // InverterCount
            // 
            resources.ApplyResources(this.InverterCount, "InverterCount");
            this.InverterCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.InverterCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.InverterCount.Name = "InverterCount";
            this.InverterCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // SolarEditForm
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.InverterCount);
            this.Controls.Add(this.Continue);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.SolarTypes);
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
            this.Controls.Add(this.SolarName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolarEditForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.SolarEditForm_FormClosing);
            ((ISupportInitialize)(this.InverterCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
