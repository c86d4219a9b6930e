/*
 * Wraps one driver point as a bindable display value: Refresh reads the point and raises
 * PropertyChanged, and "###" is shown when the driver has failed or SetUnavailable is called.
 */
namespace MelroLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Renmevik.Drivers;

    public class DriverValue : INotifyPropertyChanged, IDisposable
    {
        private IDriver _Driver;
        public int No { get; set; }
        private readonly int _PointIndex;
        private readonly string _Name;

        public string Name => _Name;

        public int PointIndex => _PointIndex;

        private string _Value = "-";
        public string Value
        {
            get
            {
                return _Value;
            }

            private set
            {
                // Raises PropertyChanged on every assignment, even when the text is unchanged.
                _Value = value;
                NotifyPropertyChanged(nameof(Value));
            }
        }

        public DriverValue(IDriver driver, int pointIndex)
        {
            // The driver is looked up again by id; if it isn't found, _Driver and Name stay null
            // and Refresh never changes Value from "-".
            var drv = Program.SettingsManager.GetDriver(driver.DriverId);
            if (drv != null)
            {
                _Driver = drv;
                _PointIndex = pointIndex;
                _Name = _Driver.GetPointName(pointIndex);
                _Value = "-";
            }
        }

        ~DriverValue()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            // Only drops the driver reference, after which Refresh does nothing; the finalizer
            // calls this too.
            _Driver = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Refresh()
        {
            if (_Driver == null)
                return;

            if (_Driver.Failed)
            {
                this.Value = "###";
            }
            else
            {
                var value = _Driver.GetPointValue(_PointIndex);
                // Three decimals with group separators in the current culture, e.g. 1234.5 shows
                // as 1,234.500 under en-US.
                this.Value = value.ToString("N3");
            }
        }

        public void SetUnavailable()
        {
            this.Value = "###";
        }

        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
