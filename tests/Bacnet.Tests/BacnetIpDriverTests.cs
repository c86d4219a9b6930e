using System;
using System.Collections.Generic;
using System.IO.BACnet;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BacnetDeviceStub;
using Renmevik.Drivers;
using Renmevik.Drivers.Bacnet;
using Xunit;

namespace Bacnet.Tests
{
    /// <summary>
    /// The driver binds 127.0.0.1 at a free port; the device stand-in answers at 127.0.0.2 on the
    /// same port and takes the driver's Who-Is on the loopback broadcast address.
    /// </summary>
    public class BacnetIpDriverTests : IDisposable
    {
        readonly DeviceServer device;
        readonly BacnetIpDriver driver;
        readonly List<string> errors = new List<string>();

        public BacnetIpDriverTests()
        {
            int port;
            // Binding port 0 lets the OS pick a free port; the probe is disposed at once so the
            // device and the driver can bind that same port.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;

            var deviceIp = IPAddress.Parse("127.0.0.2");
            // The later tests expect these objects as "Supply Temp", analog input 0 reading 21.5,
            // and "Pump Run", binary input 1 reading 1, listed after the device object.
            device = new DeviceServer(deviceIp, port, DeviceServer.LoopbackBroadcast(deviceIp), 1001, "AHU-1", new[]
            {
                DeviceObject.Parse("AI:0:Supply Temp:21.5"),
                DeviceObject.Parse("BI:1:Pump Run:1"),
            });
            device.Start();

            driver = new BacnetIpDriver { IpAddress = "127.0.0.1", PortNumber = port, ReadInterval = 20 };
            // The lock guards the list because the handler and the assertions that read it may run
            // on different threads.
            driver.ErrorOccurred += (s, e) => { lock (errors) errors.Add(e.Message); };
        }

        public void Dispose()
        {
            driver.Dispose();
            device.Dispose();
        }

        BacnetDevice Discover()
        {
            var answered = new ManualResetEventSlim();
            IamRespondedEventArgs iam = null;
            // iam is written before Set, so once Wait returns true the assertion below sees it;
            // with no I-Am within 5 s the test fails with "no I-Am".
            driver.IamResponded += (object sender, IamRespondedEventArgs e) => { iam = e; answered.Set(); };
            driver.Activate();
            driver.ScanDevices();
            Assert.True(answered.Wait(5000), "no I-Am");
            Assert.Equal(1001u, iam.DeviceId);
            return driver.DetectedDevices[0];
        }

        [Fact]
        public void ScanDevicesFindsTheDeviceAndItsName()
        {
            var found = Discover();

            Assert.Equal(1001u, found.DeviceId);
            Assert.Equal("AHU-1", found.Name);
            Assert.Empty(errors);
        }

        [Fact]
        public void ScanBacnetObjectsListsTheDevicesObjectsWithTheirNames()
        {
            // The device object comes first in the list, followed by the device's objects in the
            // order it holds them.
            var objects = driver.ScanBacnetObjects(Discover()).Cast<BacnetObject>().ToList();

            Assert.Equal(new[] { "AHU-1 (1001 OBJECT_DEVICE 1001)", "Supply Temp (1001 OBJECT_ANALOG_INPUT 0)", "Pump Run (1001 OBJECT_BINARY_INPUT 1)" },
                objects.Select(o => o.ToString()));
        }

        [Fact]
        public void StartReadsEachChosenPointsPresentValue()
        {
            // Skip(1) drops the device object, so only the two inputs are queued for reading.
            var objects = driver.ScanBacnetObjects(Discover()).Cast<BacnetObject>().Skip(1).ToList();
            foreach (var o in objects)
                driver.AddToRead(o);
            var read = new CountdownEvent(2);
            // Reads repeat every 20 ms, and signalling a CountdownEvent already at zero throws, so
            // the handler stops signalling after the second read.
            driver.BacnetRead += (s, e) => { if (read.CurrentCount > 0) read.Signal(); };

            driver.Start();

            Assert.True(read.Wait(5000), "present values not read");
            driver.Stop(); // a read in flight counts its try before its value; the rate is read once none is
            Assert.Equal(21.5f, driver.BacnetObjects[0].PresentValue.As<float>());
            // Point 1 is the binary input; its value 1 comes back as 1.0.
            Assert.Equal(1.0, driver.GetPointValue(1));
            Assert.Equal(100.0, driver.ReadSuccessRate);
        }

        [Fact]
        public void ADeviceThatStopsAnsweringGivesNoValue()
        {
            var point = driver.ScanBacnetObjects(Discover()).Cast<BacnetObject>().ElementAt(1);
            driver.AddToRead(point);
            // The device is disposed after discovery, so every read the driver sends goes
            // unanswered.
            device.Dispose();
            int reads = 0;
            driver.BacnetRead += (s, e) => reads++;
            var tried = new ManualResetEventSlim();
            // A ReadSuccessRate change marks one finished read attempt, so it can be waited on
            // even though no BacnetRead event comes.
            driver.PropertyChanged += (s, e) => { if (e.PropertyName == "ReadSuccessRate") tried.Set(); };

            driver.Start();

            Assert.True(tried.Wait(8000), "no read attempt");
            Assert.Equal(0, reads);
            Assert.Equal(0.0, driver.ReadSuccessRate);
            // With no answer, the point's present value is never set and stays null.
            Assert.Null(point.PresentValue.Value);
        }

        [Fact]
        public void AnObjectTheDeviceDoesNotHaveIsReportedAsAnError()
        {
            Discover();
            // Instance 7 does not exist on the device, so each read of it draws a BACnet error
            // reply, which the driver reports through ErrorOccurred.
            driver.AddToRead(new BacnetObject { DeviceId = 1001, ObjectType = BacnetObjectTypes.OBJECT_ANALOG_INPUT, Instance = 7 });
            var reported = new ManualResetEventSlim();
            driver.ErrorOccurred += (s, e) => reported.Set();

            driver.Start();

            Assert.True(reported.Wait(5000), "no error reported");
            Assert.Contains("BACnet error: class 1, code 31", errors.First());
            Assert.Equal(0.0, driver.ReadSuccessRate);
        }

        [Fact]
        public void CloneKeepsTheChosenPoints()
        {
            driver.AddToRead(new BacnetObject { DeviceId = 1001, ObjectType = BacnetObjectTypes.OBJECT_ANALOG_INPUT, Instance = 0 });

            var clone = (BacnetIpDriver)driver.Clone();

            // The clone holds exactly one point, and it is a separate instance from the original
            // driver's point.
            Assert.NotSame(driver.BacnetObjects[0], Assert.Single(clone.BacnetObjects));
        }
    }
}
