/*
 * Runs SqlServerReader against a SQL Server on 127.0.0.1. Sql sets up the DriverTest database and
 * its Readings table, and Reader builds a reader whose query aliases the columns to PointName and
 * PointValue. Each test starts the reader, waits for its DataRead event, stops it, and then
 * inspects Failed, PointCount and the points. The last test instead relies on InitializeDataPoints
 * throwing and on ErrorOccurred firing when the login is rejected.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using Renmevik.Drivers;
using Renmevik.Drivers.SqlServer;
using Xunit;

namespace SqlServer.Tests
{
    // Renmevik.Drivers.SqlServer's SqlServerReader against the SQL Server stand-in (stubs/SqlServer, started by stubs/start.sh).
    public class SqlServerReaderTests
    {
        const string Password = "MelroLix123";   // stubs/SqlServer/SqlServer.ini: Logins=sa:MelroLix123

        /// <summary>
        /// Opens a connection to the named catalog as sa and runs one statement. "master" is used
        /// for statements that must run before DriverTest exists.
        /// </summary>
        static void Sql(string database, string sql)
        {
            var b = new SqlConnectionStringBuilder { DataSource = "127.0.0.1", InitialCatalog = database, UserID = "sa", Password = Password };
            using (var c = new SqlConnection(b.ConnectionString))
            {
                c.Open();
                new SqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// ORDER BY Tag fixes the point order, so index 0 holds the alphabetically first tag that
        /// has a point.
        /// </summary>
        static SqlServerReader Reader(string password)
        {
            return new SqlServerReader
            {
                DataSource = "127.0.0.1", InitialCatalog = "DriverTest", UserId = "sa", Password = password, ReadInterval = 100,
                ReadQuery = "SELECT Tag AS PointName, Reading AS PointValue FROM dbo.Readings ORDER BY Tag"
            };
        }

        [Fact]
        public void ReadLoopHandsOnRowsAsPointValuesPastANullValue()
        {
            Sql("master", "IF db_id(N'DriverTest') IS NULL CREATE DATABASE [DriverTest]");
            // The table is dropped and recreated so that each test starts from its own rows.
            Sql("DriverTest", "IF OBJECT_ID(N'dbo.Readings', N'U') IS NOT NULL DROP TABLE dbo.Readings\n" +
                "CREATE TABLE dbo.Readings (Tag nvarchar(50) NOT NULL PRIMARY KEY, Reading float NULL)\n" +
                "INSERT INTO dbo.Readings (Tag, Reading) VALUES (N'Boiler.Temp', 61.5), (N'Gate.Flow', NULL), (N'Hall.Power', 1200)");

            var reader = Reader(Password);
            // Set by the DataRead handler; Wait blocks the test for up to 20 seconds until the
            // first read arrives.
            var read = new ManualResetEventSlim();
            reader.DataRead += (s, e) => read.Set();
            reader.Start();
            // Stop runs even when the wait times out or the assertion fails, so the read loop does
            // not outlive the test.
            try { Assert.True(read.Wait(TimeSpan.FromSeconds(20))); }
            finally { reader.Stop(); }

            Assert.False(reader.Failed);
            // Three rows were inserted, but the NULL Gate.Flow row yields no point, so Hall.Power
            // moves up to index 1.
            Assert.Equal(2, reader.PointCount);
            Assert.Equal("Boiler.Temp", reader.GetPointName(0));
            Assert.Equal(61.5, reader.GetPointValue(0));
            Assert.Equal("Hall.Power", reader.GetPointName(1));
            Assert.Equal(1200.0, reader.GetPointValue(1));
        }

        [Fact]
        public void StartedCloneReadsIntoPointsOfItsOwn()
        {
            Sql("master", "IF db_id(N'DriverTest') IS NULL CREATE DATABASE [DriverTest]");
            Sql("DriverTest", "IF OBJECT_ID(N'dbo.Readings', N'U') IS NOT NULL DROP TABLE dbo.Readings\n" +
                "CREATE TABLE dbo.Readings (Tag nvarchar(50) NOT NULL PRIMARY KEY, Reading float NULL)\n" +
                "INSERT INTO dbo.Readings (Tag, Reading) VALUES (N'Boiler.Temp', 61.5)");
            var original = Reader(Password);
            // Reads 61.5 into the original's points before the row is changed to 70.
            original.InitializeDataPoints();
            Sql("DriverTest", "UPDATE dbo.Readings SET Reading = 70 WHERE Tag = N'Boiler.Temp'");

            var clone = (SqlServerReader)original.Clone();
            var read = new ManualResetEventSlim();
            clone.DataRead += (s, e) => read.Set();
            clone.Start();
            try { Assert.True(read.Wait(TimeSpan.FromSeconds(20))); }
            finally { clone.Stop(); }

            // The clone read 70 while the original keeps 61.5, so the two do not share point
            // storage.
            Assert.Equal(70.0, clone.GetPointValue(0));
            Assert.Equal(61.5, original.GetPointValue(0));
        }

        [Fact]
        public void WrongPasswordIsReportedAsAnError()
        {
            var reader = Reader("wrong");
            string message = null;
            reader.ErrorOccurred += (s, e) => message = e.Message;
            // The SqlException still reaches the caller after ErrorOccurred has been raised with
            // its message.
            Assert.ThrowsAny<SqlException>(() => reader.InitializeDataPoints());

            Assert.True(reader.Failed);
            Assert.Contains("Login failed", message);
            Assert.Equal(0, reader.PointCount);
        }
    }
}
