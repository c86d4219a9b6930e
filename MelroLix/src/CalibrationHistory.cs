/*
 * Holds one calibration record: the meter it belongs to, calibration date, error rate, remarks,
 * manager and creation time. The name properties resolve MeterId on every read by opening a new
 * BemsEntities context and querying the five meter tables. As a result, BuildingName costs up to
 * six queries and MeterName five each time they are read, for example once per row when bound to a
 * list. ErrorRateText turns the optional error rate into display text, and NewCalibrationHistory
 * produces a separate record from the current values.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Linq;

namespace MelroLix
{
    public class CalibrationHistory
    {
        /// <summary>
        /// 고유 ID
        /// </summary>
        public int CalibrationId
        {
            get;
            set;
        }
        
        /// <summary>
        /// 계측기 ID
        /// </summary>
        public Guid MeterId
        {
            get;
            set;
        }

        /// <summary>
        /// 캘리브레이션 일자
        /// </summary>
        public DateTime CalibrationDate
        {
            get;
            set;
        }

        /// <summary>
        /// 설명
        /// </summary>
        public string Remarks
        {
            get;
            set;
        }

        /// <summary>
        /// 오차율
        /// </summary>
        public double? ErrorRate
        {
            get;
            set;
        }

        /// <summary>
        /// 인증 사업자
        /// </summary>
        public string Manager
        {
            get;
            set;
        }

        /// <summary>
        /// 생성 일시
        /// </summary>
        public DateTime CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Finds the building through GetBuildingId, then loads that building row. Returns empty
        /// text when no meter table holds MeterId, and null through the ?. when the building row
        /// itself is missing.
        /// </summary>
        public string BuildingName
        {
            get
            {
                Guid buildingId = GetBuildingId();
                string s;

                if (buildingId != Guid.Empty)
                {
                    using (var db = new BemsEntities(Helper.ConnectionString))
                    {
                        s = db.Building.Where(w => w.BuildingId == buildingId).SingleOrDefault()?.BuildingName;
                    }
                }
                else
                    return string.Empty;

                return s;
            }
        }
        
        /// <summary>
        /// Checks the same five tables in the same order as GetBuildingId and returns the first
        /// matching meter's name, or null when the id is in none of them.
        /// </summary>
        public string MeterName
        {
            get
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    PowerMeter powerMeter = db.PowerMeter.Where(w => w.PowerMeterId == MeterId).SingleOrDefault();
                    GasMeter gasMeter = db.GasMeter.Where(w => w.GasMeterId == MeterId).SingleOrDefault();
                    Calorimeter calorimeter = db.Calorimeter.Where(w => w.CalorimeterId == MeterId).SingleOrDefault();
                    AirQualityMeter airQualityMeter = db.AirQualityMeter.Where(w => w.AirQualityMeterId == MeterId).SingleOrDefault();
                    WaterMeter waterMeter = db.WaterMeter.Where(w => w.WaterMeterId == MeterId).SingleOrDefault();

                    if (powerMeter != null) return powerMeter.PowerMeterName;
                    else if (gasMeter != null) return gasMeter.GasMeterName;
                    else if (calorimeter != null) return calorimeter.CalorimeterName;
                    else if (airQualityMeter != null) return airQualityMeter.AirQualityMeterName;
                    else if (waterMeter != null) return waterMeter.WaterMeterName;
                    else return null;
                }
            }
        }

        /// <summary>
        /// Null shows as "-%". Otherwise N1 gives one decimal with the current culture's group
        /// separators, so 12 becomes "12.0%" and 1234.56 becomes "1,234.6%" under an English
        /// culture.
        /// </summary>
        public string ErrorRateText
        {
            get
            {
                if (ErrorRate == null)
                {
                    return "-%";
                }
                else
                {
                    return string.Format("{0:N1}%", ErrorRate);
                }
            }
        }

        #region Method
        /// <summary>
        /// Copies the entered values into a new object and sets CreateTime to now. CalibrationId is
        /// left at its default of 0, and the copy no longer changes when this instance's properties
        /// are overwritten.
        /// </summary>
        public CalibrationHistory NewCalibrationHistory()
        {
            CalibrationHistory calibrationHistory = new CalibrationHistory();
            calibrationHistory.MeterId = MeterId;
            calibrationHistory.CalibrationDate = CalibrationDate;
            calibrationHistory.Remarks = Remarks;
            calibrationHistory.ErrorRate = ErrorRate;
            calibrationHistory.Manager = Manager;
            calibrationHistory.CreateTime = DateTime.Now;
            
            return calibrationHistory;
        }

        /// <summary>
        /// Same lookup as the edit form's GetBuilding: one query per meter table, first hit in
        /// power, gas, calorimeter, air quality, water order, or Guid.Empty if none.
        /// </summary>
        private Guid GetBuildingId()
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                PowerMeter powerMeter = db.PowerMeter.Where(w => w.PowerMeterId == MeterId).SingleOrDefault();
                GasMeter gasMeter = db.GasMeter.Where(w => w.GasMeterId == MeterId).SingleOrDefault();
                Calorimeter calorimeter = db.Calorimeter.Where(w => w.CalorimeterId == MeterId).SingleOrDefault();
                AirQualityMeter airQualityMeter = db.AirQualityMeter.Where(w => w.AirQualityMeterId == MeterId).SingleOrDefault();
                WaterMeter waterMeter = db.WaterMeter.Where(w => w.WaterMeterId == MeterId).SingleOrDefault();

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
