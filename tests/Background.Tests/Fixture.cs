/*
 * Gives Program the managers Program.Main creates, against the SQL Server stand-in with the default
 * settings, and one database made by the program's own Helper.GenerateDatabase for the tests that
 * share it. Also: waiting with the message loop pumped, answering the program's dialogs, and the
 * process clock moved onto a quarter-hour for RecordManager, whose loop reads DateTime.Now.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelroLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Background.Tests
{
    public static class Bg
    {
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");

        public static SettingManager SettingsManager => (SettingManager)Get("SettingsManager");
        public static AlarmManager AlarmManager => (AlarmManager)Get("AlarmManager");

        /// <summary>A Program property by name (ValueManager's class is internal).</summary>
        public static object Get(string name) => Program.GetProperty(name).GetValue(null);
        public static void Set(string name, object value) => Program.GetProperty(name).SetValue(null, value);

        /// <summary>The managers as Program.Main creates them (settings not loaded from a file: the defaults).</summary>
        public static void Start()
        {
            Set("SettingsManager", new SettingManager());
            Set("AlarmManager", new AlarmManager());
            Set("ValueManager", Activator.CreateInstance(Program.GetProperty("ValueManager").PropertyType, true));
            System.Data.Entity.Database.SetInitializer<BemsEntities>(null);
            // MainForm loads app.ico from the working directory, as the program runs beside it.
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(Bg).Assembly.Location);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Pumps the message loop until done holds or seconds pass; returns done().</summary>
        public static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Runs the action while a timer cancels every dialog it opens (message boxes and the
        /// named forms).
        /// </summary>
        public static void AnsweringDialogs(Action action, params string[] forms)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.Modal && (form.GetType().Name.Contains("MessageBox") || forms.Contains(form.GetType().Name)))
                            form.Close();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Moves DateTime.Now (the local zone's offset) so that the current minute, or the next one
        /// when less than 30 s of it are left, reads as the nearest quarter-hour; returns that
        /// quarter-hour. Restore with TimeZoneInfo.ClearCachedData().
        /// </summary>
        public static DateTime SetClockToQuarterHour()
        {
            DateTime utc = DateTime.UtcNow;
            DateTime minute = new DateTime(utc.Year, utc.Month, utc.Day, utc.Hour, utc.Minute, 0).AddMinutes(utc.Second < 30 ? 0 : 1);
            DateTime quarter = minute.AddMinutes(7).AddMinutes(-((minute.Minute + 7) % 15));
            var zone = TimeZoneInfo.CreateCustomTimeZone("Background.Tests", quarter - minute, "Background.Tests", "Background.Tests");
            var cachedData = typeof(TimeZoneInfo).GetField("s_cachedData", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            cachedData.GetType().GetField("_localTimeZone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cachedData, zone);
            return DateTime.SpecifyKind(quarter, DateTimeKind.Unspecified);
        }
    }

    /// <summary>One database created by Helper.GenerateDatabase, shared by the tests of a class.</summary>
    public class BackgroundDatabase
    {
        public readonly string Name = "BgTest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public BackgroundDatabase()
        {
            Bg.Start();
            Bg.SettingsManager.Settings.Database = Name;
            Helper.GenerateDatabase();
        }
    }
}
