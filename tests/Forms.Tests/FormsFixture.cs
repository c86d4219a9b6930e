/*
 * Gives Program the managers MainForm's start would, against the SQL Server stand-in with the
 * default settings, and one fresh database made by the program's own Helper.GenerateDatabase.
 * Message boxes the forms show are answered by closing them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelroLix;

namespace Forms.Tests
{
    public class FormsDatabase
    {
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");

        public FormsDatabase()
        {
            Program.GetProperty("SettingsManager").SetValue(null, new SettingManager());
            Program.GetProperty("AlarmManager").SetValue(null, new AlarmManager());
            System.Data.Entity.Database.SetInitializer<BemsEntities>(null);
            ((SettingManager)Program.GetProperty("SettingsManager").GetValue(null)).Settings.Database = "FormsTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Helper.GenerateDatabase();
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static T Control<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Runs the action while a timer closes every message box it opens; returns how many it closed.
        /// </summary>
        public static int AnsweringMessageBoxes(Action action)
        {
            int closed = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.GetType().Name.Contains("MessageBox")) { form.Close(); closed++; }
                };
                timer.Start();
                action();
            }
            return closed;
        }
    }
}
