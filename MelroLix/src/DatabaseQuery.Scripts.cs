/*
 * The T-SQL scripts Helper runs on a master connection, split on GO lines, so each script names
 * the database from the settings itself. GenerateQuery drops and recreates that database with
 * every table of the EF model (BemsModel), the two tables only raw SQL uses
 * (EnergyPredictionResult, MeterValueCorrectionLog), the reference rows the code looks up by id
 * and the one Version row. The upgrade steps create whatever table or reference row is missing
 * and set the version name they stand for; RepairRequiredSchema, run on every validation, only
 * creates the raw-SQL tables when they are missing, so it can be repeated.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    partial class DatabaseQuery
    {
        /// <summary>
        /// The newest version name the upgrade chain in BemsEntities.Validation knows; a database
        /// carrying it runs no upgrade step.
        /// </summary>
        const string LatestVersionName = "4.8.1";

        /// <summary>
        /// Table name and column list, principals before the tables that refer to them.
        /// </summary>
        static readonly string[][] Tables =
        {
            new[] { "BuildingType",
                "[BuildingTypeId] int NOT NULL, " +
                "[BuildingTypeName] nvarchar(100) NULL, " +
                "CONSTRAINT [PK_BuildingType] PRIMARY KEY ([BuildingTypeId])" },
            new[] { "CalibrationHistory",
                "[CalibrationId] int IDENTITY(1,1) NOT NULL, " +
                "[MeterId] uniqueidentifier NOT NULL, " +
                "[CalibrationDate] datetime2(7) NOT NULL, " +
                "[Remarks] nvarchar(max) NULL, " +
                "[ErrorRate] float NULL, " +
                "[Manager] nvarchar(100) NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_CalibrationHistory] PRIMARY KEY ([CalibrationId])" },
            new[] { "EnergyPurpose",
                "[EnergyPurposeId] int NOT NULL, " +
                "[EnergyPurposeName] nvarchar(100) NULL, " +
                "CONSTRAINT [PK_EnergyPurpose] PRIMARY KEY ([EnergyPurposeId])" },
            new[] { "EnergySource",
                "[EnergySourceId] int NOT NULL, " +
                "[EnergySourceName] nvarchar(100) NULL, " +
                "CONSTRAINT [PK_EnergySource] PRIMARY KEY ([EnergySourceId])" },
            new[] { "GasRepeater",
                "[GasRepeaterId] int NOT NULL, " +
                "[GasRepeaterName] nvarchar(100) NULL, " +
                "CONSTRAINT [PK_GasRepeater] PRIMARY KEY ([GasRepeaterId])" },
            new[] { "PowerRatePlan",
                "[PowerRatePlanId] int NOT NULL, " +
                "[PowerRatePlanName] nvarchar(100) NULL, " +
                "[BaseRate] int NOT NULL, " +
                "[SummerRate] float NOT NULL, " +
                "[OtherRate] float NOT NULL, " +
                "[WinterRate] float NOT NULL, " +
                "CONSTRAINT [PK_PowerRatePlan] PRIMARY KEY ([PowerRatePlanId])" },
            new[] { "ReplacementHistory",
                "[ReplacementId] int IDENTITY(1,1) NOT NULL, " +
                "[MeterId] uniqueidentifier NOT NULL, " +
                "[ReplacementDate] datetime2(7) NOT NULL, " +
                "[Remarks] nvarchar(max) NULL, " +
                "[Manager] nvarchar(100) NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_ReplacementHistory] PRIMARY KEY ([ReplacementId])" },
            new[] { "SolarType",
                "[SolarTypeId] int NOT NULL, " +
                "[SolarTypeName] nvarchar(100) NULL, " +
                "CONSTRAINT [PK_SolarType] PRIMARY KEY ([SolarTypeId])" },
            new[] { "Version",
                "[VersionId] int NOT NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[VersionCode] int NOT NULL, " +
                "[VersionName] nvarchar(100) NULL, " +
                "[ReleaseDate] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_Version] PRIMARY KEY ([VersionId])" },
            new[] { "GasRatePlanType",
                "[GasRatePlanTypeId] int NOT NULL, " +
                "[GasRatePlanTypeName] nvarchar(100) NULL, " +
                "[IsSeasonal] bit NOT NULL, " +
                "CONSTRAINT [PK_GasRatePlanType] PRIMARY KEY ([GasRatePlanTypeId])" },
            new[] { "EventLog",
                "[EventLogId] bigint IDENTITY(1,1) NOT NULL, " +
                "[Source] int NOT NULL, " +
                "[EventLevel] int NOT NULL, " +
                "[Message] nvarchar(max) NULL, " +
                "[EventTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EventLog] PRIMARY KEY ([EventLogId])" },
            new[] { "IndoorUnitController",
                "[IndoorUnitControllerId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[IndoorUnitControllerName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[IpAddress] nvarchar(100) NULL, " +
                "[PortNumber] int NOT NULL, " +
                "[SendTimeout] int NOT NULL, " +
                "[ReceiveTimeout] int NOT NULL, " +
                "[RequestInterval] int NOT NULL, " +
                "[SlaveId] int NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_IndoorUnitController] PRIMARY KEY ([IndoorUnitControllerId])" },
            new[] { "DistrictHeatingRatePlan",
                "[DistrictHeatingRatePlanId] int NOT NULL, " +
                "[DistrictHeatingRatePlanName] nvarchar(100) NULL, " +
                "[BaseRate] int NOT NULL, " +
                "[SummerRate] float NOT NULL, " +
                "[OtherRate] float NOT NULL, " +
                "[WinterRate] float NOT NULL, " +
                "CONSTRAINT [PK_DistrictHeatingRatePlan] PRIMARY KEY ([DistrictHeatingRatePlanId])" },
            new[] { "MeterGroupMap",
                "[MeterGroupId] uniqueidentifier NOT NULL, " +
                "[MeterId] uniqueidentifier NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_MeterGroupMap] PRIMARY KEY ([MeterGroupId], [MeterId])" },
            new[] { "Building",
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[BuildingTypeId] int NOT NULL, " +
                "[BuildingName] nvarchar(100) NULL, " +
                "[Floors] int NOT NULL, " +
                "[Address] nvarchar(500) NULL, " +
                "[TotalFloorArea] float NOT NULL, " +
                "[People] int NOT NULL, " +
                "[ElectricityBillDate] int NULL, " +
                "[GasBillDate] int NULL, " +
                "[PowerRatePlanId] int NOT NULL, " +
                "[ContractPower] float NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_Building] PRIMARY KEY ([BuildingId]), " +
                "CONSTRAINT [FK_Building_BuildingType] FOREIGN KEY ([BuildingTypeId]) REFERENCES [dbo].[BuildingType] ([BuildingTypeId]), " +
                "CONSTRAINT [FK_Building_PowerRatePlan] FOREIGN KEY ([PowerRatePlanId]) REFERENCES [dbo].[PowerRatePlan] ([PowerRatePlanId])" },
            new[] { "CoolingSetting",
                "[CoolingSettingId] int IDENTITY(1,1) NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[January] bit NOT NULL, " +
                "[February] bit NOT NULL, " +
                "[March] bit NOT NULL, " +
                "[April] bit NOT NULL, " +
                "[May] bit NOT NULL, " +
                "[June] bit NOT NULL, " +
                "[July] bit NOT NULL, " +
                "[August] bit NOT NULL, " +
                "[September] bit NOT NULL, " +
                "[October] bit NOT NULL, " +
                "[November] bit NOT NULL, " +
                "[December] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_CoolingSetting] PRIMARY KEY ([CoolingSettingId]), " +
                "CONSTRAINT [FK_CoolingSetting_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "FuelCell",
                "[FuelCellId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[FuelCellName] nvarchar(100) NULL, " +
                "[FuelCellCount] int NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_FuelCell] PRIMARY KEY ([FuelCellId]), " +
                "CONSTRAINT [FK_FuelCell_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "FuelCellRecord",
                "[FuelCellId] uniqueidentifier NOT NULL, " +
                "[KilowattHour] float NOT NULL, " +
                "[Kilocalorie] float NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_FuelCellRecord] PRIMARY KEY ([FuelCellId], [RecordTime]), " +
                "CONSTRAINT [FK_FuelCellRecord_FuelCell] FOREIGN KEY ([FuelCellId]) REFERENCES [dbo].[FuelCell] ([FuelCellId])" },
            new[] { "Geothermal",
                "[GeothermalId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[GeothermalName] nvarchar(100) NULL, " +
                "[HeatPumpCount] int NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_Geothermal] PRIMARY KEY ([GeothermalId]), " +
                "CONSTRAINT [FK_Geothermal_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "GeothermalRecord",
                "[GeothermalId] uniqueidentifier NOT NULL, " +
                "[Kilocalorie] float NOT NULL, " +
                "[CoefficientOfPerformance] float NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_GeothermalRecord] PRIMARY KEY ([GeothermalId], [RecordTime]), " +
                "CONSTRAINT [FK_GeothermalRecord_Geothermal] FOREIGN KEY ([GeothermalId]) REFERENCES [dbo].[Geothermal] ([GeothermalId])" },
            new[] { "Solar",
                "[SolarId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[SolarTypeId] int NOT NULL, " +
                "[SolarName] nvarchar(100) NULL, " +
                "[InverterCount] int NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_Solar] PRIMARY KEY ([SolarId]), " +
                "CONSTRAINT [FK_Solar_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_Solar_SolarType] FOREIGN KEY ([SolarTypeId]) REFERENCES [dbo].[SolarType] ([SolarTypeId])" },
            new[] { "SolarRecord",
                "[SolarId] uniqueidentifier NOT NULL, " +
                "[KilowattHour] float NOT NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_SolarRecord] PRIMARY KEY ([SolarId], [RecordTime]), " +
                "CONSTRAINT [FK_SolarRecord_Solar] FOREIGN KEY ([SolarId]) REFERENCES [dbo].[Solar] ([SolarId])" },
            new[] { "PowerMeter",
                "[PowerMeterId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ParentId] uniqueidentifier NULL, " +
                "[EnergyPurposeId] int NOT NULL, " +
                "[PowerMeterName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[HighCurrent] float NOT NULL, " +
                "[LowCurrent] float NOT NULL, " +
                "[HighVoltage] float NOT NULL, " +
                "[LowVoltage] float NOT NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[CalibrationCycle] nvarchar(100) NULL, " +
                "[ManagementLevel] int NOT NULL, " +
                "[Correction] float NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "[ForGeothermal] bit NOT NULL, " +
                "CONSTRAINT [PK_PowerMeter] PRIMARY KEY ([PowerMeterId]), " +
                "CONSTRAINT [FK_PowerMeter_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_PowerMeter_EnergyPurpose] FOREIGN KEY ([EnergyPurposeId]) REFERENCES [dbo].[EnergyPurpose] ([EnergyPurposeId])" },
            new[] { "Calorimeter",
                "[CalorimeterId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[CalorimeterName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[CalibrationCycle] nvarchar(100) NULL, " +
                "[ManagementLevel] int NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "[DistrictHeatingRatePlanId] int NULL, " +
                "[DistrictHeatingUse] bit NOT NULL, " +
                "CONSTRAINT [PK_Calorimeter] PRIMARY KEY ([CalorimeterId]), " +
                "CONSTRAINT [FK_Calorimeter_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_Calorimeter_DistrictHeatingRatePlan] FOREIGN KEY ([DistrictHeatingRatePlanId]) REFERENCES [dbo].[DistrictHeatingRatePlan] ([DistrictHeatingRatePlanId])" },
            new[] { "GasRatePlan",
                "[GasRatePlanId] int NOT NULL, " +
                "[GasRatePlanTypeId] int NOT NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[SummerRate] float NULL, " +
                "[OtherRate] float NULL, " +
                "[WinterRate] float NULL, " +
                "[BatchRate] float NULL, " +
                "CONSTRAINT [PK_GasRatePlan] PRIMARY KEY ([GasRatePlanId]), " +
                "CONSTRAINT [FK_GasRatePlan_GasRatePlanType] FOREIGN KEY ([GasRatePlanTypeId]) REFERENCES [dbo].[GasRatePlanType] ([GasRatePlanTypeId])" },
            new[] { "GasMeter",
                "[GasMeterId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ParentId] uniqueidentifier NULL, " +
                "[GasRepeaterId] int NULL, " +
                "[EnergyPurposeId] int NOT NULL, " +
                "[GasRatePlanTypeId] int NOT NULL, " +
                "[GasMeterName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[CalibrationCycle] nvarchar(100) NULL, " +
                "[ManagementLevel] int NOT NULL, " +
                "[Correction] float NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_GasMeter] PRIMARY KEY ([GasMeterId]), " +
                "CONSTRAINT [FK_GasMeter_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_GasMeter_EnergyPurpose] FOREIGN KEY ([EnergyPurposeId]) REFERENCES [dbo].[EnergyPurpose] ([EnergyPurposeId]), " +
                "CONSTRAINT [FK_GasMeter_GasRatePlanType] FOREIGN KEY ([GasRatePlanTypeId]) REFERENCES [dbo].[GasRatePlanType] ([GasRatePlanTypeId]), " +
                "CONSTRAINT [FK_GasMeter_GasRepeater] FOREIGN KEY ([GasRepeaterId]) REFERENCES [dbo].[GasRepeater] ([GasRepeaterId])" },
            new[] { "AirQualityMeter",
                "[AirQualityMeterId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[AirQualityMeterName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[CalibrationCycle] nvarchar(100) NULL, " +
                "[ManagementLevel] int NOT NULL, " +
                "[MountedSensors] smallint NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_AirQualityMeter] PRIMARY KEY ([AirQualityMeterId]), " +
                "CONSTRAINT [FK_AirQualityMeter_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "AirQualityRecord",
                "[AirQualityMeterId] uniqueidentifier NOT NULL, " +
                "[Temperature] float NULL, " +
                "[RelativeHumidity] float NULL, " +
                "[CarbonDioxide] float NULL, " +
                "[CarbonMonoxide] float NULL, " +
                "[ParticulateMatterTen] float NULL, " +
                "[ParticulateMatterTwoPointFive] float NULL, " +
                "[ParticulateMatterOne] float NULL, " +
                "[Formaldehyde] float NULL, " +
                "[TotalVolatileOrganicCompounds] float NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_AirQualityRecord] PRIMARY KEY ([AirQualityMeterId], [RecordTime]), " +
                "CONSTRAINT [FK_AirQualityRecord_AirQualityMeter] FOREIGN KEY ([AirQualityMeterId]) REFERENCES [dbo].[AirQualityMeter] ([AirQualityMeterId])" },
            new[] { "WaterMeter",
                "[WaterMeterId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ParentId] uniqueidentifier NULL, " +
                "[WaterMeterName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[CalibrationCycle] nvarchar(100) NULL, " +
                "[ManagementLevel] int NOT NULL, " +
                "[Correction] float NOT NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_WaterMeter] PRIMARY KEY ([WaterMeterId]), " +
                "CONSTRAINT [FK_WaterMeter_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "WaterRecord",
                "[WaterMeterId] uniqueidentifier NOT NULL, " +
                "[TotalFlow] float NOT NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_WaterRecord] PRIMARY KEY ([WaterMeterId], [RecordTime]), " +
                "CONSTRAINT [FK_WaterRecord_WaterMeter] FOREIGN KEY ([WaterMeterId]) REFERENCES [dbo].[WaterMeter] ([WaterMeterId])" },
            new[] { "DailyPlan",
                "[TargetDate] datetime2(7) NOT NULL, " +
                "[EnergySourceId] int NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ReductionTarget] int NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_DailyPlan] PRIMARY KEY ([BuildingId], [EnergySourceId], [TargetDate]), " +
                "CONSTRAINT [FK_DailyPlan_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_DailyPlan_EnergySource] FOREIGN KEY ([EnergySourceId]) REFERENCES [dbo].[EnergySource] ([EnergySourceId])" },
            new[] { "MonthlyPlan",
                "[TargetYear] int NOT NULL, " +
                "[TargetMonth] int NOT NULL, " +
                "[EnergySourceId] int NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ReductionTarget] int NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_MonthlyPlan] PRIMARY KEY ([BuildingId], [EnergySourceId], [TargetYear], [TargetMonth]), " +
                "CONSTRAINT [FK_MonthlyPlan_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_MonthlyPlan_EnergySource] FOREIGN KEY ([EnergySourceId]) REFERENCES [dbo].[EnergySource] ([EnergySourceId])" },
            new[] { "YearlyPlan",
                "[TargetYear] int NOT NULL, " +
                "[EnergySourceId] int NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[ReductionTarget] int NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_YearlyPlan] PRIMARY KEY ([BuildingId], [EnergySourceId], [TargetYear]), " +
                "CONSTRAINT [FK_YearlyPlan_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_YearlyPlan_EnergySource] FOREIGN KEY ([EnergySourceId]) REFERENCES [dbo].[EnergySource] ([EnergySourceId])" },
            new[] { "PowerPrice",
                "[BillingYear] int NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[BaseRate] int NOT NULL, " +
                "[SummerRate] float NOT NULL, " +
                "[WinterRate] float NOT NULL, " +
                "[OtherRate] float NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_PowerPrice] PRIMARY KEY ([BuildingId], [BillingYear]), " +
                "CONSTRAINT [FK_PowerPrice_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "AirQualityThreshold",
                "[AirQualityMeterId] uniqueidentifier NOT NULL, " +
                "[TargetYear] int NOT NULL, " +
                "[TemperatureUpperLimit] int NULL, " +
                "[TemperatureLowerLimit] int NULL, " +
                "[HumidityUpperLimit] int NULL, " +
                "[HumidityLowerLimit] int NULL, " +
                "[CarbonDioxideUpperLimit] int NULL, " +
                "[FineDustGoodLimit] int NULL, " +
                "[FineDustNormalLimit] int NULL, " +
                "[FineDustBadLimit] int NULL, " +
                "[UltraFineDustGoodLimit] int NULL, " +
                "[UltraFineDustNormalLimit] int NULL, " +
                "[UltraFineDustBadLimit] int NULL, " +
                "[HchoUpperLimit] int NULL, " +
                "[TvocUpperLimit] int NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_AirQualityThreshold] PRIMARY KEY ([AirQualityMeterId], [TargetYear]), " +
                "CONSTRAINT [FK_AirQualityThreshold_AirQualityMeter] FOREIGN KEY ([AirQualityMeterId]) REFERENCES [dbo].[AirQualityMeter] ([AirQualityMeterId])" },
            new[] { "EnergyThreshold",
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[EnergySourceId] int NOT NULL, " +
                "[TargetYear] int NOT NULL, " +
                "[TargetMonth] int NOT NULL, " +
                "[UpperLimit] float NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EnergyThreshold] PRIMARY KEY ([BuildingId], [EnergySourceId], [TargetYear], [TargetMonth]), " +
                "CONSTRAINT [FK_EnergyThreshold_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_EnergyThreshold_EnergySource] FOREIGN KEY ([EnergySourceId]) REFERENCES [dbo].[EnergySource] ([EnergySourceId])" },
            new[] { "EfficiencyAnalyzer",
                "[EfficiencyAnalyzerId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[EfficiencyAnalyzerName] nvarchar(100) NULL, " +
                "[LowerLimit] int NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EfficiencyAnalyzer] PRIMARY KEY ([EfficiencyAnalyzerId]), " +
                "CONSTRAINT [FK_EfficiencyAnalyzer_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "EfficiencyByCalorie",
                "[EfficiencyAnalyzerId] uniqueidentifier NOT NULL, " +
                "[CalorimeterId] uniqueidentifier NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EfficiencyByCalorie] PRIMARY KEY ([EfficiencyAnalyzerId], [CalorimeterId]), " +
                "CONSTRAINT [FK_EfficiencyByCalorie_Calorimeter] FOREIGN KEY ([CalorimeterId]) REFERENCES [dbo].[Calorimeter] ([CalorimeterId]), " +
                "CONSTRAINT [FK_EfficiencyByCalorie_EfficiencyAnalyzer] FOREIGN KEY ([EfficiencyAnalyzerId]) REFERENCES [dbo].[EfficiencyAnalyzer] ([EfficiencyAnalyzerId])" },
            new[] { "EfficiencyByGas",
                "[EfficiencyAnalyzerId] uniqueidentifier NOT NULL, " +
                "[GasMeterId] uniqueidentifier NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EfficiencyByGas] PRIMARY KEY ([EfficiencyAnalyzerId], [GasMeterId]), " +
                "CONSTRAINT [FK_EfficiencyByGas_EfficiencyAnalyzer] FOREIGN KEY ([EfficiencyAnalyzerId]) REFERENCES [dbo].[EfficiencyAnalyzer] ([EfficiencyAnalyzerId]), " +
                "CONSTRAINT [FK_EfficiencyByGas_GasMeter] FOREIGN KEY ([GasMeterId]) REFERENCES [dbo].[GasMeter] ([GasMeterId])" },
            new[] { "EfficiencyByPower",
                "[EfficiencyAnalyzerId] uniqueidentifier NOT NULL, " +
                "[PowerMeterId] uniqueidentifier NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EfficiencyByPower] PRIMARY KEY ([EfficiencyAnalyzerId], [PowerMeterId]), " +
                "CONSTRAINT [FK_EfficiencyByPower_EfficiencyAnalyzer] FOREIGN KEY ([EfficiencyAnalyzerId]) REFERENCES [dbo].[EfficiencyAnalyzer] ([EfficiencyAnalyzerId]), " +
                "CONSTRAINT [FK_EfficiencyByPower_PowerMeter] FOREIGN KEY ([PowerMeterId]) REFERENCES [dbo].[PowerMeter] ([PowerMeterId])" },
            new[] { "IndoorUnit",
                "[IndoorUnitId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[PowerMeterId] uniqueidentifier NULL, " +
                "[GasMeterId] uniqueidentifier NULL, " +
                "[IndoorUnitControllerId] uniqueidentifier NULL, " +
                "[IndoorUnitName] nvarchar(100) NULL, " +
                "[UnitCode] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_IndoorUnit] PRIMARY KEY ([IndoorUnitId]), " +
                "CONSTRAINT [FK_IndoorUnit_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId]), " +
                "CONSTRAINT [FK_IndoorUnit_GasMeter] FOREIGN KEY ([GasMeterId]) REFERENCES [dbo].[GasMeter] ([GasMeterId]), " +
                "CONSTRAINT [FK_IndoorUnit_IndoorUnitController] FOREIGN KEY ([IndoorUnitControllerId]) REFERENCES [dbo].[IndoorUnitController] ([IndoorUnitControllerId]), " +
                "CONSTRAINT [FK_IndoorUnit_PowerMeter] FOREIGN KEY ([PowerMeterId]) REFERENCES [dbo].[PowerMeter] ([PowerMeterId])" },
            new[] { "IndoorUnitRecord",
                "[IndoorUnitId] uniqueidentifier NOT NULL, " +
                "[Temperature] float NULL, " +
                "[DesiredTemperature] int NULL, " +
                "[WindControl] int NULL, " +
                "[OperationMode] int NULL, " +
                "[Running] bit NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_IndoorUnitRecord] PRIMARY KEY ([IndoorUnitId], [RecordTime]), " +
                "CONSTRAINT [FK_IndoorUnitRecord_IndoorUnit] FOREIGN KEY ([IndoorUnitId]) REFERENCES [dbo].[IndoorUnit] ([IndoorUnitId])" },
            new[] { "Equipment",
                "[EquipmentId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[EquipmentName] nvarchar(100) NULL, " +
                "[Manufacturer] nvarchar(100) NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[Location] nvarchar(100) NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_Equipment] PRIMARY KEY ([EquipmentId]), " +
                "CONSTRAINT [FK_Equipment_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "EquipmentRecord",
                "[EquipmentId] uniqueidentifier NOT NULL, " +
                "[Runnig] bit NOT NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_EquipmentRecord] PRIMARY KEY ([EquipmentId], [RecordTime]), " +
                "CONSTRAINT [FK_EquipmentRecord_Equipment] FOREIGN KEY ([EquipmentId]) REFERENCES [dbo].[Equipment] ([EquipmentId])" },
            new[] { "DistrictHeatingPrice",
                "[BillingYear] int NOT NULL, " +
                "[CalorimeterId] uniqueidentifier NOT NULL, " +
                "[SummerRate] float NOT NULL, " +
                "[OtherRate] float NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_DistrictHeatingPrice] PRIMARY KEY ([CalorimeterId], [BillingYear]), " +
                "CONSTRAINT [FK_DistrictHeatingPrice_Calorimeter] FOREIGN KEY ([CalorimeterId]) REFERENCES [dbo].[Calorimeter] ([CalorimeterId])" },
            new[] { "MeterGroup",
                "[MeterGroupId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[MeterGroupName] nvarchar(100) NULL, " +
                "[Description] nvarchar(500) NULL, " +
                "[Enabled] bit NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_MeterGroup] PRIMARY KEY ([MeterGroupId]), " +
                "CONSTRAINT [FK_MeterGroup_Building] FOREIGN KEY ([BuildingId]) REFERENCES [dbo].[Building] ([BuildingId])" },
            new[] { "CalorieRecord",
                "[CalorimeterId] uniqueidentifier NOT NULL, " +
                "[Kilocalorie] float NOT NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_CalorieRecord] PRIMARY KEY ([CalorimeterId], [RecordTime]), " +
                "CONSTRAINT [FK_CalorieRecord_Calorimeter] FOREIGN KEY ([CalorimeterId]) REFERENCES [dbo].[Calorimeter] ([CalorimeterId])" },
            new[] { "GasPrice",
                "[BillingYear] int NOT NULL, " +
                "[GasMeterId] uniqueidentifier NOT NULL, " +
                "[VolumeCorrectionFactor] float NOT NULL, " +
                "[SummerRate] float NULL, " +
                "[OtherRate] float NULL, " +
                "[WinterRate] float NULL, " +
                "[BatchRate] float NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_GasPrice] PRIMARY KEY ([GasMeterId], [BillingYear]), " +
                "CONSTRAINT [FK_GasPrice_GasMeter] FOREIGN KEY ([GasMeterId]) REFERENCES [dbo].[GasMeter] ([GasMeterId])" },
            new[] { "GasRecord",
                "[GasMeterId] uniqueidentifier NOT NULL, " +
                "[CubicMeter] float NOT NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_GasRecord] PRIMARY KEY ([GasMeterId], [RecordTime]), " +
                "CONSTRAINT [FK_GasRecord_GasMeter] FOREIGN KEY ([GasMeterId]) REFERENCES [dbo].[GasMeter] ([GasMeterId])" },
            new[] { "PowerRecord",
                "[PowerMeterId] uniqueidentifier NOT NULL, " +
                "[WattHour] float NOT NULL, " +
                "[ReverseWattHour] float NULL, " +
                "[RecordTime] datetime2(7) NOT NULL, " +
                "[CreateTime] datetime2(7) NOT NULL, " +
                "CONSTRAINT [PK_PowerRecord] PRIMARY KEY ([PowerMeterId], [RecordTime]), " +
                "CONSTRAINT [FK_PowerRecord_PowerMeter] FOREIGN KEY ([PowerMeterId]) REFERENCES [dbo].[PowerMeter] ([PowerMeterId])" },
            new[] { "EnergyPredictionResult",
                "[PredictionId] uniqueidentifier NOT NULL, " +
                "[BuildingId] uniqueidentifier NOT NULL, " +
                "[EnergyType] nvarchar(50) NOT NULL, " +
                "[PeriodType] nvarchar(50) NOT NULL, " +
                "[TargetFrom] datetime NOT NULL, " +
                "[TargetTo] datetime NOT NULL, " +
                "[PredictedValue] float NULL, " +
                "[ActualValue] float NULL, " +
                "[TargetValue] float NULL, " +
                "[SavingsValue] float NULL, " +
                "[AccuracyRate] float NULL, " +
                "[ModelName] nvarchar(100) NULL, " +
                "[ModelVersion] nvarchar(50) NULL, " +
                "[SampleCount] int NOT NULL, " +
                "[TrainingStart] datetime NULL, " +
                "[TrainingEnd] datetime NULL, " +
                "[CreatedTime] datetime NOT NULL, " +
                "[ValidatedTime] datetime NULL, " +
                "CONSTRAINT [PK_EnergyPredictionResult] PRIMARY KEY ([PredictionId])" },
            new[] { "MeterValueCorrectionLog",
                "[CorrectionLogId] uniqueidentifier NOT NULL, " +
                "[MeterType] nvarchar(50) NOT NULL, " +
                "[MeterId] uniqueidentifier NOT NULL, " +
                "[MeterName] nvarchar(100) NULL, " +
                "[RecordTime] datetime NOT NULL, " +
                "[PreviousValue] float NOT NULL, " +
                "[ReceivedValue] float NOT NULL, " +
                "[StoredValue] float NOT NULL, " +
                "[Reason] nvarchar(max) NULL, " +
                "[CreateTime] datetime NOT NULL, " +
                "CONSTRAINT [PK_MeterValueCorrectionLog] PRIMARY KEY ([CorrectionLogId])" },
        };

        /// <summary>
        /// Reference rows: table, key column, key value, then the INSERT's column list and values.
        /// Ids are the ones the code compares with: EnergySource 1 to 3 (Energy), EnergyPurpose the
        /// EnergyUse bits named by their Translation keys, GasRatePlanType 1 and GasRepeater 1 the
        /// defaults of Core, DistrictHeatingRatePlan 1 to 4 the RatePlanDistrictHeating and
        /// RatePlanDistrictCooling values.
        /// </summary>
        static readonly string[][] ReferenceRows =
        {
            new[] { "BuildingType", "BuildingTypeId", "1", "[BuildingTypeId], [BuildingTypeName]", "1, N'Office'" },
            new[] { "BuildingType", "BuildingTypeId", "2", "[BuildingTypeId], [BuildingTypeName]", "2, N'School'" },
            new[] { "BuildingType", "BuildingTypeId", "3", "[BuildingTypeId], [BuildingTypeName]", "3, N'Hospital'" },
            new[] { "BuildingType", "BuildingTypeId", "4", "[BuildingTypeId], [BuildingTypeName]", "4, N'Retail'" },
            new[] { "BuildingType", "BuildingTypeId", "5", "[BuildingTypeId], [BuildingTypeName]", "5, N'Residential'" },
            new[] { "BuildingType", "BuildingTypeId", "6", "[BuildingTypeId], [BuildingTypeName]", "6, N'Factory'" },
            new[] { "BuildingType", "BuildingTypeId", "7", "[BuildingTypeId], [BuildingTypeName]", "7, N'Other'" },
            new[] { "EnergySource", "EnergySourceId", "1", "[EnergySourceId], [EnergySourceName]", "1, N'Power'" },
            new[] { "EnergySource", "EnergySourceId", "2", "[EnergySourceId], [EnergySourceName]", "2, N'Gas'" },
            new[] { "EnergySource", "EnergySourceId", "3", "[EnergySourceId], [EnergySourceName]", "3, N'DistrictHeatingAndCooling'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "0", "[EnergyPurposeId], [EnergyPurposeName]", "0, N'None'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "1", "[EnergyPurposeId], [EnergyPurposeName]", "1, N'Cooling'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "2", "[EnergyPurposeId], [EnergyPurposeName]", "2, N'Heating'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "3", "[EnergyPurposeId], [EnergyPurposeName]", "3, N'CoolingAndHeating'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "4", "[EnergyPurposeId], [EnergyPurposeName]", "4, N'HotWater'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "8", "[EnergyPurposeId], [EnergyPurposeName]", "8, N'Ventilation'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "16", "[EnergyPurposeId], [EnergyPurposeName]", "16, N'Light'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "32", "[EnergyPurposeId], [EnergyPurposeName]", "32, N'Outlet'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "64", "[EnergyPurposeId], [EnergyPurposeName]", "64, N'Transit'" },
            new[] { "EnergyPurpose", "EnergyPurposeId", "128", "[EnergyPurposeId], [EnergyPurposeName]", "128, N'Other'" },
            new[] { "SolarType", "SolarTypeId", "1", "[SolarTypeId], [SolarTypeName]", "1, N'Fixed'" },
            new[] { "SolarType", "SolarTypeId", "2", "[SolarTypeId], [SolarTypeName]", "2, N'Tracking'" },
            new[] { "SolarType", "SolarTypeId", "3", "[SolarTypeId], [SolarTypeName]", "3, N'Building integrated'" },
            new[] { "GasRatePlanType", "GasRatePlanTypeId", "1", "[GasRatePlanTypeId], [GasRatePlanTypeName], [IsSeasonal]", "1, N'Residential', 0" },
            new[] { "GasRatePlanType", "GasRatePlanTypeId", "2", "[GasRatePlanTypeId], [GasRatePlanTypeName], [IsSeasonal]", "2, N'General', 0" },
            new[] { "GasRatePlanType", "GasRatePlanTypeId", "3", "[GasRatePlanTypeId], [GasRatePlanTypeName], [IsSeasonal]", "3, N'Commercial heating', 0" },
            new[] { "GasRatePlanType", "GasRatePlanTypeId", "4", "[GasRatePlanTypeId], [GasRatePlanTypeName], [IsSeasonal]", "4, N'Collective metering', 1" },
            new[] { "GasRepeater", "GasRepeaterId", "1", "[GasRepeaterId], [GasRepeaterName]", "1, N'None'" },
            new[] { "PowerRatePlan", "PowerRatePlanId", "1", "[PowerRatePlanId], [PowerRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "1, N'General A low voltage', 6160, 105.7, 65.2, 92.3" },
            new[] { "PowerRatePlan", "PowerRatePlanId", "2", "[PowerRatePlanId], [PowerRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "2, N'General A high voltage', 7170, 117.7, 72.6, 103.4" },
            new[] { "PowerRatePlan", "PowerRatePlanId", "3", "[PowerRatePlanId], [PowerRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "3, N'Education', 5230, 93.6, 59.4, 82.1" },
            new[] { "PowerRatePlan", "PowerRatePlanId", "4", "[PowerRatePlanId], [PowerRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "4, N'Industrial A low voltage', 5550, 81.0, 59.2, 79.1" },
            new[] { "DistrictHeatingRatePlan", "DistrictHeatingRatePlanId", "1", "[DistrictHeatingRatePlanId], [DistrictHeatingRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "1, N'District heating dedicated', 52, 89.2, 89.2, 89.2" },
            new[] { "DistrictHeatingRatePlan", "DistrictHeatingRatePlanId", "2", "[DistrictHeatingRatePlanId], [DistrictHeatingRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "2, N'District heating public', 48, 81.5, 81.5, 81.5" },
            new[] { "DistrictHeatingRatePlan", "DistrictHeatingRatePlanId", "3", "[DistrictHeatingRatePlanId], [DistrictHeatingRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "3, N'District cooling dedicated', 0, 134.6, 93.5, 93.5" },
            new[] { "DistrictHeatingRatePlan", "DistrictHeatingRatePlanId", "4", "[DistrictHeatingRatePlanId], [DistrictHeatingRatePlanName], [BaseRate], [SummerRate], [OtherRate], [WinterRate]", "4, N'District cooling public', 0, 122.4, 85.0, 85.0" },
        };

        /// <summary>
        /// Drops the database named in the settings when it exists, creates it anew with every
        /// table, the reference rows and the Version row of code 4 and the newest version name.
        /// </summary>
        public static string GenerateQuery
        {
            // Builds the script anew on each read from the static arrays and the current settings,
            // so a database name changed in the settings is used by the next read; nothing is
            // cached between reads.
            get
            {
                // The drop test compares sys.databases.name with a string literal, while DROP,
                // CREATE and USE need the bracketed identifier. With a settings name Bems, the
                // first batch reads IF EXISTS (SELECT name FROM sys.databases WHERE name =
                // N'Bems') DROP DATABASE [Bems]. USE moves the connection off master to the new
                // database, so the [dbo] names in every later batch land there.
                var batches = new List<string>
                {
                    "IF EXISTS (SELECT name FROM sys.databases WHERE name = " + DatabaseLiteral + ") DROP DATABASE " + Database,
                    "CREATE DATABASE " + Database,
                    "USE " + Database,
                };
                // Tables are created in array order without an existence check, which holds
                // because the database was just created. Every FOREIGN KEY names a table that
                // appears earlier in the array, so moving an entry ahead of a table it references
                // makes its CREATE TABLE fail. Record tables key on the device id plus RecordTime,
                // so the database itself refuses two readings of one device at the same instant.
                batches.AddRange(Tables.Select(t => CreateTable(t)));
                // Rows go in only after every table exists, each as a plain INSERT because the
                // tables are still empty. r[1] and r[2] are not used here; only the upgrade's
                // existence check reads them. r[4] is pasted as SQL text, so string values carry
                // their own N'...' quoting. The EnergyPurpose ids are bits, for example Cooling 1
                // plus Heating 2 giving CoolingAndHeating 3.
                batches.AddRange(ReferenceRows.Select(r => "INSERT INTO [dbo].[" + r[0] + "] (" + r[3] + ") VALUES (" + r[4] + ")"));
                // One Version row with the fixed id 1. VersionCode is pasted as a number and the
                // name inside N'...'. Both dates take the server's GETDATE() at run time, not the
                // client clock.
                batches.Add("INSERT INTO [dbo].[Version] ([VersionId], [Manufacturer], [VersionCode], [VersionName], [ReleaseDate], [CreateTime]) " +
                    "VALUES (1, N'Renmevik', " + BemsEntities.VersionCode + ", N'" + LatestVersionName + "', GETDATE(), GETDATE())");
                // Join places a GO line between batches and after the last one, so each statement
                // above runs as its own batch.
                return Join(batches);
            }
        }

        /// <summary>
        /// Unlike GenerateQuery, no step drops anything, so existing rows survive. With
        /// LatestVersionName at 4.8.1, this is the same script as UpgradeToV481.
        /// </summary>
        public static string FullUpgrade { get { return Upgrade(LatestVersionName); } }
        /// <summary>
        /// Every step runs the same create-if-missing and insert-if-missing batches; only the
        /// version name written at the end differs. A database at any earlier state gets the whole
        /// current schema from the first step it runs. Each later step repeats checks that find
        /// nothing to add, then overwrites the name.
        /// </summary>
        public static string UpgradeToV410 { get { return Upgrade("4.1.0"); } }
        public static string UpgradeToV420 { get { return Upgrade("4.2.0"); } }
        public static string UpgradeToV430 { get { return Upgrade("4.3.0"); } }
        public static string UpgradeToV440 { get { return Upgrade("4.4.0"); } }
        public static string UpgradeToV450 { get { return Upgrade("4.5.0"); } }
        public static string UpgradeToV460 { get { return Upgrade("4.6.0"); } }
        public static string UpgradeToV470 { get { return Upgrade("4.7.0"); } }
        public static string UpgradeToV480 { get { return Upgrade("4.8.0"); } }
        /// <summary>
        /// The last step writes the same name GenerateQuery puts into a new database.
        /// </summary>
        public static string UpgradeToV481 { get { return Upgrade("4.8.1"); } }

        /// <summary>
        /// Creates the tables only raw SQL uses when they are missing; a database that has them
        /// is left as it is.
        /// </summary>
        public static string RepairRequiredSchema
        {
            // Builds anew on each read, like GenerateQuery. The filter matches the two table names
            // exactly, so renaming either entry in Tables removes it from this script.
            get
            {
                // Holds only a USE batch, with no CREATE DATABASE, so the database named in the
                // settings must already exist for this script to run.
                var batches = new List<string> { "USE " + Database };
                // Each of the two tables gets an OBJECT_ID check. A table that exists keeps
                // whatever columns it has, since nothing here compares or alters columns, and a
                // second run creates nothing. Both use datetime rather than the datetime2(7) of
                // the EF tables, and neither has a foreign key, so their BuildingId and MeterId
                // are not checked against other tables.
                batches.AddRange(Tables.Where(t => t[0] == "EnergyPredictionResult" || t[0] == "MeterValueCorrectionLog").Select(t => CreateMissingTable(t)));
                return Join(batches);
            }
        }

        /// <summary>
        /// Brings the database to GenerateQuery's tables and reference rows, adding only what is
        /// missing, and names the version it stands for.
        /// </summary>
        static string Upgrade(string versionName)
        {
            // USE comes first because the connection starts on master. Without it, the [dbo] names
            // below would be looked up in master.
            var batches = new List<string> { "USE " + Database };
            // Every entry gets the existence check, in array order, so a missing table whose
            // principal is also missing is created after that principal. Only whole tables are
            // added: an existing table keeps its columns, so a column added to an entry of Tables
            // does not reach an existing database through this script.
            batches.AddRange(Tables.Select(t => CreateMissingTable(t)));
            // Each reference row is looked up by its key column and value. The value goes in
            // unquoted because every key here is an int. A row whose key exists is kept as it is,
            // even if its name or rates differ. For example: IF NOT EXISTS (SELECT * FROM
            // [dbo].[SolarType] WHERE [SolarTypeId] = 3) INSERT INTO [dbo].[SolarType]
            // ([SolarTypeId], [SolarTypeName]) VALUES (3, N'Building integrated').
            batches.AddRange(ReferenceRows.Select(r => "IF NOT EXISTS (SELECT * FROM [dbo].[" + r[0] + "] WHERE [" + r[1] + "] = " + r[2] + ") " +
                "INSERT INTO [dbo].[" + r[0] + "] (" + r[3] + ") VALUES (" + r[4] + ")"));
            // With no WHERE, every Version row gets the name, while VersionCode, ReleaseDate and
            // CreateTime stay untouched. An empty Version table stays empty, since no row is
            // inserted here. The name is pasted between N' and ', so it must not contain a single
            // quote.
            batches.Add("UPDATE [dbo].[Version] SET [VersionName] = N'" + versionName + "'");
            return Join(batches);
        }

        /// <summary>
        /// table[0] is the table name, always under the dbo schema, and table[1] is the column and
        /// constraint list, placed verbatim inside the parentheses.
        /// </summary>
        static string CreateTable(string[] table)
        {
            // For the EventLog entry this reads CREATE TABLE [dbo].[EventLog] ([EventLogId] bigint
            // IDENTITY(1,1) NOT NULL, ...), and the IDENTITY columns then number their own rows
            // from 1.
            return "CREATE TABLE [dbo].[" + table[0] + "] (" + table[1] + ")";
        }

        /// <summary>
        /// Wraps CreateTable in a single IF, which keeps the check and the CREATE in one batch
        /// between GO lines.
        /// </summary>
        static string CreateMissingTable(string[] table)
        {
            // OBJECT_ID with type N'U' returns NULL unless a user table of that name exists in
            // dbo. For WaterRecord the batch reads IF OBJECT_ID(N'dbo.WaterRecord', N'U') IS NULL
            // CREATE TABLE [dbo].[WaterRecord] (...).
            return "IF OBJECT_ID(N'dbo." + table[0] + "', N'U') IS NULL " + CreateTable(table);
        }

        /// <summary>
        /// GO is not T-SQL; it is the line the caller splits on. Each separator therefore stands
        /// alone on its own line, with CR LF on both sides.
        /// </summary>
        static string Join(IEnumerable<string> batches)
        {
            // The trailing GO closes the last batch as well: the batches A and B become
            // "A\r\nGO\r\nB\r\nGO\r\n".
            return string.Join("\r\nGO\r\n", batches) + "\r\nGO\r\n";
        }

        /// <summary>
        /// The database of the settings as a bracketed name and as a string literal.
        /// </summary>
        static string Database
        {
            // Read from the settings on every access. Doubling ] keeps the whole name inside one
            // bracketed identifier, so a settings name a]b becomes [a]]b].
            get { return "[" + Program.SettingsManager.Settings.Database.Replace("]", "]]") + "]"; }
        }

        static string DatabaseLiteral
        {
            // Used where the name is compared with sys.databases.name. Doubling ' keeps the
            // literal closed at its real end, so x'y becomes N'x''y'. The N prefix makes it a
            // Unicode literal, matching the nvarchar name column.
            get { return "N'" + Program.SettingsManager.Settings.Database.Replace("'", "''") + "'"; }
        }
    }
}
