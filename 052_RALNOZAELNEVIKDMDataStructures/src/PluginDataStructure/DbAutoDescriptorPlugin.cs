/*
 * Auto descriptor plugin that runs SQL queries against one server and database using Windows
 * integrated security. GetData and TestConnection both build their connection string from the
 * stored server, database and connection timeout, and GetData also applies the command timeout.
 * Failures are logged through BasePlugin.WriteLog and turned into a null table or a false result
 * instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class DbAutoDescriptorPlugin : AutoDescriptorPlugin
    {
        private string serverName;
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        private string databaseName;
        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        /// <summary>
        /// -1 means unset: only values above zero are added to the connection string or command,
        /// otherwise the library defaults apply.
        /// </summary>
        private int connectionTimeout = -1;
        public int ConnectionTimeout
        {
            get { return connectionTimeout; }
            set { connectionTimeout = value; }
        }

        private int commandTimeout = -1;
        public int CommandTimeout
        {
            get { return commandTimeout; }
            set { commandTimeout = value; }
        }

        public DbAutoDescriptorPlugin(string serverName, string databaseName)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
        }

        /// <summary>
        /// Loads the whole result set into memory; on any failure it logs the error and returns
        /// null, so callers must check for null.
        /// </summary>
        protected DataTable GetData(string query)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(getConnectionString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(query, conn);
                    if (commandTimeout > 0)
                        cmd.CommandTimeout = commandTimeout;

                    DataTable dataTable = new DataTable();
                    dataTable.Load(cmd.ExecuteReader());
                    conn.Close();
                    return dataTable;
                }
            }
            catch (Exception exc)
            {
                this.WriteLog("Error grabbing auto data: " + exc.Message, LogType.Error);
                return null;
            }
        }

        private string getConnectionString()
        {
            // Example: server "srv", database "db" and timeout 30 give "Data Source=srv;Initial
            // Catalog=db;Integrated Security=True;Connection Timeout=30".
            string strConn = 
                string.Format(@"Data Source={0};Initial Catalog={1};Integrated Security=True", serverName, databaseName);
            if (connectionTimeout > 0)
                strConn += ";Connection Timeout=" + connectionTimeout;
            return strConn;
        }

        /// <summary>
        /// Returns true only when Open succeeds; the connection is closed on both the success and
        /// the failure path.
        /// </summary>
        protected bool TestConnection()
        {
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(getConnectionString());
                conn.Open();
            }
            catch (Exception)
            {
                if (conn != null)
                    conn.Close();
                return false;
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            return true;
        }
    }
}
