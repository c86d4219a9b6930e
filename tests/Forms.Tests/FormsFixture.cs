/*
 * Gives Program the managers MainForm's start would, against the SQL Server stand-in with the
 * default settings, and one fresh database made by the program's own Helper.GenerateDatabase.
 * Screens are driven as a user would: a page is shown, a button clicked, each dialog that opens is
 * answered by the test (controls set, a button clicked) and message boxes are closed and counted.
 * Everything runs on a thread of its own with a deadline, so a screen that waits for an answer the
 * test did not give fails the test instead of hanging the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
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

        public static T Control<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>A building of the given name, saved.</summary>
        public static Building SeedBuilding(string name)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                var building = new Building
                {
                    BuildingName = name, Address = string.Empty, Floors = 1,
                    BuildingTypeId = db.BuildingType.First().BuildingTypeId, PowerRatePlanId = db.PowerRatePlan.First().PowerRatePlanId
                }.NewBuilding();
                db.Building.Add(building);
                db.SaveChanges();
                return building;
            }
        }

        /// <summary>
        /// Waits, off the screen's thread, until done holds; fails after 20 s.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
                Thread.Sleep(50);
            if (!done())
                throw new TimeoutException("Still not done after 20 s.");
        }

        /// <summary>
        /// Clicks the named button (or tool-strip button) of the form, as a user would.
        /// </summary>
        public static void Click(object form, string name)
        {
            var control = Control<object>(form, name);
            if (control is ToolStripItem item) item.PerformClick();
            else ((Button)control).PerformClick();
        }

        /// <summary>
        /// Answers a file dialog: Mono's open and save dialogs are managed forms, so the file name
        /// box is typed in and the Open or Save button clicked.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            var owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            ((ComboBox)field("fileNameComboBox")).Text = path;
            ((Button)field("openSaveButton")).PerformClick();
        }

        /// <summary>
        /// Runs the screen on a thread of its own: shows the page, then runs the action on it. Each
        /// dialog that opens gets the next answer; one left without an answer is cancelled. Message
        /// boxes are closed and their captions returned. Fails after 60 s.
        /// </summary>
        public static List<string> Run<TPage>(Func<TPage> page, Action<TPage> action, params Action<Form>[] answers) where TPage : Form
        {
            var boxes = new List<string>();
            OnThread(() =>
            {
                using (var form = page())
                {
                    form.Show();
                    for (int i = 0; i < 20; i++) Application.DoEvents();
                    boxes = Answering(() => action(form), answers);
                }
            });
            return boxes;
        }

        /// <summary>
        /// Runs the body on an STA thread of its own; an exception it or a screen's handler throws
        /// fails the test instead of opening the error dialog. Fails after 60 s.
        /// </summary>
        public static void OnThread(Action body)
        {
            Exception error = null;
            ThreadExceptionEventHandler thrown = (s, e) => error = error ?? e.Exception;
            var thread = new Thread(() =>
            {
                Application.ThreadException += thrown;
                try { body(); }
                catch (Exception e) { error = e; }
                finally { Application.ThreadException -= thrown; }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(60000))
                throw new TimeoutException("The screen is still waiting after 60 s.");
            if (error != null)
                throw new TargetInvocationException(error);
        }

        static List<string> Answering(Action action, Action<Form>[] answers)
        {
            var boxes = new List<string>();
            var busy = new HashSet<Form>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            Exception failed = null;
            int next = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (before.Contains(form) || !form.Visible || busy.Contains(form))
                            continue;
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            boxes.Add(form.Text);
                            form.Close();
                        }
                        else if (next < answers.Length)
                        {
                            // Answered from the form's own loop, so a message box it opens is closed by a later tick.
                            var answer = answers[next++];
                            busy.Add(form);
                            form.BeginInvoke(new Action(() => { try { answer(form); } catch (Exception x) { failed = x; } finally { busy.Remove(form); } }));
                        }
                        else
                        {
                            form.DialogResult = DialogResult.Cancel;
                            form.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            if (failed != null)
                throw new TargetInvocationException(failed);
            return boxes;
        }
    }
}
