/*
 * Declares two field-only classes with no behaviour beyond a computed location, so callers fill
 * and read every field directly.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    internal sealed class AirSnapshot
    {
        public AirQualityMeter Meter;
        public AirQualityThreshold Threshold;
        public DateTime? LastRecordTime;
        public double? Temperature, Humidity, CarbonDioxide, CarbonMonoxide, PM10, PM25, PM1, Formaldehyde, Tvoc;
        public AirLevel Level;
        public string Reason;
        /// <summary>
        /// Falls back to the meter name when Location is null, empty or whitespace; Meter must be
        /// set first, or reading this throws.
        /// </summary>
        public string Location { get { return string.IsNullOrWhiteSpace(Meter.Location) ? Meter.AirQualityMeterName : Meter.Location; } }
    }
    internal sealed class AirComparisonItem
    {
        public string Key;
        public string Name;
        public Color Color;
        public double Average, Minimum, Maximum;
        public int ExceedCount;
        public double ReceiveRate;
        public AirLevel Level;
        /// <summary>
        /// Starts as an empty list, so series code can add points without a null check.
        /// </summary>
        public List<Tuple<DateTime, double>> Points = new List<Tuple<DateTime, double>>();
        public bool IsPower;
        public string Unit;
    }
}
