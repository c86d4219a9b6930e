/*
 * Keeps the latest energy counters from a JSON endpoint and serves them as four indexed points.
 * The constructor sets the request method, content type, URI, a 3000 interval and one SolarPower
 * object. ConvertData cleans a response string, parses four counters and writes them into that
 * SolarPower object. GetPointValue and GetPointName then read the values and names by index 0 to
 * 3.
 */
using Newtonsoft.Json;
using Renmevik.Drivers;
using System;

namespace Renmevik.Drivers.Dordario
{
    [Serializable]
    public class DordarioSolar :  RestApiDriver
    {
        #region Properties..
        public SolarPower SolarPower { get; private set; }
        #endregion

        #region Initialize..
        /// <summary>
        /// SolarPower is created once here, and later updates only overwrite its properties, so
        /// PropertyChanged subscribers stay attached across updates.
        /// </summary>
        public DordarioSolar()  : base("DORDARIO 태양광", 4)
        {
            _RequestMethod = "GET";
            _ContentType = "application/json";
            RequestUri = @"http://192.168.32.1:8080/api/power";
            RequestInterval = 3000;
            SolarPower = new SolarPower();
        }
        ~DordarioSolar() { Dispose(); }
        #endregion

        #region IDriver member..
        /// <summary>
        /// The copy takes the settings and the enabled flag but gets a fresh SolarPower from the
        /// constructor, so its values start at zero and it shares no subscribers with the source.
        /// </summary>
        public override object Clone()
        {
            return new DordarioSolar()
            {
                _DriverId       = _DriverId,
                _ContentType    = _ContentType,
                Name            = base.Name,
                RequestUri      = base.RequestUri,
                RequestInterval = base.RequestInterval,
                Enabled         = base.Enabled
            };
        }
        public override double GetPointValue(int index)
        {
            // Indexes outside 0 to PointCount-1 throw before the switch; index 0 is the day total
            // and 3 the running total, in the same order as the names in GetPointName.
            if(index < 0 || index >= PointCount) throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return SolarPower.DayPower;
                case 1: return SolarPower.MonthPower;
                case 2: return SolarPower.YearPower;
                case 3: return SolarPower.TotalPower;
            }
            return 0;
        }
        public override string GetPointName(int index)
        {
            if (index < 0 || index >= PointCount)
                throw new ArgumentOutOfRangeException("index");

            switch (index)
            {
                case 0: return "금일 발전량(kWh)";
                case 1: return "금월 발전량(kWh)";
                case 2: return "금년 발전량(kWh)";
                case 3: return "누적 발전량(kWh)";
            }
            return "없음";
        }
        #endregion

        #region Convert data..
        protected override void ConvertData(string data)
        {
            // JSON형식이 이상함 
            string replace = data.Replace("\\", "").Replace(@"""{", "{").Replace(@"}""", "}");
            SolarPower.JsonData tagObj = JsonConvert.DeserializeObject<SolarPower.JsonData>(replace);


            // double.Parse throws on a missing or non-numeric field, and "12345" Wh becomes
            // 12.345 kWh; each assignment raises its own change event.
            SolarPower.DayPower = double.Parse(tagObj.day) / 1000;
            SolarPower.MonthPower = double.Parse(tagObj.month) / 1000;
            SolarPower.YearPower = double.Parse(tagObj.year) / 1000;
            SolarPower.TotalPower = double.Parse(tagObj.total) / 1000;
        }
        #endregion
    }
}
