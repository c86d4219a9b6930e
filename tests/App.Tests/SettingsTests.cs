/*
 * Round-trips SettingManager through its settings file. Each test switches to a fresh temporary
 * working directory so that the settings file lands there, and restores the previous directory in
 * finally. One test saves assorted values and a data connection and checks that they load back.
 * One slips an object of an unexpected type into the calculator list and expects loading to fail.
 * One starts from an empty settings.bin and expects the next save to replace it. No fixture is
 * used, so none of these tests touches the database.
 */
using System;
using System.Collections;
using System.IO;
using MelroLix;
using Xunit;

namespace App.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadBack()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                var manager = new SettingManager();
                var value = new DecimalValue { Value = 2.5 };
                var meterId = Guid.NewGuid();
                manager.Settings.DBServer = "127.0.0.1";
                manager.Settings.BaseYear = 2021;
                manager.Settings.GasCarbonEmissionFactor = 15.5;
                manager.Settings.ThresholdStandard.PowerLimitOfJan = 4000;
                manager.Settings.CentralBemsServerUrl = "http://127.0.0.1:5080/";
                manager.Settings.CentralBemsRequestTimeoutSeconds = 0;
                manager.Settings.DecimalValues.Add(value);
                // The connection ties the meter's GigaJoule point to the decimal value, so after
                // loading ContainsMeter finds the meter and GetPresentValue yields that value's
                // 2.5 through the link.
                manager.Settings.DataConnections.Add(new DataConnection
                {
                    Input = new MeterNodePoint { Owner = meterId, ValueType = PresentValueType.GigaJoule },
                    Output = new DecimalValueNodePoint { Owner = value.DecimalValueId }
                });
                manager.SaveSettings();

                var loaded = new SettingManager();
                bool loadedEvent = false;
                // The handler is attached before LoadSettings so that a Loaded event raised during
                // the load is caught.
                loaded.Loaded += (s, e) => loadedEvent = true;
                loaded.LoadSettings();

                Assert.True(loadedEvent);
                Assert.Equal(2021, loaded.Settings.BaseYear);
                Assert.Equal(15.5, loaded.Settings.GasCarbonEmissionFactor);
                Assert.Equal(4000, loaded.Settings.ThresholdStandard.PowerLimitOfJan);
                Assert.Equal("http://127.0.0.1:5080/", loaded.Settings.CentralBemsServerUrl);
                // An unset timeout comes back as the 30-second default.
                Assert.Equal(30, loaded.Settings.CentralBemsRequestTimeoutSeconds);
                Assert.True(loaded.Settings.DataConnections.ContainsMeter(meterId));
                // 2.5 is reached only through the reloaded connection and decimal value, so this
                // checks that both survived the file round trip.
                Assert.Equal(2.5, loaded.GetPresentValue(meterId));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void SettingsFileHoldingATypeTheProgramNeverWritesDoesNotLoad()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                // A Version object where the program keeps its calculators.
                var manager = new SettingManager();
                ((ArrayList)App.Call(manager.Settings.Calculators, "get_InnerList")).Add(new System.Version(1, 0));
                // SaveSettings writes the Version together with the calculator list it was slipped
                // into through the InnerList getter, which is called by name.
                manager.SaveSettings();

                var loaded = new SettingManager();
                bool loadedEvent = false, failedEvent = false;
                loaded.Loaded += (s, e) => loadedEvent = true;
                loaded.LoadFailed += (s, e) => failedEvent = true;
                // Loading must raise LoadFailed and not Loaded, and leave Settings with no
                // calculators rather than the list that was read.
                loaded.LoadSettings();

                Assert.False(loadedEvent);
                Assert.True(failedEvent);
                Assert.Equal(0, loaded.Settings.Calculators.Count);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void SettingsSaveOverAnEmptySettingsFile()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                // An empty settings.bin, as a save cut off by a power loss leaves it, does not load.
                File.WriteAllBytes("settings.bin", new byte[0]);
                var manager = new SettingManager();
                // LoadSettings over the empty file must not throw, and the save that follows must
                // replace the file with one that loads, so BaseYear comes back as 2021.
                manager.LoadSettings();
                manager.Settings.BaseYear = 2021;
                manager.SaveSettings();

                var loaded = new SettingManager();
                loaded.LoadSettings();

                Assert.Equal(2021, loaded.Settings.BaseYear);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
