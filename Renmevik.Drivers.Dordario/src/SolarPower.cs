/*
 * Holds the four counters as doubles and raises PropertyChanged with the property's name on every
 * assignment, even when the value is unchanged. The setters are internal, so only code in this
 * assembly writes them. The nested JsonData class is the shape the driver deserializes a response
 * into before converting it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renmevik.Drivers.Dordario
{
    [Serializable]
    public class SolarPower : INotifyPropertyChanged
    {
        #region Private..
        private double _DayPower;
        private double _MonthPower;
        private double _YearPower;
        private double _TotalPower;
        #endregion

        #region Properties..
        public double DayPower
        {
            get { return _DayPower; }
            // CallerMemberName supplies "DayPower" and so on, so one ConvertData call raises four
            // events in day, month, year, total order.
            internal set { _DayPower = value; NotifyPropertyChanged(); }
        }
        public double MonthPower
        {
            get { return _MonthPower; }
            internal set { _MonthPower = value; NotifyPropertyChanged(); }
        }
        public double YearPower
        {
            get { return _YearPower; }
            internal set { _YearPower = value; NotifyPropertyChanged(); }
        }
        public double TotalPower
        {
            get { return _TotalPower; }
            internal set { _TotalPower = value; NotifyPropertyChanged(); }
        }
        #endregion

        #region Initialize..
        public SolarPower()
        {

        }
        #endregion

        #region INotifyPropertyChanged (MVVM)..
        /// <summary>
        /// The event's backing field is left out of serialization, so attached handlers are not
        /// serialized along with the counters.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region JSON Object..
        /// <summary>
        /// Property names are lowercase to match the JSON keys, and they are strings, so the driver
        /// parses the numbers afterward with double.Parse.
        /// </summary>
        internal class JsonData
        {
            public string day { get; set; }
            public string month { get; set; }
            public string year { get; set; }
            public string total { get; set; }
        }
        #endregion
    }
}
