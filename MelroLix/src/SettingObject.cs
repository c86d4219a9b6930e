/*
 * Everything the program keeps in settings.bin (BinaryFormatter, SettingManager): screen options,
 * the database connection, conversion and emission factors, thresholds, drivers and data links,
 * and the CentralBEMS upload options. A new instance holds the defaults.
 */
using System;
using Renmevik.Drivers;

namespace MelroLix
{
    /// <summary>
    /// BinaryFormatter stores the auto-property backing fields, so every type these properties
    /// reference, including the nested threshold and collection types, must be serializable as
    /// well.
    /// </summary>
    [Serializable]
    public class SettingObject
    {
        public bool FullScreen { get; set; }
        public bool Demonstration { get; set; }
        public bool ShowLog { get; set; }
        public bool EasyExit { get; set; }
        public bool AutoRefresh { get; set; } = true;
        public bool BemsMode { get; set; }
        public bool ShowDailyChartValuesAlways { get; set; }
        public bool DisplayGenerationInConsumption { get; set; }
        public bool RecordStop { get; set; }
        public int StartPage { get; set; }
        /// <summary>
        /// BaseYear takes the current year when the instance is constructed. A new default object
        /// therefore starts at that year rather than at a fixed value.
        /// </summary>
        public int BaseYear { get; set; } = DateTime.Now.Year;
        public int RefreshInterval { get; set; }
        public int PinNumber { get; set; } = 123456;
        public string CultureName { get; set; } = string.Empty;
        public string ExternalUrl { get; set; } = string.Empty;
        public string CompactDashboardBackgroundImage { get; set; } = string.Empty;
        /// <summary>
        /// Both arrays start as five null entries, so readers must allow for null until something
        /// fills them.
        /// </summary>
        public string[] ControlSystemLinkNames { get; set; } = new string[5];
        public string[] ControlSystemLinkUrls { get; set; } = new string[5];
        public Guid BuildingId { get; set; }

        // 데이터베이스 연결
        public string DBServer { get; set; } = "127.0.0.1";
        public string Database { get; set; } = "Zenersys";
        public string UserId { get; set; } = "sa";
        public string Password { get; set; } = "MelroLix123";

        // 에너지 발열량, 탄소배출계수, 1차 에너지 환산계수 (SettingsForm의 기본값 버튼과 같은 값)
        public double PowerTcvToJoule { get; set; } = 9.6;
        public double PowerTcvToCalorie { get; set; } = 2290;
        public double GasTcvToJoule { get; set; } = 42.7;
        public double GasTcvToCalore { get; set; } = 10190;
        public double GasNcvToJoule { get; set; } = 38.5;
        public double GasNcvToCalorie { get; set; } = 9190;
        public double PowerCarbonEmissionFactor { get; set; } = 0.4747;
        public double GasCarbonEmissionFactor { get; set; } = 15.236;
        public double PowerFirstEnergyConversionFactor { get; set; } = 2.75;
        public double FuelFirstEnergyConversionFactor { get; set; } = 1.1;
        public double DistrictHeatingFirstEnergyConversionFactor { get; set; } = 0.728;
        public double DistrictCoolingFirstEnergyConversionFactor { get; set; } = 0.937;

        /// <summary>
        /// These initializers make the collections non-null on a new instance. Validate still
        /// checks three of them for null rather than relying on that.
        /// </summary>
        public ThresholdStandard ThresholdStandard { get; set; } = new ThresholdStandard();
        public TerminalCollection Terminals { get; set; } = new TerminalCollection();
        public DataConnectionCollection DataConnections { get; set; } = new DataConnectionCollection();
        public CalculatorCollection Calculators { get; set; } = new CalculatorCollection();
        public DecimalValueCollection DecimalValues { get; set; } = new DecimalValueCollection();

        // CentralBEMS 연동
        public bool CentralBemsEnabled { get; set; }
        public string CentralBemsServerUrl { get; set; } = string.Empty;
        public string CentralBemsFieldSiteCode { get; set; } = string.Empty;
        public string CentralBemsApiKey { get; set; } = string.Empty;
        public int CentralBemsSendIntervalMinutes { get; set; } = 15;
        public int CentralBemsRequestTimeoutSeconds { get; set; } = 30;

        /// <summary>
        /// DatabaseError when the connection settings are incomplete, DataConnectionsError when a
        /// data link lacks one of its ends, otherwise Normal.
        /// </summary>
        public SettingsState Validate()
        {
            // The password is not checked, so an empty password still passes as a complete
            // connection.
            if (string.IsNullOrWhiteSpace(DBServer) || string.IsNullOrWhiteSpace(Database) || string.IsNullOrWhiteSpace(UserId))
            {
                return SettingsState.DatabaseError;
            }

            // A null Calculators or DecimalValues is also reported as DataConnectionsError. Only
            // the DataConnections entries are validated one by one.
            if (DataConnections == null || Calculators == null || DecimalValues == null)
            {
                return SettingsState.DataConnectionsError;
            }

            foreach (DataConnection connection in DataConnections)
            {
                // The first null or invalid connection returns at once. For example, if the third
                // of five fails, the last two are never checked. An empty collection reaches
                // Normal.
                if (connection == null || !connection.Validate())
                {
                    return SettingsState.DataConnectionsError;
                }
            }

            return SettingsState.Normal;
        }
    }
}
