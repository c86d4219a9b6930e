/*
 * Runs the Dms driver against a local DMS controller whose units are written as
 * address:name:on/off:mode:fan:set temperature:room temperature. The first test waits for the
 * driver's monitoring-complete message and then checks every field of both scanned units. The
 * second gives the controller a different password and expects the password-failure error with no
 * units scanned. Both the handlers and the polling checks lock the lists, so a check never reads a
 * list while it is being updated.
 */
using System.Collections.Generic;
using System.Linq;
using DmsController;
using Renmevik.Drivers.Samsung;
using Xunit;

namespace DeviceDrivers.Tests
{
    public class DmsTests
    {
        private static DmsControllerDevice Controller(params string[] units)
        {
            var controller = new DmsControllerDevice();
            controller.Units.AddRange(units.Select(DmsUnit.Parse));
            controller.Start(0);
            return controller;
        }

        [Fact]
        public void Dms_scans_the_indoor_units_and_fills_their_monitoring_values()
        {
            var controller = Controller("11.00.00:Room 1:on:cool:high:24:26.5", "11.00.01:Room 2:off:heat:auto:20:18");
            var dms = new Dms { IpAddress = "127.0.0.1", PortNumber = controller.Port, RequestInterval = 100 };
            var messages = new List<string>();
            dms.DataRead += (s, e) => { lock (messages) messages.Add(e.Packet); };

            // Waits up to 20 seconds, twice Poll.Run's default, for the driver's message that
            // monitoring mode has completed.
            Poll.Run(dms, () => { lock (messages) return messages.Contains("모니터링 모드를 완료했습니다."); }, 20);
            controller.Stop();

            Assert.Equal(new[] { "11.00.00", "11.00.01" }, dms.IndoorUnitStatuses.Select(u => u.Address));
            Assert.Equal(new[] { "Room 1", "Room 2" }, dms.IndoorUnitStatuses.Select(u => u.Name));
            Assert.Equal(new[] { 26.5, 18 }, dms.IndoorUnitStatuses.Select(u => u.Temperature));
            Assert.Equal(new[] { 24.0, 20 }, dms.IndoorUnitStatuses.Select(u => u.DesiredTemperature));
            Assert.Equal(new[] { WindControl.High, WindControl.Automatic }, dms.IndoorUnitStatuses.Select(u => u.WindControl).ToArray());
            Assert.Equal(new[] { OperationMode.Cooling, OperationMode.Heating }, dms.IndoorUnitStatuses.Select(u => u.OperationMode).ToArray());
            Assert.Equal(new[] { true, false }, dms.IndoorUnitStatuses.Select(u => u.Running));
        }

        [Fact]
        public void Dms_stops_at_a_refused_password_and_scans_nothing()
        {
            var controller = Controller("11.00.00:Room 1:on:cool:high:24:26.5");
            // Changing the controller's password makes authentication fail. The first error must
            // be the password-failure message, and no unit may be listed.
            controller.Password = "other";
            var dms = new Dms { IpAddress = "127.0.0.1", PortNumber = controller.Port, RequestInterval = 100 };
            var errors = new List<string>();
            dms.ErrorOccurred += (s, e) => { lock (errors) errors.Add(e.Message); };

            Poll.Run(dms, () => { lock (errors) return errors.Count > 0; });
            controller.Stop();

            Assert.Equal("암호 인증에 실패했습니다.", errors.First());
            Assert.Empty(dms.IndoorUnitStatuses);
        }
    }
}
