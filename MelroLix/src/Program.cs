/*
 * The start of the program: creates the shared managers the forms read as Program.X, loads the
 * settings, and runs the main form.
 */
using System;
using System.Windows.Forms;
using MelroLix.CentralBems;

namespace MelroLix
{
    internal static class Program
    {
        public static SettingManager SettingsManager { get; private set; }
        public static AlarmManager AlarmManager { get; private set; }
        public static ValueManager ValueManager { get; private set; }
        public static LicenseChecker LicenseChecker { get; private set; }
        public static CentralBemsSyncService CentralBemsSyncService { get; private set; }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SettingsManager = new SettingManager();
            SettingsManager.LoadSettings();
            AlarmManager = new AlarmManager();
            ValueManager = new ValueManager();
            LicenseChecker = new LicenseChecker();
            CentralBemsSyncService = new CentralBemsSyncService();

            Application.Run(new MainForm());
        }
    }
}
