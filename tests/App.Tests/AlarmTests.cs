/*
 * Checks alarm reporting from end to end. Each test reports a message made unique by a fresh GUID,
 * then looks for it in the EventLog table, through the system log view model, or in the day's
 * fallback log file. The AlarmManager is read from Program by reflection, so the tests use the
 * instance that App.Start stored when the AppDatabase fixture was built.
 */
using System;
using System.IO;
using System.Linq;
using MelroLix;
using MelroLix.ViewModels;
using Xunit;

namespace App.Tests
{
    public class AlarmTests : IClassFixture<AppDatabase>
    {
        readonly AppDatabase _db;

        public AlarmTests(AppDatabase db)
        {
            _db = db;
            // xUnit builds a new instance for each test, so this resets the shared static settings
            // to the fixture's database before every test, including after the fallback test has
            // pointed them at a database that does not exist.
            App.SettingsManager.Settings.Database = db.Name;
        }

        static AlarmManager Alarms
        {
            // The property is looked up again on each access, so it returns whatever App.Start
            // last put in Program.AlarmManager.
            get { return (AlarmManager)typeof(SettingManager).Assembly.GetType("MelroLix.Program").GetProperty("AlarmManager").GetValue(null); }
        }

        [Fact]
        public void ReportWritesAnEventLogRow()
        {
            // The GUID suffix lets Single find exactly this test's row in a database that the
            // whole class shares.
            string message = "alarm " + Guid.NewGuid().ToString("N");
            Alarms.Report(this, AlarmSource.SettingsSave, AlarmLevel.Warning, message);

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                EventLog row = context.EventLog.Single(e => e.Message == message);
                Assert.Equal((int)AlarmSource.SettingsSave, row.Source);
                Assert.Equal((int)AlarmLevel.Warning, row.EventLevel);
            }
        }

        [Fact]
        public void SystemLogWithoutSourceListsEverySource()
        {
            string message = "any source " + Guid.NewGuid().ToString("N");
            Alarms.Report(this, AlarmSource.DriverError, AlarmLevel.Error, message);

            // NotUse is passed as the source, so the search must not narrow by source; with all
            // three levels on and the unique message as keyword, exactly one row must come back,
            // still carrying DriverError.
            var logs = new SystemLogViewModel(new SystemLogSearchCondition
            {
                StartTime = DateTime.Now.AddHours(-1),
                EndTime = DateTime.Now.AddMinutes(1),
                FilterByError = true,
                FilterByWarning = true,
                FilterByinformation = true,
                AlarmSource = AlarmSource.NotUse,
                Keyword = message
            }).EventLogs;

            Assert.Equal((int)AlarmSource.DriverError, Assert.Single(logs).Source);
        }

        [Fact]
        public void ReportFallsBackToTheLogFileWhenTheDatabaseIsAway()
        {
            string message = "fallback " + Guid.NewGuid().ToString("N");
            // No fixture created a database with this random name, so Report cannot reach its
            // table and must write to the fallback file.
            App.SettingsManager.Settings.Database = "AppTestMissing" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Alarms.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, message);

            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", $"system-log-fallback-{DateTime.Now:yyyyMMdd}.log");
            // The file is under logs in the test binaries' folder and is named for the current day
            // as yyyyMMdd; Single fails if the message was written there twice or not at all.
            string line = File.ReadAllLines(file).Single(l => l.Contains(message));
            Assert.Contains("Log failed:", line);
        }
    }
}
