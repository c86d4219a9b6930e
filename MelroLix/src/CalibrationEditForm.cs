/*
 * Lets the user pick a building, a meter type and one of that building's meters, then enter
 * calibration date, error rate, remarks and manager, and copies these into the CalibrationHistory
 * property. Selection cascades through events. Binding the building list selects a building, whose
 * change handler re-checks PowerMeter. Each meter-type radio handler then reloads the Meters list
 * for the current building and turns OK and Continue on or off by whether any meters exist. Given
 * an existing record, the constructor replays that cascade to show the record, then locks building
 * and meter. A failed Manager check leaves DialogResult as Retry, which the FormClosing handler
 * uses to keep the dialog open, and Continue always keeps it open while handing the record to
 * subscribers of RaiseContinueEvent.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class CalibrationEditForm : Form
    {
        /// <summary>
        /// Signature for RaiseContinueEvent; the args are built from the form's CalibrationHistory
        /// on each Continue click.
        /// </summary>
        public delegate void ContinueEventHandler(object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised once per Continue click, after Registration has run.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        /// <summary>
        /// Holds a new empty record in create mode, or the caller's own object in edit mode, so
        /// Registration writes edits straight into the object the caller passed in.
        /// </summary>
        public CalibrationHistory CalibrationHistory
        {
            get;
            set;
        }

        /// <summary>
        /// Order matters. ClearControls sets default entries first, then DataBinding fills
        /// Buildings, which selects the first building and loads its power meters before any record
        /// values are applied.
        /// </summary>
        public CalibrationEditForm(CalibrationHistory history = null)
        {
            InitializeComponent();
            ClearControls();
            DataBinding();

            // With no buildings there is nothing to attach a meter to, so the dialog opens with OK
            // and Continue disabled.
            if (Buildings.Items.Count > 0)
            {
                if (history == null)
                {
                    Text = Translation.CreateNew;
                    OK.Text = Translation.Registration;
                    CalibrationHistory = new CalibrationHistory();
                }
                else
                {
                    Text = Translation.Edit;
                    OK.Text = Translation.SaveChanges;

                    CalibrationHistory = history;
                    // Selecting the meter's building fires Buildings_SelectedIndexChanged, which
                    // reloads the power meter list for it; if that building is already selected no
                    // event fires, but its list was loaded during binding.
                    Buildings.SelectedValue = GetBuilding(history.MeterId);

                    // 최초값 적용
                    MeterType m = Core.GetMeterType(history.MeterId);

                    // Checking the matching radio button raises its CheckedChanged, which swaps
                    // Meters to that type's list. PowerMeter is already checked by the building
                    // step, so setting it again raises nothing and keeps the list loaded there.
                    if (m == MeterType.PowerMeter)
                    {
                        PowerMeter.Checked = true;
                    }
                    else if (m == MeterType.GasMeter)
                    {
                        GasMeter.Checked = true;
                    }
                    else if (m == MeterType.Calorimeter)
                    {
                        Calorimeter.Checked = true;
                    }
                    else if (m == MeterType.AirQualityMeter)
                    {
                        AirQualityMeter.Checked = true;
                    }
                    else if (m == MeterType.WaterMeter)
                    {
                        WaterMeter.Checked = true;
                    }

                    // Works only because the list of the right type was bound just above; the
                    // value must be one of that list's ids.
                    Meters.SelectedValue = history.MeterId;
                    CalibrationDate.Value = history.CalibrationDate;
                    Remarks.Text = history.Remarks;
                    // A record without an error rate shows 0, and since Registration always writes
                    // the box's value back, saving it stores 0 rather than null.
                    ErrorRate.Value = history.ErrorRate.HasValue ? (decimal)history.ErrorRate : 0;
                    Manager.Text = history.Manager;

                    // Building, type and meter are fixed while editing and Continue is hidden, so
                    // an edit only changes date, remarks, error rate and manager.
                    Buildings.Enabled = false;
                    PowerMeter.Enabled = false;
                    GasMeter.Enabled = false;
                    Calorimeter.Enabled = false;
                    AirQualityMeter.Enabled = false;
                    WaterMeter.Enabled = false;
                    Meters.Enabled = false;
                    Continue.Visible = false;
                }
            }
            else
            {
                AppMessageBox.Show("등록된 건물 정보가 없습니다. '건물 관리'에서 먼저 건물 정보를 등록하세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OK.Enabled = false;
                Continue.Enabled = false;
            }
        }

        /// <summary>
        /// Retry comes either from the Continue button, whose DialogResult is Retry, or from
        /// Registration when Manager is empty; cancelling the close keeps the dialog open in both
        /// cases, while OK and Cancel set their own results and close normally.
        /// </summary>
        private void CalibrationEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Retry)
            {
                e.Cancel = true;
            }
        }

        #region Private Method

        /// <summary>
        /// Unchecking and rechecking forces PowerMeter_CheckedChanged even when PowerMeter was
        /// already selected, so every building change resets the type to power meters and reloads
        /// the list for the new building. Checking it also unchecks the other radio buttons in the
        /// form, whose handlers then do nothing because their button is not checked.
        /// </summary>
        private void Buildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            PowerMeter.Checked = false;
            PowerMeter.Checked = true;
        }

        /// <summary>
        /// Each type handler runs for both the check and the uncheck of its button and acts only on
        /// the check. ValueMember names the id property, so Meters.SelectedValue is the meter's
        /// Guid. An empty list disables OK and Continue, which keeps Registration from reading an
        /// unset Meters.SelectedValue.
        /// </summary>
        private void PowerMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<PowerMeter> meters = Core.GetPowerMeters((Guid)Buildings.SelectedValue, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "PowerMeterId";
                    Meters.DisplayMember = "PowerMeterName";
                    OK.Enabled = true;
                    Continue.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show(Translation.Message22, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Meters.Enabled = false;
                    Meters.DataSource = null;
                    OK.Enabled = false;
                    Continue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same flow as PowerMeter_CheckedChanged, for gas meters.
        /// </summary>
        private void GasMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<GasMeter> meters = Core.GetGasMeters((Guid)Buildings.SelectedValue, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "GasMeterId";
                    Meters.DisplayMember = "GasMeterName";
                    OK.Enabled = true;
                    Continue.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show(Translation.Message23, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Meters.Enabled = false;
                    Meters.DataSource = null;
                    OK.Enabled = false;
                    Continue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same flow as PowerMeter_CheckedChanged, for calorimeters.
        /// </summary>
        private void Calorimeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<Calorimeter> meters = Core.GetCalorimeters((Guid)Buildings.SelectedValue, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "CalorimeterId";
                    Meters.DisplayMember = "CalorimeterName";
                    OK.Enabled = true;
                    Continue.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("열량계 정보가 없습니다. 열량계를 먼저 등록하거나 다른 계측기를 선택하세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Meters.Enabled = false;
                    Meters.DataSource = null;
                    OK.Enabled = false;
                    Continue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same flow as PowerMeter_CheckedChanged, for air quality meters.
        /// </summary>
        private void AirQualityMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<AirQualityMeter> meters = Core.GetAirQualityMeters((Guid)Buildings.SelectedValue, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "AirQualityMeterId";
                    Meters.DisplayMember = "AirQualityMeterName";
                    OK.Enabled = true;
                    Continue.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("공기질 측정기 정보가 없습니다. 공기질 측정기를 먼저 등록하거나 다른 계측기를 선택하세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Meters.Enabled = false;
                    Meters.DataSource = null;
                    OK.Enabled = false;
                    Continue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same flow as PowerMeter_CheckedChanged, for water meters.
        /// </summary>
        private void WaterMeter_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                List<WaterMeter> meters = Core.GetWaterMeters((Guid)Buildings.SelectedValue, true);

                if (meters.Count > 0)
                {
                    Meters.Enabled = true;
                    Meters.DataSource = meters;
                    Meters.ValueMember = "WaterMeterId";
                    Meters.DisplayMember = "WaterMeterName";
                    OK.Enabled = true;
                    Continue.Enabled = true;
                }
                else
                {
                    AppMessageBox.Show("수도량계 정보가 없습니다. 수도량계를 먼저 등록하거나 다른 계측기를 선택하세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Meters.Enabled = false;
                    Meters.DataSource = null;
                    OK.Enabled = false;
                    Continue.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Registration writes the entries into CalibrationHistory and subscribers are notified.
        /// Only date, remarks, error rate and manager are then reset, so building and meter stay
        /// chosen for the next entry. The button's Retry result keeps the form open.
        /// </summary>
        private void Continue_Click(object sender, EventArgs e)
        {
            Registration();
            if (string.IsNullOrEmpty(Manager.Text))
            {
                return;
            }

            RaiseContinueEvent(this, new ContinueEventArgs(CalibrationHistory));
            ClearControls();
        }

        /// <summary>
        /// The OK button's DialogResult closes the dialog unless Registration changes it to Retry;
        /// after closing, the caller reads CalibrationHistory.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// ToList runs the query while the context is still open, since the context is disposed
        /// before the combo box reads the list; buildings appear oldest first by CreateTime.
        /// </summary>
        void DataBinding()
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Buildings.DataSource = db.Building.OrderBy(o => o.CreateTime).ToList();
            }
        }

        /// <summary>
        /// Resets the entry fields only; building, meter type and meter selections are left as they
        /// are.
        /// </summary>
        void ClearControls()
        {
            CalibrationDate.Value = DateTime.Today;
            Remarks.Text = string.Empty;
            ErrorRate.Value = 0;
            Manager.Text = string.Empty;
        }

        void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, Translation.Required, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Manager is the only required entry, and text of only spaces passes IsNullOrEmpty. On
        /// failure the method focuses Manager and sets DialogResult to Retry so the closing handler
        /// keeps the dialog open, then returns without touching CalibrationHistory.
        /// </summary>
        void Registration()
        {
            if (string.IsNullOrEmpty(Manager.Text))
            {
                ShowValidateMessage(Translation.Message24);
                Manager.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            // The cast holds because every meter list binds its Guid id as ValueMember. ErrorRate
            // goes from decimal to double, and since the box has one decimal place, a value such
            // as 2.3 is stored as entered.
            CalibrationHistory.MeterId = (Guid)Meters.SelectedValue;
            CalibrationHistory.CalibrationDate = CalibrationDate.Value;
            CalibrationHistory.Remarks = Remarks.Text;
            CalibrationHistory.ErrorRate = (double)ErrorRate.Value;
            CalibrationHistory.Manager = Manager.Text;
        }
        #endregion

        #region Common
        /// <summary>
        /// Queries each of the five meter tables once and returns the BuildingId of the first hit,
        /// checking power, gas, calorimeter, air quality and water in that order. Returns
        /// Guid.Empty when no table has the id, and SingleOrDefault throws if one table holds two
        /// rows with it.
        /// </summary>
        private Guid GetBuilding(Guid meterId)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                PowerMeter powerMeter = db.PowerMeter.Where(w => w.PowerMeterId == meterId).SingleOrDefault();
                GasMeter gasMeter = db.GasMeter.Where(w => w.GasMeterId == meterId).SingleOrDefault();
                Calorimeter calorimeter = db.Calorimeter.Where(w => w.CalorimeterId == meterId).SingleOrDefault();
                AirQualityMeter airQualityMeter = db.AirQualityMeter.Where(w => w.AirQualityMeterId == meterId).SingleOrDefault();
                WaterMeter waterMeter = db.WaterMeter.Where(w => w.WaterMeterId == meterId).SingleOrDefault();

                if (powerMeter != null) return powerMeter.BuildingId;
                else if (gasMeter != null) return gasMeter.BuildingId;
                else if (calorimeter != null) return calorimeter.BuildingId;
                else if (airQualityMeter != null) return airQualityMeter.BuildingId;
                else if (waterMeter != null) return waterMeter.BuildingId;
                else return Guid.Empty;
            }
        }
        #endregion
    }
}
