/*
 * Drives a settings dialog in which a list box on the left switches the pages of a tab control.
 * Handlers mask or show the password box, test a database connection built from the typed values,
 * store a chosen image path, and open a data-source dialog. The constructor builds the designer
 * controls and two extra tabs, then creates empty collections and clears the change flags. Load
 * prepares the tabs and bindings, and Shown then selects the first page. On closing, the two
 * modified flags decide whether to ask about saving. A Yes answer cancels the close and calls
 * SaveSettings; every other path restarts monitoring once, unless a save is running or a restart
 * has already happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;


namespace MelroLix
{
    public partial class SettingsForm : Form
    {

        #region Members

        /// <summary>
        /// Created empty by the constructor, together with _Calculators and _DecimalValues, so
        /// every opening of the form starts with no entries in all three.
        /// </summary>
        private DataConnectionCollection _DataConnections;
        private CalculatorCollection _Calculators;
        private DecimalValueCollection _DecimalValues;

        /// <summary>
        /// Cleared by the constructor along with the other flags, so each form instance starts with
        /// it false.
        /// </summary>
        private bool _IsDriverTreeNodeDoubleClick;
        /// <summary>
        /// Read first by the closing handler: while true, closing asks about saving network
        /// changes, and a Yes answer keeps the form open and saves instead.
        /// </summary>
        private bool _DriverTreeModified;
        /// <summary>
        /// Checked by the closing handler only after the network question is skipped or answered
        /// No, so at most one save prompt leads to a save per close attempt.
        /// </summary>
        private bool _DataConnectionModified;
        /// <summary>
        /// Not set by the constructor, so it starts at the bool default of false. While it is true,
        /// closing skips the monitoring restart.
        /// </summary>
        private bool _IsSavingSettings;

        /// <summary>
        /// Guards the restart on close: once true, StartMonitoringWithWait is not called again from
        /// the closing handler.
        /// </summary>
        private bool _MonitoringRestarted;

        /// <summary>
        /// Set when a close is cancelled so that SaveSettings can run, recording that the user had
        /// asked to close before the save began.
        /// </summary>
        private bool _CloseAfterSave;

        #endregion

        #region 센터 EMS 연동 탭

        /// <summary>
        /// These fields sit outside the designer list. The constructor calls
        /// InitializeCentralBemsTab right after InitializeComponent and
        /// InitializeControlSystemLinksTab.
        /// </summary>
        private System.Windows.Forms.CheckBox _CentralBemsEnabled;
        private System.Windows.Forms.TextBox _CentralBemsServerUrl;
        private System.Windows.Forms.TextBox _CentralBemsApiKey;
        private System.Windows.Forms.NumericUpDown _CentralBemsSendInterval;
        private System.Windows.Forms.NumericUpDown _CentralBemsRequestTimeout;

        #endregion

        #region 컨트롤 시스템 연결
        /// <summary>
        /// The constructor calls InitializeControlSystemLinksTab right after InitializeComponent,
        /// before any of the three collections exist.
        /// </summary>
        private System.Windows.Forms.TabPage _ControlSystemLinksPage;
        private System.Windows.Forms.TextBox[] _ControlSystemLinkNames;
        private System.Windows.Forms.TextBox[] _ControlSystemLinkUrls;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button PageTitle;
        private System.Windows.Forms.ComboBox StartPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox FullScreen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Masked with '●' or shown in plain text, depending on the ShowPassword check box.
        /// ConnectionTest reads its raw Text either way.
        /// </summary>
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.TextBox UserId;
        private System.Windows.Forms.TextBox Database;
        /// <summary>
        /// DBServer, Database, UserId and Password are read as typed by ConnectionTest, so a
        /// connection can be tested before anything is saved.
        /// </summary>
        private System.Windows.Forms.TextBox DBServer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button ConnectionTest;
        private System.Windows.Forms.Button ShowDatasources;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// Its image and the Password masking are switched together in ShowPassword_CheckedChanged,
        /// so the icon always matches the current masking state.
        /// </summary>
        private System.Windows.Forms.CheckBox ShowPassword;
        private System.Windows.Forms.NumericUpDown FuelFirstEnergyConversionFactor;
        private System.Windows.Forms.NumericUpDown PowerFirstEnergyConversionFactor;
        private System.Windows.Forms.NumericUpDown GasCarbonEmissionFactor;
        private System.Windows.Forms.NumericUpDown PowerCarbonEmissionFactor;
        private System.Windows.Forms.NumericUpDown GasTotalCalorificValueToCalorie;
        private System.Windows.Forms.NumericUpDown GasTotalCalorificValueToJoule;
        private System.Windows.Forms.NumericUpDown PowerTotalCalorificValueToCalorie;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox PinNumber;
        /// <summary>
        /// Pages are selected by index from Sidebar, so the order of the tab pages must match the
        /// order of the sidebar items one for one.
        /// </summary>
        private System.Windows.Forms.TabControl SettingsTab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button SetDefaultForCV;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button SetDefaultForCEF;
        private System.Windows.Forms.Button SetDefaultForFECF;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button SaveChanges;
        /// <summary>
        /// Owner-drawn by Sidebar_DrawItem. Its selected index is passed straight to
        /// SettingsTab.SelectTab.
        /// </summary>
        private System.Windows.Forms.ListBox Sidebar;
        private System.Windows.Forms.NumericUpDown GasNetCalorificValueToCalorie;
        private System.Windows.Forms.NumericUpDown GasNetCalorificValueToJoule;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox AutoRefresh;
        private System.Windows.Forms.CheckBox ShowDailyChartValuesAlways;
        /// <summary>
        /// Enabled only while AutoRefresh is checked, so an interval can be picked only when
        /// automatic refresh is on.
        /// </summary>
        private System.Windows.Forms.ComboBox RefreshInterval;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown PowerTotalCalorificValueToJoule;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button InitializeDatabase;
        private System.Windows.Forms.Button BackupDatabase;
        private System.Windows.Forms.SaveFileDialog DatabaseSaveFileDialog;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button ClearMeasuredData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox DisplayGenerationInConsumption;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ToolStrip NetworkToolStrip;
        private System.Windows.Forms.ToolStripButton CollapseAll;
        private System.Windows.Forms.ToolStripButton ExpandAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Property;
        private System.Windows.Forms.ToolStripButton ViewDataLinks;
        private System.Windows.Forms.ImageList DriverImageList;
        private System.Windows.Forms.Label label47;
        /// <summary>
        /// Reset to its first entry every time the form is shown, after Load has run.
        /// </summary>
        private System.Windows.Forms.ComboBox InsertInterval;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.CheckBox ShowLog;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button FactoryReset;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.CheckBox Demonstration;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox Language;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.NumericUpDown BaseYear;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.ContextMenuStrip DriverMenu;
        private System.Windows.Forms.ToolStripMenuItem AddDriverMenu;
        private System.Windows.Forms.ToolStripMenuItem DeleteDriverMenu;
        private System.Windows.Forms.ToolStripSeparator DriverMenuSeperator;
        private System.Windows.Forms.ToolStripMenuItem DriverPropertyMenu;
        private System.Windows.Forms.ToolStripMenuItem DigitalMeterMenu;
        private System.Windows.Forms.ToolStripMenuItem LsElectricMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGipam3000Menu;
        private System.Windows.Forms.ToolStripMenuItem AddGimac2Menu;
        private System.Windows.Forms.ToolStripMenuItem LightStarMenu;
        private System.Windows.Forms.ToolStripMenuItem AddKdxMenu;
        private System.Windows.Forms.ToolStripMenuItem VitzroEmMenu;
        private System.Windows.Forms.ToolStripMenuItem AddVipam3500Menu;
        private System.Windows.Forms.ToolStripMenuItem AddViderM20Menu;
        private System.Windows.Forms.ToolStripMenuItem WattHourMeterMenu;
        private System.Windows.Forms.ToolStripMenuItem RenmevikMenu;
        private System.Windows.Forms.ToolStripMenuItem AddBluBeems1Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluBeems4Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluBeems6Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluBeems8Menu;
        private System.Windows.Forms.ToolStripMenuItem OmniSystemMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTcbMenu;
        private System.Windows.Forms.ToolStripMenuItem PSTecMenu;
        private System.Windows.Forms.ToolStripMenuItem AddHcumMenu;
        private System.Windows.Forms.ToolStripMenuItem AddHcumMb4Menu;
        private System.Windows.Forms.ToolStripMenuItem VolumeCorrectorMenu;
        private System.Windows.Forms.ToolStripMenuItem VeldaVioMenu;
        private System.Windows.Forms.ToolStripMenuItem AddRs485kitMenu;
        private System.Windows.Forms.ToolStripMenuItem RaltaToMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSf2200cMenu;
        private System.Windows.Forms.ToolStripMenuItem DmitMenu;
        private System.Windows.Forms.ToolStripMenuItem AddDmvcMenu;
        private System.Windows.Forms.ToolStripMenuItem CyvazaMenu;
        private System.Windows.Forms.ToolStripMenuItem AddDevc1400Menu;
        private System.Windows.Forms.ToolStripMenuItem DodamMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGvc750reMenu;
        private System.Windows.Forms.ToolStripMenuItem CalorimeterMenu;
        private System.Windows.Forms.ToolStripMenuItem RenmeroMenu;
        private System.Windows.Forms.ToolStripMenuItem AddMupaMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem AirQualityMeterMenu;
        private System.Windows.Forms.ToolStripMenuItem RenmevikMenu2;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoCoMenu;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoD100Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoD200Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoR250Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoS150Menu;
        private System.Windows.Forms.ToolStripMenuItem AddBluEcoS50Menu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem SolarPowerMenu;
        private System.Windows.Forms.ToolStripMenuItem RentetroMenu;
        private System.Windows.Forms.ToolStripMenuItem AddYtenMenu;
        private System.Windows.Forms.ToolStripMenuItem NovelMenu;
        private System.Windows.Forms.ToolStripMenuItem AddWmupMenu;
        private System.Windows.Forms.ToolStripMenuItem AddLaseeMenu;
        private System.Windows.Forms.ToolStripMenuItem DrabelioMenu;
        private System.Windows.Forms.ToolStripMenuItem AddMasterRtuMenu;
        private System.Windows.Forms.ToolStripMenuItem AddLorlaVanMenu;
        private System.Windows.Forms.ToolStripMenuItem EvladorMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSmartTemsMenu;
        private System.Windows.Forms.ToolStripMenuItem AddIoServerMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSyleLorMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGimac1000Menu;
        private System.Windows.Forms.ToolStripMenuItem NeopisMenu;
        private System.Windows.Forms.ToolStripMenuItem AddEpicR510Menu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ConverterMenu;
        private System.Windows.Forms.ToolStripMenuItem CalmevikMenu;
        private System.Windows.Forms.ToolStripMenuItem AddKm6080Menu;
        private System.Windows.Forms.ToolStripMenuItem EkosMenu;
        private System.Windows.Forms.ToolStripMenuItem AddEkSeriesMenu;
        private System.Windows.Forms.ToolStripMenuItem AddBacnetMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Receives the full path picked in the file dialog. Only the text is set here; no image is
        /// opened or checked.
        /// </summary>
        private System.Windows.Forms.TextBox CompactDashboardBackgroundImage;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Button SearchCompactDashboardBackgroundImage;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.NumericUpDown PowerLimitOfFeb;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.NumericUpDown GasLimitOfJan;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.NumericUpDown TemperatureUpperLimit;
        private System.Windows.Forms.NumericUpDown TemperatureLowerLimit;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.NumericUpDown HumidityUpperLimit;
        private System.Windows.Forms.NumericUpDown HumidityLowerLimit;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.NumericUpDown CarbonDioxideUpperLimit;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.NumericUpDown FineDustGoodLimit;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.NumericUpDown FineDustBadLimit;
        private System.Windows.Forms.NumericUpDown FineDustNormalLimit;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.NumericUpDown UltraFineDustBadLimit;
        private System.Windows.Forms.NumericUpDown UltraFineDustNormalLimit;
        private System.Windows.Forms.NumericUpDown UltraFineDustGoodLimit;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.NumericUpDown TvocUpperLimit;
        private System.Windows.Forms.NumericUpDown HchoUpperLimit;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Button SetDefaultForAirThresholds;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.NumericUpDown GasLimitOfFeb;
        private System.Windows.Forms.NumericUpDown PowerLimitOfJan;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.NumericUpDown GasLimitOfDec;
        private System.Windows.Forms.NumericUpDown GasLimitOfNov;
        private System.Windows.Forms.NumericUpDown GasLimitOfOct;
        private System.Windows.Forms.NumericUpDown GasLimitOfSep;
        private System.Windows.Forms.NumericUpDown GasLimitOfAug;
        private System.Windows.Forms.NumericUpDown GasLimitOfJul;
        private System.Windows.Forms.NumericUpDown GasLimitOfJun;
        private System.Windows.Forms.NumericUpDown GasLimitOfMay;
        private System.Windows.Forms.NumericUpDown GasLimitOfApr;
        private System.Windows.Forms.NumericUpDown GasLimitOfMar;
        private System.Windows.Forms.NumericUpDown PowerLimitOfDec;
        private System.Windows.Forms.NumericUpDown PowerLimitOfNov;
        private System.Windows.Forms.NumericUpDown PowerLimitOfOct;
        private System.Windows.Forms.NumericUpDown PowerLimitOfSep;
        private System.Windows.Forms.NumericUpDown PowerLimitOfAug;
        private System.Windows.Forms.NumericUpDown PowerLimitOfJul;
        private System.Windows.Forms.NumericUpDown PowerLimitOfJun;
        private System.Windows.Forms.NumericUpDown PowerLimitOfMay;
        private System.Windows.Forms.NumericUpDown PowerLimitOfApr;
        private System.Windows.Forms.NumericUpDown PowerLimitOfMar;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.Label label128;
        private System.Windows.Forms.Label label125;
        private System.Windows.Forms.Label label122;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.Label label127;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label124;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.Label label126;
        private System.Windows.Forms.Label label123;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label132;
        private System.Windows.Forms.Button SetDefaultForEnergyThresholds;
        private System.Windows.Forms.Label label133;
        private System.Windows.Forms.ToolStripMenuItem AddDriverSetMenu;
        private DriverTreeView DriverTree;
        private System.Windows.Forms.ToolStripMenuItem FuelCellMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSFuelCellMenu;
        private System.Windows.Forms.ToolStripMenuItem RensaLorMenu;
        private System.Windows.Forms.ToolStripMenuItem AddDspSeriesMenu;
        private System.Windows.Forms.ToolStripMenuItem LsElectric2Menu;
        private System.Windows.Forms.ToolStripMenuItem AddHcumCdmMenu;
        private System.Windows.Forms.ToolStripMenuItem AddHcumDmAmMenu;
        private System.Windows.Forms.ToolStripMenuItem AddXgipamFMenu;
        private System.Windows.Forms.ToolStripMenuItem BeldeLiaMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTfm100pMenu;
        private System.Windows.Forms.ToolStripMenuItem TalleTraMenu;
        private System.Windows.Forms.ToolStripMenuItem AddJufmMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem AddSqlServerMenu;
        private System.Windows.Forms.ToolStripMenuItem AddVipam3300cMenu;
        private System.Windows.Forms.ToolStripMenuItem AddKdu300Menu;
        private System.Windows.Forms.ToolStripMenuItem AddJalmeVioMenu;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.CheckBox BemsMode;
        private System.Windows.Forms.Label label136;
        private System.Windows.Forms.CheckBox EasyExit;
        private System.Windows.Forms.Label label137;
        private System.Windows.Forms.TextBox ExternalUrl;
        private System.Windows.Forms.Label label139;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.ToolStripMenuItem AddXgipamDGMenu;
        private System.Windows.Forms.ToolStripMenuItem AddDordarioMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem AlteNexMenu;
        private System.Windows.Forms.ToolStripMenuItem AddSmtdMenu;
        private System.Windows.Forms.NumericUpDown DistrictCoolingFirstEnergyConversionFactor;
        private System.Windows.Forms.NumericUpDown DistrictHeatingFirstEnergyConversionFactor;
        private System.Windows.Forms.Label label140;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ToolStripMenuItem BoilerMenu;
        private System.Windows.Forms.ToolStripMenuItem NavienMenu;
        private System.Windows.Forms.ToolStripMenuItem AddNccMenu;
        private System.Windows.Forms.ToolStripMenuItem IxretorMenu;
        private System.Windows.Forms.ToolStripMenuItem AddImProMenu;
        private System.Windows.Forms.ToolStripMenuItem HyundaiElectricMenu;
        private System.Windows.Forms.ToolStripMenuItem AddHgmapSeMenu;
        private System.Windows.Forms.ToolStripMenuItem ImTechnology;
        private System.Windows.Forms.ToolStripMenuItem AddIt1000Menu;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.CheckBox RecordStop;
        private System.Windows.Forms.ToolStripMenuItem AddGipam115Menu;
        private System.Windows.Forms.ToolStripMenuItem FenneNixMenu;
        private System.Windows.Forms.ToolStripMenuItem AddKpamDg10Menu;
        private System.Windows.Forms.ToolStripMenuItem PriviRixMenu;
        private System.Windows.Forms.ToolStripMenuItem AddNovelRtuMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGipam2200DGMenu;
        private System.Windows.Forms.ToolStripMenuItem AddRalreTixMenu;
        private System.Windows.Forms.ToolStripMenuItem SihasMenu;
        private System.Windows.Forms.ToolStripMenuItem AddAqm300Menu;
        private System.Windows.Forms.ToolStripMenuItem AddSemprMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem AddCustomModbusMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGipam1000FMenu;
        private System.Windows.Forms.ToolStripMenuItem AddGipam1000DGMenu;
        private System.Windows.Forms.Button RegisterForAutoStart;
        private System.Windows.Forms.Button OpenTaskScheduler;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.ToolStripMenuItem AddGimac4Menu;
        private System.Windows.Forms.ToolStripMenuItem AddViderM4Menu;
        private System.Windows.Forms.Button AppCustomization;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.ToolStripMenuItem dMVC100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 그린플로우ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tCBTAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vIPAM3300FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vIPAM3000FIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bLUECOD200NewToolStripMenuItem;

        #endregion



        #region Constructor
        /// <summary>
        /// Order matters here. The designer controls come first, then the two extra tabs, then the
        /// collections and flags, and finally the auto-start button state once every control
        /// exists.
        /// </summary>
        public SettingsForm()
        {
            // Creates all the designer controls, so every call after it may use them.
            InitializeComponent();
            // Runs before the collections below are assigned, so during this call and the next one
            // _DataConnections, _Calculators and _DecimalValues are still null.
            InitializeControlSystemLinksTab();
            InitializeCentralBemsTab();
            // Each collection starts empty, so nothing from an earlier instance of the form
            // carries over.
            _DataConnections = new DataConnectionCollection();
            _Calculators = new CalculatorCollection();
            _DecimalValues = new DecimalValueCollection();
            // All change flags start false, so closing an untouched form goes straight to the
            // monitoring restart without asking anything.
            _IsDriverTreeNodeDoubleClick = false;
            _DriverTreeModified = false;
            _DataConnectionModified = false;
            _MonitoringRestarted = false;
            _CloseAfterSave = false;
            // Called last, once every control and field above is in place.
            UpdateRegisterForAutoStart();
        }

        #endregion

        #region Form Event Handling

        /// <summary>
        /// Runs before Shown: tabs and bindings are prepared here, and Shown then adjusts focus and
        /// selection on top of them.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // InitializeTab is called before BindingControls, so the tabs are prepared before any
            // binding is made.
            InitializeTab();
            BindingControls();
        }

        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            // Gives keyboard focus to the start page box when the window first appears.
            StartPage.Focus();
            // When this changes the selection, it raises SelectedIndexChanged, which opens tab
            // page 0.
            Sidebar.SelectedIndex = 0;
            // Runs after Load, so the first entry replaces whatever selection Load left in this
            // box.
            InsertInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// The two prompts are checked in a fixed order. For example, if both flags are true and
        /// the user answers No and then Yes, the close is cancelled and SaveSettings runs once. If
        /// both answers are No, the code reaches the restart check, and monitoring restarts only
        /// when neither guard flag is set.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_DriverTreeModified)
            {
                // Only a Yes answer changes the flow. A No answer falls through to the
                // data-connection check with the network changes left unsaved.
                if (AppMessageBox.Show("변경된 네트워크 정보가 저장되지 않았습니다.\r\n변경된 사항을 저장하시겠습니까??", "네트워크 변경사항 저장", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Cancelling keeps the form open. The return also skips the data-connection
                    // question and the monitoring restart on this pass.
                    e.Cancel = true;
                    // Set before SaveSettings is called, so the flag is already true while the
                    // save runs.
                    _CloseAfterSave = true;
                    SaveSettings();
                    return;
                }
            }

            // Reached only when there were no network changes or the user declined to save them.
            if (_DataConnectionModified)
            {
                if (AppMessageBox.Show("변경된 데이터 연결 정보가 저장되지 않았습니다.\r\n변경된 사항을 저장하시겠습니까??", "네트워크 변경사항 저장", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Handled like the network case: the close is cancelled, the close request is
                    // recorded, and the save starts.
                    e.Cancel = true;
                    _CloseAfterSave = true;
                    SaveSettings();
                    return;
                }
            }

            // Restarts monitoring only when no save is in progress and no restart has happened
            // yet, so neither a close during saving nor a repeated close starts monitoring twice.
            if (false == _IsSavingSettings && false == _MonitoringRestarted)
            {
                StartMonitoringWithWait();
            }
        }
        #endregion

        #region User Interface updates
        /// <summary>
        /// Draws each sidebar entry itself, placing the text with an indent and vertical offset
        /// based on the font height instead of the default layout.
        /// </summary>
        private void Sidebar_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox lb = sender as ListBox;
            Brush brush;

            // State is a set of flags, such as Selected combined with Focus, so the Selected bit
            // is masked out instead of compared with ==.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush = Brushes.White;
            }
            else
            {
                brush = Brushes.Black;
            }

            // The text's x position is the item's left edge plus one font height. For example,
            // with Bounds at X 0, Y 40 and a font height of 16, drawing starts at x 16 and y 48.
            int gapWidth = e.Bounds.X + e.Font.Height;
            int drawBeginY = e.Bounds.Y + e.Font.Height / 2;

            // DrawBackground paints the highlight colour when the item is selected, which is why
            // selected text is drawn in white.
            e.DrawBackground();
            // Set on each call because every DrawItem event brings its own Graphics object.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Draws the entry at e.Index, so the index must point at an existing item in the list.
            e.Graphics.DrawString(lb.Items[e.Index].ToString(), e.Font, brush, gapWidth, drawBeginY, StringFormat.GenericDefault);
        }


        /// <summary>
        /// Keeps the tab control in step with the sidebar by using the same index for both.
        /// </summary>
        private void Sidebar_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox sidebar = sender as ListBox;
            System.Windows.Forms.TabControl settingsTab = this.SettingsTab;

            // SelectTab with an integer picks the page at that position, so sidebar item n always
            // opens tab page n.
            settingsTab.SelectTab(sidebar.SelectedIndex);
        }

        private void AutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the interval box editable only while automatic refresh is on. Unchecking it
            // leaves the last chosen interval in place but locks it.
            RefreshInterval.Enabled = AutoRefresh.Checked;
        }

        /// <summary>
        /// Lets the user browse for an image file and copies the chosen path into the text box.
        /// Cancelling the dialog leaves the previous path unchanged.
        /// </summary>
        private void SearchCompactDashboardBackgroundImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // Two filter entries, with the JPEG entry first, so the dialog opens on JPEG files by
            // default.
            ofd.Filter = "JPEG (*.jpg,*.jpeg,*.jpe,*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|PNG (*.png)|*.png";
            // Used when the user types a file name without an extension.
            ofd.DefaultExt = "*.jpg";

            DialogResult result = ofd.ShowDialog();

            // Any result other than OK, such as Cancel, leaves the text box as it was.
            if (result == DialogResult.OK)
            {
                CompactDashboardBackgroundImage.Text = ofd.FileName;
            }

            ofd.Dispose();
        }

        /// <summary>
        /// Toggles masking of the password box and swaps the check box icon so that it shows the
        /// current state.
        /// </summary>
        private void ShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox cb = sender as System.Windows.Forms.CheckBox;

            if (cb.Checked == true)
            {
                cb.Image = Properties.Resources.eye_16px;
                // A PasswordChar of '\0' turns masking off, so the password is shown as typed.
                Password.PasswordChar = '\0';
            }
            else
            {
                cb.Image = Properties.Resources.hide_16px;
                // Any non-zero PasswordChar masks every typed character with that symbol.
                Password.PasswordChar = '●';
            }
        }

        /// <summary>
        /// Tries a real connection with the values currently in the four connection boxes and
        /// reports success or the error text in a message box.
        /// </summary>
        private void ConnectionTest_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while the connection attempt blocks, and switches back to the
            // default cursor after the message box is closed.
            this.Cursor = Cursors.WaitCursor;

            // The connection string is built from the unsaved text box values. The using block
            // disposes the context once the test ends, whether it succeeds or fails.
            using (BemsEntities bems = new BemsEntities(Helper.GetConnectionString(DBServer.Text, Database.Text, UserId.Text, Password.Text)))
            {
                try
                {
                    // Opening and immediately closing the connection checks that the server can be
                    // reached and the credentials are accepted, without running any query.
                    bems.Database.Connection.Open();
                    bems.Database.Connection.Close();
                    AppMessageBox.Show("정상적으로 연결됩니다.", "연결 테스트", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    // On failure, the exception's own message is shown so that the user sees the
                    // server's reason.
                    AppMessageBox.Show(ex.Message, "연결 테스트", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the data-source dialog modally. This handler waits until it is closed and ignores
        /// its result.
        /// </summary>
        private void ShowDatasources_Click(object sender, EventArgs e)
        {
            using (DataSourceForm dataSourceForm = new DataSourceForm())
                dataSourceForm.ShowDialog();
        }
        #endregion
    }
}
