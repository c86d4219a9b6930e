using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using MelroLix;
using Xunit;

namespace Background.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// MainForm's start behind the licence (its Shown handler, which checks the licence first,
        /// is not run): DatabaseValidation on a server without the database, the database made by
        /// Helper.GenerateDatabase, DatabaseValidation again with no building yet, the three
        /// background jobs, their alarms in the log panel, and the EasyExit shutdown.
        /// </summary>
        [Fact]
        public void StartsTheThreeJobsBehindTheLicenceAndStopsThemOnClosing()
        {
            Bg.Start();
            SettingObject settings = Bg.SettingsManager.Settings;
            settings.Database = "BgStart" + Guid.NewGuid().ToString("N").Substring(0, 8);
            settings.EasyExit = true;
            var alarms = new List<AlarmOccurredEventArgs>();
            Bg.AlarmManager.AlarmOccurred += (s, e) => { lock (alarms) alarms.Add(e); };
            var form = new MainForm();
            IntPtr handle = form.Handle; // for the alarms it marshals to the log panel
            var started = new HashSet<string>();
            var stopped = new HashSet<string>();
            object valueManager = Bg.Get("ValueManager");
            Bg.SettingsManager.MonitoringStart += (s, e) => { lock (started) started.Add("settings"); };
            Bg.SettingsManager.MonitoringStopped += (s, e) => { lock (stopped) stopped.Add("settings"); };
            valueManager.GetType().GetEvent("MonitoringStart").AddEventHandler(valueManager, (EventHandler)((s, e) => { lock (started) started.Add("values"); }));
            valueManager.GetType().GetEvent("MonitoringStopped").AddEventHandler(valueManager, (EventHandler)((s, e) => { lock (stopped) stopped.Add("values"); }));
            MainForm.RecordManager.RecordingStart += (s, e) => { lock (started) started.Add("records"); };
            MainForm.RecordManager.RecordingStopped += (s, e) => { lock (stopped) stopped.Add("records"); };
            var management = Bg.Field<ToolStripMenuItem>(form, "ManagementMenu");

            Bg.AnsweringDialogs(() => Bg.Call(form, "DatabaseValidation"));

            Assert.Contains(alarms, a => a.Source == AlarmSource.DatabaseError);
            Assert.False(management.Enabled);
            Assert.Empty(started);

            Helper.GenerateDatabase();
            // The client's pool keeps a failed open's error for a few seconds; the program meets
            // the new database on its next start.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            // Exist, no building: the building dialog is cancelled, so only Management stays enabled.
            Bg.AnsweringDialogs(() => Bg.Call(form, "DatabaseValidation"), "BuildingEditForm");

            Assert.True(management.Enabled);
            Assert.True(Bg.WaitFor(() => { lock (started) return started.Count == 3; }));
            var log = Bg.Field<ListView>(form, "LogList");
            Assert.True(Bg.WaitFor(() => log.Items.Cast<ListViewItem>().Any(i => i.SubItems[2].Text == AlarmManager.SourceToString(AlarmSource.RecordingStart))));

            var watch = Stopwatch.StartNew();
            Bg.Call(form, "MainForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));

            Assert.True(Bg.WaitFor(() => Bg.Field<bool>(form, "_shutdownCompleted"), 20));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15));
            Assert.Equal(new[] { "records", "settings", "values" }, stopped.OrderBy(s => s));
            Assert.DoesNotContain(alarms, a => a.Source == AlarmSource.Application && a.AlarmLevel == AlarmLevel.Warning);
            form.Dispose();
        }

        /// <summary>
        /// Shown on a machine without a licence: registration is declined, the expiry notice is
        /// shown and the program closes, also when the start-up checks that follow still show
        /// their own message (here: no database).
        /// </summary>
        [Fact]
        public void UnlicensedStartShowsTheExpiryNoticeAndCloses()
        {
            Bg.Start();
            var checker = new LicenseChecker();
            Bg.Set("LicenseChecker", checker);
            Assert.False(checker.Validated);
            Bg.SettingsManager.Settings.Database = "BgNone" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Bg.SettingsManager.Settings.EasyExit = true;
            var form = new MainForm();

            Bg.AnsweringDialogs(() =>
            {
                form.Show();
                Bg.WaitFor(() => form.IsDisposed);
            });

            Assert.True(form.IsDisposed);
            Assert.Equal("사용 기간이 만료되었습니다.", Bg.Field<ToolStripLabel>(form, "ExpirationText").Text);
        }
    }
}
