/*
 * Provides static helpers that the dashboard calls directly: Entity Framework connection strings,
 * SQL Server backup, database creation and upgrade, usage ratios, refresh timing,
 * culture-dependent date labels and XML round-tripping. Most members read
 * Program.SettingsManager.Settings on every call, so a changed server, login, culture or refresh
 * choice takes effect on the next call without any reset. Each database routine opens its own
 * connection to master with the configured login. Backup falls back to a staging file in a
 * directory the server reports, while create and upgrade split a script on GO lines and run the
 * batches in order. No member keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace MelroLix
{
	/// <summary>
	/// DailyTrendIntervalMinutes times DailyTrendPointCount is 15 × 96 = 1440 minutes, one full
	/// day, which is the range DailyTrendTime covers for indexes 0 to 95.
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// 일별 추세는 이 값에 따라 15분 간격으로 계산한다.
		/// </summary>
		public const int DailyTrendIntervalMinutes = 15;
		
		/// <summary>
		/// 일별 추세에서 사용하는 시계열 포인트 수는 15분 간격 * 96개이다.
		/// </summary>
		public const int DailyTrendPointCount = 96;
		
		/// <summary>
		/// 설정파일에 있는 SQL Server를 이용하는 연결 문자열을 가져옴.
		/// </summary>
		public static string ConnectionString
		{
			get
			{
				// Settings are read on every access, so the string always reflects the current
				// server, database and login.
				return GetConnectionString(
					Program.SettingsManager.Settings.DBServer,
					Program.SettingsManager.Settings.Database,
					Program.SettingsManager.Settings.UserId,
					Program.SettingsManager.Settings.Password);
			}
		}
		
		// .. GetConnectionString(dataSource, intialCatalog, userId, password)
		//	SQL 엔티티쪽의 연결 문자열을 만들어주는 메서드.
		public static string GetConnectionString(string dataSource, string intialCatalog, string userId, string password)
		{
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
			sqlBuilder.DataSource = dataSource;
			sqlBuilder.InitialCatalog = intialCatalog;
			sqlBuilder.UserID = userId;
			sqlBuilder.Password = password;
			// PersistSecurityInfo keeps the password in the connection string after the connection
			// opens, and MultipleActiveResultSets lets several readers stay open on one
			// connection.
			sqlBuilder.PersistSecurityInfo = true;
			sqlBuilder.MultipleActiveResultSets = true;

			System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder builder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
			builder.Metadata = "res://*/BemsModel.csdl|res://*/BemsModel.ssdl|res://*/BemsModel.msl";
			builder.Provider = "System.Data.SqlClient";
			builder.ProviderConnectionString = sqlBuilder.ToString();
			return builder.ToString();
		}
		
		/// <summary>
		/// 현재 데이터베이스 백업
		/// </summary>
		/// <param name="filePath">백업파일 경로</param>
		public static void BackupDatabase(string filePath)
		{
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
			sqlBuilder.DataSource = Program.SettingsManager.Settings.DBServer;
			// The connection targets master; the configured database is named only inside the
			// BACKUP statement.
			sqlBuilder.InitialCatalog = "master";
			sqlBuilder.UserID = Program.SettingsManager.Settings.UserId;
			sqlBuilder.Password = Program.SettingsManager.Settings.Password;
			string database = Program.SettingsManager.Settings.Database;
			// An absolute path is needed so the directory check, the comparison on the fallback
			// path and the final copy all refer to the same file.
			string backupFilePath = Path.GetFullPath(filePath);

			try
			{
				string backupDirectory = Path.GetDirectoryName(backupFilePath);
				if (!Directory.Exists(backupDirectory))
				{
					Directory.CreateDirectory(backupDirectory);
				}

				using (var conn = new SqlConnection(sqlBuilder.ConnectionString))
				{
					conn.Open();

					try
					{
						// The first attempt asks the server to write straight to the requested
						// path, which works only if the server process can reach it.
						BackupDatabase(conn, database, backupFilePath);
					}
					catch (SqlException)
					{
						// On a SqlException the backup is retried into the directory the server
						// reports, under a unique name, and then moved to the requested path from
						// this process.
						string stagedFilePath = GetSqlServerBackupFilePath(conn, database, backupFilePath);
						// With no server directory, or a staging path equal to the target, a retry
						// would repeat the same write, so the original SqlException is rethrown.
						if (string.IsNullOrEmpty(stagedFilePath) || string.Equals(stagedFilePath, backupFilePath, StringComparison.OrdinalIgnoreCase))
						{
							throw;
						}

						BackupDatabase(conn, database, stagedFilePath);

						// File.Copy without the overwrite flag throws when the target exists, so
						// any older file is deleted first.
						if (File.Exists(backupFilePath))
						{
							File.Delete(backupFilePath);
						}

						File.Copy(stagedFilePath, backupFilePath);
						// File.Copy and File.Delete run in this process, so the staged path must
						// be reachable from this machine as well as from the server.
						File.Delete(stagedFilePath);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		private static void BackupDatabase(SqlConnection connection, string database, string filePath)
		{
			// WITH INIT overwrites any backup sets already in the file. The name is bracket-quoted
			// by QuoteName, and the path is passed as a parameter.
			using (var cmd = new SqlCommand("BACKUP DATABASE " + QuoteName(database) + " TO DISK = @FilePath WITH INIT", connection))
			{
				cmd.Parameters.AddWithValue("@FilePath", filePath);
				cmd.ExecuteNonQuery();
			}
		}

		private static string GetSqlServerBackupFilePath(SqlConnection connection, string database, string destinationFilePath)
		{
			string sqlBackupDirectory = GetSqlServerBackupDirectory(connection, database);
			if (string.IsNullOrEmpty(sqlBackupDirectory))
			{
				return null;
			}

			// For a target such as backups\daily.bak the result is daily_ followed by 32 hex
			// digits of a new Guid plus .bak, so concurrent runs never share a staging file.
			return Path.Combine(sqlBackupDirectory, string.Format("{0}_{1:N}.bak",
				Path.GetFileNameWithoutExtension(destinationFilePath), Guid.NewGuid()));
		}

		private static string GetSqlServerBackupDirectory(SqlConnection connection, string database)
		{
			// The instance default backup path is used when set. Otherwise the directory of the
			// database's first data file (type 0) is taken: for D:\Data\x.mdf, the last backslash
			// is 6th from the end, so LEFT keeps 13 − 6 + 1 = 8 characters, D:\Data\.
			using (var cmd = new SqlCommand(@"
DECLARE @BackupPath nvarchar(4000)

SET @BackupPath = CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(4000))

IF @BackupPath IS NULL OR @BackupPath = ''
BEGIN
    SELECT TOP 1 @BackupPath = LEFT(physical_name, LEN(physical_name) - CHARINDEX('\', REVERSE(physical_name)) + 1)
    FROM master.sys.master_files
    WHERE database_id = DB_ID(@Database)
      AND type = 0
END

SELECT @BackupPath", connection))
			{
				cmd.Parameters.AddWithValue("@Database", database);
				object result = cmd.ExecuteScalar();
				// A missing row or SQL NULL becomes null, which the caller treats as no fallback
				// directory.
				return result == null || result == DBNull.Value ? null : result.ToString();
			}
		}

		private static string QuoteName(string name)
		{
			// Doubling closing brackets keeps the whole name as one identifier, so a]b becomes
			// [a]]b].
			return "[" + name.Replace("]", "]]") + "]";
		}
			
		/// <summary>
		/// 데이터베이스를 다시 생성
		//		설치 전에 만들긴 했지만, 문자셋에 대해서 변경해두는게 필요할 것 같아서
		//		GO 구문을 제거한 상태에서 그대로 때려넣으면 될 것 같다.
		/// </summary>
		public static void GenerateDatabase()
		{
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
			sqlBuilder.DataSource = Program.SettingsManager.Settings.DBServer;
			// The connection targets master because the generation script works at server level
			// rather than inside an existing database.
			sqlBuilder.InitialCatalog = "master";
			sqlBuilder.UserID = Program.SettingsManager.Settings.UserId;
			sqlBuilder.Password = Program.SettingsManager.Settings.Password;

			try
			{
				// GO 를 기준으로 명령구문을 나누어서 따로 실행한다.
				// SqlCommand 에서 구문을 쪼개어 실행하더라도 오류가 발생하기 때문에 부득이하게 이런식으로 처리한다.
				IEnumerable<string> sqlGroups = System.Text.RegularExpressions.Regex.Split(DatabaseQuery.GenerateQuery,
					"^\\s*GO\\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// All batches share one connection and run in script order, so later batches may
				// rely on objects or USE statements from earlier ones.
				using (var conn = new SqlConnection(sqlBuilder.ConnectionString))
				{
					conn.Open();

					foreach (string sqlGroup in sqlGroups)
					{
						// Text before the first GO, after the last one, or between two adjacent GO
						// lines can be blank, and those chunks are skipped.
						if (sqlGroup.Trim() != "")
						{
							using (var cmd = new SqlCommand(sqlGroup, conn))
							{
								try
								{
									// The first failing batch stops the run. There is no
									// surrounding transaction, so batches that already ran stay
									// applied.
									cmd.ExecuteNonQuery();
								}
								catch (SqlException)
								{
									throw;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
		
		/// <summary>
		/// 데이터베이스 스키마 업그레이드
		/// </summary>
		/// <param name="query">스키마 정보</param>
		public static void UpgradeDatabase(string query)
		{
			SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
			sqlBuilder.DataSource = Program.SettingsManager.Settings.DBServer;
			// Statements in the upgrade script run against master unless the script switches
			// database itself.
			sqlBuilder.InitialCatalog = "master";
			sqlBuilder.UserID = Program.SettingsManager.Settings.UserId;
			sqlBuilder.Password = Program.SettingsManager.Settings.Password;

			try
			{
				// GO 를 기준으로 명령구문을 나누어서 따로 실행한다.
				// SqlCommand 에서 구문을 쪼개어 실행하더라도 오류가 발생하기 때문에 부득이하게 이런식으로 처리한다.
				IEnumerable<string> sqlGroups = System.Text.RegularExpressions.Regex.Split(query,
					"^\\s*GO\\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				using (var conn = new SqlConnection(sqlBuilder.ConnectionString))
				{
					conn.Open();

					foreach (string sqlGroup in sqlGroups)
					{
						// Blank chunks between GO lines are skipped, and batches run in order
						// until the first failure.
						if (sqlGroup.Trim() != "")
						{
							using (var cmd = new SqlCommand(sqlGroup, conn))
							{
								try
								{
									cmd.ExecuteNonQuery();
								}
								catch (SqlException)
								{
									throw;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// 에너지 상대 비율 계산. 퍼센티지.
		/// 전월 사용량 대비 이번달 사용량.... 비율
		/// 양수의 경우 증가, 음수의 경우 감소
		/// </summary>
		/// <param name="source">측정값</param>
		/// <param name="target">비교값</param>
		/// <returns>상대 비율 (퍼센티지)</returns>
		public static double GetRelativeRatio(double source, double target)
		{
			// The result is the percentage change of source over target: 120 against 100 gives 20,
			// 80 against 100 gives −20.
			return ((source - target) / target) * 100;
		}

		/// <summary>
		/// 에너지 상대 비율 계산. 퍼센티지.
		/// 전월 사용량 대비 이번달 사용량.... 비율
		/// 양수의 경우 증가, 음수의 경우 감소
		/// </summary>
		/// <param name="source">측정값</param>
		/// <param name="target">비교값</param>
		/// <returns>상대 비율 (퍼센티지)</returns>
		public static double? GetRelativeRatio(double? source, double? target)
		{
			if (source != null && target != null)
			{
				// A zero on either side yields null instead of calling the non-nullable overload,
				// so a zero target never reaches the division.
				if (source == 0.0 || target == 0.0)
				{
					return null;
				}
				else
				{
					return GetRelativeRatio(source.Value, target.Value);
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 화면 갱신 주기(초) 반환
		/// </summary>
		/// <returns>화면 갱신 주기(초)</returns>
		public static int GetRefreshInterval()
		{
			// The stored choice is an index: 2 maps to 30 × 60 = 1800 seconds, and any value
			// outside 0–3 yields 0.
			switch (Program.SettingsManager.Settings.RefreshInterval)
			{
				case 0: return 5 * 60;		// 5분
				case 1: return 15 * 60;		// 15분
				case 2: return 30 * 60;		// 30분
				case 3: return 60 * 60;		// 1시간
				default: return 0;
			}
		}

		/// <summary>
		/// DateTime을 문자열로 변환 (yyyy년 M월 d일, MMMM d, yyyy)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string DateToString(DateTime dateTime)
		{
			// Only the exact name en-US selects English patterns; every other value gets the
			// Korean pattern.
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				return string.Format("{0:MMMM d, yyyy}", dateTime);
			}
			else
			{
				return string.Format("{0:yyyy년 M월 d일}", dateTime);
			}
		}

		/// <summary>
		/// 두 DateTime을 문자열로 변환 (yyyy년 M월 d일 ~ M월 d일, MMMM d, yyyy ~ MMMM d, yyyy)
		/// </summary>
		/// <param name="from">시작 날짜</param>
		/// <param name="to">종료 날짜</param>
		/// <returns>from과 to를 문자열로 변환</returns>
		public static string DateToString(DateTime from, DateTime to)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				return string.Format("{0:MMMM d, yyyy} ~ {1:MMMM d, yyyy}", from, to);
			}
			else
			{
				return string.Format("{0:yyyy년 M월 d일} ~ {1:yyyy년 M월 d일}", from, to);
			}
		}

		/// <summary>
		/// DateTime을 문자열로 변환 (yyyy년 M월 d일 HH시, HH시, MMMM d, yyyy)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <param name="onlyHour">HH시까지만 표현함</param>
		/// <returns>dateTime을 문자열로 변환 (yyyy년 M월 d일 HH시, HH시, MMMM d, yyyy)</returns>
		public static string DateTimeToString(DateTime dateTime, bool onlyHour = true)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				if (onlyHour)
				{
					// In English, the hour comes first as a number followed by h, for example 14h,
					// then the long date.
					return string.Format("{0:HH}h, {1:MMMM d, yyyy}", dateTime, dateTime);
				}
				else
				{
					return string.Format("{0:HH:mm:ss, MMMM d, yyyy}", dateTime);
				}
			}
			else
			{
				if (onlyHour)
				{
					return string.Format("{0:yyyy년 M월 d일 HH시}", dateTime);
				}
				else
				{
					return string.Format("{0:yyyy년 M월 d일 HH:mm:ss}", dateTime);
				}
			}
		}

		/// <summary>
		/// 년, 월을 문자열로 변환 (yyyy년 M월, MMMM, yyyy)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string YearAndMonthToString(DateTime dateTime)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				return string.Format("{0:MMMM, yyyy}", dateTime);
			}
			else
			{
				return string.Format("{0:yyyy년 M월}", dateTime);
			}
		}

		/// <summary>
		/// 년, 월을 문자열로 변환 (yyyy년 M월, MMMM, yyyy)
		/// </summary>
		/// <param name="year">년</param>
		/// <param name="month">월</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string YearAndMonthToString(int year, int month)
		{
			// Day 1 is fixed because only year and month are printed; a month outside 1–12 makes
			// the DateTime constructor throw.
			return YearAndMonthToString(new DateTime(year, month, 1));
		}

		/// <summary>
		/// 년을 문자열로 변환 (yyyy년, yyyy)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string YearToString(DateTime dateTime)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				return string.Format("{0:yyyy}", dateTime);
			}
			else
			{
				return string.Format("{0:yyyy년}", dateTime);
			}
		}

		/// <summary>
		/// 년을 문자열로 변환 (yyyy년, yyyy)
		/// </summary>
		/// <param name="year">년</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string YearToString(int year)
		{
			return YearToString(new DateTime(year, 1, 1));
		}

		/// <summary>
		/// 월을 문자열로 변환 (MMMM)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string MonthToString(DateTime dateTime)
		{
			// MMMM uses the month names of the current thread culture, not the CultureName
			// setting.
			return string.Format("{0:MMMM}", dateTime);
		}

		/// <summary>
		/// 월을 문자열로 변환 (MMMM)
		/// </summary>
		/// <param name="month">월</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string MonthToString(int month)
		{
			// The year is fixed because only the month name is printed.
			return MonthToString(new DateTime(2023, month, 1));
		}

		/// <summary>
		/// 월을 문자열로 변환 (M월, MMM)
		/// </summary>
		/// <param name="dateTime">DateTime</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string MonthToShortString(DateTime dateTime)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				// In English the three-letter abbreviated month name of the current culture is
				// used.
				return string.Format("{0:MMM}", dateTime);
			}
			else
			{
				return string.Format("{0:MMMM}", dateTime);
			}
		}

		/// <summary>
		/// 월을 문자열로 변환 (M월, MMM)
		/// </summary>
		/// <param name="month">월</param>
		/// <returns>dateTime을 문자열로 변환</returns>
		public static string MonthToShortString(int month)
		{
			return MonthToShortString(new DateTime(2023, month, 1));
		}

		/// <summary>
		/// 일을 문자열로 변환
		/// </summary>
		/// <param name="day">일</param>
		/// <returns>day를 문자열로 변환</returns>
		public static string DayToString(int day)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				// For day 3 this gives 3d in English and 3일 otherwise.
				return string.Format("{0}d", day);
			}
			else
			{
				return string.Format("{0}일", day);
			}
		}

		/// <summary>
		/// 시간을 문자열로 변환
		/// </summary>
		/// <param name="hour">시간</param>
		/// <returns>hour를 문자열로 변환</returns>
		public static string HourToString(int hour)
		{
			if (Program.SettingsManager.Settings.CultureName == "en-US")
			{
				return string.Format("{0}h", hour);
			}
			else
			{
				return string.Format("{0}시", hour);
			}
		}

		/// <summary>
		/// 일별 추세 시계열 인덱스의 시작 시간을 반환
		/// </summary>
		/// <param name="date">대상 날짜</param>
		/// <param name="index">0부터 시작하는 1일 시계열 인덱스</param>
		/// <returns>해당 시계열 포인트의 시작 시간</returns>
		public static DateTime DailyTrendTime(DateTime date, int index)
		{
			// Each index adds 15 minutes to midnight of the given day: index 5 gives 01:15, index
			// 95 gives 23:45. Nothing bounds the index, so 96 yields midnight of the next day.
			return date.Date.AddMinutes(index * DailyTrendIntervalMinutes);
		}

		/// <summary>
		/// DateTime을 시간 문자열로 변환
		/// </summary>
		/// <param name="time">시간</param>
		/// <returns>time을 문자열로 변환</returns>
		public static string TimeToString(DateTime time)
		{
			return time.ToString("HH:mm");
		}

		/// <summary>
		/// 객체를 XML 문자열로 변환한다.
		/// </summary>
		/// <param name="obj">객체</param>
		/// <returns>객체를 XML 문자열로 변환한 문자열</returns>
		public static string ObjectToXml(object obj)
		{
			if (obj == null) throw new ArgumentNullException("obj");
			string xml;

			// 메모리 스트림
			MemoryStream ms = new MemoryStream();

			// 직렬화 클래스
			XmlSerializer xs = new XmlSerializer(obj.GetType());

			try
			{
				// XML 문서로 직렬화
				xs.Serialize(ms, obj);
				// GetBuffer returns the whole internal buffer, which can be longer than the
				// written data, so decoding stops at ms.Length.
				xml = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// 메모리 스트림 닫기
				ms.Flush();
				ms.Close();
				ms.Dispose();
			}

			return xml;
		}

		/// <summary>
		/// XML 문자열을 객체로 변환한다.
		/// </summary>
		/// <param name="xml">객체</param>
		/// <param name="objectType">객체의 타입</param>
		/// <returns>XML 문자열을 객체로 변환한 객체</returns>
		public static object XmlToObject(string xml, Type objectType)
		{
			// An empty string is rejected. Otherwise the text is encoded to UTF-8 bytes and read
			// by a serializer for objectType, which must match the type that produced the XML.
			if (xml == string.Empty) throw new ArgumentNullException("xml");
			object result;

			// XML 스트림의 직렬화 클래스
			XmlSerializer xs = new XmlSerializer(objectType);

			// 메모리 스트림 초기화
			MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml));

			try
			{
				// 디시리얼라이즈
				result = xs.Deserialize(ms);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// 메모리 스트림 닫기
				ms.Flush();
				ms.Close();
				ms.Dispose();
			}

			return result;
		}

		/// <summary>
		/// backing field 정보를 순수한 이름으로 변환
		/// Gets or sets Prop1의 경우,  <Prop1>k__BackingField  로 되어있는걸  Prop1 로 변경
		/// </summary>
		/// <param name="fieldName">필드명</param>
		/// <returns>backing field 정보를 순수한 이름으로 변환한 문자열</returns>
		public static string BackingFieldToName(string fieldName)
		{
			if (fieldName.Contains("BackingField"))
			{
				// For <Prop1>k__BackingField, removing >k__BackingField leaves <Prop1, and
				// removing < gives Prop1. Names without BackingField come back unchanged.
				return fieldName.Replace(">k__BackingField", "").Replace("<", "");
			}
			else
			{
				return fieldName;
			}
		}
	}
}
