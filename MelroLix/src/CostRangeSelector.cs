/*
 * Builds the period selector on an existing search toolstrip and turns the chosen period into a
 * query range. The constructor inserts a mode combo, year and month combos and two hosted date
 * pickers, and fills the year and month lists. It then selects the period mode, which fires the
 * handler that shows only the controls that mode uses. FromTime and ToTime read whichever controls
 * belong to the current mode and return a start and an exclusive end. The pickers and the label
 * between them are passed in and stay shared with the owning form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// 사용량 비용 화면의 기간 구분(일별/월별/년별/기간별) 선택 영역.
    /// </summary>
    internal sealed class CostRangeSelector
    {
        private readonly DateTimePicker _startDatePicker;
        private readonly DateTimePicker _endDatePicker;
        private readonly ToolStripControlHost _startDateHost;
        private readonly ToolStripControlHost _endDateHost;
        private readonly ToolStripLabel _waveLabel;

        public ToolStripComboBox RangeMode { get; }
        public ToolStripComboBox Years { get; }
        public ToolStripComboBox Monthes { get; }

        /// <summary>
        /// Relies on CostRangeMode values following the item order of RangeMode (daily, monthly,
        /// yearly, period). An index of -1 matches none of the named cases below, so it takes the
        /// default branch.
        /// </summary>
        public CostRangeMode SelectedMode => (CostRangeMode)RangeMode.SelectedIndex;

        public CostRangeSelector(
            ToolStrip searchToolStrip,
            DateTimePicker startDatePicker,
            DateTimePicker endDatePicker,
            ToolStripLabel waveLabel)
        {
            _startDatePicker = startDatePicker;
            _endDatePicker = endDatePicker;
            _waveLabel = waveLabel;

            RangeMode = new ToolStripComboBox
            {
                Name = "RangeMode",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 80
            };
            RangeMode.Items.AddRange(new object[] { "일별", "월별", "년별", "기간" });

            Years = new ToolStripComboBox
            {
                Name = "Years",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 90,
                Margin = new Padding(3, 0, 3, 0)
            };
            Monthes = new ToolStripComboBox
            {
                Name = "Monthes",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 70,
                Margin = new Padding(3, 0, 3, 0)
            };

            _startDateHost = new ToolStripControlHost(_startDatePicker);
            _endDateHost = new ToolStripControlHost(_endDatePicker);

            var rangeLabel = new ToolStripLabel("구분")
            {
                Font = searchToolStrip.Font,
                Margin = new Padding(3, 1, 3, 2)
            };

            // Each index counts the items inserted before it, so the strip's own items at
            // positions 3 and 4 end up at 6 and 10. The insert at 11 needs the strip to hold at
            // least five items beforehand.
            searchToolStrip.Items.Insert(3, rangeLabel);                 // 구분
            searchToolStrip.Items.Insert(4, RangeMode);                  // 일별/월별/년별/기간
            searchToolStrip.Items.Insert(5, new ToolStripSeparator());   // 분리선
            searchToolStrip.Items.Insert(7, _startDateHost);
            searchToolStrip.Items.Insert(8, Years);
            searchToolStrip.Items.Insert(9, Monthes);
            searchToolStrip.Items.Insert(11, _endDateHost);

            // Mono hosts the month combo, which does not fit in the strip, in its overflow, which
            // has no binding context, so its DataSource would never fill the list.
            Monthes.ComboBox.BindingContext = searchToolStrip.BindingContext;
            InitializeYearAndMonth();

            // The handler is attached before the initial selection so that setting SelectedIndex
            // fires it and applies the period layout at once; the other order would leave the
            // layout untouched until the user first changes the mode.
            RangeMode.SelectedIndexChanged += RangeMode_SelectedIndexChanged;
            RangeMode.SelectedIndex = (int)CostRangeMode.Period;
        }

        public DateTime FromTime()
        {
            switch (SelectedMode)
            {
                case CostRangeMode.Monthly:
                    return new DateTime(((CustomValue)Years.SelectedItem).Value, ((CustomValue)Monthes.SelectedItem).Value, 1);
                case CostRangeMode.Yearly:
                    return new DateTime(((CustomValue)Years.SelectedItem).Value, 1, 1);
                default:
                    return _startDatePicker.Value.Date;
            }
        }

        /// <summary>
        /// Exclusive end, one day, month or year after FromTime. In the period mode it is the day
        /// after the end picker, so that whole day is included. For example, month 12 gives the
        /// first of January of the next year, because AddMonths rolls the year over.
        /// </summary>
        public DateTime ToTime()
        {
            switch (SelectedMode)
            {
                case CostRangeMode.Daily:
                    return FromTime().AddDays(1);
                case CostRangeMode.Monthly:
                    return FromTime().AddMonths(1);
                case CostRangeMode.Yearly:
                    return FromTime().AddYears(1);
                default:
                    return _endDatePicker.Value.Date.AddDays(1);
            }
        }

        /// <summary>
        /// Daily shows only the start picker, monthly the year and month combos, yearly the year
        /// combo, and the period mode both pickers with the label between them.
        /// </summary>
        private void RangeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (SelectedMode)
            {
                case CostRangeMode.Daily:
                    SetDatePickerFormat("yyyy-MM-dd", hideEndDate: true);
                    // Overrides the spin-button style that SetDatePickerFormat just set for
                    // single-picker modes, so the daily picker opens a calendar; it must run after
                    // that call.
                    _startDatePicker.ShowUpDown = false;
                    _startDateHost.Visible = true;
                    _endDateHost.Visible = false;
                    _waveLabel.Visible = false;
                    Years.Visible = false;
                    Monthes.Visible = false;
                    break;
                case CostRangeMode.Monthly:
                    SetDatePickerFormat("yyyy-MM-dd", hideEndDate: true);
                    _startDateHost.Visible = false;
                    _endDateHost.Visible = false;
                    _waveLabel.Visible = false;
                    Years.Visible = true;
                    Monthes.Visible = true;
                    break;
                case CostRangeMode.Yearly:
                    SetDatePickerFormat("yyyy-MM-dd", hideEndDate: true);
                    _startDateHost.Visible = false;
                    _endDateHost.Visible = false;
                    _waveLabel.Visible = false;
                    Years.Visible = true;
                    Monthes.Visible = false;
                    break;
                default:
                    SetDatePickerFormat("yyyy-MM-dd", hideEndDate: false);
                    _startDateHost.Visible = true;
                    _endDateHost.Visible = true;
                    _waveLabel.Visible = true;
                    Years.Visible = false;
                    Monthes.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Year entries run from the configured base year through base year plus 100, 101 in all,
        /// and months run from 1 to 12. Today's year and month are then selected by value through
        /// ValueMember.
        /// </summary>
        private void InitializeYearAndMonth()
        {
            int baseYear = Program.SettingsManager.Settings.BaseYear;
            int endYear = baseYear + 100;

            var years = new System.Collections.Generic.List<CustomValue>();
            var monthes = new System.Collections.Generic.List<CustomValue>();

            for (int y = baseYear; y <= endYear; y++)
                years.Add(new CustomValue { Name = Helper.YearToString(y), Value = y });
            for (int m = 1; m <= 12; m++)
                monthes.Add(new CustomValue { Name = Helper.MonthToShortString(m), Value = m });

            Years.ComboBox.DataSource = years;
            Years.ComboBox.DisplayMember = "Name";
            Years.ComboBox.ValueMember = "Value";

            Monthes.ComboBox.DataSource = monthes;
            Monthes.ComboBox.DisplayMember = "Name";
            Monthes.ComboBox.ValueMember = "Value";

            Years.ComboBox.SelectedValue = DateTime.Today.Year;
            Monthes.ComboBox.SelectedValue = DateTime.Today.Month;
        }

        private void SetDatePickerFormat(string format, bool hideEndDate)
        {
            if (hideEndDate)
            {
                _startDatePicker.MinDate = DateTimePicker.MinimumDateTime;
                _startDatePicker.MaxDate = DateTimePicker.MaximumDateTime;
            }
            else
            {
                // The end date is raised to the start date first, so the end picker's new MinDate
                // never lies above its value. The two limits then keep the start no later than the
                // end, as of this mode change.
                if (_endDatePicker.Value.Date < _startDatePicker.Value.Date)
                {
                    _endDatePicker.Value = _startDatePicker.Value.Date;
                }

                _endDatePicker.MinDate = _startDatePicker.Value.Date;
                _startDatePicker.MaxDate = _endDatePicker.Value.Date;
            }

            _startDatePicker.Format = DateTimePickerFormat.Custom;
            _startDatePicker.CustomFormat = format;
            // Spin buttons in single-picker modes, a drop-down calendar in the period mode; the
            // end picker is disabled whenever it is hidden.
            _startDatePicker.ShowUpDown = hideEndDate;

            _endDatePicker.Format = DateTimePickerFormat.Custom;
            _endDatePicker.CustomFormat = "yyyy-MM-dd";
            _endDatePicker.ShowUpDown = false;
            _endDatePicker.Enabled = !hideEndDate;
        }
    }
}
