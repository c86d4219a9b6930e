/*
 * Modal dialog that creates or edits one geothermal plant. The constructor loads buildings into
 * the combo box and resets the inputs. It then either starts a new Geothermal or copies an
 * existing one into the controls, and with no buildings it disables saving. Registration checks
 * the name and writes the inputs back into the Geothermal property, which the caller reads after
 * OK. Continue registers the plant, passes it to RaiseContinueEvent subscribers and clears the
 * inputs, while FormClosing keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class GeothermalEditForm : Form
    {
        public Geothermal Geothermal { get; set; }

        /// <summary>
        /// Order matters: DataBinding must fill Buildings before ClearControls and the Items count
        /// check, because both depend on the loaded list.
        /// </summary>
        public GeothermalEditForm(Geothermal geothermal = null)
        {
            InitializeComponent();
            DataBinding();
            ClearControls();

            if (Buildings.Items.Count > 0)
            {
                if (geothermal == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;

                    Geothermal = new Geothermal();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;

                    Geothermal = geothermal;

                    GeothermalName.Text = geothermal.GeothermalName;
                    Buildings.SelectedValue = geothermal.BuildingId;

                    // NumericUpDown throws when a value lies outside its 1 to 99 range, so a
                    // stored count outside that range fails here.
                    HeatPumpCount.Value = geothermal.HeatPumpCount ?? HeatPumpCount.Value;
                    // Continue only serves repeated creation, so it is hidden when editing.
                    Continue.Visible = false;
                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        /// <summary>
        /// Continue's button result and a failed validation both set DialogResult to Retry.
        /// Cancelling that close keeps the modal dialog open for the next entry.
        /// </summary>
        private void GeothermalEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Retry)
            {
                e.Cancel = true;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            if (!Registration())
            {
                return;
            }
            RaiseContinueEvent(this, new ContinueEventArgs(Geothermal));
            ClearControls();
        }

        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        public event ContinueEventHandler RaiseContinueEvent;

        private void DataBinding()
        {
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                Buildings.DataSource = context.Building.OrderBy(o => o.CreateTime).ToList();
            }
        }

        private void ClearControls()
        {
            GeothermalName.Text = string.Empty;
            HeatPumpCount.Value = 1;

            if (Buildings.Items.Count > 0)
            {
                Buildings.SelectedIndex = 0;
            }
        }

        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, Translation.Required, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Only an empty name is rejected, and whitespace passes. SelectedValue holds the chosen
        /// building's BuildingId because the combo's ValueMember is BuildingId.
        /// </summary>
        private bool Registration()
        {
            if (string.IsNullOrEmpty(GeothermalName.Text))
            {
                ShowValidateMessage(Translation.Message16);
                GeothermalName.Focus();
                this.DialogResult = DialogResult.Retry;
                return false;
            }

            Geothermal.GeothermalName = GeothermalName.Text;
            Geothermal.BuildingId = (Guid)Buildings.SelectedValue;
            Geothermal.HeatPumpCount = (int)HeatPumpCount.Value;
            return true;
        }
    }
}
