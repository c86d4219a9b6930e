/*
 * Dialog that collects a fuel cell's name, building and count into its FuelCell property. The
 * caller reads that property after OK, or receives it through RaiseContinueEvent on each Continue
 * click. The building list is loaded from the database before the controls are reset, and when
 * there are no buildings both confirm buttons are disabled. A close is cancelled while
 * DialogResult is Retry, which both the Continue button and failed validation set, so the dialog
 * stays open for more input.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class FuelCellEditForm : Form
    {
        public FuelCell FuelCell { get; set; }

        public FuelCellEditForm(FuelCell fuelCell = null)
        {
            InitializeComponent();

            DataBinding();
            // 입력컨트롤 초기화
            ClearControls();

            // With no buildings, FuelCell stays null and only Cancel can close the dialog.
            if (Buildings.Items.Count > 0)
            {
                if (fuelCell == null)
                {
                    this.Text = Translation.CreateNew;
                    this.OK.Text = Translation.Registration;
                    this.FuelCell = new FuelCell();                                        
                }
                else
                {
                    this.Text = Translation.Edit;
                    this.OK.Text = Translation.SaveChanges;
                    this.FuelCell = fuelCell;

                    FuelCellName.Text = fuelCell.FuelCellName;
                    Buildings.SelectedValue = fuelCell.BuildingId;
                    // A stored count must lie within the control's range of 1 to 99; a missing
                    // count keeps the default of 1.
                    FuelCellCount.Value = fuelCell.FuelCellCount ?? FuelCellCount.Value;
                    this.Continue.Visible = false;
                }
            }
            else
            {
                AppMessageBox.Show(Translation.Message21, Translation.InputError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.OK.Enabled = false;
                this.Continue.Enabled = false;
            }
        }


        // 폼 닫기전 유효하지 않은 데이터 입력시 창이 그대로 유지되도록 처리
        private void FuelCellEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Continue and failed validation leave Retry, so the dialog stays open. OK with valid
            // input and Cancel both close it.
            if (this.DialogResult == DialogResult.Retry)
            {
                e.Cancel = true;
            }
        }
        // 계속하기 이벤트
        public delegate void ContinueEventHandler(Object sender, ContinueEventArgs e);
        /// <summary>
        /// Raised only by Continue, which is hidden in edit mode.
        /// </summary>
        public event ContinueEventHandler RaiseContinueEvent;

        private void OK_Click(object sender, EventArgs e)
        {
            Registration();
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            Registration();
            if (string.IsNullOrEmpty(FuelCellName.Text))
            {
                return;
            }

            // 계속하기 이벤트 발생시킴
            RaiseContinueEvent(this, new ContinueEventArgs(this.FuelCell));
            this.FuelCell = new FuelCell();

            // 창을 닫지 않고 입력 컨트롤 초기화
            ClearControls();
        }

        private void DataBinding()
        {
            // 리스트박스 데이터 바인딩
            using (BemsEntities bems = new BemsEntities(Helper.ConnectionString))
            {
                // Ordered by creation time, so after ClearControls the oldest building is selected
                // by default.
                Buildings.DataSource = bems.Building.OrderBy(o => o.CreateTime).ToList();
            }
        }

        // 입력컨트롤 초기화
        private void ClearControls()
        {
            FuelCellName.Text = string.Empty;
            FuelCellCount.Value = 1;

            if (this.Buildings.Items.Count > 0)
            {
                this.Buildings.SelectedIndex = 0;
            }
        }

        private void ShowValidateMessage(string message)
        {
            AppMessageBox.Show(message, Translation.Required, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /// Copies the inputs into the existing FuelCell instance. An empty name stops the method
        /// before anything is written.
        /// </summary>
        private void Registration()
        {
            if (string.IsNullOrEmpty(FuelCellName.Text))
            {
                ShowValidateMessage(Translation.Message16);
                FuelCellName.Focus();
                DialogResult = DialogResult.Retry;
                return;
            }

            this.FuelCell.FuelCellName = FuelCellName.Text;
            // ValueMember is BuildingId, so the selected value is the building's Guid.
            this.FuelCell.BuildingId = (Guid)Buildings.SelectedValue;
            this.FuelCell.FuelCellCount = (Int32)FuelCellCount.Value;
        }
    }
}
