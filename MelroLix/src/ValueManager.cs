/*
 * Builds one driver per indoor-unit controller of the configured building, runs those drivers, and
 * answers per-unit status queries from their latest readings. Initialize empties and refills the
 * shared terminal collection, and StartMonitoring always calls it first, so each start works on
 * freshly built drivers. StartMonitoring attaches the alarm handlers to each enabled driver and
 * StopMonitoring detaches them. GetIndoorUnitValue finds the driver that owns a unit's controller
 * and copies that unit's status out of it.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Threading.Tasks;
using Renmevik.Drivers;
using Renmevik.Drivers.LGElectronics;
using Renmevik.Drivers.BeldeLia;
using Renmevik.Drivers.Samsung;
using Renmevik.Drivers.Cyvaza;
using Renmevik.Drivers.LorlaVan;
using Renmevik.Drivers.Evlador;
using Renmevik.Drivers.Dodam;
using Renmevik.Drivers.BluBeems;
using Renmevik.Drivers.TalleTra;
using Renmevik.Drivers.PSTec;
using Renmevik.Drivers.Lasee;
using Renmevik.Drivers.JalmeVio;
using Renmevik.Drivers.SFuelCell;
using Renmevik.Drivers.Ekos;
using Renmevik.Drivers.Navien;
using Renmevik.Drivers.BluEco;
using Renmevik.Drivers.VeldaVio;
using Renmevik.Drivers.Drabelio;
using Renmevik.Drivers.Rentetro;
using Renmevik.Drivers.Dordario;
using Renmevik.Drivers.TeltaRel;
using Renmevik.Drivers.Vitzro;
using Renmevik.Drivers.Omni;
using Renmevik.Drivers.Raltato;
using Renmevik.Drivers.RensaLor;
using Renmevik.Drivers.LSElectric;
using Renmevik.Drivers.LightStar;
using Renmevik.Drivers.Renmero;
using Renmevik.Drivers.Calmevik;
using Renmevik.Drivers.AlteNex;
using Renmevik.Drivers.Neopis;
using Renmevik.Drivers.SyleLor;
using Renmevik.Drivers.Ixretor;
using Renmevik.Drivers.HyundaiElectric;
using Renmevik.Drivers.IMTechnology;
using Renmevik.Drivers.FenneNix;
using Renmevik.Drivers.PriviRix;
using Renmevik.Drivers.RalreTix;
using Renmevik.Drivers.SiHAS;

namespace MelroLix
{
    internal class ValueManager
    {
        /// <summary>
        /// Drivers built by Initialize, looked up by controller id through GetDriver; it is shared
        /// by start, stop and status queries.
        /// </summary>
        private TerminalCollection _IndoorUnitTerminals;

        #region Events.

        public event EventHandler MonitoringStart;
        public event EventHandler MonitoringStopped;
        #endregion

        #region Error events.

        public event ErrorEventHandler MonitoringStartFailed;
        public event ErrorEventHandler MonitoringStopFailed;
        #endregion

        #region Constructor.

        public ValueManager()
        {
            _IndoorUnitTerminals = new TerminalCollection();
        }
        #endregion

        #region Methods.

        #region Initialize 메서드

        /// <summary>
        /// 드라이버를 탐색 및 설정하고 초기화합니다.
        /// </summary>
        public void Initialize()
        {
            // Emptying the collection first keeps repeated calls from adding a second driver for
            // the same controller.
            _IndoorUnitTerminals.Clear();

            var buildingId = Program.SettingsManager.Settings.BuildingId;
            var controllers = ZeroEnergy.Core.GetIndoorUnitControllers(buildingId, true);
            foreach (var controller in controllers)
            {
                // Only an exact match on this manufacturer string selects AcpFive. Every other
                // value, including an empty one, falls through to Dms.
                if (controller.Manufacturer == "LG전자")
                {
                    // SlaveId must have a value here; a null one throws InvalidOperationException,
                    // which leaves Initialize with only the earlier controllers added.
                    var terminal = new AcpFive(controller.IndoorUnitControllerId)
                    {
                        Name = controller.IndoorUnitControllerName,
                        IpAddress = controller.IpAddress,
                        PortNumber = controller.PortNumber,
                        SlaveId = controller.SlaveId.Value,
                        SendTimeout = controller.SendTimeout,
                        ReceiveTimeout = controller.ReceiveTimeout,
                        RequestInterval = controller.RequestInterval,
                    };
                    // Indoor units are fetched again for each matching controller and filtered by
                    // its id, so each AcpFive driver only gets codes for its own units.
                    var indoorUnits = ZeroEnergy.Core.GetIndoorUnits(buildingId, true).Where(w => w.IndoorUnitControllerId == controller.IndoorUnitControllerId);
                    foreach (IndoorUnit indoorUnit in indoorUnits)
                    {
                        terminal.AddIndoorUnitStatus(indoorUnit.UnitCode);
                    }
                    // Runs after every unit code has been added, so the sequence covers the whole
                    // list for this controller.
                    terminal.GenerateSequence();
                    _IndoorUnitTerminals.Add(terminal);
                }
                else
                {
                    // Dms drivers are given no slave id and no unit codes here.
                    _IndoorUnitTerminals.Add(new Dms(controller.IndoorUnitControllerId)
                    {
                        Name = controller.IndoorUnitControllerName,
                        IpAddress = controller.IpAddress,
                        PortNumber = controller.PortNumber,
                        SendTimeout = controller.SendTimeout,
                        ReceiveTimeout = controller.ReceiveTimeout,
                        RequestInterval = controller.RequestInterval,
                    });
                }
            }
        }
        #endregion

        #region StartMonitoring 메서드

        public void StartMonitoring()
        {
            Initialize();
            // Declared outside the try so the catch can pass the failing terminal as sender. It
            // stays null if MonitoringStart's handlers throw before the loop begins.
            ITerminal terminal = null;

            try
            {
                if (MonitoringStart != null)
                    MonitoringStart(this, new EventArgs());

                for (int i = 0; i < _IndoorUnitTerminals.Count; i++)
                {
                    terminal = _IndoorUnitTerminals[i];

                    // Disabled drivers are neither started nor subscribed, so they raise no
                    // alarms.
                    if (terminal.Enabled)
                    {
                        terminal.Started += Terminal_Started;
                        terminal.Stopped += Terminal_Stopped;
                        terminal.ErrorOccurred += Terminal_ErrorOccurred;
                        terminal.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // The first exception ends the loop, so the drivers after the failing one are not
                // started. Initialize runs before the try, so its exceptions reach the caller
                // instead of this event.
                if (MonitoringStartFailed != null)
                    MonitoringStartFailed(terminal, new ErrorEventArgs(ex));
            }
        }
        #endregion

        #region StopMonitoring 메서드

        public void StopMonitoring()
        {
            // Every terminal is stopped on its own thread-pool task, disabled ones included, and
            // the call blocks until all of them finish. StopTerminal catches its own errors, so
            // one failing stop does not cut short the others, and MonitoringStopped follows only
            // after all have returned.
            Task.WaitAll(_IndoorUnitTerminals.Cast<ITerminal>().Select(terminal => Task.Run(() => StopTerminal(terminal))).ToArray());

            if (MonitoringStopped != null)
                MonitoringStopped(this, new EventArgs());
        }

        /// <summary>
        /// Called from several tasks at once, so MonitoringStopFailed handlers may run concurrently
        /// on different threads.
        /// </summary>
        private void StopTerminal(ITerminal terminal)
        {
            try
            {
                terminal.Stop();
            }
            catch (Exception ex)
            {
                if (MonitoringStopFailed != null)
                    MonitoringStopFailed(terminal, new ErrorEventArgs(ex));
            }
            finally
            {
                // Runs even when Stop throws, so no handler stays attached after a stop. Removing
                // a handler that was never added, as for disabled terminals, has no effect.
                terminal.Started -= Terminal_Started;
                terminal.Stopped -= Terminal_Stopped;
                terminal.ErrorOccurred -= Terminal_ErrorOccurred;
            }
        }
        #endregion

        #region GetIndoorUnitValue 메서드
        /// <summary>
        /// 실내기 코드에 해당하는 실내기 상태 정보를 반환합니다.
        /// </summary>
        /// <param name="indoorUnit">실내기입니다.</param>
        /// <returns>실내기 상태 모델입니다.</returns>
        public IndoorUnitValue GetIndoorUnitValue(IndoorUnit indoorUnit)
        {
            // The identity fields are filled first, so callers always get a result. When there is
            // no driver or no matching status, the readings keep their default values.
            var indoorUnitValue = new IndoorUnitValue
            {
                IndoorUnitId = indoorUnit.IndoorUnitId,
                IndoorUnitName = indoorUnit.IndoorUnitName,
                IndoorUnitControllerName = indoorUnit.IndoorUnitControllerName,
                UnitCode = indoorUnit.UnitCode,
            };

            // Throws InvalidOperationException when the unit has no controller id.
            var driver = _IndoorUnitTerminals.GetDriver(indoorUnit.IndoorUnitControllerId.Value);

            if (driver != null)
            {
                if (driver is AcpFive)
                {
                    // SingleOrDefault returns null when no status has this code and throws when
                    // two statuses share it.
                    var status = ((AcpFive)driver).IndoorUnitStatuses.Where(w => w.Address == indoorUnit.UnitCode).SingleOrDefault();

                    if (status != null)
                    {
                        indoorUnitValue.Temperature = status.Temperature;
                        indoorUnitValue.DesiredTemperature = status.DesiredTemperature;
                        indoorUnitValue.WindControl = (int)status.WindControl;
                        indoorUnitValue.OperationMode = (int)status.OperationMode;
                        indoorUnitValue.Running = status.Running;
                    }
                }
                else if (driver is Dms)
                {
                    var status = (((Dms)driver).IndoorUnitStatuses.Where(w => w.Address == indoorUnit.UnitCode)).SingleOrDefault();

                    if (status != null)
                    {
                        indoorUnitValue.Temperature = status.Temperature;
                        // Unlike the AcpFive branch, the Dms setpoint needs an explicit int cast
                        // before it is stored.
                        indoorUnitValue.DesiredTemperature = (int)status.DesiredTemperature;
                        indoorUnitValue.WindControl = (int)status.WindControl;
                        indoorUnitValue.OperationMode = (int)status.OperationMode;
                        indoorUnitValue.Running = status.Running;
                    }
                }
            }

            return indoorUnitValue;
        }
        #endregion

        #region Terminal event handlers

        /// <summary>
        /// The error message is reported as a warning, prefixed with the driver name in brackets;
        /// for example, a driver named A1 gives "[A1] " followed by the message.
        /// </summary>
        private void Terminal_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            ITerminal terminal = sender as ITerminal;
            Program.AlarmManager.Report(sender, AlarmSource.DriverError, AlarmLevel.Warning, "[" + terminal.Name + "] " + e.Message);
        }

        /// <summary>
        /// Stops and starts are reported at information level, each with its own alarm source,
        /// using the driver name as the same bracketed prefix.
        /// </summary>
        private void Terminal_Stopped(object sender, EventArgs e)
        {
            ITerminal terminal = sender as ITerminal;
            Program.AlarmManager.Report(sender, AlarmSource.DriverStop, AlarmLevel.Information, "[" + terminal.Name + "] " + Translation.Message15);
        }

        private void Terminal_Started(object sender, EventArgs e)
        {
            ITerminal terminal = sender as ITerminal;
            Program.AlarmManager.Report(sender, AlarmSource.DriverStart, AlarmLevel.Information, "[" + terminal.Name + "] " + Translation.Message14);
        }
        #endregion
        #endregion
    }
}
