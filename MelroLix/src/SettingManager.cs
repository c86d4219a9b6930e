/*
 * Holds the program's settings object, loads it from and saves it to a binary file in the working
 * directory, and limits which types may be deserialized. After each load, the link and
 * central-reporting fields are normalized. Results are reported through events rather than thrown,
 * so callers subscribe before calling LoadSettings, SaveSettings, StartMonitoring or
 * StopMonitoring. Starting monitoring attaches handlers to each enabled terminal, and these feed
 * alarm reports, a per-driver receive counter and a throttle for repeated errors; stopping
 * detaches them in parallel. The lookup methods walk data connections back from a meter to find
 * the drivers, calculators, constants or other meters its value comes from.
 */
using Renmevik.Drivers;
using Renmevik.Drivers.Bacnet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;

namespace MelroLix
{
    public class SettingManager
    {
        #region Events
        /// <summary>
        /// Raised only when a file was read and Validate returned Normal; when the file is missing,
        /// defaults are saved instead and only Saved or SaveFailed fires.
        /// </summary>
        public event EventHandler Loaded = null;
        public event EventHandler Saved = null;
        public event EventHandler MonitoringStart = null;
        public event EventHandler MonitoringStopped = null;
        /// <summary>
        /// Carries any exception from opening, deserializing (including a type the binder rejects),
        /// normalizing or validating the file.
        /// </summary>
        public event ErrorEventHandler LoadFailed = null;
        /// <summary>
        /// Raised when the file deserialized but Validate reported a database or data-connection
        /// problem; Settings still holds the loaded object.
        /// </summary>
        public event ErrorEventHandler Invalidated = null;
        public event ErrorEventHandler SaveFailed = null;
        /// <summary>
        /// The sender is the terminal being processed when the exception was thrown, or null if it
        /// was thrown before the loop reached any terminal.
        /// </summary>
        public event ErrorEventHandler MonitoringStartFailed = null;
        /// <summary>
        /// Raised once for each terminal whose Stop or Deactivate threw, from the pool thread that
        /// ran StopTerminal.
        /// </summary>
        public event ErrorEventHandler MonitoringStopFailed = null;
        #endregion

        #region Private Properties
        /// <summary>
        /// A relative name, so the file is resolved against the process's current directory.
        /// </summary>
        private readonly string _settingsFileName = "settings.bin";
        /// <summary>
        /// Guards _driverReceiveVersions, which driver event threads write and
        /// GetDriverReceiveVersion reads.
        /// </summary>
        private readonly object _receiveStateLock = new object();
        /// <summary>
        /// Counts accepted receive events per driver; a consumer can compare two readings to tell
        /// whether new data arrived in between.
        /// </summary>
        private readonly Dictionary<Guid, long> _driverReceiveVersions = new Dictionary<Guid, long>();
        private readonly object _driverErrorStateLock = new object();
        /// <summary>
        /// Last reported error per terminal; used by Terminal_ErrorOccurred to drop repeats and
        /// cleared at each StartMonitoring.
        /// </summary>
        private readonly Dictionary<ITerminal, DriverErrorState> _driverErrorStates = new Dictionary<ITerminal, DriverErrorState>();
        /// <summary>
        /// A repeat of the same message from the same terminal inside this window is not reported
        /// again.
        /// </summary>
        private static readonly TimeSpan DriverErrorReportInterval = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Holds the text and UTC time of the last error actually reported for one terminal.
        /// </summary>
        private sealed class DriverErrorState
        {
            public string Message { get; set; }
            public DateTime ReportedAt { get; set; }
        }
        #endregion

        #region Public Properties
        public SettingObject Settings { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Gives Settings a default object so it is not null before LoadSettings runs.
        /// </summary>
        public SettingManager()
        {
            Settings = new SettingObject();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// If the file does not exist, the current (usually default) settings are written to create
        /// it, and no validation or Loaded event follows.
        /// </summary>
        public void LoadSettings()
        {
            if (!File.Exists(_settingsFileName))
            {
                SaveSettings();
            }
            else
            {
                try
                {
                    using (Stream stream = new FileStream(_settingsFileName, FileMode.Open))
                    {

                    // 바이너리 포매터를 준비합니다.
                    var bformatter = new BinaryFormatter();
                    // The binder is asked about every type named in the stream; a rejected type
                    // throws SerializationException, which ends up in LoadFailed.
                    bformatter.Binder = new SettingsBinder();

                    // Settings 객체를 역직렬화 합니다.
                    Settings = (SettingObject)bformatter.Deserialize(stream);
                    // Normalizing right after deserialization and before Validate means a file
                    // with null, short or out-of-range fields still yields five link slots and
                    // bounded intervals.
                    NormalizeControlSystemLinks();
                    NormalizeCentralBemsSettings();

                    // 마무리
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                    }

                    SettingsState settingsState = Settings.Validate();
                    // BaseYear is filled in after Validate, so validation sees the stored 0; the
                    // new year lives only in memory until the next SaveSettings.
                    if (Settings.BaseYear == 0)
                    {
                        Settings.BaseYear = DateTime.Now.Year;
                    }

                    // Any state other than the three listed raises no event, so neither Loaded nor
                    // Invalidated fires.
                    switch (settingsState)
                    {
                        case SettingsState.Normal:
                            Loaded?.Invoke(this, new EventArgs());
                            break;
                        case SettingsState.DatabaseError:
                            Invalidated?.Invoke(this, new ErrorEventArgs(new ArgumentException(Translation.Message33)));
                            break;
                        case SettingsState.DataConnectionsError:
                            Invalidated?.Invoke(this, new ErrorEventArgs(new ArgumentException(Translation.Message34)));
                            break;
                        default:
                            // Unknown error
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LoadFailed?.Invoke(this, new ErrorEventArgs(ex));
                }
            }
        }
        /// <summary>
        /// Serializes the whole Settings graph; any failure, such as a member that cannot be
        /// serialized or a locked file, goes to SaveFailed, and Saved fires only after the stream
        /// is closed.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                using (Stream stream = new FileStream(_settingsFileName, FileMode.OpenOrCreate))
                {

                // 바이너리 포매터를 준비합니다.
                var bformatter = new BinaryFormatter();

                // Settings 객체를 직렬화 합니다.
                bformatter.Serialize(stream, Settings);

                // 마무리
                stream.Flush();
                stream.Close();
                stream.Dispose();
                }

                Saved?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                SaveFailed?.Invoke(this, new ErrorEventArgs(ex));
            }
        }
        /// <summary>
        /// Clears the error throttle, raises MonitoringStart before any terminal is touched, then
        /// starts enabled terminals in list order. An exception ends the loop, and terminals
        /// already started keep running.
        /// </summary>
        public void StartMonitoring()
        {
            ITerminal terminal = null;

            try
            {
                lock (_driverErrorStateLock)
                {
                    _driverErrorStates.Clear();
                }

                MonitoringStart?.Invoke(this, new EventArgs());

                for (var i = 0; i < Settings.Terminals.Count; i++)
                {
                    terminal = Settings.Terminals[i];

                    if (terminal.Enabled)
                    {
                        // BACnet drivers are activated and scanned before Start; the 500 ms sleep
                        // blocks the calling thread once per enabled BACnet terminal.
                        if (terminal is BacnetIpDriver bacnetIpDriver)
                        {
                            // BACnet 장치 스캔
                            bacnetIpDriver.Activate();
                            bacnetIpDriver.ScanDevices();
                            Thread.Sleep(500);
                        }

                        terminal.Started += Terminal_Started;
                        terminal.Stopped += Terminal_Stopped;
                        // Removing before adding keeps DataRead to a single subscription of this
                        // handler even if StartMonitoring is called twice.
                        terminal.DataRead -= Terminal_DataRead;
                        terminal.DataRead += Terminal_DataRead;
                        terminal.ErrorOccurred += Terminal_ErrorOccurred;
                        terminal.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                MonitoringStartFailed?.Invoke(terminal, new ErrorEventArgs(ex));
            }
        }
        /// <summary>
        /// Stops every terminal in the list, enabled or not, each on a pool thread, and waits for
        /// all of them. StopTerminal catches its own errors, so MonitoringStopped still fires when
        /// some stops failed.
        /// </summary>
        public void StopMonitoring()
        {
            Task.WaitAll(Settings.Terminals.Cast<ITerminal>().Select(terminal => Task.Run(() => StopTerminal(terminal))).ToArray());
            MonitoringStopped?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Replaces null strings with empty ones and clamps the interval to 1..1440 minutes and the
        /// timeout to 1..300 seconds. Non-positive values fall back to 15 and 30; for example, an
        /// interval of 2000 becomes 1440, and -5 becomes 15.
        /// </summary>
        private void NormalizeCentralBemsSettings()
        {
            if (Settings.CentralBemsServerUrl == null)
                Settings.CentralBemsServerUrl = string.Empty;

            if (Settings.CentralBemsFieldSiteCode == null)
                Settings.CentralBemsFieldSiteCode = string.Empty;

            if (Settings.CentralBemsApiKey == null)
                Settings.CentralBemsApiKey = string.Empty;

            if (Settings.CentralBemsSendIntervalMinutes <= 0)
                Settings.CentralBemsSendIntervalMinutes = 15;
            else if (Settings.CentralBemsSendIntervalMinutes > 1440)
                Settings.CentralBemsSendIntervalMinutes = 1440;

            if (Settings.CentralBemsRequestTimeoutSeconds <= 0)
                Settings.CentralBemsRequestTimeoutSeconds = 30;
            else if (Settings.CentralBemsRequestTimeoutSeconds > 300)
                Settings.CentralBemsRequestTimeoutSeconds = 300;
        }

        /// <summary>
        /// Rebuilds both link arrays at exactly five slots, keeping the first five entries of
        /// longer arrays and padding shorter ones. Each entry is trimmed, and any slot with a URL
        /// but no name gets a fixed label plus its 1-based slot number. For example, urls {" a ",
        /// null} and names null give urls {"a","","","",""} and a default name in slot 0 ending in
        /// "1".
        /// </summary>
        private void NormalizeControlSystemLinks()
        {
            var names = new string[5];
            var urls = new string[5];

            if (Settings.ControlSystemLinkNames != null)
                Array.Copy(Settings.ControlSystemLinkNames, names, Math.Min(Settings.ControlSystemLinkNames.Length, 5));

            if (Settings.ControlSystemLinkUrls != null)
                Array.Copy(Settings.ControlSystemLinkUrls, urls, Math.Min(Settings.ControlSystemLinkUrls.Length, 5));

            // Empty or whitespace-only slot 0 takes ExternalUrl, so a single URL stored in that
            // field becomes the first link.
            if (string.IsNullOrWhiteSpace(urls[0]) && !string.IsNullOrWhiteSpace(Settings.ExternalUrl))
                urls[0] = Settings.ExternalUrl.Trim();

            for (var i = 0; i < 5; i++)
            {
                names[i] = (names[i] ?? string.Empty).Trim();
                urls[i] = (urls[i] ?? string.Empty).Trim();

                if (!string.IsNullOrWhiteSpace(urls[i]) && string.IsNullOrWhiteSpace(names[i]))
                    names[i] = "제어 시스템 " + (i + 1);
            }

            Settings.ControlSystemLinkNames = names;
            Settings.ControlSystemLinkUrls = urls;
        }

        /// <summary>
        /// 단일 터미널을 중지한다(블로킹). 병렬 Task.Run 내부에서 호출된다(StopMonitoring에서 WaitAll(병렬)).
        /// </summary>
        private void StopTerminal(ITerminal terminal)
        {
            try
            {
                terminal.Stop();

                // Deactivate runs only when Stop returned normally; if Stop throws, the BACnet
                // driver stays active.
                if (terminal is BacnetIpDriver bacnetIpDriver)
                {
                    bacnetIpDriver.Deactivate();
                }
            }
            catch (Exception ex)
            {
                MonitoringStopFailed?.Invoke(terminal, new ErrorEventArgs(ex));
            }
            finally
            {
                // Detaching in finally means even a failed stop leaves none of these handlers
                // subscribed.
                terminal.Started -= Terminal_Started;
                terminal.Stopped -= Terminal_Stopped;
                terminal.DataRead -= Terminal_DataRead;
                terminal.ErrorOccurred -= Terminal_ErrorOccurred;
            }
        }
        /// <summary>
        /// ContainsDriver relies on this returning null for an unknown id.
        /// </summary>
        public IDriver GetDriver(Guid driverId)
        {
            return Settings.Terminals.GetDriver(driverId);
        }
        public bool ContainsDriver(Guid driverId)
        {
            return GetDriver(driverId) != null;
        }
        /// <summary>
        /// The dictionary keyed by DriverId keeps one entry per driver when several paths reach it.
        /// The visited set is shared across the whole walk, so each meter or calculator is expanded
        /// at most once.
        /// </summary>
        public List<IDriver> GetSourceDrivers(Guid ownerId)
        {
            var drivers = new Dictionary<Guid, IDriver>();
            CollectSourceDrivers(ownerId, drivers, new HashSet<Guid>());
            return drivers.Values.ToList();
        }
        /// <summary>
        /// Returns 0 for a driver with no accepted receive yet or after Reset; the counter wraps to
        /// 1, so 0 never means a wrapped count.
        /// </summary>
        public long GetDriverReceiveVersion(Guid driverId)
        {
            lock (_receiveStateLock)
            {
                return _driverReceiveVersions.TryGetValue(driverId, out long version) ? version : 0;
            }
        }
        /// <summary>
        /// A meter already visited is skipped. Only the first valid connection whose input belongs
        /// to the owner is followed, so a meter with several incoming connections contributes the
        /// sources of that one alone.
        /// </summary>
        private void CollectSourceDrivers(Guid ownerId, Dictionary<Guid, IDriver> drivers, HashSet<Guid> visitedOwners)
        {
            if (!visitedOwners.Add(ownerId))
            {
                return;
            }

            var connection = Settings.DataConnections.Cast<DataConnection>().FirstOrDefault(item => item.Validate() && item.Input.Owner == ownerId);
            if (connection == null)
            {
                return;
            }

            CollectSourceDrivers(connection.Output, drivers, visitedOwners);
        }
        /// <summary>
        /// Dispatches on the output point's type. A driver point adds its driver, a meter point
        /// recurses into that meter, and a calculator point (with its own visited check) follows
        /// both inputs. Constants and other point types add nothing.
        /// </summary>
        private void CollectSourceDrivers(IConnectionPoint point, Dictionary<Guid, IDriver> drivers, HashSet<Guid> visitedOwners)
        {
            if (point is DriverNodePoint)
            {
                var driver = GetDriver(point.Owner);
                if (driver != null)
                {
                    drivers[driver.DriverId] = driver;
                }

                return;
            }

            if (point is MeterNodePoint)
            {
                CollectSourceDrivers(point.Owner, drivers, visitedOwners);
                return;
            }

            if (point is CalculatorNodePoint)
            {
                if (!visitedOwners.Add(point.Owner))
                {
                    return;
                }

                var calculator = GetCalculator(point.Owner);
                if (calculator == null)
                {
                    return;
                }

                if (calculator.InputZero != null)
                {
                    CollectSourceDrivers(calculator.InputZero, drivers, visitedOwners);
                }

                if (calculator.InputOne != null)
                {
                    CollectSourceDrivers(calculator.InputOne, drivers, visitedOwners);
                }
            }
        }
        /// <summary>
        /// IndexOf returns -1 for an unknown id, which maps to null here and in GetDecimalValue.
        /// </summary>
        public Calculator GetCalculator(Guid calculatorId)
        {
            int index = Settings.Calculators.IndexOf(calculatorId);
            return index != -1 ? Settings.Calculators[index] : null;
        }
        public DecimalValue GetDecimalValue(Guid decimalValueId)
        {
            int index = Settings.DecimalValues.IndexOf(decimalValueId);
            return index != -1 ? Settings.DecimalValues[index] : null;
        }
        /// <summary>
        /// Builds a display label from the first valid connection feeding the meter. A Modbus TCP
        /// driver gives "driver - point name"; other drivers, unknown calorimeters and other value
        /// types give an empty string, and constants and calculators give fixed labels. The method
        /// returns at the first match of the four known output types; only an output of another
        /// type lets the loop continue.
        /// </summary>
        public string GetConnectedNode(Guid meterId)
        {
            foreach (DataConnection item in Settings.DataConnections)
            {
                if (item.Validate())
                {
                    IConnectionPoint input = item.Input;
                    IConnectionPoint output = item.Output;

                    if (input.Owner == meterId)
                    {
                        if (output.GetType() == typeof(DriverNodePoint))
                        {
                            var point = output as DriverNodePoint;
                            var driver = GetDriver(point.Owner);
                            if (driver != null)
                            {
                                if (driver is ModbusTcpDriver)
                                {
                                    return string.Format("{0} - {1}", driver, driver.GetPointName(point.PointIndex));
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else if (output.GetType() == typeof(MeterNodePoint))
                        {
                            var point = output as MeterNodePoint;
                            var calorimeter = ZeroEnergy.Core.GetCalorimeter(point.Owner, true);
                            if (calorimeter != null)
                            {
                                if (point.ValueType == PresentValueType.KilocalorieToKilowattHour)
                                {
                                    return calorimeter.CalorimeterName + " (누적 열량 > 누적 전력량)";
                                }
                                else if (point.ValueType == PresentValueType.KilocalorieToCubieMeter)
                                {
                                    return calorimeter.CalorimeterName + " (누적 열량 > 누적 가스량)";
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else if (output.GetType() == typeof(DecimalValueNodePoint))
                        {
                            return "사용자 정의 상수";
                        }
                        else if (output.GetType() == typeof(CalculatorNodePoint))
                        {
                            return "계산기(이항연산)";
                        }
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Driver outputs are found by exact type. For any other output, the search repeats with
        /// that output's owner as the meter id, following chains through meters until a driver
        /// point is found or no connection matches, which gives null.
        /// </summary>
        public DriverNodePoint GetDriverNodePoint(Guid meterId)
        {
            foreach (DataConnection item in Settings.DataConnections)
            {
                if (item.Validate())
                {
                    IConnectionPoint input = item.Input;
                    IConnectionPoint output = item.Output;

                    if (input.Owner == meterId)
                    {
                        if (output.GetType() == typeof(DriverNodePoint))
                        {
                            return output as DriverNodePoint;
                        }

                        return GetDriverNodePoint(item.Output.Owner);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the first valid connection whose input belongs to the meter and whose output is one
        /// of the four known types. Meter outputs recurse and are converted from kilocalories to
        /// kWh or m³ by their value type. Every branch passes through NormalizeValue, so the result
        /// is null only when no such connection exists; a NaN reading comes back as 0.
        /// </summary>
        public double? GetPresentValue(Guid meterId)
        {
            foreach (DataConnection item in Settings.DataConnections)
            {
                if (item.Validate())
                {
                    IConnectionPoint input = item.Input;
                    IConnectionPoint output = item.Output;

                    if (input.Owner == meterId)
                    {
                        if (output.GetType() == typeof(DriverNodePoint))
                        {
                            var point = output as DriverNodePoint;
                            var driver = GetDriver(output.Owner);
                            return NormalizeValue(driver?.GetPointValue(point.PointIndex));
                        }
                        else if (output.GetType() == typeof(MeterNodePoint))
                        {
                            double? val = GetPresentValue(output.Owner);
                            var point = output as MeterNodePoint;
                            if (point.ValueType == PresentValueType.KilocalorieToKilowattHour)
                            {
                                return NormalizeValue(ZeroEnergy.Core.CalorieToPower(val));
                            }
                            else if (point.ValueType == PresentValueType.KilocalorieToCubieMeter)
                            {
                                return NormalizeValue(ZeroEnergy.Core.CalorieToGas(val));
                            }
                            else
                            {
                                return NormalizeValue(val);
                            }
                        }
                        else if (output.GetType() == typeof(DecimalValueNodePoint))
                        {
                            DecimalValue decimalValue = GetDecimalValue(output.Owner);
                            return NormalizeValue(decimalValue?.Value);
                        }
                        else if (output.GetType() == typeof(CalculatorNodePoint))
                        {
                            var calculator = GetCalculator(output.Owner);
                            return NormalizeValue(calculator?.GetValue());
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Also requires the connection's input value type to equal valueType, so one meter can
        /// expose separate values per type. The meter branch recurses with the one-argument
        /// overload and converts only the two gigajoule types; any other type, including the
        /// kilocalorie ones, passes through unchanged.
        /// </summary>
        public double? GetPresentValue(Guid meterId, PresentValueType valueType)
        {
            foreach (DataConnection item in Settings.DataConnections)
            {
                if (item.Validate())
                {
                    IConnectionPoint input = item.Input;
                    IConnectionPoint output = item.Output;

                    if (input.Owner == meterId && (item.Input as MeterNodePoint).ValueType == valueType)
                    {
                        if (output.GetType() == typeof(DriverNodePoint))
                        {
                            var point = output as DriverNodePoint;
                            var driver = GetDriver(output.Owner);
                            return NormalizeValue(driver?.GetPointValue(point.PointIndex));
                        }
                        else if (output.GetType() == typeof(MeterNodePoint))
                        {
                            double? val = GetPresentValue(output.Owner);
                            var point = output as MeterNodePoint;
                            if (point.ValueType == PresentValueType.GigaJouleToKilowattHour)
                            {
                                return NormalizeValue(ZeroEnergy.Core.JouleToPower(val));
                            }
                            else if (point.ValueType == PresentValueType.GigaJouleToCubieMeter)
                            {
                                return NormalizeValue(ZeroEnergy.Core.JouleToGas(val));
                            }
                            else
                            {
                                return NormalizeValue(val);
                            }
                        }
                        else if (output.GetType() == typeof(DecimalValueNodePoint))
                        {
                            DecimalValue decimalValue = GetDecimalValue(output.Owner);
                            return NormalizeValue(decimalValue?.Value);
                        }
                        else if (output.GetType() == typeof(CalculatorNodePoint))
                        {
                            var calculator = GetCalculator(output.Owner);
                            return NormalizeValue(calculator?.GetValue());
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Replaces the settings with defaults, clears the receive counters and writes the defaults
        /// to the file at once, so the outcome arrives as Saved or SaveFailed.
        /// </summary>
        public void Reset()
        {
            Settings = new SettingObject();
            lock (_receiveStateLock)
            {
                _driverReceiveVersions.Clear();
            }
            SaveSettings();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps null, NaN and both infinities to 0, so callers get 0 in place of a missing or
        /// invalid reading; for example, a driver value of 1.0/0.0 returns 0.
        /// </summary>
        private double? NormalizeValue(double? value)
        {
            if (!value.HasValue || double.IsNaN(value.Value) || double.IsInfinity(value.Value))
            {
                return 0;
            }

            return value;
        }
        /// <summary>
        /// Modbus TCP drivers and driver sets count only packets whose text, after leading
        /// whitespace, starts with "RX:" in any case; other packets, empty text and null arguments
        /// are ignored. Other senders count on every event. A sender that is an IDriver is counted
        /// as one driver, and a driver set adds one to each child driver.
        /// </summary>
        private void Terminal_DataRead(object sender, DataReadEventArgs e)
        {
            if ((sender is ModbusTcpDriver || sender is ModbusTcpDriverSet)
                && (e == null || string.IsNullOrWhiteSpace(e.Packet) || !e.Packet.TrimStart().StartsWith("RX:", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            lock (_receiveStateLock)
            {
                if (sender is IDriver driver)
                {
                    IncrementReceiveVersion(driver.DriverId);
                    return;
                }

                if (sender is IDriverSet driverSet)
                {
                    foreach (IDriver childDriver in driverSet.Drivers)
                    {
                        IncrementReceiveVersion(childDriver.DriverId);
                    }
                }
            }
        }

        /// <summary>
        /// The caller must hold _receiveStateLock. A missing key reads as 0 and becomes 1; at
        /// long.MaxValue the count wraps to 1, not 0, so 0 keeps meaning "never received".
        /// </summary>
        private void IncrementReceiveVersion(Guid driverId)
        {
            _driverReceiveVersions.TryGetValue(driverId, out long version);
            _driverReceiveVersions[driverId] = version == long.MaxValue ? 1 : version + 1;
        }

        /// <summary>
        /// A null message becomes a fixed fallback text. A repeat is dropped only when the terminal
        /// and the exact message match the last report and less than 30 s have passed; suppressed
        /// repeats do not move the timestamp. For example, reports at 0 s, 10 s and 31 s with the
        /// same text give alarms at 0 s and 31 s. The alarm is raised outside the lock.
        /// </summary>
        private void Terminal_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            if (!(sender is ITerminal terminal))
            {
                return;
            }

            string message = e?.Message ?? "알 수 없는 드라이버 오류가 발생했습니다.";
            DateTime now = DateTime.UtcNow;
            lock (_driverErrorStateLock)
            {
                if (_driverErrorStates.TryGetValue(terminal, out DriverErrorState previous)
                    && string.Equals(previous.Message, message, StringComparison.Ordinal)
                    && now - previous.ReportedAt < DriverErrorReportInterval)
                {
                    return;
                }

                _driverErrorStates[terminal] = new DriverErrorState
                {
                    Message = message,
                    ReportedAt = now
                };
            }

            Program.AlarmManager.Report(
                sender,
                AlarmSource.DriverError,
                AlarmLevel.Warning,
                "[" + terminal.Name + "] " + message);
        }

        /// <summary>
        /// The alarm text is the terminal name in brackets followed by a translated message;
        /// Terminal_Started builds its alarm the same way.
        /// </summary>
        private void Terminal_Stopped(object sender, EventArgs e)
        {
            var terminal = sender as ITerminal;
            Program.AlarmManager.Report(
                sender,
                AlarmSource.DriverStop,
                AlarmLevel.Information,
                "[" + terminal.Name + "] " + Translation.Message15);
        }

        private void Terminal_Started(object sender, EventArgs e)
        {
            var terminal = sender as ITerminal;            
            Program.AlarmManager.Report(
                sender,
                AlarmSource.DriverStart,
                AlarmLevel.Information,
                "[" + terminal.Name + "] " + Translation.Message14);
        }

        /// <summary>
        /// Allows only the types SaveSettings writes: the program's and the drivers' own types,
        /// enums, primitives, strings, Guid, ArrayList and List&lt;T&gt; of these, and the holders
        /// of the ItemChanged handler that CustomModbus keeps on its points (EventHandler and Type
        /// are the field types .NET names beside them).
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name without throwing. An unresolved or disallowed
            /// type throws SerializationException, which aborts Deserialize.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Unexpected type: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generics only as List&lt;&gt; with
            /// allowed arguments, so List&lt;List&lt;Guid&gt;&gt; passes while a Dictionary of
            /// allowed types does not.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    return type.GetGenericTypeDefinition() == typeof(List<>) && type.GetGenericArguments().All(IsAllowed);
                }

                // The name is matched exactly or with a following dot, so
                // "Renmevik.Drivers.Bacnet" passes and a name like "Renmevik.DriversX" does not.
                string assembly = type.Assembly.GetName().Name;

                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid)
                    || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(ArrayList)
                    || type == typeof(EventHandler) || type == typeof(Type)
                    || (type.Assembly == typeof(object).Assembly
                        && (type.FullName == "System.DelegateSerializationHolder"
                            || type.FullName == "System.DelegateSerializationHolder+DelegateEntry"
                            || type.FullName == "System.Reflection.MemberInfoSerializationHolder"))
                    || type.Assembly == typeof(SettingManager).Assembly
                    || assembly == "Renmevik.Drivers" || assembly.StartsWith("Renmevik.Drivers.", StringComparison.Ordinal);
            }
        }
        #endregion
    }
}
