using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.IO;

namespace CS_Utility_Lib.Database
{
    /// <summary>
    /// Miscellaneous database utilities.
    /// </summary>
    public class Utils
    {
        #region Global/Private Variables

        /// <summary>
        /// Time (UTC) of the last refresh of the cached timeout values.
        /// </summary>
        private static Object _DefaultSQLTimeout_LR = DateTime.MinValue;

        /// <summary>
        /// Cached system wide default timeout value (in seconds).
        /// </summary>
        private static Object _DefaultSQLTimeout_DEF = 30;

        /// <summary>
        /// Cached special timeout values keyed by assembly name.
        /// </summary>
        private static Hashtable _DefaultSQLTimeout_HT = new Hashtable();

        /// <summary>
        /// Lock object guarding the cached special timeout table.
        /// </summary>
        private static readonly Object _DefaultSQLTimeout_HT_Lock = new Object();

        /// <summary>
        /// Gets the system wide command timeout value (in seconds) for SQL object operations.  This
        /// value is cached for 1 minute at a time, at which point it will be refreshed.  A value of
        /// 0 means an infinite timeout.
        /// </summary>
        internal static Int32 DefaultSQLTimeout
        {
            // Resolves the command timeout for the current call. The unnamed value of the
            // configured registry key is the machine-wide default. Each subkey name is an assembly
            // name, and its unnamed value is that assembly's timeout. Each named value inside a
            // subkey is a further timeout stored under that value's name. Registry data is re-read
            // at most once a minute. The call stack is then searched for a frame whose assembly
            // full name or simple name has an entry.
            get
            {
                // Used as the answer when the registry key is absent. It is overwritten by the
                // cached default straight away.
                Int32 _DefaultSQLTimeout = 30;
                RegistryKey regkey;
                Boolean NeedsRefresh;
                String[] regsubkeys;
                RegistryKey regsubkey;
                String[] regvalues;
                Int32 val;
                StackTrace trace;
                Int32 x;
                StackFrame frame;
                MethodBase method;
                Type DeclaringType;
                Assembly asm;
                AssemblyName asmname;

                // synchronize access to volatile variables
                lock (_DefaultSQLTimeout_DEF) { _DefaultSQLTimeout = (Int32)_DefaultSQLTimeout_DEF; }
                // A missing key means no overrides, and the cached default is returned as it
                // stands. The cache is not refreshed in that case.
                regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BRIRONO\\CS Utility Lib\\Database\\SQL Timeouts");
                try
                {
                    // if we have no timeout restrictions, don't go any further
                    if (regkey == null) return _DefaultSQLTimeout;

                    // synchronize access to volatile variables
                    NeedsRefresh = false;
                    // Only one thread per minute sees NeedsRefresh as true, because the timestamp
                    // is moved forward inside this lock. Other threads in the same minute keep
                    // using the cached values until the reload completes.
                    lock (_DefaultSQLTimeout_LR)
                    {
                        // Guards the cast below in case the field ever holds something other than
                        // a DateTime.
                        if (!(_DefaultSQLTimeout_LR is DateTime)) _DefaultSQLTimeout_LR = DateTime.MinValue;
                        // Example: if the last refresh was at 10:00:30 UTC, the next reload
                        // happens on the first call after 10:01:30 UTC.
                        if (((DateTime)_DefaultSQLTimeout_LR).AddMinutes(1D) < DateTime.UtcNow)
                        {
                            // The timestamp is stamped before the reload, not after it. If the
                            // reload throws, it is not retried until the next minute.
                            _DefaultSQLTimeout_LR = DateTime.UtcNow;
                            NeedsRefresh = true;
                        }
                    }

                    // if we need to refresh our timeout values
                    if (NeedsRefresh)
                    {
                        // A missing unnamed value keeps the previous cached default.
                        // Convert.ToInt32 throws if the stored value is not numeric, and that
                        // exception reaches the caller of the property.
                        lock (_DefaultSQLTimeout_DEF)
                        {
                            // load default timeout value
                            _DefaultSQLTimeout = Convert.ToInt32(regkey.GetValue(String.Empty, _DefaultSQLTimeout));
                            // The result is stored boxed, so later reads unbox it under the same
                            // lock.
                            _DefaultSQLTimeout_DEF = _DefaultSQLTimeout;

                            // no need to go any further if we have no special values listed
                            if (regkey.SubKeyCount < 1) return _DefaultSQLTimeout;
                        }

                        // synchronize access to volatile variables
                        lock (_DefaultSQLTimeout_HT_Lock)
                        {
                            // The table is replaced by a new one rather than cleared, so entries
                            // removed from the registry disappear on refresh. The initial capacity
                            // is only a sizing hint.
                            _DefaultSQLTimeout_HT = new Hashtable(regkey.SubKeyCount);

                            // Subkey names are unique within one registry key, so the Add below
                            // cannot hit a duplicate among subkey names.
                            regsubkeys = regkey.GetSubKeyNames();
                            foreach (String regsubkeyname in regsubkeys)
                            {
                                // OpenSubKey can return null if the subkey is deleted between
                                // listing and opening. The finally block checks for null before
                                // disposing.
                                regsubkey = regkey.OpenSubKey(regsubkeyname);
                                try
                                {
                                    // get the default timeout value for this assembly GUID
                                    val = Convert.ToInt32(regsubkey.GetValue(String.Empty, _DefaultSQLTimeout));
                                    // Only values that differ from the machine-wide default are
                                    // stored. A lookup miss therefore means the same thing as the
                                    // default, and this keeps the table small. Example: with a
                                    // default of 30, a subkey value of 30 is skipped and 120 is
                                    // stored.
                                    if (val != _DefaultSQLTimeout) _DefaultSQLTimeout_HT.Add(regsubkeyname, val);

                                    // no need to go any further if we have no special values listed
                                    if (regsubkey.ValueCount < 1) continue;

                                    // pull out any special method/property/entrypoint timeout cases for this assembly
                                    regvalues = regsubkey.GetValueNames();
                                    foreach (String regvaluename in regvalues)
                                    {
                                        // Skips the unnamed value, which was already handled above
                                        // as the subkey's own timeout.
                                        if (regvaluename == null || regvaluename.Length < 1) continue;
                                        // A value that cannot be converted to an integer throws
                                        // here and aborts the refresh for the remaining subkeys.
                                        val = Convert.ToInt32(regsubkey.GetValue(regvaluename, _DefaultSQLTimeout));
                                        // The first occurrence wins. If two subkeys list the same
                                        // value name, or a value name equals a subkey name seen
                                        // earlier, the later one is ignored. Without the Contains
                                        // check, Add would throw on the duplicate key.
                                        if (val != _DefaultSQLTimeout && !_DefaultSQLTimeout_HT.Contains(regvaluename)) _DefaultSQLTimeout_HT.Add(regvaluename, val);
                                    }
                                }
                                finally
                                {
                                    // Each subkey handle is released even when conversion throws,
                                    // so registry handles do not accumulate across refreshes.
                                    if (regsubkey != null) regsubkey.Dispose();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The registry handle is released on every path, including the early returns
                    // inside the try block.
                    if (regkey != null) regkey.Dispose();
                }

                // synchronize access to volatile variables
                lock (_DefaultSQLTimeout_HT_Lock) 
                {
                    // if we don't have any special entries, don't go any further
                    if (_DefaultSQLTimeout_HT == null || _DefaultSQLTimeout_HT.Count < 1) return _DefaultSQLTimeout;

                    // go back through the call stack looking for any special method/property/entrypoint timeout cases
                    trace = new StackTrace();
                    for (x = 0; x < trace.FrameCount; x++)
                    {
                        frame = trace.GetFrame(x);
                        // Frames and their metadata can be unavailable, for example for dynamic or
                        // native frames. Those frames are skipped rather than ending the search.
                        if (frame == null) continue;

                        method = frame.GetMethod();
                        if (method == null) continue;

                        DeclaringType = method.DeclaringType;
                        if (DeclaringType == null) continue;

                        asm = DeclaringType.Assembly;
                        if (asm == null) continue;

                        asmname = asm.GetName();
                        if (asmname == null) continue;

                        // The full display name is tried before the simple name. A
                        // version-specific entry therefore beats a general one for the same frame.
                        if (asmname.FullName != null && asmname.FullName.Length > 0 && _DefaultSQLTimeout_HT.ContainsKey(asmname.FullName)) return (Int32)_DefaultSQLTimeout_HT[asmname.FullName];
                        if (asmname.Name != null && asmname.Name.Length > 0 && _DefaultSQLTimeout_HT.ContainsKey(asmname.Name)) return (Int32)_DefaultSQLTimeout_HT[asmname.Name];
                    }
                }

                // No frame matched an override, so the machine-wide default applies.
                return _DefaultSQLTimeout;
            }
        }

        #endregion

        #region DataReader To DataTable Conversion

        /// <summary>
        /// Return a DataTable filled with the information IdataReader returns.
        /// </summary>
        /// <param name="reader">The IDataReader containing the information.</param>
        /// <returns>The filled DataTable.</returns>
        public static DataTable DataReaderToDataTable(IDataReader reader)
        {
            // DbDataAdapter is abstract and its Fill(DataTable, IDataReader) overload is
            // protected. The private subclass below exists only to reach that overload.
            DataReaderAdapter da = new DataReaderAdapter();
            try
            {
                DataTable s = new DataTable();
                da.Fill(s, reader);
                return s;
            }
            finally
            {
                // The adapter holds no connection or command, so disposing it does not affect the
                // reader.
                da.Dispose();
            }
        }

        /// <summary>
        /// A nonfunctional sub-class of DbDataAdapter that cannot be used to fill a DataSet, but can
        /// fill a DataTable.  Useful for translating a DataReader into a DataTable.
        /// </summary>
        private class DataReaderAdapter : System.Data.Common.DbDataAdapter
        {
            #region Non-Functional Methods

            protected override System.Data.Common.RowUpdatedEventArgs CreateRowUpdatedEvent(System.Data.DataRow dataRow, IDbCommand command, StatementType statementType, System.Data.Common.DataTableMapping tableMapping) { return null; }

            protected override System.Data.Common.RowUpdatingEventArgs CreateRowUpdatingEvent(System.Data.DataRow dataRow, IDbCommand command, StatementType statementType, System.Data.Common.DataTableMapping tableMapping) { return null; }

            protected override void OnRowUpdated(System.Data.Common.RowUpdatedEventArgs value) { }

            protected override void OnRowUpdating(System.Data.Common.RowUpdatingEventArgs value) { }

            #endregion

            #region Externally Callable Methods

            /// <summary>
            /// Adds or refreshes rows in a DataTable to match those in the data source using the
            /// DataTable and IDataReader names.
            /// </summary>
            /// <param name="dataTable">A DataTable to fill with records and, if necessary, schema.</param>
            /// <param name="dataReader">An IDataReader that will return a result set.</param>
            /// <returns>The number of rows successfully added to or refreshed in the DataTable.</returns>
            public new int Fill(DataTable dataTable, IDataReader dataReader)
            {
                return base.Fill(dataTable, dataReader);
            }

            #endregion
        }

        #endregion

        #region DataTable To CSV Conversion

        /// <summary>
        /// Opens a CSV file using fast data translation rules (not bothering to enforce CSV rules
        /// on commas, double-quotes, leading or trailing spaces, or column type consistency),
        /// returning the parsed contents as a DataTable.
        ///
        /// This function can be extremely destructive when passed CSV files that are not
        /// guaranteed to comply with CSV file rules.
        /// </summary>
        /// <param name="CSV_File">CSV file to read.</param>
        /// <param name="HasHeaderRow">TRUE if the first row contains column names, FALSE otherwise.</param>
        /// <returns>The parsed contents of the CSV as a DataTable.</returns>
        public static DataTable ParseCSV(FileInfo CSV_File, Boolean HasHeaderRow)
        {
            // The Jet text driver treats the directory as the database and the file name as a
            // table name. HDR decides whether the first line supplies column names or the columns
            // get generated names. The Jet 4.0 OLE DB provider is only available to 32-bit
            // processes, so this call fails in a 64-bit process.
            String DBConnStr = @"Provider=""Microsoft.Jet.OLEDB.4.0"";Extended Properties=""Text;HDR=" + (HasHeaderRow ? "Yes" : "No") + @";"";Data Source=""" + CSV_File.DirectoryName + @""";";
            OleDbConnection dbconnTemp = new OleDbConnection(DBConnStr);
            dbconnTemp.Open();
            // The file name is wrapped in brackets so names containing dots or spaces are read as
            // a single table name.
            OleDbCommand objSelectCommand = new OleDbCommand("SELECT * FROM [" + CSV_File.Name + "]", dbconnTemp);
            OleDbDataAdapter objDataAdapter = new OleDbDataAdapter();
            objDataAdapter.SelectCommand = objSelectCommand;
            DataSet objDataSet = new DataSet();
            // Jet infers column types from the file contents, so a column can come back numeric or
            // as a date rather than as text.
            objDataAdapter.Fill(objDataSet);
            // If Open or Fill throws, the cleanup below is skipped.
            dbconnTemp.Close();
            dbconnTemp.Dispose();
            objDataAdapter.Dispose();
            objSelectCommand.Dispose();
            DBConnStr = null;
            // The text driver yields one table per file, so the first table holds the whole file.
            return objDataSet.Tables[0];
        }

        /// <summary>
        /// Returns the contents of a DataTable as a Comma Separated Values readable string of text.
        /// </summary>
        /// <param name="tblIn">DataTable to convert.</param>
        /// <param name="WriteHeaderRow">TRUE if columns with write their column name as the first full row.</param>
        /// <returns>The translated CSV readable string.</returns>
        public static String DatatableToCSV(DataTable tblIn, Boolean WriteHeaderRow)
        {
            return DatatableToCSV(tblIn, WriteHeaderRow, false);
        }

        /// <summary>
        /// Returns the contents of a DataTable as a Comma Separated Values readable string of text.
        /// </summary>
        /// <param name="tblIn">DataTable to convert.</param>
        /// <param name="WriteHeaderRow">TRUE if columns with write their column name as the first full row.</param>
        /// <param name="WriteBoolAsNumbers">TRUE to write true/false bool column entries as their equivalent 1/0 integer values in CSV.</param>
        /// <returns>The translated CSV readable string.</returns>
        public static String DatatableToCSV(DataTable tblIn, Boolean WriteHeaderRow, Boolean WriteBoolAsNumbers)
        {
            StringBuilder outstr;
            String[] fields;
            Int32 x, y;

            outstr = new StringBuilder();

            // write the column names
            if (WriteHeaderRow)
            {
                fields = new String[tblIn.Columns.Count];
                for (x = 0; x < tblIn.Columns.Count; x++)
                {
                    // Column names are quoted by the same rules as data, so a name containing a
                    // comma stays one field.
                    fields[x] = GetCSVFieldString(tblIn.Columns[x].ColumnName);
                }
                outstr.Append(String.Join(",", fields));
                outstr.Append("\r\n");
                fields = null;
            }

            for (x = 0; x < tblIn.Rows.Count; x++)
            {
                fields = new String[tblIn.Columns.Count];
                for (y = 0; y < tblIn.Columns.Count; y++)
                {
                    // The type is checked per cell, not per column. DBNull in a Boolean column is
                    // not a Boolean and is written as an empty field. Example: true is written as
                    // 1, false as 0.
                    if (WriteBoolAsNumbers && tblIn.Rows[x][y] is Boolean)
                    {
                        fields[y] = GetCSVFieldString(Convert.ToInt32(tblIn.Rows[x][y]));
                    }
                    else
                    {
                        // Non-string values use ToString with the current culture. Decimal
                        // separators and dates can therefore differ between machines.
                        fields[y] = GetCSVFieldString(tblIn.Rows[x][y]);
                    }
                }
                outstr.Append(String.Join(",", fields));
                outstr.Append("\r\n");
                fields = null;
            }

            return outstr.ToString();
        }

        /// <summary>
        /// Returns a string representation of the object suitable for output in a CSV string.
        /// </summary>
        /// <param name="objIn">Object to convert to CSV format.</param>
        /// <returns>The translated CSV readable string.</returns>
        private static String GetCSVFieldString(Object objIn)
        {
            String outstr;
            Boolean NeedsEnclosing;

            // if null or DBNull, just return empty string
            if (objIn == null || objIn == DBNull.Value) return String.Empty;

            // translate value to string
            outstr = objIn.ToString();

            // this should never happen, but just in case
            if (outstr.Length == 0) return outstr;

            // start by considering no enclosing is necessary
            NeedsEnclosing = false;

            // replace double-quotes with two double-quotes, and enable enclosing
            if (outstr.IndexOf("\"") != -1)
            {
                // Quotes are doubled before the wrapping quotes are added. Reversing the order
                // would double the wrapping quotes as well.
                NeedsEnclosing = true;
                outstr = outstr.Replace("\"", "\"\"");
            }

            // enable enclosing for commas
            if (outstr.IndexOf(",") != -1) NeedsEnclosing = true;

            // enable enclosing for carriage returns
            if (outstr.IndexOf("\r") != -1) NeedsEnclosing = true;

            // enable enclosing for line feeds
            if (outstr.IndexOf("\n") != -1) NeedsEnclosing = true;

            // enable enclosing for leading spaces
            if (outstr.StartsWith(" ")) NeedsEnclosing = true;

            // enable enclosing for trailing spaces
            if (outstr.EndsWith(" ")) NeedsEnclosing = true;

            // perform enclosing if necessary
            if (NeedsEnclosing) outstr = "\"" + outstr + "\"";

            return outstr;
        }

        #endregion

        #region Public / Executable SQL Statements

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        public static void ExecuteNonQuery(String SQL, IDbTransaction dbTran)
        {
            ExecuteNonQuery(SQL, (IDataParameter[])null, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        public static void ExecuteNonQuery(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran)
        {
            ExecuteNonQuery(SQL, dbParams, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        public static void ExecuteNonQuery(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            ExecuteNonQuery(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        public static void ExecuteNonQuery(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            IDbCommand dbcmd = null;
            IDbConnection dbconn = null;
            Boolean NeedsConnClosePostExec = false;

            try
            {
                // These checks sit inside the try block, so a failed check still runs the finally
                // block. Nothing has been opened yet at that point, so the finally block has
                // nothing to undo.
                if (SQL == null || SQL.Length == 0) throw new ArgumentException("SQL statement cannot be null or empty.", "SQL");
                if (dbTran == null) throw new ArgumentNullException("dbTran");
                if (dbTran.Connection == null) throw new ArgumentException("dbTran has an invalid connection property.", "dbTran");

                // get the IDbConnection object and open it if necessary
                dbconn = dbTran.Connection;
                if (dbconn.State != ConnectionState.Open)
                {
                    // The flag is set before Open, so a failed Open still leads to a Close
                    // attempt. Close errors are swallowed so they cannot hide the original
                    // exception.
                    NeedsConnClosePostExec = true;
                    dbconn.Open();
                }

                // create the IDbCommand object
                dbcmd = dbconn.CreateCommand();
                // 0 means no timeout. Negative values are rejected by providers such as SqlClient
                // when they are assigned here.
                dbcmd.CommandTimeout = TimeoutSeconds;
                dbcmd.Connection = dbconn;
                dbcmd.Transaction = dbTran;
                dbcmd.CommandText = SQL;

                // insert parameters
                if (dbParams != null) foreach (IDataParameter param in dbParams) dbcmd.Parameters.Add(param);

                // run the non-query
                dbcmd.ExecuteNonQuery();
            }
            finally
            {
                // close the connection if necessary
                if (NeedsConnClosePostExec) try { dbconn.Close(); }
                catch { }

                // cleanup the command
                if (dbcmd != null)
                {
                    // Dispose errors are swallowed so they never replace an exception raised by
                    // the command.
                    try { dbcmd.Dispose(); }
                    catch { }
                    dbcmd = null;
                }
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDbTransaction dbTran, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, (IDataParameter[])null, DefaultSQLTimeout, dbTran, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, dbParams, DefaultSQLTimeout, dbTran, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran, out Exception Exc)
        {
            try
            {
                // run the non-query
                ExecuteNonQuery(SQL, dbParams, TimeoutSeconds, dbTran);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                Exc = re;
                return false;
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteNonQuery(String SQL, IDbConnection dbConn)
        {
            ExecuteNonQuery(SQL, (IDataParameter[])null, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteNonQuery(String SQL, IDataParameter[] dbParams, IDbConnection dbConn)
        {
            ExecuteNonQuery(SQL, dbParams, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteNonQuery(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            ExecuteNonQuery(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteNonQuery(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            IDbTransaction dbtran = null;
            Boolean NeedsConnClosePostExec = false;

            // This check runs before the try block, so a null connection throws without any
            // cleanup.
            if (dbConn == null) throw new ArgumentNullException("dbConn");
            
            try
            {
                // open the connection if necessary
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                    // The flag is set only after a successful Open, so a failed Open does not
                    // trigger a Close.
                    NeedsConnClosePostExec = true;
                }

                // create a transaction to run the query in
                dbtran = dbConn.BeginTransaction();
                try
                {
                    // The inner overload sees the connection already open and leaves closing to
                    // this method.
                    ExecuteNonQuery(SQL, dbParams, TimeoutSeconds, dbtran);
                    dbtran.Commit();
                }
                catch (Exception)
                {
                    // something bad happened - roll back
                    if (dbtran != null) dbtran.Rollback();
                    // A bare throw keeps the original stack trace. A Rollback failure would
                    // replace the original exception instead.
                    throw;
                }
            }
            finally
            {
                // cleanup the transaction
                if (dbtran != null)
                {
                    // The transaction is disposed before the connection is closed, so it is
                    // released while the connection is still usable.
                    dbtran.Dispose();
                    dbtran = null;
                }

                // close the connection if necessary
                if (NeedsConnClosePostExec) dbConn.Close();
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDbConnection dbConn, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, (IDataParameter[])null, DefaultSQLTimeout, dbConn, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDataParameter[] dbParams, IDbConnection dbConn, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, dbParams, DefaultSQLTimeout, dbConn, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn, out Exception Exc)
        {
            return TryExecuteNonQuery(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command as a non-query.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteNonQuery(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn, out Exception Exc)
        {
            try
            {
                // run the non-query
                ExecuteNonQuery(SQL, dbParams, TimeoutSeconds, dbConn);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                Exc = re;
                return false;
            }
        }

        #endregion

        #region GetDataObject Calls

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDbTransaction dbTran)
        {
            return GetDataObject(SQL, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran)
        {
            return GetDataObject(SQL, dbParams, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            return GetDataObject(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            IDbCommand dbcmd = null;
            IDbConnection dbconn = null;
            Boolean NeedsConnClosePostExec = false;

            try
            {
                if (SQL == null || SQL.Length == 0) throw new ArgumentException("SQL statement cannot be null or empty.", "SQL");
                if (dbTran == null) throw new ArgumentNullException("dbTran");
                if (dbTran.Connection == null) throw new ArgumentException("dbTran has an invalid connection property.", "dbTran");

                // get the IDbConnection object and open it if necessary
                dbconn = dbTran.Connection;
                if (dbconn.State != ConnectionState.Open)
                {
                    NeedsConnClosePostExec = true;
                    dbconn.Open();
                }

                // create the IDbCommand object
                dbcmd = dbconn.CreateCommand();
                dbcmd.CommandTimeout = TimeoutSeconds;
                dbcmd.Connection = dbconn;
                dbcmd.Transaction = dbTran;
                dbcmd.CommandText = SQL;

                // insert parameters
                if (dbParams != null) foreach (IDataParameter param in dbParams) dbcmd.Parameters.Add(param);

                // run the query and return the first field as an object
                return dbcmd.ExecuteScalar();
            }
            finally
            {
                // close the connection if necessary
                if (NeedsConnClosePostExec) try { dbconn.Close(); }
                catch { }

                // cleanup the command
                if (dbcmd != null)
                {
                    try { dbcmd.Dispose(); }
                    catch { }
                    dbcmd = null;
                }
            }
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDbTransaction dbTran, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, DefaultSQLTimeout, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, dbParams, DefaultSQLTimeout, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran, out Object ReturnVal, out Exception Exc)
        {
            try
            {
                // run the query and return the first field as an object
                ReturnVal = GetDataObject(SQL, dbParams, TimeoutSeconds, dbTran);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                // return null, and exception information
                ReturnVal = null;
                Exc = re;
                return false;
            }
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDbConnection dbConn)
        {
            return GetDataObject(SQL, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDataParameter[] dbParams, IDbConnection dbConn)
        {
            return GetDataObject(SQL, dbParams, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            return GetDataObject(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>The result set's first object, or null.</returns>
        public static Object GetDataObject(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            IDbTransaction dbtran = null;
            Boolean NeedsConnClosePostExec = false;

            if (dbConn == null) throw new ArgumentNullException("dbConn");
            
            try
            {
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                    NeedsConnClosePostExec = true;
                }
                dbtran = dbConn.BeginTransaction();
                object obOut = GetDataObject(SQL, dbParams, TimeoutSeconds, dbtran);
                // The result is captured before Commit. Returning it only after Commit succeeds
                // ensures a failed commit surfaces as an exception rather than as a value.
                dbtran.Commit();
                return obOut;
            }
            catch (Exception)
            {
                if (dbtran != null) dbtran.Rollback();
                throw;
            }
            finally
            {
                if (dbtran != null)
                {
                    dbtran.Dispose();
                    dbtran = null;
                }
                if (NeedsConnClosePostExec) dbConn.Close();
            }
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDbConnection dbConn, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, DefaultSQLTimeout, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDataParameter[] dbParams, IDbConnection dbConn, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, dbParams, DefaultSQLTimeout, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn, out Object ReturnVal, out Exception Exc)
        {
            return TryGetDataObject(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// Gets an object from the database as the first field in the result set.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Resulting object from the database, or null.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataObject(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn, out Object ReturnVal, out Exception Exc)
        {
            try
            {
                // run the query and return the first field as an object
                ReturnVal = GetDataObject(SQL, dbParams, TimeoutSeconds, dbConn);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                // return null, and exception information
                ReturnVal = null;
                Exc = re;
                return false;
            }
        }

        #endregion

        #region GetDataTable Calls

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDbTransaction dbTran)
        {
            return GetDataTable(SQL, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran)
        {
            return GetDataTable(SQL, dbParams, DefaultSQLTimeout, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            return GetDataTable(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran)
        {
            IDbCommand dbcmd = null;
            IDbConnection dbconn = null;
            Boolean NeedsConnClosePostExec = false;

            try
            {
                if (SQL == null || SQL.Length == 0) throw new ArgumentException("SQL statement cannot be null or empty.", "SQL");
                if (dbTran == null) throw new ArgumentNullException("dbTran");
                if (dbTran.Connection == null) throw new ArgumentException("dbTran has an invalid connection property.", "dbTran");

                // get the IDbConnection object and open it if necessary
                dbconn = dbTran.Connection;
                if (dbconn.State != ConnectionState.Open)
                {
                    NeedsConnClosePostExec = true;
                    dbconn.Open();
                }

                // create the IDbCommand object
                dbcmd = dbconn.CreateCommand();
                dbcmd.CommandTimeout = TimeoutSeconds;
                dbcmd.Connection = dbconn;
                dbcmd.Transaction = dbTran;
                dbcmd.CommandText = SQL;

                // insert parameters
                if (dbParams != null) foreach (IDataParameter param in dbParams) dbcmd.Parameters.Add(param);

                // execute the query
                using (IDataReader reader = dbcmd.ExecuteReader()) return DataReaderToDataTable(reader);
            }
            finally
            {
                // close the connection if necessary
                if (NeedsConnClosePostExec) try { dbconn.Close(); }
                catch { }

                // cleanup the command
                if (dbcmd != null)
                {
                    try { dbcmd.Dispose(); }
                    catch { }
                    dbcmd = null;
                }
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDbTransaction dbTran, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, DefaultSQLTimeout, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDataParameter[] dbParams, IDbTransaction dbTran, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, dbParams, DefaultSQLTimeout, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, Int32 TimeoutSeconds, IDbTransaction dbTran, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, (IDataParameter[])null, TimeoutSeconds, dbTran, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbTran">Transaction to associate this command with.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbTransaction dbTran, out DataTable ReturnVal, out Exception Exc)
        {
            try
            {
                // execute the query, and convert the results to a datatable
                ReturnVal = GetDataTable(SQL, dbParams, TimeoutSeconds, dbTran);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                // return null, and exception information
                ReturnVal = null;
                Exc = re;
                return false;
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDbConnection dbConn)
        {
            return GetDataTable(SQL, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDataParameter[] dbParams, IDbConnection dbConn)
        {
            return GetDataTable(SQL, dbParams, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            return GetDataTable(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <returns>Resulting data table.</returns>
        public static DataTable GetDataTable(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            IDbTransaction dbtran = null;
            Boolean NeedsConnClosePostExec = false;

            if (dbConn == null) throw new ArgumentNullException("dbConn");
            
            try
            {
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                    NeedsConnClosePostExec = true;
                }
                dbtran = dbConn.BeginTransaction();
                DataTable tblOut = GetDataTable(SQL, dbParams, TimeoutSeconds, dbtran);
                dbtran.Commit();
                return tblOut;
            }
            catch (Exception)
            {
                if (dbtran != null) dbtran.Rollback();
                throw;
            }
            finally
            {
                if (dbtran != null)
                {
                    dbtran.Dispose();
                    dbtran = null;
                }
                if (NeedsConnClosePostExec) dbConn.Close();
            }
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDbConnection dbConn, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, DefaultSQLTimeout, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDataParameter[] dbParams, IDbConnection dbConn, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, dbParams, DefaultSQLTimeout, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, Int32 TimeoutSeconds, IDbConnection dbConn, out DataTable ReturnVal, out Exception Exc)
        {
            return TryGetDataTable(SQL, (IDataParameter[])null, TimeoutSeconds, dbConn, out ReturnVal, out Exc);
        }

        /// <summary>
        /// This method generates an IDbCommand using the input SQL string, and then
        /// executes the command returning the IDataReader results in the form of a DataTable.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">SQL query to execute.</param>
        /// <param name="dbParams">Parameters to insert into the command.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="ReturnVal">Conversion of the returned data reader to a data table.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryGetDataTable(String SQL, IDataParameter[] dbParams, Int32 TimeoutSeconds, IDbConnection dbConn, out DataTable ReturnVal, out Exception Exc)
        {
            try
            {
                // execute the query, and convert the results to a datatable
                ReturnVal = GetDataTable(SQL, dbParams, TimeoutSeconds, dbConn);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                // return null, and exception information
                ReturnVal = null;
                Exc = re;
                return false;
            }
        }

        #endregion

        #region ExecuteSQLTransaction Calls

        /// <summary>
        /// This method generates an IDbTransaction using the input SQL commands, and
        /// then executes the commands in the order they appear in the input array.
        /// ReturnValues will be filled in for applicable commands.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">Array of SQL query commands and their parameters to execute in order.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteSQLTransaction(TransactionCommand[] SQL, IDbConnection dbConn)
        {
            ExecuteSQLTransaction(SQL, DefaultSQLTimeout, dbConn);
        }

        /// <summary>
        /// This method generates an IDbTransaction using the input SQL commands, and
        /// then executes the commands in the order they appear in the input array.
        /// ReturnValues will be filled in for applicable commands.
        /// 
        /// This method does NOT handle any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">Array of SQL query commands and their parameters to execute in order.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        public static void ExecuteSQLTransaction(TransactionCommand[] SQL, Int32 TimeoutSeconds, IDbConnection dbConn)
        {
            IDbTransaction dbTran = null;
            Boolean NeedsConnClosePostExec = false;

            if (dbConn == null) throw new ArgumentNullException("dbConn");

            try
            {
                // open the connection if necessary
                if (dbConn.State != ConnectionState.Open)
                {
                    dbConn.Open();
                    NeedsConnClosePostExec = true;
                }

                // create a transaction to run the query in
                dbTran = dbConn.BeginTransaction();

                // run the commands in the transaction
                foreach (TransactionCommand tc in SQL)
                {
                    // ReturnValue is written to the caller's TransactionCommand objects as each
                    // command runs. After a rollback, commands that ran earlier still hold values
                    // from work that was undone.
                    switch (tc.CommandType)
                    {
                        case TransactionCommandTypes.NonQuery:
                            ExecuteNonQuery(tc.SQLStatement, tc.DataParameters, TimeoutSeconds, dbTran);
                            break;

                        case TransactionCommandTypes.GetDataTable:
                            tc.ReturnValue = GetDataTable(tc.SQLStatement, tc.DataParameters, TimeoutSeconds, dbTran);
                            break;

                        case TransactionCommandTypes.GetDataObject:
                            tc.ReturnValue = GetDataObject(tc.SQLStatement, tc.DataParameters, TimeoutSeconds, dbTran);
                            break;

                        default:
                            // An unknown command type aborts the batch and rolls back the commands
                            // already run.
                            throw new Exception("Unrecognized command type.");
                    }
                }

                // commit the transaction
                dbTran.Commit();
            }
            catch (Exception)
            {
                // something bad happened - roll back
                if (dbTran != null) dbTran.Rollback();
                // A bare throw keeps the original stack trace. TryExecuteSQLTransaction depends on
                // this to report the real failure.
                throw;
            }
            finally
            {
                // cleanup the transaction
                if (dbTran != null)
                {
                    dbTran.Dispose();
                    dbTran = null;
                }

                // close the connection if necessary
                if (NeedsConnClosePostExec) dbConn.Close();
            }
        }

        /// <summary>
        /// This method generates an IDbTransaction using the input SQL commands, and
        /// then executes the commands in the order they appear in the input array.
        /// ReturnValues will be filled in for applicable commands.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">Array of SQL query commands and their parameters to execute in order.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteSQLTransaction(TransactionCommand[] SQL, IDbConnection dbConn, out Exception Exc)
        {
            return TryExecuteSQLTransaction(SQL, DefaultSQLTimeout, dbConn, out Exc);
        }

        /// <summary>
        /// This method generates an IDbTransaction using the input SQL commands, and
        /// then executes the commands in the order they appear in the input array.
        /// ReturnValues will be filled in for applicable commands.
        /// 
        /// This method handles any exceptions that might be generated.
        /// </summary>
        /// <param name="SQL">Array of SQL query commands and their parameters to execute in order.</param>
        /// <param name="TimeoutSeconds">Timeout in seconds for this command.  0 is infinite.</param>
        /// <param name="dbConn">Connection to execute command from.</param>
        /// <param name="Exc">Exception generated (if any) when processing this command.</param>
        /// <returns>TRUE if successful, FALSE if errors occurred (Exc contains details).</returns>
        public static Boolean TryExecuteSQLTransaction(TransactionCommand[] SQL, Int32 TimeoutSeconds, IDbConnection dbConn, out Exception Exc)
        {
            try
            {
                // run the non-query
                ExecuteSQLTransaction(SQL, TimeoutSeconds, dbConn);

                // no errors
                Exc = null;
                return true;
            }
            catch (Exception re)
            {
                Exc = re;
                return false;
            }
        }

        #endregion
    }
}
