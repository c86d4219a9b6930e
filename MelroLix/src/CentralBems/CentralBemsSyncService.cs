/*
 * Sends the buildings and their meter records to a CentralBEMS collector server. Every
 * CentralBemsSendIntervalMinutes, while CentralBemsEnabled is set, each registered building is
 * sent as one batch (HTTP POST of JSON to CentralBemsServerUrl with the API key in the X-Api-Key
 * header): the building, with its BuildingId as building code, and the power, gas, water,
 * calorimeter and solar records recorded since that building's last accepted batch. The local
 * database is only read; what was last accepted per building is kept in centralbems-sync.txt.
 * The RecordManager signals new rows through SignalPendingData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using MelroLix.ZeroEnergy;

namespace MelroLix.CentralBems
{
    /// <summary>
    /// Timer callbacks run on the thread pool, so _syncLock guards the timer, _sentUntil is locked
    /// on itself wherever it is read or written, and _running keeps two ticks from sending at once.
    /// </summary>
    public class CentralBemsSyncService : IDisposable
    {
        private const string StateFileName = "centralbems-sync.txt";

        private readonly object _syncLock = new object();
        /// <summary>
        /// Maps a BuildingId to the newest record time the server accepted for it; the next batch
        /// takes only records strictly later, and a building with no entry starts from
        /// DateTime.MinValue, so all its records are sent.
        /// </summary>
        private readonly Dictionary<Guid, DateTime> _sentUntil = new Dictionary<Guid, DateTime>();
        private Timer _timer;
        /// <summary>
        /// Starts true so that the first tick sends even if no record was signalled yet.
        /// </summary>
        private bool _pendingData = true;
        /// <summary>
        /// 0 while idle and 1 while a send runs; it is switched only through Interlocked.Exchange.
        /// </summary>
        private int _running;

        public CentralBemsSyncService()
        {
            // The saved times are loaded before Restart, because the timer fires its first tick at
            // once and must already know what was accepted.
            LoadState();
            Restart();
        }

        /// <summary>
        /// Takes the current settings: stops the timer and, when sending is enabled with a valid
        /// address, starts it again with the set interval. The first batch goes out at once.
        /// </summary>
        public void Restart()
        {
            lock (_syncLock)
            {
                // The old timer is dropped first, so a disabled setting or a bad address leaves
                // the service stopped.
                _timer?.Dispose();
                _timer = null;

                SettingObject settings = Program.SettingsManager?.Settings;
                if (settings == null || !settings.CentralBemsEnabled || !TryGetServerUri(settings, out _))
                {
                    return;
                }

                // The interval is at least one minute: a setting of 0 or -5 becomes 1.
                TimeSpan interval = TimeSpan.FromMinutes(Math.Max(1, settings.CentralBemsSendIntervalMinutes));
                _pendingData = true;
                _timer = new Timer(state => SendPending(), null, TimeSpan.Zero, interval);
            }
        }

        /// <summary>
        /// New records were saved: the next tick sends them.
        /// </summary>
        public void SignalPendingData()
        {
            _pendingData = true;
        }

        public void Dispose()
        {
            lock (_syncLock)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// If the flag is clear, the tick is skipped before it takes _running, so a skipped tick
        /// never blocks a later one.
        /// </summary>
        private void SendPending()
        {
            if (!_pendingData || Interlocked.Exchange(ref _running, 1) == 1)
            {
                return;
            }

            try
            {
                // The flag is cleared before sending, so a SignalPendingData that arrives during
                // the send stays set for the next tick.
                _pendingData = false;
                SendAll();
            }
            catch (Exception ex)
            {
                // Any failure sets the flag again, so the next tick retries; buildings whose times
                // were already saved send only the records after them.
                _pendingData = true;
                Program.AlarmManager?.Report(this, AlarmSource.DataExport, AlarmLevel.Warning, "CentralBEMS: " + ex.Message);
            }
            finally
            {
                Interlocked.Exchange(ref _running, 0);
            }
        }

        /// <summary>
        /// Sends one batch per building and returns the number of batches the server accepted.
        /// </summary>
        private int SendAll()
        {
            // The settings are read again on each send, so an address, key or timeout change
            // applies on the next tick without Restart, while the interval changes only through
            // Restart.
            SettingObject settings = Program.SettingsManager.Settings;
            if (!TryGetServerUri(settings, out Uri uri))
            {
                return 0;
            }

            int accepted = 0;
            // One client per send, disposed when every building is done or one fails; the timeout
            // is at least one second.
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(Math.Max(1, settings.CentralBemsRequestTimeoutSeconds)) })
            {
                // A missing key is sent as an empty header value.
                client.DefaultRequestHeaders.Add("X-Api-Key", settings.CentralBemsApiKey ?? string.Empty);

                foreach (Building building in Core.GetBuildings(true))
                {
                    DateTime since;
                    lock (_sentUntil)
                    {
                        if (!_sentUntil.TryGetValue(building.BuildingId, out since))
                            since = DateTime.MinValue;
                    }

                    CentralBemsBatch batch = BuildBatch(settings, building, since);
                    var content = new StringContent(ToJson(batch), Encoding.UTF8, "application/json");
                    // Blocks the timer thread until the response arrives; a timeout or network
                    // error surfaces here as an exception for SendPending to report.
                    using (HttpResponseMessage response = client.PostAsync(uri, content).Result)
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            // A refused building ends this send, so the buildings after it wait
                            // for the next tick. For example, a 500 answer gives "500 (Internal
                            // Server Error)" followed by the building name.
                            throw new HttpRequestException(string.Format("{0} ({1}) {2}", (int)response.StatusCode, response.ReasonPhrase, building.BuildingName));
                        }
                    }

                    // An empty batch still posts the building data and counts as accepted, but
                    // leaves the time unchanged, and Max would throw on an empty list.
                    if (batch.Records.Count > 0)
                    {
                        lock (_sentUntil)
                        {
                            // For records at 10:00 and 10:15, the time becomes 10:15 and the next
                            // batch takes only records after 10:15.
                            _sentUntil[building.BuildingId] = batch.Records.Max(r => r.Time);
                        }
                        // Saved after each accepted building, so a later failure in the same send
                        // loses none of the earlier progress.
                        SaveState();
                    }
                    accepted++;
                }
            }

            return accepted;
        }

        private static bool TryGetServerUri(SettingObject settings, out Uri uri)
        {
            uri = null;
            return !string.IsNullOrWhiteSpace(settings.CentralBemsServerUrl)
                && Uri.TryCreate(settings.CentralBemsServerUrl.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private static CentralBemsBatch BuildBatch(SettingObject settings, Building building, DateTime since)
        {
            // SentAt is the local time in round-trip "o" format.
            var batch = new CentralBemsBatch
            {
                FieldSiteCode = settings.CentralBemsFieldSiteCode ?? string.Empty,
                BuildingCode = building.BuildingId.ToString(),
                BuildingName = building.BuildingName,
                TotalFloorArea = building.TotalFloorArea,
                SentAt = DateTime.Now.ToString("o"),
                Records = new List<CentralBemsRecord>()
            };

            Guid buildingId = building.BuildingId;
            // Meter id to name, for the lookups below; only records of these meters are read, and
            // ToDictionary throws if an id appears twice.
            var powerMeters = Core.GetPowerMeters(buildingId, true).ToDictionary(m => m.PowerMeterId, m => m.PowerMeterName);
            var gasMeters = Core.GetGasMeters(buildingId, true).ToDictionary(m => m.GasMeterId, m => m.GasMeterName);
            var waterMeters = Core.GetWaterMeters(buildingId, true).ToDictionary(m => m.WaterMeterId, m => m.WaterMeterName);
            var calorimeters = Core.GetCalorimeters(buildingId, true).ToDictionary(m => m.CalorimeterId, m => m.CalorimeterName);
            var solars = Core.GetSolars(buildingId, true).ToDictionary(m => m.SolarId, m => m.SolarName);

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // The lambdas capture the variable ids, and each query runs at once through ToList
                // before ids is reassigned, so each query uses its own id list.
                List<Guid> ids = powerMeters.Keys.ToList();
                // The comparison is strict, so the record whose time was saved as accepted is not
                // sent again.
                foreach (var r in context.PowerRecord.Where(r => ids.Contains(r.PowerMeterId) && r.RecordTime > since).ToList())
                    batch.Add("Power", r.PowerMeterId, powerMeters[r.PowerMeterId], r.RecordTime, r.WattHour, "Wh");

                ids = gasMeters.Keys.ToList();
                foreach (var r in context.GasRecord.Where(r => ids.Contains(r.GasMeterId) && r.RecordTime > since).ToList())
                    batch.Add("Gas", r.GasMeterId, gasMeters[r.GasMeterId], r.RecordTime, r.CubicMeter, "m3");

                ids = waterMeters.Keys.ToList();
                foreach (var r in context.WaterRecord.Where(r => ids.Contains(r.WaterMeterId) && r.RecordTime > since).ToList())
                    batch.Add("Water", r.WaterMeterId, waterMeters[r.WaterMeterId], r.RecordTime, r.TotalFlow, "m3");

                ids = calorimeters.Keys.ToList();
                foreach (var r in context.CalorieRecord.Where(r => ids.Contains(r.CalorimeterId) && r.RecordTime > since).ToList())
                    batch.Add("Calorie", r.CalorimeterId, calorimeters[r.CalorimeterId], r.RecordTime, r.Kilocalorie, "kcal");

                ids = solars.Keys.ToList();
                foreach (var r in context.SolarRecord.Where(r => ids.Contains(r.SolarId) && r.RecordTime > since).ToList())
                    batch.Add("Solar", r.SolarId, solars[r.SolarId], r.RecordTime, r.KilowattHour, "kWh");
            }

            // Records of all five kinds are merged into one list in ascending time order.
            batch.Records.Sort((a, b) => a.Time.CompareTo(b.Time));
            return batch;
        }

        private static string ToJson(CentralBemsBatch batch)
        {
            // The JSON names and order come from the DataMember attributes; Time has none, so it
            // is not written.
            var serializer = new DataContractJsonSerializer(typeof(CentralBemsBatch));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, batch);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// The file name is relative, so it resolves against the current working directory. Each
        /// line holds a building id and a tick count separated by a tab; malformed lines are
        /// skipped, and a read error is reported while keeping what was loaded before it.
        /// </summary>
        private void LoadState()
        {
            try
            {
                if (!File.Exists(StateFileName))
                    return;
                foreach (string line in File.ReadAllLines(StateFileName))
                {
                    string[] parts = line.Split('\t');
                    // If an id appears twice, the later line wins.
                    if (parts.Length == 2 && Guid.TryParse(parts[0], out Guid id) && long.TryParse(parts[1], out long ticks))
                        _sentUntil[id] = new DateTime(ticks);
                }
            }
            catch (Exception ex)
            {
                Program.AlarmManager?.Report(this, AlarmSource.DataExport, AlarmLevel.Warning, "CentralBEMS: " + ex.Message);
            }
        }

        /// <summary>
        /// Rewrites the whole file in the format LoadState reads. A write error goes up to
        /// SendPending, which reports it and retries.
        /// </summary>
        private void SaveState()
        {
            lock (_sentUntil)
            {
                File.WriteAllLines(StateFileName, _sentUntil.Select(item => item.Key + "\t" + item.Value.Ticks));
            }
        }
    }

    /// <summary>
    /// The DataMember names and orders set the JSON the server receives, so renaming or reordering
    /// them changes that format.
    /// </summary>
    [DataContract]
    internal class CentralBemsBatch
    {
        [DataMember(Name = "fieldSiteCode", Order = 0)] public string FieldSiteCode { get; set; }
        [DataMember(Name = "buildingCode", Order = 1)] public string BuildingCode { get; set; }
        [DataMember(Name = "buildingName", Order = 2)] public string BuildingName { get; set; }
        [DataMember(Name = "totalFloorArea", Order = 3)] public double TotalFloorArea { get; set; }
        [DataMember(Name = "sentAt", Order = 4)] public string SentAt { get; set; }
        [DataMember(Name = "records", Order = 5)] public List<CentralBemsRecord> Records { get; set; }

        /// <summary>
        /// RecordTime is the local time as text to the second, with no offset; Time keeps the full
        /// value for sorting and for the saved time.
        /// </summary>
        public void Add(string kind, Guid meterId, string meterName, DateTime time, double value, string unit)
        {
            Records.Add(new CentralBemsRecord
            {
                Kind = kind,
                MeterId = meterId.ToString(),
                MeterName = meterName,
                Time = time,
                RecordTime = time.ToString("yyyy-MM-ddTHH:mm:ss"),
                Value = value,
                Unit = unit
            });
        }
    }

    [DataContract]
    internal class CentralBemsRecord
    {
        [DataMember(Name = "kind", Order = 0)] public string Kind { get; set; }
        [DataMember(Name = "meterId", Order = 1)] public string MeterId { get; set; }
        [DataMember(Name = "meterName", Order = 2)] public string MeterName { get; set; }
        [DataMember(Name = "recordTime", Order = 3)] public string RecordTime { get; set; }
        [DataMember(Name = "value", Order = 4)] public double Value { get; set; }
        [DataMember(Name = "unit", Order = 5)] public string Unit { get; set; }
        /// <summary>
        /// Not serialized: it is used only to sort the records and to find the newest accepted
        /// time.
        /// </summary>
        public DateTime Time { get; set; }
    }
}
