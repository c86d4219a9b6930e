/*
 * The program's database through its own code, against the SQL Server stand-in with the default
 * settings (127.0.0.1, its default login): validation states, creation, the EF model's reads and
 * writes through the view models, clearing records and the backup.
 */
using System;
using System.IO;
using System.Linq;
using MelroLix;
using MelroLix.ViewModels;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Database.Tests
{
    /// <summary>
    /// Gives Program the settings and alarm managers MainForm's start would, and creates one
    /// fresh database for the class.
    /// </summary>
    public class GeneratedDatabase
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID give each fixture its own database name, such as
        /// DbTest3f9a0c1b, so a run never reuses a database left by an earlier run.
        /// </summary>
        public readonly string Name = "DbTest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public GeneratedDatabase()
        {
            // Program's SettingsManager and AlarmManager are static properties, set by reflection
            // through the Program type found in BemsEntities' assembly. They must be set before
            // anything uses the Settings getter below, because that getter reads SettingsManager.
            var program = typeof(BemsEntities).Assembly.GetType("MelroLix.Program");
            program.GetProperty("SettingsManager").SetValue(null, new SettingManager());
            program.GetProperty("AlarmManager").SetValue(null, new AlarmManager());
            // As the program's App.config: the database comes from DatabaseQuery, not from EF.
            System.Data.Entity.Database.SetInitializer<BemsEntities>(null);
            // The database name and login go into the shared settings before GenerateDatabase
            // runs, because Helper.ConnectionString, used by every context in these tests, is
            // built from these settings.
            Settings.Database = Name;
            UseStandInLogin(Settings);
            Helper.GenerateDatabase();
        }

        /// <summary>
        /// The login the stand-in accepts: the first user:password of Logins in
        /// stubs/SqlServer/SqlServer.ini, found above the test's folder.
        /// </summary>
        public static void UseStandInLogin(SettingObject settings)
        {
            // Walks from the test assembly's folder up to the root and uses the first folder that
            // holds stubs/SqlServer/SqlServer.ini. If no folder has it, the settings are left
            // unchanged.
            for (var dir = new FileInfo(typeof(GeneratedDatabase).Assembly.Location).Directory; dir != null; dir = dir.Parent)
            {
                string ini = Path.Combine(dir.FullName, "stubs", "SqlServer", "SqlServer.ini");
                if (!File.Exists(ini)) continue;
                // Substring(7) drops the seven-character "Logins=" prefix, and only the first
                // comma-separated entry is kept; First throws if the file has no such line. For
                // example, Logins=user1:pass1,user2:pass2 gives user1:pass1.
                string login = File.ReadAllLines(ini).First(l => l.StartsWith("Logins=")).Substring(7).Split(',')[0];
                // Splits at the first colon: user1 becomes the user and pass1 the password, and
                // any later colons stay in the password. An entry with no colon makes Substring
                // throw.
                settings.UserId = login.Substring(0, login.IndexOf(':'));
                settings.Password = login.Substring(login.IndexOf(':') + 1);
                return;
            }
        }

        /// <summary>
        /// Looks the settings up through Program.SettingsManager on every call, so it works only
        /// after the fixture constructor has stored a SettingManager there.
        /// </summary>
        public static SettingObject Settings
        {
            get { return ((SettingManager)typeof(BemsEntities).Assembly.GetType("MelroLix.Program").GetProperty("SettingsManager").GetValue(null)).Settings; }
        }
    }

    /// <summary>
    /// All tests in the class share one GeneratedDatabase through xUnit's class fixture, so rows
    /// added by one test can be seen by later ones. For this reason the helpers give buildings and
    /// meters GUID-based names.
    /// </summary>
    public class DatabaseTests : IClassFixture<GeneratedDatabase>
    {
        readonly GeneratedDatabase _db;

        public DatabaseTests(GeneratedDatabase db)
        {
            _db = db;
            // xUnit creates a new instance for each test, so this puts back the database name and
            // login that the missing-database and wrong-password tests change and never restore.
            // The server address is not reset here, which is why the server test restores it
            // itself.
            GeneratedDatabase.Settings.Database = db.Name;
            GeneratedDatabase.UseStandInLogin(GeneratedDatabase.Settings);
        }

        [Fact]
        public void ValidationFindsTheGeneratedDatabase()
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                Assert.Equal(DatabaseState.Exist, context.Validation());
                // Single also asserts that the generated database has exactly one Version row.
                Assert.Equal("4.8.1", context.Version.Single().VersionName);
            }
        }

        [Fact]
        public void ValidationBringsAnOlderDatabaseToTheNewestVersion()
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // Rewrites the stored version directly in SQL, so Validation meets an older
                // database and has to bring it up to 4.8.1.
                context.Database.ExecuteSqlCommand("UPDATE [dbo].[Version] SET [VersionName] = N'4.7.0'");
                Assert.Equal(DatabaseState.Exist, context.Validation());
                // AsNoTracking fetches the row from the database instead of an instance the
                // context may already track, so the checked value is the upgraded one.
                Assert.Equal("4.8.1", context.Version.AsNoTracking().Single().VersionName);
            }
        }

        [Fact]
        public void ValidationAnswersNotExistForAMissingDatabase()
        {
            // A random name that was never created; the next test's constructor restores the
            // fixture's own name.
            GeneratedDatabase.Settings.Database = "DbTestMissing" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var context = new BemsEntities(Helper.ConnectionString))
                Assert.Equal(DatabaseState.NotExist, context.Validation());
        }

        [Fact]
        public void ValidationAnswersInvalidAccountForAWrongPassword()
        {
            // A random password cannot match the login, so validation must report the account as
            // invalid.
            GeneratedDatabase.Settings.Password = "wrong-" + Guid.NewGuid().ToString("N");
            using (var context = new BemsEntities(Helper.ConnectionString))
                Assert.Equal(DatabaseState.InvalidAccount, context.Validation());
        }

        [Fact]
        public void ValidationAnswersCloseForAServerThatDoesNotAnswer()
        {
            string server = GeneratedDatabase.Settings.DBServer;
            GeneratedDatabase.Settings.DBServer = "127.0.0.1,1"; // nothing listens on port 1
            try
            {
                using (var context = new BemsEntities(Helper.ConnectionString))
                    Assert.Equal(DatabaseState.Close, context.Validation());
            }
            finally { GeneratedDatabase.Settings.DBServer = server; }
        }

        [Fact]
        public void BuildingMeterAndRecordsAreSavedAndReadBack()
        {
            var building = AddBuilding();
            var meter = AddPowerMeter(building);
            // The query window runs from 10:15 to 11:15 and covers both records, which are 15
            // minutes apart. They come back in that order, 1500 then 2500 Wh, and the first is
            // stamped 10:15.
            var time = new DateTime(2024, 5, 1, 10, 15, 0);
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 1500, RecordTime = time, CreateTime = DateTime.Now });
                context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 2500, RecordTime = time.AddMinutes(15), CreateTime = DateTime.Now });
                context.SaveChanges();
            }

            // The meter must be listed by the view model under the building it was added to.
            Assert.Contains(new PowerMeterViewModel("").PowerMeters, m => m.PowerMeterId == meter.PowerMeterId && m.BuildingId == building.BuildingId);
            var records = Core.GetPowerRecords(building.BuildingId, time, time.AddHours(1));
            Assert.Equal(new[] { 1500.0, 2500.0 }, records.Select(r => r.WattHour));
            Assert.Equal(time, records[0].RecordTime);
        }

        [Fact]
        public void ClearRecordsEmptiesTheRecordTables()
        {
            var meter = AddPowerMeter(AddBuilding());
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 10, RecordTime = new DateTime(2024, 1, 1), CreateTime = DateTime.Now });
                context.SaveChanges();
                // Runs on the same context right after SaveChanges. Any() covers every record in
                // the shared database, while the meter's survival shows that only record rows are
                // removed.
                context.ClearRecords();
                Assert.False(context.PowerRecord.Any());
                Assert.True(context.PowerMeter.Any(m => m.PowerMeterId == meter.PowerMeterId));
            }
        }

        [Fact]
        public void BackupWritesTheBackupFile()
        {
            string file = Path.Combine(Path.GetTempPath(), _db.Name + ".bak");
            // File.Delete does nothing when the file is missing. Deleting first keeps a leftover
            // backup from passing the length check.
            File.Delete(file);
            Helper.BackupDatabase(file);
            Assert.True(new FileInfo(file).Length > 0);
            File.Delete(file);
        }

        [Fact]
        public void PowerCostCountsTheMonthOfAMeterFollowedByOneWithoutReadings()
        {
            var building = AddBuilding();
            var month = new DateTime(2024, 6, 1);
            // The read meter's readings of 1,000 and 3,000 Wh differ by 2,000 Wh, which is the
            // expected 2.0. The unread meter created after it must add nothing and must not break
            // the total.
            AddReadAndUnreadMeters(building, month, false);

            Assert.Equal(2.0, new PowerCost(building.BuildingId, month, month.AddMonths(1)).TotalConsumption);
        }

        [Fact]
        public void GeothermalConsumptionCountsAMeterFollowedByOneWithoutReadings()
        {
            var building = AddBuilding();
            var month = new DateTime(2024, 6, 1);
            // The same two meters, flagged ForGeothermal this time, so the geothermal total counts
            // them.
            AddReadAndUnreadMeters(building, month, true);

            Assert.Equal(2.0, Core.GeothermalTotalConsumption(building.BuildingId, month, month.AddMonths(1)));
        }

        [Fact]
        public void WaterMetersOfAGroupLeaveOutItsSolarUnit()
        {
            var building = AddBuilding();
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // The solar unit joins the group through MeterGroupMap with its SolarId as
                // MeterId. GetWaterMetersFromMeterGroup must not return it, so the group yields no
                // water meter.
                var solar = context.Solar.Add(new Solar { BuildingId = building.BuildingId, SolarName = "Roof", SolarTypeId = 1 }.NewSolar());
                var group = context.MeterGroup.Add(new MeterGroup { BuildingId = building.BuildingId, MeterGroupName = "Plant" }.NewMeterGroup());
                context.MeterGroupMap.Add(new MeterGroupMap { MeterGroupId = group.MeterGroupId, MeterId = solar.SolarId, CreateTime = DateTime.Now });
                context.SaveChanges();

                Assert.Empty(Core.GetWaterMetersFromMeterGroup(group.MeterGroupId));
            }
        }

        /// <summary>
        /// Two top-level power meters, the older one read 1,000 then 3,000 Wh in the month (2 kWh),
        /// the newer one never read.
        /// </summary>
        static void AddReadAndUnreadMeters(Building building, DateTime month, bool forGeothermal)
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                for (int i = 0; i < 2; i++)
                {
                    var meter = new PowerMeter
                    {
                        BuildingId = building.BuildingId, PowerMeterName = "M" + Guid.NewGuid().ToString("N"), EnergyPurposeId = 16, CalibrationCycle = string.Empty,
                        HighCurrent = 1, LowCurrent = 1, HighVoltage = 1, LowVoltage = 1, ForGeothermal = forGeothermal,
                    }.NewPowerMeter();
                    // Creation times one minute apart make the read meter (i = 0) the older one,
                    // so the unread meter follows it.
                    meter.CreateTime = month.AddMinutes(i);
                    context.PowerMeter.Add(meter);
                    if (i == 0)
                    {
                        // Readings fall on the 3rd and the 10th, inside the month the callers
                        // query. They use the meter's PowerMeterId before SaveChanges stores
                        // either row.
                        context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 1000, RecordTime = month.AddDays(2), CreateTime = DateTime.Now });
                        context.PowerRecord.Add(new PowerRecord { PowerMeterId = meter.PowerMeterId, WattHour = 3000, RecordTime = month.AddDays(9), CreateTime = DateTime.Now });
                    }
                }
                context.SaveChanges();
            }
        }

        static Building AddBuilding()
        {
            var building = new Building
            {
                BuildingTypeId = 1, BuildingName = "B" + Guid.NewGuid().ToString("N"), Floors = 3, Address = "-",
                TotalFloorArea = 1200.5, People = 40, ElectricityBillDate = 15, PowerRatePlanId = 1, ContractPower = 300,
            };
            // Adds through the view model, then reloads by the GUID-based name so the returned
            // Building carries the id the database assigned. Single also confirms that exactly one
            // row matched.
            Assert.Equal(ActionState.Success, new BuildingViewModel().Add(building).State);
            return new BuildingViewModel(building.BuildingName).Buildings.Single();
        }

        static PowerMeter AddPowerMeter(Building building)
        {
            var meter = new PowerMeter
            {
                BuildingId = building.BuildingId, PowerMeterName = "M" + Guid.NewGuid().ToString("N"), EnergyPurposeId = 16,
                HighCurrent = 200, LowCurrent = 5, HighVoltage = 1, LowVoltage = 1, ManagementLevel = 3,
            };
            // Same pattern as AddBuilding: add under the given building, assert Success, then
            // reload by the unique name to get the stored id.
            Assert.Equal(ActionState.Success, new PowerMeterViewModel().Add(meter).State);
            return new PowerMeterViewModel(meter.PowerMeterName).PowerMeters.Single();
        }
    }
}
