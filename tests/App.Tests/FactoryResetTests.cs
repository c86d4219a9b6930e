using System;
using MelroLix;
using Xunit;

namespace App.Tests
{
    public class FactoryResetTests
    {
        /// <summary>
        /// Factory reset (SettingsForm.FactoryReset_Click) resets the settings manager and then the
        /// program exits; the next start reads settings.bin.
        /// </summary>
        [Fact]
        public void FactoryResetReachesTheSettingsFile()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.TempDirectory();
            try
            {
                var manager = new SettingManager();
                manager.Settings.PinNumber = 654321;
                manager.Settings.Database = "OldSite";
                manager.SaveSettings();

                manager.Reset();

                var next = new SettingManager();
                next.LoadSettings();
                Assert.Equal(new object[] { 123456, "Zenersys" }, new object[] { next.Settings.PinNumber, next.Settings.Database });
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
