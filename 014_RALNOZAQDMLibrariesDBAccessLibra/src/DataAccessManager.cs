/*
 * Keeps process-wide database state: one lazily created shared DataAccess carrying fixed
 * credentials, and one DBProperties instance, both created under double-checked locking on
 * syncRoot. GetDatabaseProperties replaces the DBProperties instance, runs a stored procedure
 * through the shared accessor, and copies recognised NAME/VALUE rows into the new instance, so
 * DatabaseProperties should be read after that call. The shared accessor is used as it stands, so
 * whatever server and database it holds decide which database is read. GetDataAccessor builds
 * separate accessors for a given server and database. The TestConnection overloads open and close
 * one SqlConnection, returning true or rethrowing the failure's message. GetValidColumnName
 * brackets identifiers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RALNOZA.QDM.Libraries.DataAccessLibrary;

namespace RALNOZA.QDM.Libraries.DBAccessLibrary
{
    /// <summary>
    /// Library to access the Sample Database
    /// </summary>
    public sealed class DataAccessManager
    {
        #region LOCAL VARIABLES

        /// <summary>
        /// Credentials copied onto every accessor built here, both the shared one and each one from
        /// GetDataAccessor; the two-argument TestConnection reads them back through DataAccessor.
        /// </summary>
        private const string USERNAME = "QDMAppUser";
        private const string PASSWORD = "<DB_PASSWORD>";

        /// <summary>
        /// Read outside the lock by the first null check in DataAccessor, which is why it is
        /// volatile.
        /// </summary>
        private static volatile DataAccess dataAccessor;
        /// <summary>
        /// Replaced with a new object on each GetDatabaseProperties call, so a reference kept from
        /// an earlier call keeps the earlier values.
        /// </summary>
        private static DBProperties databaseProperties;
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Private constructor; only the static members are used.
        /// </summary>
        private DataAccessManager()
        { }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Get Data Accesor
        /// </summary>
        public static DataAccess DataAccessor
        {
            get
            {
                // The first check skips the lock once the accessor exists. The second check,
                // inside the lock, stops two threads that both saw null from each creating an
                // accessor.
                if (dataAccessor == null)
                {
                    lock (syncRoot)
                    {
                        if (dataAccessor == null)
                        {
                            // Only the credentials are set here; this class does not assign a
                            // server or database to the shared accessor.
                            dataAccessor = new DataAccess();
                            dataAccessor.UserName = USERNAME;
                            dataAccessor.Password = PASSWORD;
                        }
                    }
                }
                return dataAccessor;
            }
        }

        /// <summary>
        /// Get Database Properties
        /// </summary>
        public static DBProperties DatabaseProperties
        {
            get
            {
                // Same double-checked creation as DataAccessor. After GetDatabaseProperties has
                // run, the instance already exists from ResetDatabaseProperties.
                if (databaseProperties == null)
                {
                    lock (syncRoot)
                    {
                        if (databaseProperties == null)
                        {
                            databaseProperties = new DBProperties();
                        }
                    }
                }
                return databaseProperties;
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Reset Database Properties
        /// </summary>
        private static void ResetDatabaseProperties()
        {
            // Discards every value from an earlier load, so keys missing from the next result fall
            // back to false or "NA" instead of keeping earlier values.
            databaseProperties = new DBProperties();
        }
        
        /// <summary>
        /// Get Data Accessor
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="databaseName">Database Name</param>
        /// <returns>Data Accessor</returns>
        public static DataAccess GetDataAccessor(string serverName, string databaseName)
        {
            // A new accessor on every call, independent of the shared one, so changes to it do not
            // reach DataAccessor.
            DataAccess dataAccessor = new DataAccess();

            // Set Server
            dataAccessor.ServerName = serverName;

            // Set Database 
            dataAccessor.DatabaseName = databaseName;

            dataAccessor.UserName = USERNAME;
            dataAccessor.Password = PASSWORD;

            return dataAccessor;
        }

        /// <summary>
        /// Test Connection
        /// </summary>
        /// <param name="dataBaseServer">Database Server</param>
        /// <param name="database">Database</param>
        public static bool TestConnection(string dataBaseServer, string database)
        {
            // Created before the try so that both the catch and the finally can close it.
            SqlConnection connection = new SqlConnection();

            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                // Null arguments are replaced by empty strings before reaching the builder. The
                // server name is also used as the workstation ID.
                builder.WorkstationID = dataBaseServer ?? string.Empty;
                builder.PacketSize = 4096;
                // User name and password come from the shared DataAccessor, so reading them
                // creates that accessor on first use.
                builder.UserID = DataAccessor.UserName ?? string.Empty;
                builder.DataSource = dataBaseServer ?? string.Empty;
                builder.PersistSecurityInfo = true;
                builder.InitialCatalog = database ?? string.Empty;
                builder.Password = DataAccessor.Password ?? string.Empty;
                connection.ConnectionString = builder.ConnectionString;
                // Success means Open returned without throwing. The connection is then closed in
                // the finally and true is returned, so the method either returns true or throws;
                // it never returns false.
                connection.Open();
            }
            catch (Exception ex)
            {
                if (connection != null)
                    connection.Close();
                // The caller receives a System.Exception holding only the original message; the
                // original exception type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Also runs after the catch, so on failure Close is called a second time; Close on
                // an already closed SqlConnection has no effect.
                if (connection != null)
                    connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Test Connection
        /// </summary>
        /// <param name="dataBaseServer">Database Server</param>
        /// <param name="database">Database</param>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        public static bool TestConnection(string dataBaseServer, string database, string userName, string password)
        {
            // Same steps as the two-argument overload, but the credentials come from the caller
            // instead of the shared accessor.
            SqlConnection connection = new SqlConnection();

            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.WorkstationID = dataBaseServer ?? string.Empty;
                builder.PacketSize = 4096;
                builder.UserID = userName ?? string.Empty;
                builder.DataSource = dataBaseServer ?? string.Empty;
                builder.PersistSecurityInfo = true;
                builder.InitialCatalog = database ?? string.Empty;
                builder.Password = password ?? string.Empty;
                connection.ConnectionString = builder.ConnectionString;
                connection.Open();
            }
            catch (Exception ex)
            {
                if (connection != null)
                    connection.Close();
                throw new Exception(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles each closing bracket inside it, so a]b
        /// becomes [a]]b]. For a null colName, Replace throws, the empty catch ignores it, and the
        /// finally still wraps the null result, giving [].
        /// </summary>
        public static string GetValidColumnName(string colName)
        {
            string result;
            result = colName;
            try
            {
                result = colName.Replace("]", "]]");
            }
            catch
            { }
            finally
            { result = "[" + result + "]"; }

            return result;
        }

        /// <summary>
        /// Get Database Properties
        /// </summary>
        public static void GetDatabaseProperties()
        {
            ResetDatabaseProperties();

            // A failure in the procedure call, a missing first table or a missing NAME column ends
            // in the empty outer catch. Properties set by earlier rows keep their values, the rest
            // keep defaults, and the caller is not told.
            try
            {
                // Runs the procedure on the shared accessor and reads only the first returned
                // table, treating each row as one NAME/VALUE pair.
                DataSet dsDatabaseProps = DataAccessor.RunStoredProcedure(DBProperties.GET_DATABASE_PROPERTIES);

                // An empty table leaves every property at its reset default.
                if (dsDatabaseProps.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsDatabaseProps.Tables[0].Rows)
                    {
                        // Each row is checked against every key in turn. Names are compared after
                        // upper-casing, so sysTemName matches SYSTEMNAME. Unknown names change
                        // nothing, and when two rows share a name the later row wins.
                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.CLR_VERSION)
                        {
                            // A missing VALUE column or a failing ToString is caught here, per
                            // key, and leaves "NA" instead of reaching the outer catch.
                            try
                            { DatabaseProperties.DatabaseCLRVersion = dr[DBProperties.VALUE_COL.ToUpper()].ToString(); }
                            catch
                            { DatabaseProperties.DatabaseCLRVersion = "NA"; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.SYSTEM_NAME)
                        {
                            try
                            { DatabaseProperties.SystemName = dr[DBProperties.VALUE_COL.ToUpper()].ToString(); }
                            catch
                            { DatabaseProperties.SystemName = "NA"; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.PARAM_RESULT_EXIST)
                        {
                            // Convert.ToBoolean accepts a bool, a number (non-zero is true), or
                            // "True"/"False" in any case. A DBNull or text such as "1" or "yes"
                            // throws, and the flag is set to false.
                            try
                            { DatabaseProperties.ParamResultExist = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.ParamResultExist = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.IS_SAMPLING_AVAILABLE)
                        {
                            try
                            { DatabaseProperties.IsSamplingAvailable = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.IsSamplingAvailable = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.IS_ROW_COUNT_AVAILABLE)
                        {
                            try
                            { DatabaseProperties.IsRowCountAvailable = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.IsRowCountAvailable = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.IS_QMT)
                        {
                            try
                            { DatabaseProperties.IsQMT = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.IsQMT = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.HAS_AKEY_DATA)
                        {
                            try
                            { DatabaseProperties.HasAkeyData = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.HasAkeyData = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.ISNEWSCHEMA)
                        {
                            try
                            { DatabaseProperties.IsNewSchema = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.IsNewSchema = false; }
                        }

                        // These two keys are mixed-case constants, so they are upper-cased before
                        // comparing, unlike the others.
                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.IS_SIMPLE_REGISTRATION.ToUpper())
                        {
                            try
                            { DatabaseProperties.IsSimpleRegistration = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.IsSimpleRegistration = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.STORE_XML_FILE.ToUpper())
                        {
                            try
                            { DatabaseProperties.StoreXmlFile = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.StoreXmlFile = false; }
                        }

                        if (dr[DBProperties.NAME_COL.ToUpper()].ToString().ToUpper() ==
                            DBProperties.AUTO_FORMATDESCRIPTOR)
                        {
                            try
                            { DatabaseProperties.AutoFormatDescriptor = Convert.ToBoolean(dr[DBProperties.VALUE_COL.ToUpper()]); }
                            catch
                            { DatabaseProperties.AutoFormatDescriptor = false; }
                        }
                    }
                }
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// Shared lock for both lazy properties. As a static field initializer it is set before the
        /// getters that lock on it can run.
        /// </summary>
        private static object syncRoot = new object();
    }
}
