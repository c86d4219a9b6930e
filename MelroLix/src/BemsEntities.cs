/*
 * Entity Framework context for the energy management database. It exposes one DbSet per table and
 * adds three maintenance operations. Validation opens a connection and classifies failures. It
 * then checks that the single Version row carries the expected VersionCode, runs the schema
 * upgrade chain matching its VersionName followed by a repair step, and returns a DatabaseState
 * for the caller to act on. ClearRecords empties only the measurement record tables, while
 * InitializeTables also empties meters, buildings, prices and histories. Validation errors are
 * reported through the program's AlarmManager.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;

namespace MelroLix
{
    public partial class BemsEntities : DbContext
    {
        /// <summary>
        /// The schema generation the database's Version row must carry. A mismatch makes Validation
        /// return WrongVersion without running any upgrade. As a public static field, a change
        /// applies to every context instance.
        /// </summary>
        public static int VersionCode = 4;

        /// <summary>
        /// Uses the connection string named BemsEntities in the application configuration. The
        /// other constructor takes a string directly, which is how AlarmManager passes
        /// Helper.ConnectionString.
        /// </summary>
        public BemsEntities()
            : base("name=BemsEntities")
        {
        }

        /// <summary>
        /// Throwing here means the model is never built from code conventions. The context works
        /// only with the mapping metadata named in its connection string, so a table added as a
        /// DbSet also needs an entry in that mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Building> Building { get; set; }
        public virtual DbSet<BuildingType> BuildingType { get; set; }
        public virtual DbSet<CalibrationHistory> CalibrationHistory { get; set; }
        public virtual DbSet<CalorieRecord> CalorieRecord { get; set; }
        public virtual DbSet<CoolingSetting> CoolingSetting { get; set; }
        public virtual DbSet<EnergyPurpose> EnergyPurpose { get; set; }
        public virtual DbSet<EnergySource> EnergySource { get; set; }
        public virtual DbSet<FuelCell> FuelCell { get; set; }
        public virtual DbSet<FuelCellRecord> FuelCellRecord { get; set; }
        public virtual DbSet<GasPrice> GasPrice { get; set; }
        public virtual DbSet<GasRecord> GasRecord { get; set; }
        public virtual DbSet<GasRepeater> GasRepeater { get; set; }
        public virtual DbSet<Geothermal> Geothermal { get; set; }
        public virtual DbSet<GeothermalRecord> GeothermalRecord { get; set; }
        public virtual DbSet<PowerRatePlan> PowerRatePlan { get; set; }
        public virtual DbSet<PowerRecord> PowerRecord { get; set; }
        public virtual DbSet<ReplacementHistory> ReplacementHistory { get; set; }
        public virtual DbSet<Solar> Solar { get; set; }
        public virtual DbSet<SolarRecord> SolarRecord { get; set; }
        public virtual DbSet<SolarType> SolarType { get; set; }
        public virtual DbSet<Version> Version { get; set; }
        public virtual DbSet<PowerMeter> PowerMeter { get; set; }
        public virtual DbSet<Calorimeter> Calorimeter { get; set; }
        public virtual DbSet<GasRatePlan> GasRatePlan { get; set; }
        public virtual DbSet<GasRatePlanType> GasRatePlanType { get; set; }
        public virtual DbSet<GasMeter> GasMeter { get; set; }
        public virtual DbSet<EventLog> EventLog { get; set; }
        public virtual DbSet<AirQualityMeter> AirQualityMeter { get; set; }
        public virtual DbSet<AirQualityRecord> AirQualityRecord { get; set; }
        public virtual DbSet<WaterMeter> WaterMeter { get; set; }
        public virtual DbSet<WaterRecord> WaterRecord { get; set; }
        public virtual DbSet<DailyPlan> DailyPlan { get; set; }
        public virtual DbSet<MonthlyPlan> MonthlyPlan { get; set; }
        public virtual DbSet<YearlyPlan> YearlyPlan { get; set; }
        public virtual DbSet<PowerPrice> PowerPrice { get; set; }
        public virtual DbSet<AirQualityThreshold> AirQualityThreshold { get; set; }
        public virtual DbSet<EnergyThreshold> EnergyThreshold { get; set; }
        public virtual DbSet<EfficiencyAnalyzer> EfficiencyAnalyzer { get; set; }
        public virtual DbSet<EfficiencyByCalorie> EfficiencyByCalorie { get; set; }
        public virtual DbSet<EfficiencyByGas> EfficiencyByGas { get; set; }
        public virtual DbSet<EfficiencyByPower> EfficiencyByPower { get; set; }
        public virtual DbSet<IndoorUnitController> IndoorUnitController { get; set; }
        public virtual DbSet<IndoorUnit> IndoorUnit { get; set; }
        public virtual DbSet<IndoorUnitRecord> IndoorUnitRecord { get; set; }
        public virtual DbSet<Equipment> Equipment { get; set; }
        public virtual DbSet<EquipmentRecord> EquipmentRecord { get; set; }
        public virtual DbSet<DistrictHeatingRatePlan> DistrictHeatingRatePlan { get; set; }
        public virtual DbSet<DistrictHeatingPrice> DistrictHeatingPrice { get; set; }
        public virtual DbSet<MeterGroup> MeterGroup { get; set; }
        public virtual DbSet<MeterGroupMap> MeterGroupMap { get; set; }

        public BemsEntities(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Checks run in order: connection, existence, row count, VersionCode, then VersionName.
        /// The first check that fails decides the result. Exist is returned only after the matching
        /// upgrades and the repair step have all completed.
        /// </summary>
        public DatabaseState Validation()
        {
            // DB를 삭제한 경우 DB에 연결할 수 없으므로 먼저 연결을 열어 확인
            try
            {
                Database.Connection.Open();
            }
            catch (SqlException e)
            {
                // A SqlException with any other error number maps to Close.
                if (e.Number == 4060)       // 데이터베이스 없음
                    return DatabaseState.NotExist;
                else if (e.Number == 18456) // 계정 관련 오류
                    return DatabaseState.InvalidAccount;
                return DatabaseState.Close;
            }
            catch (Exception)
            {
                // Any non-SQL failure while opening maps to Close.
                return DatabaseState.Close;
            }

            if (Database.Exists())
            {
                try
                {
                    // Exactly one Version row is required. Zero rows or several rows both lead to
                    // WrongVersion.
                    if (Version.Count() == 1)
                    {
                        var ver = Version.SingleOrDefault();
                        if (ver.VersionCode == VersionCode)
                        {
                            try
                            {
                                // VersionName selects a chain of steps applied in ascending order
                                // from the stored version. For example, a database at "4.5.0" runs
                                // UpgradeToV460, UpgradeToV470, UpgradeToV480 and UpgradeToV481 in
                                // that order. A name not listed runs no step here.
                                if (ver.VersionName == "4.0.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.FullUpgrade);
                                }
                                else if (ver.VersionName == "4.0.1")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV410);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV420);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV430);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV440);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV450);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.1.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV420);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV430);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV440);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV450);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.2.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV430);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV440);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV450);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.3.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV440);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV450);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.4.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV450);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.5.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV460);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.6.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV470);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.7.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV480);
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                                else if (ver.VersionName == "4.8.0")
                                {
                                    Helper.UpgradeDatabase(DatabaseQuery.UpgradeToV481);
                                }
                            }
                            catch (Exception e)
                            {
                                // After the report, the rethrow lands in the outer catch, which
                                // reports again with its own message and returns WrongVersion. The
                                // repair step below is skipped in that case.
                                ReportValidationException("데이터베이스 업그레이드 중 오류가 발생했습니다.", e);
                                throw;
                            }

                            // Runs on every database with a matching VersionCode, whether or not
                            // an upgrade step ran, so it has to be safe to apply repeatedly. A
                            // failure here also ends in the outer catch and WrongVersion.
                            Helper.UpgradeDatabase(DatabaseQuery.RepairRequiredSchema);
                            return DatabaseState.Exist;
                        }
                        return DatabaseState.WrongVersion;
                    }
                    return DatabaseState.WrongVersion;
                }
                catch (Exception e)
                {
                    // Failures in the version checks, upgrades or repair are reported and turned
                    // into WrongVersion, so the caller gets a state rather than an exception.
                    ReportValidationException("데이터베이스 유효성 검사 중 오류가 발생했습니다.", e);
                    return DatabaseState.WrongVersion;
                }
            }
            // Reached when Database.Exists reports no database.
            return DatabaseState.NotExist;
        }

        /// <summary>
        /// Builds one line from the caller's text plus the exception's type name and message.
        /// AlarmManager.Report itself writes to the database and falls back to the log file if that
        /// fails. The null check and empty catch stop a reporting failure from replacing the
        /// original error.
        /// </summary>
        private static void ReportValidationException(string message, Exception exception)
        {
            var detail = message + " " + exception.GetType().Name + ": " + exception.Message;
            try
            {
                Program.AlarmManager?.Report(typeof(BemsEntities), AlarmSource.DatabaseError, AlarmLevel.Error, detail);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes all measurement rows and leaves meters, buildings, prices and settings
        /// untouched. Each TRUNCATE runs as its own command, so a failure partway leaves the
        /// earlier tables already empty, and the exception reaches the caller. In SQL Server
        /// TRUNCATE also resets identity counters, so new records number again from the seed.
        /// </summary>
        public void ClearRecords()
        {
            try
            {
                Database.ExecuteSqlCommand("TRUNCATE TABLE PowerRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GasRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE CalorieRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE SolarRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GeothermalRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE FuelCellRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE AirQualityRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE WaterRecord");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Tables not listed here keep their rows. These include Version, EventLog, BuildingType,
        /// EnergySource, and the rate plan, plan, threshold, efficiency, indoor unit, equipment and
        /// meter group tables. SQL Server refuses TRUNCATE on a table referenced by a foreign key;
        /// in that case the exception stops the sequence at that table, with the earlier ones
        /// already emptied.
        /// </summary>
        public void InitializeTables()
        {
            try
            {
                Database.ExecuteSqlCommand("TRUNCATE TABLE AirQualityMeter");
                Database.ExecuteSqlCommand("TRUNCATE TABLE AirQualityRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE Building");
                Database.ExecuteSqlCommand("TRUNCATE TABLE CalibrationHistory");
                Database.ExecuteSqlCommand("TRUNCATE TABLE CalorieRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE Calorimeter");
                Database.ExecuteSqlCommand("TRUNCATE TABLE CoolingSetting");
                Database.ExecuteSqlCommand("TRUNCATE TABLE FuelCell");
                Database.ExecuteSqlCommand("TRUNCATE TABLE FuelCellRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GasMeter");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GasPrice");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GasRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE Geothermal");
                Database.ExecuteSqlCommand("TRUNCATE TABLE GeothermalRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE PowerMeter");
                Database.ExecuteSqlCommand("TRUNCATE TABLE PowerPrice");
                Database.ExecuteSqlCommand("TRUNCATE TABLE PowerRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE ReplacementHistory");
                Database.ExecuteSqlCommand("TRUNCATE TABLE Solar");
                Database.ExecuteSqlCommand("TRUNCATE TABLE SolarRecord");
                Database.ExecuteSqlCommand("TRUNCATE TABLE WaterMeter");
                Database.ExecuteSqlCommand("TRUNCATE TABLE WaterRecord");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
