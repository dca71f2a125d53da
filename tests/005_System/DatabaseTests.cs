using System;
using System.Data;
using CS_Utility_Lib.Database;
using Mono.Data.Sqlite;
using Xunit;
using DbUtils = CS_Utility_Lib.Database.Utils;

namespace KioskSuite.Tests.CSUtilityLib
{
    /// <summary>The ADO.NET helpers against SQLite (Mono.Data.Sqlite ships with Mono).</summary>
    public class DatabaseTests
    {
        static SqliteConnection Open()
        {
            // An in-memory database lives only as long as its connection, so each test starts from
            // a fresh empty table.
            var conn = new SqliteConnection("Data Source=:memory:");
            conn.Open();
            DbUtils.ExecuteNonQuery("CREATE TABLE kiosk (name TEXT, visits INTEGER)", conn);
            return conn;
        }

        static IDataParameter[] Row(string name, int visits)
        {
            return new IDataParameter[] { new SqliteParameter("@n", name), new SqliteParameter("@v", visits) };
        }

        [Fact]
        public void QueriesAndAParameterisedTransactionRunAndExportAsCsv()
        {
            using (SqliteConnection conn = Open())
            {
                // The name holds a comma and quotes so the CSV export has to quote the field and
                // double the inner quotes.
                DbUtils.ExecuteNonQuery("INSERT INTO kiosk VALUES (@n, @v)", Row("lobby, \"east\"", 3), conn);
                var tx = new[]
                {
                    new TransactionCommand { CommandType = TransactionCommandTypes.NonQuery, SQLStatement = "INSERT INTO kiosk VALUES (@n, @v)", DataParameters = Row("door", 5) },
                    new TransactionCommand { CommandType = TransactionCommandTypes.GetDataObject, SQLStatement = "SELECT SUM(visits) FROM kiosk WHERE visits > @v", DataParameters = new IDataParameter[] { new SqliteParameter("@v", 2) } },
                    new TransactionCommand { CommandType = TransactionCommandTypes.GetDataTable, SQLStatement = "SELECT name FROM kiosk WHERE visits = @v", DataParameters = new IDataParameter[] { new SqliteParameter("@v", 5) } },
                };
                DbUtils.ExecuteSQLTransaction(tx, conn);
                // 3 + 5 = 8: the insert made earlier in the same transaction is visible to the
                // later commands. SQLite hands back integers as long, hence the conversion.
                Assert.Equal(8L, Convert.ToInt64(tx[1].ReturnValue));
                // Each command keeps its own result in ReturnValue, a DataTable for GetDataTable.
                Assert.Equal("door", ((DataTable)tx[2].ReturnValue).Rows[0]["name"]);

                // Ordering by visits fixes the rows as lobby (3), then door (5).
                DataTable table = DbUtils.GetDataTable("SELECT name, visits FROM kiosk ORDER BY visits", conn);
                // Header row first, CRLF after every row, and only the field that needs quoting is
                // quoted.
                Assert.Equal("name,visits\r\n\"lobby, \"\"east\"\"\",3\r\ndoor,5\r\n", DbUtils.DatatableToCSV(table, true));
                Assert.Equal(2L, Convert.ToInt64(DbUtils.GetDataObject("SELECT COUNT(*) FROM kiosk", conn)));
            }
        }

        [Fact]
        public void AFailingCommandRollsTheTransactionBack()
        {
            using (SqliteConnection conn = Open())
            {
                var tx = new[]
                {
                    new TransactionCommand { CommandType = TransactionCommandTypes.NonQuery, SQLStatement = "INSERT INTO kiosk VALUES (@n, @v)", DataParameters = Row("door", 5) },
                    new TransactionCommand { CommandType = TransactionCommandTypes.NonQuery, SQLStatement = "INSERT INTO missing VALUES (@n, @v)", DataParameters = Row("hall", 1) },
                };
                Exception error;
                // The Try form returns false and hands out the exception instead of throwing.
                Assert.False(DbUtils.TryExecuteSQLTransaction(tx, conn, out error));
                Assert.IsType<SqliteException>(error);
                // A count of 0 shows the first, successful insert was rolled back with the failing
                // one.
                Assert.Equal(0L, Convert.ToInt64(DbUtils.GetDataObject("SELECT COUNT(*) FROM kiosk", conn)));
            }
        }
    }
}
