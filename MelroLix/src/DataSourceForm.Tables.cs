/*
 * Fills the grid with the rows of one database table whenever a table node is picked in the tree,
 * then shows the row count below it. Each selection opens a new database context with the helper's
 * connection string and picks a query by the node's name. Each query projects a chosen set of
 * columns and runs at once into an in-memory list. The list becomes the grid's data source before
 * the context is disposed. Nothing is cached between selections, so picking the same node again
 * queries the database again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MelroLix
{
    public partial class DataSourceForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs synchronously on the UI thread for every selection change. The window stays
        /// unresponsive until the chosen table's rows have been read and bound. The grid's previous
        /// contents stay in place until a matching case replaces them.
        /// </summary>
        private void DataSourceTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // TreeView levels count from zero: roots are 0, their children 1, and grandchildren 2.
            // Only level-2 nodes stand for tables. Picking a root or a level-1 grouping node does
            // nothing, and the grid and count text keep what they showed before.
            if (e.Node.Level == 2)
            {
                // The context lives only for this one selection and is disposed when the using
                // block ends. Every case calls ToList inside the block so the query runs while the
                // connection is still usable. The grid is then bound to a plain list that needs no
                // context afterwards.
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    // Matching is on the node's Name, not its displayed Text, and is an exact,
                    // case-sensitive string comparison. A table only becomes browsable when a tree
                    // node has one of these names and a case here queries it. A level-2 node whose
                    // name matches no case leaves the data source unchanged.
                    switch (e.Node.Name)
                    {
                        case "AirQualityMeterNode":
                            DataSourceView.DataSource = db.AirQualityMeter
                                .Select(s => new { s.AirQualityMeterId, s.BuildingId, s.AirQualityMeterName, s.Manufacturer, s.ModelName, s.Location, s.CalibrationCycle, s.ManagementLevel, s.MountedSensors, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "AirQualityRecordNode":
                            // No Where or OrderBy is applied here or in any other case. Every
                            // reading in the table is loaded, and rows appear in whatever order
                            // the database returns them. The projection begins with the meter id
                            // and carries no id of its own for each reading.
                            DataSourceView.DataSource = db.AirQualityRecord
                                .Select(s => new { s.AirQualityMeterId, s.Temperature, s.RelativeHumidity, s.CarbonDioxide, s.CarbonMonoxide, s.ParticulateMatterTen, s.ParticulateMatterTwoPointFive, s.ParticulateMatterOne, s.Formaldehyde, s.TotalVolatileOrganicCompounds, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "AirQualityThresholdNode":
                            // The Good, Normal and Bad limits for fine and ultra-fine dust appear
                            // as separate side-by-side columns in the order written. The column
                            // order in the grid follows the projection, not the table's stored
                            // column order.
                            DataSourceView.DataSource = db.AirQualityThreshold
                                .Select(s => new { s.AirQualityMeterId, s.TargetYear, s.TemperatureUpperLimit, s.TemperatureLowerLimit, s.HumidityUpperLimit, s.HumidityLowerLimit, s.CarbonDioxideUpperLimit, s.FineDustGoodLimit, s.FineDustNormalLimit, s.FineDustBadLimit, s.UltraFineDustGoodLimit, s.UltraFineDustNormalLimit, s.UltraFineDustBadLimit, s.HchoUpperLimit, s.TvocUpperLimit, s.CreateTime })
                                .ToList();
                            break;
                        case "BuildingNode":
                            // Columns holding other tables' ids, such as BuildingTypeId and
                            // PowerRatePlanId, show as raw id values. No case joins another table.
                            // Relating a row to its lookup entry means comparing id columns across
                            // two table views.
                            DataSourceView.DataSource = db.Building
                                .Select(s => new { s.BuildingId, s.BuildingTypeId, s.BuildingName, s.Floors, s.Address, s.TotalFloorArea, s.People, s.ElectricityBillDate, s.GasBillDate, s.PowerRatePlanId, s.ContractPower, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "BuildingTypeNode":
                            // Reads only an id and a name, so the grid shows two columns.
                            DataSourceView.DataSource = db.BuildingType
                                .Select(s => new { s.BuildingTypeId, s.BuildingTypeName })
                                .ToList();
                            break;
                        case "CalibrationHistoryNode":
                            // Calibration rows refer to a MeterId with no meter type beside it.
                            // The grid shows that value exactly as stored.
                            DataSourceView.DataSource = db.CalibrationHistory
                                .Select(s => new { s.CalibrationId, s.MeterId, s.CalibrationDate, s.Remarks, s.ErrorRate, s.Manager, s.CreateTime })
                                .ToList();
                            break;
                        case "CalorieRecordNode":
                            DataSourceView.DataSource = db.CalorieRecord
                                .Select(s => new { s.CalorimeterId, s.Kilocalorie, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "CalorimeterNode":
                            DataSourceView.DataSource = db.Calorimeter
                                .Select(s => new { s.CalorimeterId, s.BuildingId, s.CalorimeterName, s.Manufacturer, s.ModelName, s.Location, s.CalibrationCycle, s.ManagementLevel, s.DistrictHeatingUse, s.DistrictHeatingRatePlanId, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "CoolingSettingNode":
                            // One column per calendar month, January through December left to
                            // right. Reordering the properties inside new { } would reorder the
                            // grid columns.
                            DataSourceView.DataSource = db.CoolingSetting
                                .Select(s => new { s.CoolingSettingId, s.BuildingId, s.January, s.February, s.March, s.April, s.May, s.June, s.July, s.August, s.September, s.October, s.November, s.December, s.CreateTime })
                                .ToList();
                            break;
                        case "DailyPlanNode":
                            // The daily plan leads with TargetDate. The monthly and yearly plan
                            // cases lead with TargetYear and TargetMonth, or TargetYear alone,
                            // followed by the same EnergySourceId, BuildingId and ReductionTarget
                            // columns.
                            DataSourceView.DataSource = db.DailyPlan
                                .Select(s => new { s.TargetDate, s.EnergySourceId, s.BuildingId, s.ReductionTarget, s.CreateTime })
                                .ToList();
                            break;
                        case "DistrictHeatingPriceNode":
                            // Each price row is tied to a calorimeter by CalorimeterId next to its
                            // BillingYear.
                            DataSourceView.DataSource = db.DistrictHeatingPrice
                                .Select(s => new { s.BillingYear, s.CalorimeterId, s.SummerRate, s.OtherRate, s.CreateTime })
                                .ToList();
                            break;
                        case "DistrictHeatingRatePlanNode":
                            DataSourceView.DataSource = db.DistrictHeatingRatePlan
                                .Select(s => new { s.DistrictHeatingRatePlanId, s.DistrictHeatingRatePlanName, s.BaseRate, s.SummerRate, s.OtherRate, s.WinterRate })
                                .ToList();
                            break;
                        case "EfficiencyAnalyzerNode":
                            DataSourceView.DataSource = db.EfficiencyAnalyzer
                                .Select(s => new { s.EfficiencyAnalyzerId, s.BuildingId, s.EfficiencyAnalyzerName, s.LowerLimit, s.CreateTime })
                                .ToList();
                            break;
                        case "EfficiencyByPowerNode":
                            // Link tables like this one pair an analyzer id with a meter id, plus
                            // a creation time. The gas and calorie variants below have the same
                            // shape with the matching meter id column.
                            DataSourceView.DataSource = db.EfficiencyByPower
                                .Select(s => new { s.EfficiencyAnalyzerId, s.PowerMeterId, s.CreateTime })
                                .ToList();
                            break;
                        case "EfficiencyByGasNode":
                            DataSourceView.DataSource = db.EfficiencyByGas
                                .Select(s => new { s.EfficiencyAnalyzerId, s.GasMeterId, s.CreateTime })
                                .ToList();
                            break;
                        case "EfficiencyByCalorieNode":
                            DataSourceView.DataSource = db.EfficiencyByCalorie
                                .Select(s => new { s.EfficiencyAnalyzerId, s.CalorimeterId, s.CreateTime })
                                .ToList();
                            break;
                        case "EnergyPurposeNode":
                            DataSourceView.DataSource = db.EnergyPurpose
                                .Select(s => new { s.EnergyPurposeId, s.EnergyPurposeName })
                                .ToList();
                            break;
                        case "EnergySourceNode":
                            DataSourceView.DataSource = db.EnergySource
                                .Select(s => new { s.EnergySourceId, s.EnergySourceName })
                                .ToList();
                            break;
                        case "EnergyThresholdNode":
                            DataSourceView.DataSource = db.EnergyThreshold
                                .Select(s => new { s.EnergySourceId, s.TargetYear, s.TargetMonth, s.UpperLimit, s.CreateTime })
                                .ToList();
                            break;
                        case "EquipmentNode":
                            DataSourceView.DataSource = db.Equipment
                                .Select(s => new { s.EquipmentId, s.BuildingId, s.EquipmentName, s.Manufacturer, s.ModelName, s.Location, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "EquipmentRecordNode":
                            // The projected property is named Runnig, and the grid header shows
                            // exactly that. The name inside new { } must match the entity's
                            // property or the query will not compile.
                            DataSourceView.DataSource = db.EquipmentRecord
                                .Select(s => new { s.EquipmentId, s.Runnig, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "EventLogNode":
                            // Shows the full Message text of each logged event next to its source,
                            // level and times.
                            DataSourceView.DataSource = db.EventLog
                                .Select(s => new { s.EventLogId, s.Source, s.EventLevel, s.Message, s.EventTime, s.CreateTime })
                                .ToList();
                            break;
                        case "FuelCellNode":
                            DataSourceView.DataSource = db.FuelCell
                                .Select(s => new { s.FuelCellId, s.BuildingId, s.FuelCellName, s.FuelCellCount, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "FuelCellRecordNode":
                            DataSourceView.DataSource = db.FuelCellRecord
                                .Select(s => new { s.FuelCellId, s.KilowattHour, s.Kilocalorie, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "GasMeterNode":
                            // Carries ParentId, GasRepeaterId, EnergyPurposeId and
                            // GasRatePlanTypeId as plain id columns. The repeater, purpose and
                            // plan-type names are listed under their own nodes.
                            DataSourceView.DataSource = db.GasMeter
                                .Select(s => new { s.GasMeterId, s.BuildingId, s.ParentId, s.GasRepeaterId, s.EnergyPurposeId, s.GasRatePlanTypeId, s.GasMeterName, s.Manufacturer, s.ModelName, s.Location, s.CalibrationCycle, s.ManagementLevel, s.Correction, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "GasPriceNode":
                            // Unlike the power price case, gas prices carry a GasMeterId. Each
                            // meter can have its own rates and volume correction factor per
                            // BillingYear.
                            DataSourceView.DataSource = db.GasPrice
                                .Select(s => new { s.BillingYear, s.GasMeterId, s.VolumeCorrectionFactor, s.SummerRate, s.OtherRate, s.WinterRate, s.BatchRate, s.CreateTime })
                                .ToList();
                            break;
                        case "GasRatePlanNode":
                            DataSourceView.DataSource = db.GasRatePlan
                                .Select(s => new { s.GasRatePlanId, s.GasRatePlanTypeId, s.Location, s.SummerRate, s.OtherRate, s.WinterRate, s.BatchRate })
                                .ToList();
                            break;
                        case "GasRatePlanTypeNode":
                            // IsSeasonal is a single column beside the plan type's id and name.
                            DataSourceView.DataSource = db.GasRatePlanType
                                .Select(s => new { s.GasRatePlanTypeId, s.GasRatePlanTypeName, s.IsSeasonal })
                                .ToList();
                            break;
                        case "GasRecordNode":
                            DataSourceView.DataSource = db.GasRecord
                                .Select(s => new { s.GasMeterId, s.CubicMeter, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "GasRepeaterNode":
                            DataSourceView.DataSource = db.GasRepeater
                                .Select(s => new { s.GasRepeaterId, s.GasRepeaterName })
                                .ToList();
                            break;
                        case "GeothermalNode":
                            DataSourceView.DataSource = db.Geothermal
                                .Select(s => new { s.GeothermalId, s.BuildingId, s.GeothermalName, s.HeatPumpCount, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "GeothermalRecordNode":
                            DataSourceView.DataSource = db.GeothermalRecord
                                .Select(s => new { s.GeothermalId, s.Kilocalorie, s.CoefficientOfPerformance, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "IndoorUnitNode":
                            DataSourceView.DataSource = db.IndoorUnit
                                .Select(s => new { s.IndoorUnitId, s.BuildingId, s.PowerMeterId, s.GasMeterId, s.IndoorUnitControllerId, s.IndoorUnitName, s.UnitCode, s.Manufacturer, s.ModelName, s.Location, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "IndoorUnitControllerNode":
                            // Connection settings such as IpAddress, PortNumber, the two timeouts,
                            // RequestInterval and SlaveId are shown as stored, without formatting
                            // or validation.
                            DataSourceView.DataSource = db.IndoorUnitController
                                .Select(s => new { s.IndoorUnitControllerId, s.BuildingId, s.IndoorUnitControllerName, s.Manufacturer, s.IpAddress, s.PortNumber, s.SendTimeout, s.ReceiveTimeout, s.RequestInterval, s.SlaveId, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "IndoorUnitRecordNode":
                            // Holds the current Temperature, DesiredTemperature, WindControl,
                            // OperationMode and Running values per reading.
                            DataSourceView.DataSource = db.IndoorUnitRecord
                                .Select(s => new { s.IndoorUnitId, s.Temperature, s.DesiredTemperature, s.WindControl, s.OperationMode, s.Running, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "MeterGroupNode":
                            DataSourceView.DataSource = db.MeterGroup
                                .Select(s => new { s.MeterGroupId, s.BuildingId, s.MeterGroupName, s.Description, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "MeterGroupMapNode":
                            DataSourceView.DataSource = db.MeterGroupMap
                                .Select(s => new { s.MeterGroupId, s.MeterId, s.CreateTime })
                                .ToList();
                            break;
                        case "MonthlyPlanNode":
                            DataSourceView.DataSource = db.MonthlyPlan
                                .Select(s => new { s.TargetYear, s.TargetMonth, s.EnergySourceId, s.BuildingId, s.ReductionTarget, s.CreateTime })
                                .ToList();
                            break;
                        case "PowerMeterNode":
                            // This is the widest projection, with eighteen columns. Adding or
                            // removing a property here changes the grid's column set the next time
                            // this node is picked. No other code needs to change.
                            DataSourceView.DataSource = db.PowerMeter
                                .Select(s => new { s.PowerMeterId, s.BuildingId, s.ParentId, s.EnergyPurposeId, s.PowerMeterName, s.Manufacturer, s.ModelName, s.HighCurrent, s.LowCurrent, s.HighVoltage, s.LowVoltage, s.Location, s.CalibrationCycle, s.ManagementLevel, s.Correction, s.ForGeothermal, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "PowerPriceNode":
                            // Power prices hold only a BillingYear and rates, with no meter or
                            // building id. Each year has one set of rates for this table.
                            DataSourceView.DataSource = db.PowerPrice
                                .Select(s => new { s.BillingYear, s.BaseRate, s.SummerRate, s.OtherRate, s.WinterRate, s.CreateTime })
                                .ToList();
                            break;
                        case "PowerRatePlanNode":
                            DataSourceView.DataSource = db.PowerRatePlan
                                .Select(s => new { s.PowerRatePlanId, s.PowerRatePlanName, s.BaseRate, s.SummerRate, s.OtherRate, s.WinterRate })
                                .ToList();
                            break;
                        case "PowerRecordNode":
                            // WattHour and ReverseWattHour sit side by side. The whole reading
                            // table is read into memory at once by ToList.
                            DataSourceView.DataSource = db.PowerRecord
                                .Select(s => new { s.PowerMeterId, s.WattHour, s.ReverseWattHour, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "ReplacementHistoryNode":
                            DataSourceView.DataSource = db.ReplacementHistory
                                .Select(s => new { s.ReplacementId, s.MeterId, s.ReplacementDate, s.Remarks, s.Manager, s.CreateTime })
                                .ToList();
                            break;
                        case "SolarNode":
                            DataSourceView.DataSource = db.Solar
                                .Select(s => new { s.SolarId, s.BuildingId, s.SolarTypeId, s.SolarName, s.InverterCount, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "SolarRecordNode":
                            DataSourceView.DataSource = db.SolarRecord
                                .Select(s => new { s.SolarId, s.KilowattHour, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "SolarTypeNode":
                            DataSourceView.DataSource = db.SolarType
                                .Select(s => new { s.SolarTypeId, s.SolarTypeName })
                                .ToList();
                            break;
                        case "VersionNode":
                            // This is the only case without a Select projection. Entity objects
                            // are bound directly, so the grid builds its columns from the entity
                            // class's public properties, whatever they are. Columns cannot be
                            // picked or reordered here without adding a projection like the other
                            // cases.
                            DataSourceView.DataSource = db.Version
                                .ToList();
                            break;
                        case "WaterMeterNode":
                            DataSourceView.DataSource = db.WaterMeter
                                .Select(s => new { s.WaterMeterId, s.BuildingId, s.ParentId, s.WaterMeterName, s.Manufacturer, s.ModelName, s.Location, s.CalibrationCycle, s.ManagementLevel, s.Correction, s.Enabled, s.CreateTime })
                                .ToList();
                            break;
                        case "WaterRecordNode":
                            DataSourceView.DataSource = db.WaterRecord
                                .Select(s => new { s.WaterMeterId, s.TotalFlow, s.RecordTime, s.CreateTime })
                                .ToList();
                            break;
                        case "YearlyPlanNode":
                            DataSourceView.DataSource = db.YearlyPlan
                                .Select(s => new { s.TargetYear, s.EnergySourceId, s.BuildingId, s.ReductionTarget, s.CreateTime })
                                .ToList();
                            break;
                    }
                    // Runs after the switch, so it reports the row count of whatever the grid is
                    // bound to. When no case matched, that is the previous table's count. N0
                    // formats the number with the current culture's group separator and no
                    // decimals; for example, 12345 rows shows as 12,345 under an English culture.
                    // A fixed suffix follows the number.
                    ResultText.Text = string.Format("{0:N0}개 행", DataSourceView.RowCount);
                }
            }

        }

    }
}
