/*
 * Gives Program the managers MainForm's start would, against the SQL Server stand-in with the
 * default settings, and one fresh database for the tests that need it. Message boxes that the
 * program's own code shows are answered by closing them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelroLix;

namespace App.Tests
{
    public static class App
    {
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");

        public static SettingManager SettingsManager
        {
            get { return (SettingManager)Program.GetProperty("SettingsManager").GetValue(null); }
        }

        /// <summary>
        /// Program.SettingsManager and Program.AlarmManager as Program.Main creates them.
        /// </summary>
        public static void Start()
        {
            Program.GetProperty("SettingsManager").SetValue(null, new SettingManager());
            Program.GetProperty("AlarmManager").SetValue(null, new AlarmManager());
            System.Data.Entity.Database.SetInitializer<BemsEntities>(null);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static string TempDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), "apptests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Runs the action while a timer closes every message box it opens.
        /// </summary>
        public static void AnsweringMessageBoxes(Action action)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.GetType().Name.Contains("MessageBox"))
                            form.Close();
                };
                timer.Start();
                action();
            }
        }
    }

    /// <summary>
    /// One database created by the program's own Helper.GenerateDatabase, shared by a class.
    /// </summary>
    public class AppDatabase
    {
        public readonly string Name = "AppTest" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public AppDatabase()
        {
            App.Start();
            App.SettingsManager.Settings.Database = Name;
            Helper.GenerateDatabase();
        }
    }
}
