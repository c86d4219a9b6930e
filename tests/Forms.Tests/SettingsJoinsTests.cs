/*
 * Settings and help as a user reaches them: saving with the default PIN, data links
 * opened and closed unchanged, app customization, the BACnet point picker, the SQL Server reader's
 * query editor, the adapters behind the licence and the manual beside the program.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BacnetDeviceStub;
using MelroLix;
using Renmevik.Drivers.Bacnet;
using Renmevik.Drivers.SqlServer;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// Each test starts from default settings that keep only the fixture's database name. It also
    /// gets a new LicenseChecker on Program and a current directory of its own, which Dispose sets
    /// back.
    /// </summary>
    public class SettingsJoinsTests : IClassFixture<FormsDatabase>, IDisposable
    {
        /// <summary>
        /// Program is found by its name through reflection, and its static SettingsManager and
        /// LicenseChecker properties are read and set the same way.
        /// </summary>
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
        /// <summary>
        /// The static property is read again on each use, so a manager that another test put in its
        /// place is the one seen here.
        /// </summary>
        static SettingManager Manager => (SettingManager)Program.GetProperty("SettingsManager").GetValue(null);
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);
        /// <summary>
        /// This is captured before the constructor changes the current directory, so Dispose can go
        /// back to it and the app customization test can build a path from it.
        /// </summary>
        readonly string _Directory = Environment.CurrentDirectory;

        /// <summary>Default settings on the fixture's database; settings.bin goes to a folder of the test's own.</summary>
        public SettingsJoinsTests()
        {
            // Only the Database name is carried over. The PIN, terminals and data connections that
            // an earlier test left go back to their defaults.
            Manager.Settings = new SettingObject { Database = Manager.Settings.Database };
            Program.GetProperty("LicenseChecker").SetValue(null, new LicenseChecker());
            // The Guid-named folder starts with no settings.bin in it, so a later LoadSettings in
            // the same test reads only what that test saved.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "settingsjoins-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _Directory;
        }

        [Fact]
        public void DefaultSettingsSave()
        {
            bool saved = false;
            Manager.Saved += (s, e) => saved = true;
            // The asserts read what Run returns as the texts of the message boxes the form showed.
            var boxes = FormsDatabase.Run(() => new SettingsForm(), page =>
            {
                FormsDatabase.Click(page, "SaveChanges");
                // Waits for settings.bin, not for the save's end: Mono's WinForms context resumes
                // awaits on the first UI thread, which an earlier test's screen may have ended.
                while (Get<bool>(page, "_IsSavingSettings") && !saved) { Application.DoEvents(); Thread.Sleep(10); }
            });

            // The PIN box shows the default PIN, which the save takes.
            Assert.DoesNotContain("PIN 코드", boxes);
            // The Saved handler ran, so the save really finished and did not just stop being
            // flagged.
            Assert.True(saved);
            // A separate manager loads from the test's folder, so the PIN comes from the file the
            // save wrote and not from memory.
            var loaded = new SettingManager();
            loaded.LoadSettings();
            Assert.Equal(123456, loaded.Settings.PinNumber);
        }

        [Fact]
        public void DataLinksClosedUnchangedLeaveNothingToSave()
        {
            // With one connection in the list, the data-link editor opens with a link to show. The
            // random owner Guids tie it to no existing meter or driver.
            Manager.Settings.DataConnections.Add(new DataConnection
            {
                Input = new MeterNodePoint { Owner = Guid.NewGuid(), ValueType = PresentValueType.WattHour },
                Output = new DriverNodePoint { Owner = Guid.NewGuid(), PointIndex = 0 }
            });

            // The data-link editor is closed without a change, then Settings is closed.
            var boxes = FormsDatabase.Run(() => new SettingsForm(), page =>
            {
                // The editor opened by this click is left unchanged. Closing the page afterwards
                // is where a question about unsaved changes would appear.
                FormsDatabase.Click(page, "ViewDataLinks");
                page.Close();
            });

            // No box at all means that closing after the untouched editor asked nothing and
            // reported nothing.
            Assert.Empty(boxes);
        }

        [Fact]
        public void AppCustomizationKeepsTheOtherSettings()
        {
            // Properties.Settings.Default is cast to ApplicationSettingsBase so its values can be
            // read by name through the indexer.
            var settings = (ApplicationSettingsBase)typeof(SettingManager).Assembly.GetType("MelroLix.Properties.Settings").GetProperty("Default").GetValue(null);
            string icon = Path.Combine(_Directory, "app.ico");
            // Deleting user.config and reloading makes every setting start from the defaults built
            // into the program. The expected AppVersion and BaseYear therefore cannot come from an
            // earlier run.
            ClearUserSettings();
            settings.Reload();
            try
            {
                // The page action opens the customization dialog, and the dialog action fills in
                // only the name and the icon before OK.
                FormsDatabase.Run(() => new SettingsForm(), page => FormsDatabase.Click(page, "AppCustomization"), dialog =>
                {
                    Get<TextBox>(dialog, "AppName").Text = "North hall EMS";
                    Get<TextBox>(dialog, "AppIcon").Text = icon;
                    FormsDatabase.Click(dialog, "OK");
                });

                // Reloading re-reads the saved user.config, so the asserts check what was stored
                // and not the values held in memory.
                settings.Reload();
                // AppName and AppIcon must hold the new text, while AppVersion and BaseYear must
                // keep the values they had before the dialog.
                Assert.Equal(new object[] { "North hall EMS", icon, "3.8.0.6", 2025 },
                             new[] { settings["AppName"], settings["AppIcon"], settings["AppVersion"], settings["BaseYear"] });
            }
            finally
            {
                // The finally block clears the file again, so the customized name does not carry
                // over into later tests or later runs.
                ClearUserSettings();
                settings.Reload();
            }
        }

        /// <summary>Removes the user settings file that the test host's settings are saved to.</summary>
        static void ClearUserSettings()
        {
            // Only user.config files whose path contains the test host's file name are deleted.
            // Other programs' files under the same folder stay.
            string host = Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location);
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // With no LocalApplicationData folder there is nothing to delete, and
            // Directory.GetFiles would throw on the missing path.
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories))
                if (file.Contains(host)) File.Delete(file);
        }

        [Fact]
        public void BacnetPickerLetsGoOfTheDriverWhenItCloses()
        {
            // Binding to port 0 makes the system pick a free UDP port. The probe is disposed at
            // once so the device and the driver can use that port.
            int port;
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            var deviceIp = IPAddress.Parse("127.0.0.2");
            // The stub device answers on the shared port with a single analog input object parsed
            // from the string.
            using (var device = new DeviceServer(deviceIp, port, DeviceServer.LoopbackBroadcast(deviceIp), 1001, "AHU-1", new[] { DeviceObject.Parse("AI:0:Supply Temp:21.5") }))
            {
                device.Start();
                var driver = new BacnetIpDriver { Name = "AHU", Enabled = true, IpAddress = "127.0.0.1", PortNumber = port };
                // Adding the driver to Terminals is what makes StartMonitoring scan it later.
                Manager.Settings.Terminals.Add(driver);
                // The picker is opened from the driver dialog and closed with OK. It should let go
                // of the driver's socket at that point.
                FormsDatabase.Run(() => new BacnetIpDriverEditForm(driver, true), page => FormsDatabase.Click(page, "EditPoints"),
                    picker => FormsDatabase.Click(picker, "OK"));

                // Monitoring restarts after the save and scans with the same driver; the I-Am reply
                // reaches the driver's listeners once the closed picker has let go.
                var answered = new ManualResetEventSlim();
                // The handler is attached before monitoring starts, so an early I-Am reply cannot
                // be missed.
                driver.IamResponded += (s, e) => answered.Set();
                try
                {
                    Manager.StartMonitoring();
                    // The test waits at most five seconds. Without a reply the Wait returns false
                    // and the test fails.
                    Assert.True(answered.Wait(5000));
                }
                finally { Manager.StopMonitoring(); }
            }
        }

        [Fact]
        public void SqlEditorShowsTheErrorOfAFailingQuery()
        {
            // The reader points at the fixture's database on the local server, so the failing
            // query reaches a real SQL Server.
            var reader = new SqlServerReader { DataSource = "127.0.0.1", InitialCatalog = Manager.Settings.Database, UserId = "sa", Password = "MelroLix123" };
            string reported = null;
            // The reader's own error event supplies the message the editor is expected to show.
            reader.ErrorOccurred += (s, e) => reported = e.Message;
            string shown = null;
            bool visible = false;

            FormsDatabase.Run(() => new SqlEditorForm(reader), page =>
            {
                // Querying a table that does not exist makes the server raise an error.
                Get<RichTextBox>(page, "Editor").Text = "SELECT Nope FROM NoSuchTable";
                FormsDatabase.Click(page, "Run");
                shown = Get<RichTextBox>(page, "ResultMessage").Text;
                // The message tab counts as visible here only if the editor switched to it after
                // the error.
                visible = Get<TabPage>(page, "MessagePage").Visible;
            });

            Assert.NotNull(reported);
            // xUnit's StartsWith takes the expected start first, so the shown text must begin with
            // the reported error and may carry more after it.
            Assert.StartsWith(reported, shown);
            Assert.True(visible);
        }

        [Fact]
        public void SqlEditorShowsTheRowsOfEachQuery()
        {
            // A table of four rows is created in the fixture's database so the editor has known
            // data to query.
            using (var db = new BemsEntities(Helper.ConnectionString))
                db.Database.ExecuteSqlCommand("CREATE TABLE R22Points (PointName nvarchar(50), PointValue float)\n" +
                    "INSERT INTO R22Points VALUES (N'Boiler-Temp', 61.5), (N'Chiller-kW', 132.25), (N'Pump-Run', 1), (N'Fan-Hz', 45)");
            var reader = new SqlServerReader { DataSource = "127.0.0.1", InitialCatalog = Manager.Settings.Database, UserId = "sa", Password = "MelroLix123" };
            string[] shown = null;

            FormsDatabase.Run(() => new SqlEditorForm(reader), page =>
            {
                // The first query returns only the two rows above 50 (Boiler-Temp at 61.5 and
                // Chiller-kW at 132.25). The second returns all four rows, so the grid must drop
                // the earlier result rather than add to it.
                foreach (var query in new[] { "WHERE PointValue > 50 ", "" })
                {
                    Get<RichTextBox>(page, "Editor").Text = "SELECT PointName, PointValue FROM R22Points " + query + "ORDER BY PointName";
                    FormsDatabase.Click(page, "Run");
                }
                // Each grid row is bound to a DataPoint, which is where the point name is read
                // from.
                shown = Get<DataGridView>(page, "QueryResultView").Rows.Cast<DataGridViewRow>().Select(r => ((DataPoint)r.DataBoundItem).PointName).ToArray();
            });

            // These are the four names sorted by PointName, as the ORDER BY asks.
            Assert.Equal(new[] { "Boiler-Temp", "Chiller-kW", "Fan-Hz", "Pump-Run" }, shown);
        }

        [Fact]
        public void LicenceInfoShowsThisMachinesAdapters()
        {
            string shown = null;
            // The MacAddresses button opens a dialog whose Prompter box lists the adapters. OK
            // then closes that dialog.
            FormsDatabase.Run(() => new LicenseInfoForm(), page => FormsDatabase.Click(page, "MacAddresses"), dialog =>
            {
                shown = Get<RichTextBox>(dialog, "Prompter").Text;
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.NotNull(shown);
            // Only Ethernet adapters are checked. On a machine with none, the test reduces to the
            // NotNull check.
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                Assert.Contains(nic.Name, shown);
        }

        [Fact]
        public void ManualShipsBesideTheProgram()
        {
            // The manual is looked for in the folder of the assembly that holds SettingManager.
            string manual = Path.Combine(Path.GetDirectoryName(typeof(SettingManager).Assembly.Location), "manual.pdf");

            // The whole file is read as text, and only its first characters are compared with the
            // PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(manual));
        }
    }
}
