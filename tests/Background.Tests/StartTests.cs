using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelroLix;
using MelroLix.ZeroEnergy;
using Xunit;

namespace Background.Tests
{
    /// <summary>A BackgroundDatabase with one enabled building, an enabled geothermal row and a disabled fuel cell.</summary>
    public class StartDatabase : BackgroundDatabase
    {
        public StartDatabase()
        {
            Building building = MonitoringTests.AddBuilding();
            FuelCell cell = new FuelCell { FuelCellName = "Cell", BuildingId = building.BuildingId }.NewFuelCell();
            cell.Enabled = false; // NewFuelCell (like NewGeothermal) makes an enabled row
            MonitoringTests.Add(new Geothermal { GeothermalName = "Well", BuildingId = building.BuildingId }.NewGeothermal(), cell);
        }
    }

    /// <summary>
    /// MainForm's start behind the licence (no licence here, as in MainFormTests), its menus and
    /// its Help menu's About box.
    /// </summary>
    public class StartTests : IClassFixture<StartDatabase>
    {
        public StartTests(StartDatabase db)
        {
            Bg.Start();
            Bg.Set("LicenseChecker", new LicenseChecker());
            Bg.SettingsManager.Settings.Database = db.Name;
            Bg.SettingsManager.Settings.EasyExit = true;
        }

        /// <summary>
        /// Runs the action while a timer closes each message box it opens and gives the first other
        /// dialog to answer (a later one is cancelled).
        /// </summary>
        static void Answering(Action action, Action<Form> answer)
        {
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToArray())
                    {
                        if (form.GetType().Name.Contains("MessageBox") || answer == null)
                        {
                            form.Close();
                            continue;
                        }
                        Action<Form> next = answer;
                        answer = null;
                        form.BeginInvoke(new Action(() => next(form)));
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// The start as MainForm_Shown runs it after the licence check (DatabaseValidation), the
        /// dialog it opens answered, and, once the three jobs it starts are running, the EasyExit
        /// close so that none of them outlives the test; check sees the window in between.
        /// </summary>
        static void Start(Action<Form> answer, Action<MainForm> check)
        {
            var form = new MainForm();
            IntPtr handle = form.Handle; // for the alarms it marshals to the log panel
            int started = 0;
            EventHandler count = (s, e) => Interlocked.Increment(ref started);
            Bg.SettingsManager.MonitoringStart += count;
            object values = Bg.Get("ValueManager");
            values.GetType().GetEvent("MonitoringStart").AddEventHandler(values, count);
            MainForm.RecordManager.RecordingStart += count;
            try
            {
                Answering(() => Bg.Call(form, "DatabaseValidation"), answer);
                check(form);
            }
            finally
            {
                Bg.WaitFor(() => started == 3);
                Bg.Call(form, "MainForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Bg.WaitFor(() => Bg.Field<bool>(form, "_shutdownCompleted"));
                form.Dispose();
            }
        }

        [Fact]
        public void FirstBuildingTypedAtStartIsSavedAndTheMenusStayOpen()
        {
            Bg.SettingsManager.Settings.Database = "BgFirst" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Helper.GenerateDatabase();

            Start(dialog =>
            {
                Bg.Field<TextBox>(dialog, "BuildingName").Text = "North hall";
                Bg.Field<Button>(dialog, "OK").PerformClick();
            }, form => Assert.True(Bg.Field<ToolStripMenuItem>(form, "EnergyStatusMenu").Enabled));

            Assert.Equal("North hall", Assert.Single(Core.GetBuildings(true)).BuildingName);
        }

        [Fact]
        public void StartPageSettingPicksThePageTheStartOpens()
        {
            Bg.SettingsManager.Settings.StartPage = 2;

            Start(null, form => Assert.IsType<EnergyStatusForm>(Assert.Single(form.MdiChildren)));
        }

        [Fact]
        public void UnlicensedMenusAndTheFuelCellTrendsAreHidden()
        {
            // BEMS mode on, so the licence alone hides the extended menus.
            Bg.SettingsManager.Settings.BemsMode = true;
            using (var form = new MainForm())
            {
                Bg.Call(form, "InitializeMenu");

                var shown = new[] { "PerformanceAndEfficiencyAnalysisMenu", "ControlSystemLinkMenu", "AirConMenu", "ThresholdsMenu",
                                    "EquipmentMenu", "SolarTrendMenu", "GeothermalTrendMenu", "FuelCellTrendMenu", "FuelCellCalorieTrendMenu" }
                    .Where(name => Bg.Field<ToolStripMenuItem>(form, name).Available);
                // Solar is always offered; geothermal has an enabled row, the fuel cell only a disabled one.
                Assert.Equal(new[] { "SolarTrendMenu", "GeothermalTrendMenu" }, shown);
            }
        }

        [Fact]
        public void AboutShowsTheProgramAndItsLicenceInfo()
        {
            // The application settings the About box reads, set for this test and put back after it.
            var app = (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("MelroLix.Properties.Settings").GetProperty("Default").GetValue(null);
            var values = new Dictionary<string, object> { ["AppName"] = "Test EMS", ["AppVersion"] = "1.2.3", ["Company"] = "Acme", ["BaseYear"] = 2024 };
            var previous = values.Keys.ToDictionary(k => k, k => app[k]);
            string[] shown;
            bool? validated = null;
            string licenceId = null;
            try
            {
                foreach (var value in values)
                    app[value.Key] = value.Value;
                using (var about = new AboutForm())
                {
                    about.Show();
                    Application.DoEvents();
                    shown = new[] { "AppName", "Version", "Company" }.Select(name => Bg.Field<Label>(about, name).Text).ToArray();
                    // A click on the licence label, as the user gives it.
                    Answering(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(Bg.Field<Label>(about, "LicenseInfo"), new object[] { EventArgs.Empty }), info =>
                    {
                        validated = Bg.Field<CheckBox>(info, "Validated").Checked;
                        licenceId = Bg.Field<TextBox>(info, "LicenseId").Text;
                        info.Close();
                    });
                }
            }
            finally
            {
                foreach (var value in previous)
                    app[value.Key] = value.Value;
            }

            Assert.Equal("Test EMS", shown[0]);
            Assert.EndsWith(" 1.2.3", shown[1]);
            Assert.Equal("ⓒ 2024 Acme Inc.", shown[2]);
            Assert.False(validated);
            Assert.Equal(string.Empty, licenceId);
        }
    }
}
