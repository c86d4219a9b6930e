/*
 * Tests the settings page driven on a thread of its own by a local Run. A timer in Run clicks the
 * first button of every message box and keeps its text, hands each other dialog the next answer in
 * order, and closes any dialog left without one. Each test picks a tab through the sidebar, clicks
 * or types, and often saves through SaveAndWait. It then checks the collected texts, a
 * SettingManager reloaded from settings.bin, the shared settings, or the database. The constructor
 * gives every test a new LicenseChecker, PIN 123456 on the shared settings and a fresh current
 * directory, and Dispose restores the directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelroLix;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// The settings page as MainForm opens it after the PIN, on the FormsDatabase database, with the
    /// licence checked as Program.Main does (none here), a six-digit PIN set and settings.bin written
    /// to a folder of the test's own.
    /// </summary>
    public class SettingsPageTests : IClassFixture<FormsDatabase>, IDisposable
    {
        static readonly Type Program = typeof(SettingManager).Assembly.GetType("MelroLix.Program");
        /// <summary>
        /// This is read before the constructor changes the current directory, so Dispose can
        /// restore it.
        /// </summary>
        readonly string _previous = Environment.CurrentDirectory;

        /// <summary>
        /// The manager is fetched on every use, so the manager swapped in by the driver test is the
        /// one seen afterwards.
        /// </summary>
        static SettingObject Settings => ((SettingManager)Program.GetProperty("SettingsManager").GetValue(null)).Settings;
        static T Get<T>(object form, string name) => FormsDatabase.Control<T>(form, name);

        public SettingsPageTests()
        {
            Program.GetProperty("LicenseChecker").SetValue(null, new LicenseChecker());
            // Only the PIN is reset here, and the rest of the shared settings are kept. This gives
            // every test a known six-digit PIN.
            Settings.PinNumber = 123456;
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "settingspage-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        public void Dispose() => Environment.CurrentDirectory = _previous;

        /// <summary>
        /// Runs the page the way FormsDatabase.Run does (a thread of its own, 60 s deadline), but
        /// reads the message boxes instead of closing them: the page tells the connection test's
        /// outcome only in a box's text, and asks Yes/No before it re-initialises. Each box's text
        /// is returned and its first button (OK or Yes) clicked; each other dialog gets the next answer.
        /// </summary>
        static List<string> Run(Action<SettingsForm> action, params Action<Form>[] answers)
        {
            // The timer on the page's thread fills this list, and it is read only after OnThread
            // has returned.
            var texts = new List<string>();
            FormsDatabase.OnThread(() =>
            {
                try
                {
                    // A WinForms timer ticks only while that thread pumps messages, through
                    // DoEvents or a modal dialog's own loop. That is why a modal box opened by the
                    // action still gets answered.
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    using (var page = new SettingsForm())
                    {
                        // Turning auto-install off stops WinForms from putting its own context
                        // back when controls are created, so the PageContext set next stays in
                        // place.
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        SynchronizationContext.SetSynchronizationContext(new PageContext(page));
                        // A form still open on the next tick is skipped, so no box is clicked
                        // twice and no dialog takes a second answer.
                        var answered = new HashSet<Form>();
                        int next = 0;
                        timer.Tick += (s, e) =>
                        {
                            // The list is copied with ToArray because clicking or closing a form
                            // changes Application.OpenForms while the loop runs.
                            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToArray())
                            {
                                // The message box is recognised by its type name and read through
                                // private fields.
                                if (form.GetType().Name == "MessageBoxForm")
                                {
                                    // A null first button means the box is not built yet. The
                                    // continue skips adding it to the answered set, so the next
                                    // tick tries again.
                                    var button = Field<Button[]>(form, "buttons")[0];
                                    if (button == null) continue;
                                    texts.Add(Field<string>(form, "msgbox_text"));
                                    button.PerformClick();
                                }
                                else if (next < answers.Length)
                                {
                                    // Answers are taken in the order the dialogs appear.
                                    // BeginInvoke runs each one after the tick returns, inside the
                                    // dialog's own message loop.
                                    var answer = answers[next++];
                                    form.BeginInvoke(new Action(() => answer(form)));
                                }
                                else form.Close();
                                answered.Add(form);
                            }
                        };
                        page.Show();
                        // Pumping twenty times lets the page finish loading before the timer
                        // starts and the action runs.
                        for (int i = 0; i < 20; i++) Application.DoEvents();
                        timer.Start();
                        action(page);
                    }
                }
                finally
                {
                    // The setting is restored in finally, so a failing action does not leave
                    // auto-install off for later tests.
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            });
            return texts;
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts every continuation to one control made on
        /// the first UI thread of the process; the page's awaits (the save) continue on the page's
        /// own thread through this one instead (Run turns the auto-install off meanwhile).
        /// </summary>
        class PageContext : SynchronizationContext
        {
            readonly Control _page;
            public PageContext(Control page) { _page = page; }
            /// <summary>
            /// Post queues the callback on the page's thread through BeginInvoke, which needs the
            /// page's handle to exist. Send blocks through Invoke.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _page.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => _page.Invoke(d, state);
            /// <summary>
            /// Returning the same instance keeps every copy of the context posting to the page.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>
        /// Reads a private instance field. An unknown name makes GetField return null, and the
        /// GetValue call then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Picks the page's sidebar entry, which shows the tab of that name (or title).</summary>
        static void Open(SettingsForm page, string tab)
        {
            var tabs = Get<TabControl>(page, "SettingsTab").TabPages.Cast<TabPage>().ToList();
            // A tab matches by its Name or by its visible Text. If none matches, FindIndex gives
            // -1, which clears the sidebar selection.
            Get<ListBox>(page, "Sidebar").SelectedIndex = tabs.FindIndex(t => t.Name == tab || t.Text == tab);
        }

        /// <summary>Clicks Save and pumps the page until the save (or its refusal) is over.</summary>
        static void SaveAndWait(SettingsForm page)
        {
            FormsDatabase.Click(page, "SaveChanges");
            // The loop waits at most 1000 rounds of 20 ms plus pumping, about 20 s. It stops early
            // as soon as the saving flag is false.
            for (int i = 0; i < 1000 && Field<bool>(page, "_IsSavingSettings"); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Types the six digits into the PIN dialog's boxes, one digit a box.</summary>
        static void EnterPin(Form pin, string digits)
        {
            // The digits string needs at least six characters, or digits[i] throws
            // IndexOutOfRangeException.
            var boxes = new[] { "PinOne", "PinTwo", "PinThree", "PinFour", "PinFive", "PinSix" };
            for (int i = 0; i < boxes.Length; i++)
                Get<TextBox>(pin, boxes[i]).Text = digits[i].ToString();
        }

        [Fact]
        public void ConnectionTestTellsAGoodPasswordFromAWrongOne()
        {
            // The first click tests the settings as they are. The second comes after the password
            // is changed to a wrong one, so the two boxes should differ.
            var texts = Run(page =>
            {
                Open(page, "tabPage2");
                FormsDatabase.Click(page, "ConnectionTest");
                Get<TextBox>(page, "Password").Text = "wrong";
                FormsDatabase.Click(page, "ConnectionTest");
            });

            Assert.Equal(2, texts.Count);
            Assert.Equal("정상적으로 연결됩니다.", texts[0]);
            Assert.StartsWith("Login failed for user 'sa'.", texts[1]);
        }

        [Fact]
        public void AddedDriverIsSavedAndShownAgainAfterTheSettingsAreLoaded()
        {
            Run(page =>
            {
                Open(page, "tabPage3");
                // The menu opens the driver dialog, which the second lambda fills in and confirms
                // before the save.
                Get<ToolStripMenuItem>(page, "AddGipam3000Menu").PerformClick();
                SaveAndWait(page);
            }, dialog =>
            {
                Get<TextBox>(dialog, "DriverName").Text = "Main panel";
                // Enabled is turned off so that the reload can prove a non-default value survived.
                Get<CheckBox>(dialog, "DriverEnabled").Checked = false;
                Get<TextBox>(dialog, "IpAddress").Text = "127.0.0.1";
                Get<NumericUpDown>(dialog, "PortNumber").Value = 5020;
                FormsDatabase.Click(dialog, "OK");
            });

            // The program's start: a new manager loads settings.bin.
            var manager = new SettingManager();
            manager.LoadSettings();
            Program.GetProperty("SettingsManager").SetValue(null, manager);
            Renmevik.Drivers.ModbusTcpDriver shown = null;
            // The driver is found under the tree's first root node by the name typed into the
            // dialog.
            Run(page => shown = (Renmevik.Drivers.ModbusTcpDriver)Get<DriverTreeView>(page, "DriverTree").Nodes[0].Nodes.Cast<DriverTreeNode>().Single(n => n.Name == "Main panel").Driver);

            // The stored driver comes back as Gipam3000, a ModbusTcpDriver subclass, so its
            // concrete type survives the round trip.
            Assert.IsType<Renmevik.Drivers.LSElectric.Gipam3000>(shown);
            Assert.Equal("127.0.0.1", shown.IpAddress);
            Assert.Equal(5020, shown.PortNumber);
            Assert.False(shown.Enabled);
        }

        [Fact]
        public void DmvcMenuAddsADmvcDriver()
        {
            object added = null;
            Run(page =>
            {
                Open(page, "tabPage3");
                Get<ToolStripMenuItem>(page, "AddDmvcMenu").PerformClick();
                // The tree is read while the page is still open and nothing has been saved.
                added = Get<DriverTreeView>(page, "DriverTree").Nodes[0].Nodes.Cast<DriverTreeNode>().Single(n => n.Name == "Gas corrector").Driver;
            }, dialog =>
            {
                Get<TextBox>(dialog, "DriverName").Text = "Gas corrector";
                FormsDatabase.Click(dialog, "OK");
            });

            Assert.IsType<Renmevik.Drivers.VeldaVio.dmvc100>(added);
        }

        [Fact]
        public void DatabaseBrowserListsTheBuildingTable()
        {
            FormsDatabase.SeedBuilding("Browser hall");
            string root = null, count = null;
            string[] names = null;

            Run(page =>
            {
                Open(page, "tabPage2");
                FormsDatabase.Click(page, "ShowDatasources");
            }, dialog =>
            {
                var tree = Get<TreeView>(dialog, "DataSourceTree");
                root = tree.Nodes[0].Text;
                // The node keyed BuildingNode sits two levels under the root, and selecting it
                // fills the grid.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes["BuildingNode"];
                names = Get<DataGridView>(dialog, "DataSourceView").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["BuildingName"].Value).ToArray();
                count = Get<ToolStripStatusLabel>(dialog, "ResultText").Text;
                // Closing the browser ends its dialog, so the page action can return.
                dialog.Close();
            });

            // The tree's root node is titled with the current database's name.
            Assert.Equal(Settings.Database, root);
            Assert.Equal(new[] { "Browser hall" }, names);
            Assert.Equal("1개 행", count);
        }

        [Fact]
        public void ReinitialisingEmptiesTheDatabase()
        {
            // A seeded building makes the empty Building table prove the wipe.
            FormsDatabase.SeedBuilding("Old hall");

            var texts = Run(page =>
            {
                Open(page, "tabPage8");
                // The click first raises a Yes/No box, which Run answers with its first button.
                // Next comes the PIN dialog, which EnterPin fills.
                FormsDatabase.Click(page, "InitializeDatabase");
            }, pin => EnterPin(pin, "123456"));

            // The connections the pool held to the dropped database fail once, as on a server; the
            // program closes here and starts anew.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            Assert.Equal(2, texts.Count); // the question answered Yes, then the notice that the program closes
            Assert.Equal("데이터베이스가 초기화 됐습니다.\r\n프로그램을 재실행 해야 합니다. 프로그램이 종료됩니다.", texts[1]);
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                Assert.Empty(db.Building);
                // After re-initialising, the Version table holds exactly one row.
                Assert.Equal(1, db.Version.Count());
            }
        }

        [Fact]
        public void FactoryResetEmptiesTheDatabaseAndReachesTheSettingsFile()
        {
            FormsDatabase.SeedBuilding("Reset hall");
            // The PIN is changed and saved before the reset, so a default PIN afterwards shows the
            // reset rewrote settings.bin.
            var manager = (SettingManager)Program.GetProperty("SettingsManager").GetValue(null);
            string database = Settings.Database;
            Settings.PinNumber = 654321;
            manager.SaveSettings();

            var texts = Run(page =>
            {
                Open(page, "tabPage8");
                FormsDatabase.Click(page, "FactoryReset");
            }, pin => EnterPin(pin, "654321"));

            // The next start reads settings.bin: the default settings, not the old PIN.
            var next = new SettingManager();
            next.LoadSettings();
            // The shared settings get back the database name captured before the reset, so later
            // tests on this fixture reach their database.
            Settings.Database = database;
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            Assert.Equal(2, texts.Count);
            // The reloaded file holds the default PIN and the default database name.
            Assert.Equal(new object[] { 123456, "Zenersys" }, new object[] { next.Settings.PinNumber, next.Settings.Database });
            using (var db = new BemsEntities(Helper.ConnectionString))
                Assert.Empty(db.Building);
        }

        [Fact]
        public void ControlSystemLinkWithoutHttpIsRefused()
        {
            var texts = Run(page =>
            {
                Open(page, "제어 시스템 연동");
                // These arrays of private text boxes hold one pair per link. Index 1 is the second
                // link, the one with the ftp URL.
                var names = Field<TextBox[]>(page, "_ControlSystemLinkNames");
                var urls = Field<TextBox[]>(page, "_ControlSystemLinkUrls");
                names[0].Text = "Central";
                urls[0].Text = "http://127.0.0.1/ok";
                names[1].Text = "Plant";
                urls[1].Text = "ftp://127.0.0.1/plant";
                SaveAndWait(page);
            });

            // Only this message appears, with no confirmation box, so one bad URL refuses the
            // whole save.
            Assert.Equal(new[] { "2번 제어 시스템: http:// 또는 https://로 시작하는 올바른 웹 URL을 입력해 주세요." }, texts);
            // The valid first URL was not stored either.
            Assert.DoesNotContain("http://127.0.0.1/ok", Settings.ControlSystemLinkUrls);
        }

        [Fact]
        public void PinChangeRefusesFourDigitsAndSavesSix()
        {
            var texts = Run(page =>
            {
                Open(page, "tabPage6");
                // The four-digit PIN is refused first, and the six-digit one is saved by the
                // second attempt.
                Get<TextBox>(page, "PinNumber").Text = "2468";
                SaveAndWait(page);
                Get<TextBox>(page, "PinNumber").Text = "246810";
                SaveAndWait(page);
            });

            var next = new SettingManager();
            next.LoadSettings();
            Assert.Equal("PIN 코드 자릿수가 맞지 않습니다.", texts[0]);
            Assert.Equal(246810, next.Settings.PinNumber);
        }

        [Fact]
        public void PinWithAMinusSignIsRefused()
        {
            var texts = Run(page =>
            {
                Open(page, "tabPage6");
                // With the sign this is six characters long, so it is refused for the minus rather
                // than for its length.
                Get<TextBox>(page, "PinNumber").Text = "-12345";
                SaveAndWait(page);
            });

            // The PIN dialog takes digits only, so a negative PIN could never be entered again.
            Assert.Equal(new[] { "PIN 코드는 0 ~ 9 사이의 숫자로만 입력해야 합니다." }, texts);
            // The PIN keeps the constructor's value.
            Assert.Equal(123456, Settings.PinNumber);
        }

        [Fact]
        public void CentralBemsValuesOutOfRangeAreSavedAtTheirLimits()
        {
            var texts = Run(page =>
            {
                Open(page, "CentralBEMS 연동");
                // 2000 is above the interval's limit and 1 is below the timeout's. The save stores
                // them as 1440 and 5.
                Field<NumericUpDown>(page, "_CentralBemsSendInterval").Text = "2000";
                Field<NumericUpDown>(page, "_CentralBemsRequestTimeout").Text = "1";
                SaveAndWait(page);
            });

            // The save still reports success after the values are brought to their limits.
            Assert.Contains("저장되었습니다.", texts);
            Assert.Equal(1440, Settings.CentralBemsSendIntervalMinutes);
            Assert.Equal(5, Settings.CentralBemsRequestTimeoutSeconds);
        }
    }
}
