/*
 * Runs log searches for this screen and shows the results. InitializeControls builds the date
 * pickers and level check boxes in code and inserts them into the designer's toolbar. Shown sets
 * the default filters and runs a first search. Each search turns the selected range into the
 * _fromTime and _toTime pair, adds the other filters to a search condition, and binds the view
 * model's EventLogs to the list. The two pickers limit each other while the form is open, and
 * their handlers are removed when it closes.
 */
using BrightIdeasSoftware;
using MelroLix.Properties;
using MelroLix.ViewModels;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    public partial class SystemLogForm : Form
    {
        private DateTimePicker StartDatePicker;
        private DateTimePicker EndDatePicker;
        private CheckBox FilterByError;
        private CheckBox FilterByWarning;
        private CheckBox FilterByInformation;

        /// <summary>
        /// Written only by CalculateDateRange and read by Searching, so they hold the range of the
        /// most recent search.
        /// </summary>
        private DateTime _fromTime;
        private DateTime _toTime;
        /// <summary>
        /// Replaced on every search, and the list and the count both read from it.
        /// </summary>
        private SystemLogViewModel _viewModel;

        public SystemLogForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it inserts into SearchToolStrip at
            // positions that depend on the designer's item order.
            InitializeControls();
            olvColumn2.ImageGetter = new ImageGetterDelegate(LevelImageGetter);
        }

        private void SystemLogForm_Shown(object sender, EventArgs e)
        {
            // Index 1 is the last-hour range. Setting it also raises Ranges_SelectedIndexChanged,
            // which hides the pickers.
            Ranges.SelectedIndex = 1;
            FilterByError.Checked = true;
            FilterByWarning.Checked = true;
            FilterByInformation.Checked = true;
            Sources.SelectedIndex = 0;
            Keyword.Text = string.Empty;
            // Runs only after every filter has its default, because Searching reads all of them.
            Searching();
        }

        private void SystemLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StartDatePicker.ValueChanged -= StartDatePicker_ValueChanged;
            EndDatePicker.ValueChanged -= EndDatePicker_ValueChanged;
        }

        private void StartDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var startDatePicker = sender as DateTimePicker;
            // Keeps the end from being set earlier than the start, so a custom range can't be
            // reversed.
            EndDatePicker.MinDate = startDatePicker.Value;
        }

        private void EndDatePicker_ValueChanged(object sender, EventArgs e)
        {
            var endDatePicker = sender as DateTimePicker;
            StartDatePicker.MaxDate = endDatePicker.Value;
        }

        private void Ranges_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ToolStripComboBox;

            // Index 6 is the only choice that CalculateDateRange reads from the pickers, so the
            // pickers are shown just for it.
            if (comboBox.SelectedIndex == 6)
            {
                StartDatePicker.Visible = true;
                Wave.Visible = true;
                EndDatePicker.Visible = true;
            }
            else
            {
                StartDatePicker.Visible = false;
                Wave.Visible = false;
                EndDatePicker.Visible = false;
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Searching();
        }

        private void InitializeControls()
        {
            StartDatePicker = new DateTimePicker
            {
                Name = "StartDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            StartDatePicker.ValueChanged += new EventHandler(StartDatePicker_ValueChanged);

            EndDatePicker = new DateTimePicker
            {
                Name = "EndDatePicker",
                Value = DateTime.Today,
                Width = 170
            };
            EndDatePicker.ValueChanged += EndDatePicker_ValueChanged;

            // The second insert counts the first: the start picker goes before Wave at 3, which
            // pushes Wave to 4, so the end picker at 5 lands after Wave.
            SearchToolStrip.Items.Insert(3, new ToolStripControlHost(StartDatePicker));
            SearchToolStrip.Items.Insert(5, new ToolStripControlHost(EndDatePicker));

            FilterByError = new CheckBox
            {
                Text = Translation.Error,
                BackColor = Color.Transparent
            };
            FilterByWarning = new CheckBox
            {
                Text = Translation.Warning,
                BackColor = Color.Transparent
            };
            FilterByInformation = new CheckBox
            {
                Text = Translation.Information,
                BackColor = Color.Transparent
            };

            // Positions 8 to 10 follow toolStripLabel1, after the two picker inserts have shifted
            // the designer's items.
            SearchToolStrip.Items.Insert(8, new ToolStripControlHost(FilterByError));
            SearchToolStrip.Items.Insert(9, new ToolStripControlHost(FilterByWarning));
            SearchToolStrip.Items.Insert(10, new ToolStripControlHost(FilterByInformation));
        }

        private void CalculateDateRange()
        {
            // Captured once so that both ends of a preset range measure from the same instant.
            var now = DateTime.Now;

            if (Ranges.SelectedIndex == 0)
            {
                // Index 0 sets no lower bound, so it covers every entry up to now.
                _fromTime = DateTime.MinValue;
                _toTime = now;
            }
            else if (Ranges.SelectedIndex == 1)
            {
                _fromTime = now.AddHours(-1);
                _toTime = now;
            }
            else if (Ranges.SelectedIndex == 2)
            {
                _fromTime = now.AddHours(-12);
                _toTime = now;
            }
            else if (Ranges.SelectedIndex == 3)
            {
                _fromTime = now.AddHours(-24);
                _toTime = now;
            }
            else if (Ranges.SelectedIndex == 4)
            {
                // Counts from now, so at 14:00 on day 10 the range starts at 14:00 on day 4.
                _fromTime = now.AddDays(-6);
                _toTime = now;
            }
            else if (Ranges.SelectedIndex == 5)
            {
                _fromTime = now.AddDays(-29);
                _toTime = now;
            }
            else
            {
                // Also reached when no range is selected (index -1). The range runs from midnight
                // of the start date to the last second of the end date: an end date of day 5 gives
                // day 6 at 00:00 minus 1 s, which is 23:59:59 on day 5.
                _fromTime = StartDatePicker.Value.Date;
                _toTime = EndDatePicker.Value.Date.AddDays(1).AddSeconds(-1);
            }
        }

        private void Searching()
        {
            CalculateDateRange();

            _viewModel = new SystemLogViewModel(new SystemLogSearchCondition
            {
                StartTime = _fromTime,
                EndTime = _toTime,
                FilterByError = FilterByError.Checked,
                FilterByWarning = FilterByWarning.Checked,
                FilterByinformation = FilterByInformation.Checked,
                AlarmSource = (AlarmSource)Sources.SelectedIndex,
                Keyword = Keyword.Text
            });

            LogList.SetObjects(_viewModel.EventLogs);
            SearchResults.Text = $"{_viewModel.EventLogs.Count} {Translation.Entries}";
        }

        private object LevelImageGetter(object rowObject)
        {
            // Every row must be an EventLog from EventLogs, or this cast throws.
            var model = (EventLog)rowObject;

            // Levels 0, 1 and 2 map to the information, warning and error icons. Any other level
            // gets no image.
            if (model.EventLevel == 0)
            {
                return Resources.StatusInformation_16x;
            }
            else if (model.EventLevel == 1)
            {
                return Resources.StatusWarning_16x;
            }
            else if (model.EventLevel == 2)
            {
                return Resources.StatusCriticalError_16x;
            }
            else
            {
                return null;
            }
        }
    }
}
