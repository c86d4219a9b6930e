/*
 * Runs a background loop that, once per quarter-hour slot, writes each building's linked meter
 * readings to the database and then checks alarm thresholds and efficiency limits. StartRecording
 * queues RecordingAsync on the thread pool, and StopRecordingAsync cancels it and waits for it.
 * Each running-total reading passes through two steps. GetAcquisitionReason compares per-driver
 * receive versions kept between passes, and CorrectCumulativeValue keeps the last stored value
 * whenever a reading is stale, failed or lower. Correction logs are written and raised as alarms
 * only after the building's records save. A 96-slot flag array keeps each quarter hour from being
 * recorded twice in a day.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Renmevik.Drivers;
using MelroLix.ZeroEnergy;

namespace MelroLix
{
    /// <summary>
    /// Holds the state of one recording run: the task and its cancellation source, the daily slot
    /// flags, and the receive versions seen for each meter and driver.
    /// </summary>
    public class RecordManager
    {
        /// <summary>
        /// Raised on the caller's thread before the background task is queued; a handler that
        /// throws stops the start and is reported through RecordingStartFailed.
        /// </summary>
        public event EventHandler RecordingStart;
        /// <summary>
        /// Raised right after cancellation is requested but before the background task has
        /// finished, so handlers cannot assume the last pass is complete.
        /// </summary>
        public event EventHandler RecordingStopped;
        public event ErrorEventHandler RecordingStartFailed;
        public event ErrorEventHandler RecordingStopFailed;
        /// <summary>
        /// Raised from inside the background task, so handlers run on a thread-pool thread and must
        /// marshal to the UI thread before touching Windows Forms controls; the loop keeps running
        /// after it is raised.
        /// </summary>
        public event ErrorEventHandler RecordingError;

        /// <summary>
        /// Set by StartRecording and cleared by StopRecordingAsync; a null token source is what
        /// tells StopRecordingAsync there is nothing to stop.
        /// </summary>
        private Task RecordingTask;
        private CancellationTokenSource RecordingCancelToken;

        /// <summary>
        /// One flag per quarter hour of the day (24 × 4 = 96), indexed by GetWorkIndex; a flag
        /// turns true once its slot has saved, so the one-second loop does not record the same slot
        /// again.
        /// </summary>
        private bool[] WorkChecks = new bool[96];
        /// <summary>
        /// Guards the daily reset: ResetWorkCheck sets it, and it is cleared only when the day's
        /// last-time check holds, so the flags are cleared once per day rather than on every pass
        /// through the first-time window.
        /// </summary>
        private bool WorkReset;
        /// <summary>
        /// Maps a meter id to a map of driver id and the last receive version seen for that meter;
        /// each meter keeps its own copy, so two meters sharing one driver each compare against
        /// their own previous check.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<Guid, long>> _meterReceiveVersions =
            new Dictionary<Guid, Dictionary<Guid, long>>();

        public RecordManager()
        {
        }

        /// <summary>
        /// Clears the saved receive versions so that, after a start, each driver's first check
        /// compares only against zero. It then creates a fresh token source and queues
        /// RecordingAsync on the thread pool. The token goes both to the loop and to Task.Run, so a
        /// cancel that comes before the task begins keeps it from running at all.
        /// </summary>
        public void StartRecording()
        {
            _meterReceiveVersions.Clear();
            RecordingCancelToken = new CancellationTokenSource();

            try
            {
                RecordingStart?.Invoke(this, new EventArgs());
                var token = RecordingCancelToken.Token;
                RecordingTask = Task.Run(() => RecordingAsync(token), token);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously land here, such as one from a
                // RecordingStart handler; failures inside the loop surface later, when
                // StopRecordingAsync awaits the task.
                RecordingStartFailed?.Invoke(this, new ErrorEventArgs(ex));
            }
        }

        public void StopRecording()
        {
            // Blocks the caller until StopRecordingAsync has cancelled the loop, waited for it and
            // released the token source and task.
            StopRecordingAsync().GetAwaiter().GetResult();
        }

        public async Task StopRecordingAsync()
        {
            // A second stop, or a stop with no start, finds the source already null and returns at
            // once.
            if (RecordingCancelToken == null)
                return;

            // Copies the fields first so the finally block disposes exactly the source and task
            // that this call cancelled.
            var tokenSource = RecordingCancelToken;
            var task = RecordingTask;

            try
            {
                // The loop notices cancellation either at its while check or when Task.Delay
                // throws. Awaiting it below therefore usually ends in an
                // OperationCanceledException, which the next catch treats as a normal stop.
                tokenSource.Cancel();
                RecordingStopped?.Invoke(this, new EventArgs());

                if (task != null)
                    await task;
            }
            catch (OperationCanceledException)
            {
                // 취소 중단은 예상된 종료 경로입니다.
            }
            catch (Exception ex)
            {
                // Any other exception that escapes the loop, such as one from Core.GetBuildings
                // when the task starts, is rethrown by the await and reported here.
                RecordingStopFailed?.Invoke(this, new ErrorEventArgs(ex));
            }
            finally
            {
                // Runs on every path, so after a stop both fields are null and StartRecording can
                // begin a new run.
                tokenSource.Dispose();
                RecordingCancelToken = null;
                RecordingTask?.Dispose();
                RecordingTask = null;
            }

        }

        //15분당 1회 저장
        private void ResetWorkCheck()
        {
            // Replaces the flags with a new all-false array of 96 and marks today's reset as done,
            // so the first-time check does not repeat it.
            WorkChecks = Enumerable.Repeat(false, 96).ToArray();
            WorkReset = true;
        }
        /// <summary>
        /// Maps a time to its quarter-hour slot: four slots per hour plus the minute divided by 15
        /// with integer division. For 13:47 that is 13 × 4 + 47 / 15 = 52 + 3 = 55. 00:00 gives 0
        /// and 23:59 gives 95, so the result always fits WorkChecks.
        /// </summary>
        private int GetWorkIndex(DateTime time)
        {
            var hour = time.Hour;
            var min = time.Minute;

            var index = (hour * 4) + (min / 15);
            return index;
        }

        /// <summary>
        /// Decides which running total to store for one meter and returns null when nothing should
        /// be stored. With an acquisition reason, the last stored value is kept and logged. Without
        /// one, a missing reading stores nothing, a reading below the last stored value is replaced
        /// by that value and logged, and an equal or higher reading is stored as received. The held
        /// value is what gets saved, so the next pass compares against it, and the meter stays at
        /// that value until its reading passes it.
        /// </summary>
        private double? CorrectCumulativeValue(string meterType,
                                               Guid meterId,
                                               string meterName,
                                               DateTime recordTime,
                                               double? receivedValue,
                                               double? previousValue,
                                               string acquisitionReason,
                                               List<MeterValueCorrectionLog> correctionLogs)
        {
            if (!String.IsNullOrWhiteSpace(acquisitionReason))
            {
                // A stale or failed reading with no earlier value to hold leaves nothing to store,
                // so the meter gets no record for this slot.
                if (!previousValue.HasValue)
                    return null;

                // The log keeps the received value when there is one and otherwise repeats the
                // previous value. Example: previous 1200 and received 1250 during a driver failure
                // log 1200, 1250 and stored 1200, and the method returns 1200.
                AddCorrectionLog(meterType,
                                 meterId,
                                 meterName,
                                 recordTime,
                                 previousValue.Value,
                                 receivedValue ?? previousValue.Value,
                                 previousValue.Value,
                                 acquisitionReason,
                                 correctionLogs);
                return previousValue.Value;
            }

            // Reached only when the reading is fresh; a fresh but missing reading still stores
            // nothing and logs nothing.
            if (!receivedValue.HasValue)
                return null;

            // Both sides have values here, so this is a plain numeric comparison, and equal values
            // pass through unchanged. Example: previous 1500.0 and received 1498.2 store 1500.0
            // and log the drop.
            if (previousValue.HasValue && receivedValue < previousValue)
            {
                var correctedValue = previousValue.Value;
                // The reason literal passed here is the same one ReportCorrection compares against
                // to pick its message, so the two must change together.
                AddCorrectionLog(meterType,
                                 meterId,
                                 meterName,
                                 recordTime,
                                 previousValue.Value,
                                 receivedValue.Value,
                                 correctedValue,
                                 "누적값 역전",
                                 correctionLogs);

                return correctedValue;
            }

            return receivedValue;
        }

        /// <summary>
        /// Only appends a new entry with a fresh id to the caller's list. Nothing is written until
        /// RecordingAsync passes the list to MeterValueCorrectionRepository after the records save.
        /// CreateTime uses local time, like the record rows.
        /// </summary>
        private void AddCorrectionLog(string meterType,
                                      Guid meterId,
                                      string meterName,
                                      DateTime recordTime,
                                      double previousValue,
                                      double receivedValue,
                                      double storedValue,
                                      string reason,
                                      List<MeterValueCorrectionLog> correctionLogs)
        {
            correctionLogs.Add(new MeterValueCorrectionLog
            {
                CorrectionLogId = Guid.NewGuid(),
                MeterType = meterType,
                MeterId = meterId,
                MeterName = meterName,
                RecordTime = recordTime,
                PreviousValue = previousValue,
                ReceivedValue = receivedValue,
                StoredValue = storedValue,
                Reason = reason,
                CreateTime = DateTime.Now
            });
        }

        /// <summary>
        /// Returns a reason to distrust a meter's current reading, or null when the reading may be
        /// used. A reading counts as fresh only if every source driver's receive version has grown
        /// since this meter's last check, or is non-zero on the first check. A failed driver takes
        /// priority over staleness. A meter with no source drivers is always treated as fresh, and
        /// its versions are never tracked.
        /// </summary>
        private string GetAcquisitionReason(Guid meterId)
        {
            var drivers = Program.SettingsManager.GetSourceDrivers(meterId);
            if (drivers.Count == 0)
                return null;

            // The inner map is created on first use, so a meter's first check after a start has no
            // earlier versions to compare against.
            if (!_meterReceiveVersions.TryGetValue(meterId, out var meterVersions))
            {
                meterVersions = new Dictionary<Guid, long>();
                _meterReceiveVersions[meterId] = meterVersions;
            }

            // Starts true and is ANDed per driver, so one driver without new data makes the whole
            // meter stale. Example: driver A went from 7 to 9 and driver B stayed at 4, so the
            // result is false.
            bool hasNewReception = true;

            foreach (var driver in drivers)
            {
                var receiveVersion = Program.SettingsManager.GetDriverReceiveVersion(driver.DriverId);
                if (meterVersions.TryGetValue(driver.DriverId, out var previousVersion))
                {
                    hasNewReception &= receiveVersion > previousVersion;
                }
                else
                {
                    // With no saved version, any non-zero version counts as new data, and zero
                    // counts as nothing received yet.
                    hasNewReception &= receiveVersion != 0;
                }

                // Saved for every driver, failed or not, so the next call compares against this
                // call's versions. A second call for the same meter within one pass would
                // therefore see no new reception.
                meterVersions[driver.DriverId] = receiveVersion;
            }

            // Checked after the versions are saved, so a failed pass still moves the saved
            // versions forward.
            if (drivers.Any(driver => driver.Failed))
                return "통신 두절";

            if (!hasNewReception)
                return "신규 수신 없음";

            return null;
        }

        private void ReportCorrection(MeterValueCorrectionLog log)
        {
            // Chooses the reversal wording when Reason equals the reversal literal and the
            // acquisition wording for any other reason; values are shown with three decimals and
            // sent as a warning under the recording-error source.
            var message = log.Reason == "누적값 역전"
                ? $"누적값 역전 보정: '{log.MeterName}' 원본값({log.ReceivedValue:N3})이 이전값({log.PreviousValue:N3})보다 작아 저장값을 {log.StoredValue:N3}(으)로 유지했습니다."
                : $"계측값 수신 이상({log.Reason}): '{log.MeterName}'의 저장값을 이전 누적값 {log.StoredValue:N3}(으)로 유지했습니다.";
            Program.AlarmManager.Report(this, AlarmSource.RecordingError, AlarmLevel.Warning, message);
        }

        //임계치 확인
        private void CheckThreshold()
        {
            // Only the year and month of today's date are used. This runs after every recorded
            // slot, so a breach that persists raises the same warning again each quarter hour.
            var systime = DateTime.Today;
            List<Building> buildings = Core.GetBuildings(true);

            string message = String.Empty;

            foreach (var item in buildings) //건물
            {
                // The RecordStop setting is polled between buildings and again between meters, so
                // a stop request ends the scan early; warnings already raised stay raised.
                if (Program.SettingsManager.Settings.RecordStop)
                    break;

                //에너지
                var presentPower = Core.PowerTotalConsumption(item.BuildingId, systime.Year, systime.Month);
                var presentGas = Core.GasTotalConsumption(item.BuildingId, systime.Year, systime.Month);

                var powerThreshold = Core.GetEnergyThreshold(item.BuildingId, MelroLix.ZeroEnergy.Energy.Power, systime.Year, systime.Month);
                var gasThreshold = Core.GetEnergyThreshold(item.BuildingId, MelroLix.ZeroEnergy.Energy.Gas, systime.Year, systime.Month);

                // A warning needs a total, a threshold row, and a total strictly above UpperLimit;
                // a total equal to the limit raises nothing. Example: a limit of 5000 kWh and a
                // total of 5000.4 kWh raise a warning.
                if (presentPower.HasValue && powerThreshold != null
                    && powerThreshold.UpperLimit < presentPower.Value)
                {
                    message = $"당월 전력 사용량({presentPower:N3}kWh)이 지정한 기준 값({powerThreshold.UpperLimit:N0}kWh)보다 많습니다.";
                    Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Warning, message);
                }
                if (presentGas.HasValue && gasThreshold != null
                    && gasThreshold.UpperLimit < presentGas.Value)
                {
                    message = $"당월 가스 사용량({presentGas:N3}㎥)이 지정한 기준 값({gasThreshold.UpperLimit:N0}㎥)보다 많습니다.";
                    Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Warning, message);
                }

                //실내환경측정기
                var sb = new System.Text.StringBuilder();
                var airs = Core.GetAirQualityMeters(item.BuildingId, true);

                foreach (var item_nested in airs)
                {
                    if (Program.SettingsManager.Settings.RecordStop)
                        break;

                    // Air-quality thresholds are looked up by year only, unlike the monthly energy
                    // thresholds above.
                    var airThreshold = Core.GetAirQualityThreshold(item_nested.AirQualityMeterId, systime.Year);
                    if (airThreshold != null)
                    {
                        //온도
                        if (airThreshold.TemperatureUpperLimit.HasValue)
                        {
                            // The range check needs both limits; with only an upper limit set,
                            // temperature is not checked. A reading equal to either limit counts
                            // as inside the range.
                            if (airThreshold.TemperatureLowerLimit.HasValue)
                            {
                                if (item_nested.Temperature < airThreshold.TemperatureLowerLimit
                                    || airThreshold.TemperatureUpperLimit < item_nested.Temperature)
                                {
                                    sb.Clear();
                                    sb.Append($"'{item_nested.AirQualityMeterName}'의 온도({item_nested.Temperature:N1}℃)가 ");
                                    sb.Append($"지정한 범위({airThreshold.TemperatureLowerLimit.Value:N0}~");
                                    sb.Append($"{airThreshold.TemperatureUpperLimit.Value:N0}℃)를 벗어났습니다.");
                                    message = sb.ToString();

                                    Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                                }
                            }
                        }
                        //습도
                        if (airThreshold.HumidityUpperLimit.HasValue)
                        {
                            // Same rule as temperature: both humidity limits must be set, and the
                            // limits themselves count as inside.
                            if (airThreshold.HumidityLowerLimit.HasValue)
                            {
                                if (item_nested.RelativeHumidity < airThreshold.HumidityLowerLimit
                                    || airThreshold.HumidityUpperLimit < item_nested.RelativeHumidity)
                                {
                                    sb.Clear();
                                    sb.Append($"'{item_nested.AirQualityMeterName}'의 습도({item_nested.RelativeHumidity:N1}%)가 ");
                                    sb.Append($"지정한 범위({airThreshold.HumidityLowerLimit.Value:N0}~");
                                    sb.Append($"{airThreshold.HumidityUpperLimit.Value:N0}%)를 벗어났습니다.");
                                    message = sb.ToString();

                                    Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                                }
                            }
                        }
                        //이산화탄소
                        if (airThreshold.CarbonDioxideUpperLimit.HasValue)
                        {
                            // Carbon dioxide has only an upper limit, and the reading must be
                            // strictly above it to raise a warning.
                            if (airThreshold.CarbonDioxideUpperLimit.Value < item_nested.CarbonDioxide)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 이산화탄소({item_nested.CarbonDioxide:N0}ppm)가 ");
                                sb.Append($"지정한 상한치({airThreshold.CarbonDioxideUpperLimit.Value:N0}ppm) 보다 큽니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                        }
                        //미세먼지
                        if (airThreshold.FineDustBadLimit.HasValue)
                        {
                            // Two limits give two severities. A reading above the normal limit, up
                            // to and including the bad limit, raises the lower-severity message; a
                            // reading above the bad limit raises the higher one. Example: normal
                            // 30 and bad 80 give nothing at 30, the lower severity at 50 or 80,
                            // and the higher at 81.
                            if (airThreshold.FineDustNormalLimit < item_nested.ParticulateMatterTen
                                && item_nested.ParticulateMatterTen <= airThreshold.FineDustBadLimit.Value)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 미세먼지({item_nested.ParticulateMatterTen:N0}㎍/㎥)");
                                sb.Append($"상태가 '나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                            else if (airThreshold.FineDustBadLimit.Value < item_nested.ParticulateMatterTen)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 미세먼지({item_nested.ParticulateMatterTen:N0}㎍/㎥)");
                                sb.Append($"상태가 '매우나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                        }
                        //초미세먼지
                        if (airThreshold.UltraFineDustBadLimit.HasValue)
                        {
                            // The ultra-fine limits are applied both to the 2.5 reading here and
                            // to the 1.0 reading below, and each raises its own warning.
                            if (airThreshold.UltraFineDustNormalLimit < item_nested.ParticulateMatterTwoPointFive
                                && item_nested.ParticulateMatterTwoPointFive <= airThreshold.UltraFineDustBadLimit.Value)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 초미세먼지({item_nested.ParticulateMatterTwoPointFive:N0}㎍/㎥)");
                                sb.Append($"상태가 '나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                            else if (airThreshold.UltraFineDustBadLimit.Value < item_nested.ParticulateMatterTwoPointFive)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 초미세먼지({item_nested.ParticulateMatterTwoPointFive:N0}㎍/㎥)");
                                sb.Append($"상태가 '매우나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                            // This is not an else branch: the 1.0 reading is judged on its own, so
                            // one meter can raise both a 2.5 and a 1.0 warning in the same pass.
                            if (airThreshold.UltraFineDustNormalLimit < item_nested.ParticulateMatterOne
                                && item_nested.ParticulateMatterOne <= airThreshold.UltraFineDustBadLimit.Value)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 극초미세먼지({item_nested.ParticulateMatterOne:N0}㎍/㎥)");
                                sb.Append($"상태가 '나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                            else if (airThreshold.UltraFineDustBadLimit.Value < item_nested.ParticulateMatterOne)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 극초미세먼지({item_nested.ParticulateMatterOne:N0}㎍/㎥)");
                                sb.Append($"상태가 '매우나쁨'입니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                        }
                        //포름알데히드
                        if (airThreshold.HchoUpperLimit.HasValue)
                        {
                            // Formaldehyde, like carbon dioxide, warns only when the reading is
                            // strictly above its upper limit.
                            if (airThreshold.HchoUpperLimit.Value < item_nested.Formaldehyde)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 포름알데히드({item_nested.Formaldehyde:N0}㎍/㎥)가 ");
                                sb.Append($"지정한 상한치({airThreshold.HchoUpperLimit.Value:N0}㎍/㎥) 보다 큽니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                        }
                        //총휘발성유기화합물
                        if (airThreshold.TvocUpperLimit.HasValue)
                        {
                            // TVOC follows the same strict upper-limit rule; its message is split
                            // across two appends around the unit.
                            if (airThreshold.TvocUpperLimit.Value < item_nested.TotalVolatileOrganicCompounds)
                            {
                                sb.Clear();
                                sb.Append($"'{item_nested.AirQualityMeterName}'의 총휘발성유기화합물({item_nested.TotalVolatileOrganicCompounds:N0}");
                                sb.Append($"㎍/㎥)가 지정한 상한치({airThreshold.TvocUpperLimit.Value:N0}㎍/㎥) 보다 큽니다. ");
                                message = sb.ToString();

                                Program.AlarmManager.Report(this, AlarmSource.AboveThresholds, AlarmLevel.Warning, message);
                            }
                        }
                    }
                }
            }
        }

        //효율분석
        private void CheckLowEfficiency()
        {
            // Builds an efficiency analysis for today's date for each analyzer in each building.
            // The power and gas calorie conversion factors are read once from settings for the
            // whole scan.
            var systime = DateTime.Today;
            List<Building> buildings = Core.GetBuildings(true);

            double tcvToCalorie = Program.SettingsManager.Settings.PowerTcvToCalorie;
            double ncvToCalorie = Program.SettingsManager.Settings.GasNcvToCalorie;

            string message = String.Empty;

            foreach (var item in buildings) //건물
            {
                if (Program.SettingsManager.Settings.RecordStop)
                    break;

                List<EfficiencyAnalyzer> analyzers = Core.GetEfficiencyAnalyzers(item.BuildingId);
                foreach (var item_nested in analyzers)
                {
                    if (Program.SettingsManager.Settings.RecordStop)
                        break;

                    var analysis = new EfficiencyAnalysis(item_nested.EfficiencyAnalyzerId, systime.Year, systime.Month, systime.Day, tcvToCalorie, ncvToCalorie);
                    // The efficiency must be strictly below the lower limit. Example: a limit of
                    // 80 with an efficiency of 76.4 raises a warning, while 80.0 does not.
                    if (analysis.Efficiency < item_nested.LowerLimit)
                    {
                        var sb = new System.Text.StringBuilder();
                        sb.Append($"'{item_nested.EfficiencyAnalyzerName}'의 효율({analysis.Efficiency:N1}%)이 ");
                        sb.Append($"지정한 하한치({item_nested.LowerLimit:N0}) 보다 낮습니다.");
                        message = sb.ToString();

                        Program.AlarmManager.Report(this, AlarmSource.LowEfficiency, AlarmLevel.Warning, message);
                    }
                }
            }
        }

        //계측값 저장 (비동기)
        private async Task RecordingAsync(CancellationToken token)
        {
            // The building list is read once when the task starts, so buildings added or removed
            // later are picked up only by a new start; each building's meter lists are re-read on
            // every recorded slot.
            var buildings = Core.GetBuildings(true);

            // Polls once per second; the slot flags, not the timing, keep a quarter hour from
            // being recorded twice.
            while (!token.IsCancellationRequested)
            {
                var now = DateTime.Now;

                // Clears the slot flags once at the start of each day; WorkReset blocks further
                // clears until the day's last-time check turns it off.
                if (now.IsFirstTimeInDay() && !WorkReset)
                    ResetWorkCheck();
                if (now.IsLastTimeInDay())
                    WorkReset = false;

                // RecordStop ends the loop without cancellation, so StopRecordingAsync later finds
                // a task that has already completed normally.
                if (Program.SettingsManager.Settings.RecordStop)
                    break;

                if (now.IsQuarterOfHours())
                {
                    try
                    {
                    // The slot comes from the actual clock time. A pass whose saves all failed
                    // leaves the flag false, so a later one-second pass retries while
                    // IsQuarterOfHours still holds.
                    var workIndex = GetWorkIndex(now);
                    if (!WorkChecks[workIndex])
                    {
                        // Every record in this pass, across all buildings and meter kinds, shares
                        // this one recordTime, and the previous-value queries below read only rows
                        // strictly earlier than it.
                        var recordTime = DateTimeExt.TruncateToMinute(now);

                        foreach (var item in buildings)
                        {
                            if (Program.SettingsManager.Settings.RecordStop)
                                break;

                            // Meter lists are fetched before the context opens; the meter objects
                            // supply the live readings stored below.
                            var powerMeters = Core.GetPowerMeters(item.BuildingId, true);
                            var gasMeters = Core.GetGasMeters(item.BuildingId, true);
                            var calorieMeters = Core.GetCalorimeters(item.BuildingId, true);
                            var solars = Core.GetSolars(item.BuildingId, true);
                            var geothermals = Core.GetGeothermals(item.BuildingId, true);
                            var fuelCells = Core.GetFuelCells(item.BuildingId, true);
                            var airMeters = Core.GetAirQualityMeters(item.BuildingId, true);
                            var waterMeters = Core.GetWaterMeters(item.BuildingId, true);
                            var indoors = Core.GetIndoorUnits(item.BuildingId, true);
                            var equipments = Core.GetEquipments(item.BuildingId, true);

                            // One context and one SaveChanges per building, so a failed save drops
                            // only that building's rows and logs for this slot.
                            using (var context = new BemsEntities(Helper.ConnectionString))
                            {
                                // Collects correction logs from every meter kind in this building;
                                // they are written only after the records save.
                                var correctionLogs = new List<MeterValueCorrectionLog>();

                                //전력
                                foreach (var meter in powerMeters)
                                {
                                    // Cancellation breaks only the current meter loop. Each later
                                    // loop breaks on its first item, and the save below still runs
                                    // for whatever was already added.
                                    if (token.IsCancellationRequested) break;

                                    if (meter.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = meter.CorrectedActiveEnergy;
                                        // The most recent stored value before this slot is the
                                        // base for both the reversal check and the value held when
                                        // a reading is stale.
                                        double? previousValue = context.PowerRecord
                                            .Where(w => w.PowerMeterId == meter.PowerMeterId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.WattHour)
                                            .FirstOrDefault();

                                        // Called exactly once per meter per pass, because a second
                                        // call would find the versions already saved and report no
                                        // new reception.
                                        var acquisitionReason = GetAcquisitionReason(meter.PowerMeterId);
                                        // Gas, calorie, solar, geothermal and water repeat the
                                        // same steps: read the earlier stored value, get the
                                        // acquisition reason, correct the reading, and add a row
                                        // only when a value comes back.
                                        var recordValue = CorrectCumulativeValue("Power",
                                                                                 meter.PowerMeterId,
                                                                                 meter.PowerMeterName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            // Only forward energy goes through correction;
                                            // ReverseWattHour is stored as the meter reports it.
                                            var record = new PowerRecord
                                            {
                                                PowerMeterId = meter.PowerMeterId,
                                                WattHour = recordValue.Value,
                                                ReverseWattHour = meter.ReverseActiveEnergy,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.PowerRecord.Add(record);
                                        }
                                    }
                                }

                                //가스
                                foreach (var meter in gasMeters)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (meter.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = meter.CorrectedValue;
                                        // Gas holds and compares cubic-meter totals under the same
                                        // rules as power, starting from the meter's corrected
                                        // reading.
                                        double? previousValue = context.GasRecord
                                            .Where(w => w.GasMeterId == meter.GasMeterId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.CubicMeter)
                                            .FirstOrDefault();

                                        var acquisitionReason = GetAcquisitionReason(meter.GasMeterId);
                                        var recordValue = CorrectCumulativeValue("Gas",
                                                                                 meter.GasMeterId,
                                                                                 meter.GasMeterName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            var record = new GasRecord
                                            {
                                                GasMeterId = meter.GasMeterId,
                                                CubicMeter = recordValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.GasRecord.Add(record);
                                        }
                                    }
                                }
                                //열량
                                foreach (var meter in calorieMeters)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (meter.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = meter.PresentValue;
                                        // Calorimeters start from PresentValue rather than a
                                        // corrected reading, and their totals are kept in
                                        // kilocalories.
                                        double? previousValue = context.CalorieRecord
                                            .Where(w => w.CalorimeterId == meter.CalorimeterId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.Kilocalorie)
                                            .FirstOrDefault();

                                        var acquisitionReason = GetAcquisitionReason(meter.CalorimeterId);
                                        var recordValue = CorrectCumulativeValue("Calorie",
                                                                                 meter.CalorimeterId,
                                                                                 meter.CalorimeterName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            var record = new CalorieRecord
                                            {
                                                CalorimeterId = meter.CalorimeterId,
                                                Kilocalorie = recordValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.CalorieRecord.Add(record);
                                        }
                                    }
                                }
                                //실내환경측정기
                                foreach (var meter in airMeters)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (meter.IsLinked)
                                    {
                                        // Air-quality readings are levels, not running totals, so
                                        // they are stored as read with no acquisition check and no
                                        // correction.
                                        var record = new AirQualityRecord()
                                        {
                                            AirQualityMeterId = meter.AirQualityMeterId,
                                            Temperature = meter.Temperature,
                                            RelativeHumidity = meter.RelativeHumidity,
                                            CarbonDioxide = meter.CarbonDioxide,
                                            CarbonMonoxide = meter.CarbonMonoxide,
                                            ParticulateMatterTen = meter.ParticulateMatterTen,
                                            ParticulateMatterTwoPointFive = meter.ParticulateMatterTwoPointFive,
                                            ParticulateMatterOne = meter.ParticulateMatterOne,
                                            Formaldehyde = meter.Formaldehyde,
                                            TotalVolatileOrganicCompounds = meter.TotalVolatileOrganicCompounds,
                                            RecordTime = recordTime,
                                            CreateTime = DateTime.Now,
                                        };

                                        context.AirQualityRecord.Add(record);
                                    }
                                }
                                //태양광
                                foreach (var solar in solars)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (solar.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = solar.PresentValue;
                                        double? previousValue = context.SolarRecord
                                            .Where(w => w.SolarId == solar.SolarId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.KilowattHour)
                                            .FirstOrDefault();

                                        var acquisitionReason = GetAcquisitionReason(solar.SolarId);
                                        var recordValue = CorrectCumulativeValue("Solar",
                                                                                 solar.SolarId,
                                                                                 solar.SolarName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            var record = new SolarRecord
                                            {
                                                SolarId = solar.SolarId,
                                                KilowattHour = recordValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.SolarRecord.Add(record);
                                        }
                                    }
                                }
                                //지열
                                foreach (var geothermal in geothermals)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (geothermal.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = geothermal.PresentValue;
                                        // Geothermal totals are in kilocalories and are held and
                                        // corrected like the other running totals.
                                        double? previousValue = context.GeothermalRecord
                                            .Where(w => w.GeothermalId == geothermal.GeothermalId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.Kilocalorie)
                                            .FirstOrDefault();

                                        var acquisitionReason = GetAcquisitionReason(geothermal.GeothermalId);
                                        var recordValue = CorrectCumulativeValue("Geothermal",
                                                                                 geothermal.GeothermalId,
                                                                                 geothermal.GeothermalName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            var record = new GeothermalRecord
                                            {
                                                GeothermalId = geothermal.GeothermalId,
                                                Kilocalorie = recordValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.GeothermalRecord.Add(record);
                                        }
                                    }
                                }
                                //연료전지
                                foreach (var fuelCell in fuelCells)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (fuelCell.IsLinked)
                                    {
                                        // The acquisition check runs before the skip below, so the
                                        // driver versions advance even for a fuel cell that gets
                                        // no row.
                                        var acquisitionReason = GetAcquisitionReason(fuelCell.FuelCellId);
                                        if (String.IsNullOrWhiteSpace(acquisitionReason))
                                        {
                                            // With a fresh reading, both values must be present or
                                            // the fuel cell is skipped. With a reason set, missing
                                            // values are allowed, because the held values are
                                            // stored instead.
                                            if (!fuelCell.KilowattHour.HasValue || !fuelCell.Kilocalorie.HasValue)
                                                continue;
                                        }

                                        // Both earlier totals come from the same row, so power and
                                        // heat are held against one record; with no earlier row,
                                        // both previous values are null.
                                        var previous = context.FuelCellRecord
                                            .Where(w => w.FuelCellId == fuelCell.FuelCellId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => new { s.KilowattHour, s.Kilocalorie })
                                            .FirstOrDefault();

                                        var powerPrevious = previous?.KilowattHour;
                                        var heatPrevious = previous?.Kilocalorie;
                                        // A separate log list keeps this fuel cell's corrections
                                        // out of the shared list unless its row is actually added.
                                        var fuelCellLogs = new List<MeterValueCorrectionLog>();

                                        // Power and heat are corrected separately, so one can be
                                        // held after a drop while the other is stored as received.
                                        // Example: power previous 100 with 98 received, and heat
                                        // previous 500 with 520 received, store 100 and 520 with
                                        // one reversal log.
                                        var powerValue = CorrectCumulativeValue("FuelCellPower",
                                                                                fuelCell.FuelCellId,
                                                                                fuelCell.FuelCellName + " (전력)",
                                                                                recordTime,
                                                                                fuelCell.KilowattHour,
                                                                                powerPrevious,
                                                                                acquisitionReason,
                                                                                fuelCellLogs);
                                        var heatValue = CorrectCumulativeValue("FuelCellCalorie",
                                                                               fuelCell.FuelCellId,
                                                                               fuelCell.FuelCellName + " (열량)",
                                                                               recordTime,
                                                                               fuelCell.Kilocalorie,
                                                                               heatPrevious,
                                                                               acquisitionReason,
                                                                               fuelCellLogs);

                                        // A row needs both values; if either is null, the row and
                                        // both of its logs are dropped.
                                        if (powerValue.HasValue && heatValue.HasValue)
                                        {
                                            var record = new FuelCellRecord
                                            {
                                                FuelCellId = fuelCell.FuelCellId,
                                                KilowattHour = powerValue.Value,
                                                Kilocalorie = heatValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.FuelCellRecord.Add(record);
                                            correctionLogs.AddRange(fuelCellLogs);
                                        }
                                    }
                                }
                                //수도계량기
                                foreach (var meter in waterMeters)
                                {
                                    if (token.IsCancellationRequested) break;

                                    if (meter.IsLinked)
                                    {
                                        //from list
                                        double? presentValue = meter.CorrectedValue;
                                        // Water meters store their corrected reading as TotalFlow
                                        // under the same correction rules.
                                        double? previousValue = context.WaterRecord
                                            .Where(w => w.WaterMeterId == meter.WaterMeterId && w.RecordTime < recordTime)
                                            .OrderByDescending(o => o.RecordTime)
                                            .Select(s => s.TotalFlow)
                                            .FirstOrDefault();

                                        var acquisitionReason = GetAcquisitionReason(meter.WaterMeterId);
                                        var recordValue = CorrectCumulativeValue("Water",
                                                                                 meter.WaterMeterId,
                                                                                 meter.WaterMeterName,
                                                                                 recordTime,
                                                                                 presentValue,
                                                                                 previousValue,
                                                                                 acquisitionReason,
                                                                                 correctionLogs);
                                        if (recordValue.HasValue)
                                        {
                                            var record = new WaterRecord
                                            {
                                                WaterMeterId = meter.WaterMeterId,
                                                TotalFlow = recordValue.Value,
                                                RecordTime = recordTime,
                                                CreateTime = DateTime.Now,
                                            };

                                            context.WaterRecord.Add(record);
                                        }
                                    }
                                }
                                //공조 실내기
                                foreach (var indoor in indoors)
                                {
                                    if (token.IsCancellationRequested) break;

                                    // Indoor units are stored whenever a value object exists, with
                                    // no IsLinked or acquisition check.
                                    if (indoor.Value == null)
                                        continue;

                                    var value = indoor.Value;

                                    var record = new IndoorUnitRecord
                                    {
                                        IndoorUnitId = indoor.IndoorUnitId,
                                        Temperature = value.Temperature,
                                        DesiredTemperature = value.DesiredTemperature,
                                        WindControl = value.WindControl,
                                        OperationMode = value.OperationMode,
                                        Running = value.Running,
                                        RecordTime = recordTime,
                                        CreateTime = DateTime.Now,
                                    };

                                    context.IndoorUnitRecord.Add(record);
                                }
                                //장비
                                foreach (var item2 in equipments)
                                {
                                    if (token.IsCancellationRequested) break;

                                    // Equipment needs a link and a known running state, and only
                                    // the running flag is stored.
                                    if (item2.IsLinked && item2.Running != null)
                                    {
                                        var record = new EquipmentRecord
                                        {
                                            EquipmentId = item2.EquipmentId,
                                            Runnig = item2.Running.Value,
                                            RecordTime = recordTime,
                                            CreateTime = DateTime.Now,
                                        };

                                        context.EquipmentRecord.Add(record);
                                    }
                                }

                                try
                                {
                                    // Writes all of this building's rows in one call; the
                                    // correction logs follow only if this succeeds.
                                    context.SaveChanges();

                                    if (correctionLogs.Count > 0)
                                    {
                                        try
                                        {
                                            // Logs are written first and then reported as alarms.
                                            // If either step fails, RecordingError is raised, but
                                            // the slot still counts as done because the records
                                            // are already saved.
                                            MeterValueCorrectionRepository.AddLogs(context, correctionLogs);
                                            correctionLogs.ForEach(ReportCorrection);
                                        }
                                        catch (Exception ex)
                                        {
                                            RecordingError?.Invoke(this, new ErrorEventArgs(ex));
                                        }
                                    }
                                    // Tells the central sync service, when one exists, that new
                                    // rows are waiting.
                                    Program.CentralBemsSyncService?.SignalPendingData();
                                    // The flag is shared by all buildings, so one building's
                                    // successful save marks the slot done; the slot is retried
                                    // only if no building has saved yet.
                                    WorkChecks[workIndex] = true;
                                }
                                catch (Exception ex)
                                {
                                    // The failed building's rows stay unsaved, and the loop moves
                                    // on to the next building.
                                    RecordingError?.Invoke(this, new ErrorEventArgs(ex));
                                }
                            }
                        }

                        // Runs once after all buildings, even when saves failed, and again on each
                        // retry of the same slot.
                        CheckThreshold(); //임계치 확인
                        CheckLowEfficiency(); //효율분석
                    }
                    }
                    catch (Exception ex)
                    {
                        RecordingError?.Invoke(this, new ErrorEventArgs(ex));
                    }
                }

                // The token ends the delay early on stop by throwing OperationCanceledException,
                // which leaves the loop and is caught in StopRecordingAsync.
                await Task.Delay(1000, token);
            }
        }

    }

}
