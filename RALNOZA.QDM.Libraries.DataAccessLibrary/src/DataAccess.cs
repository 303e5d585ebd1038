using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace RALNOZA.QDM.Libraries.DataAccessLibrary
{
    /// <summary>
    /// Runs queries and stored procedures on the SQL Server database named by ServerName and
    /// DatabaseName, one connection per call.
    /// </summary>
    public class DataAccess
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int ConnectionTimeout { get; set; } = 15;
        public int CommandTimeout { get; set; } = 30;

        public string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = ServerName ?? string.Empty;
                builder.InitialCatalog = DatabaseName ?? string.Empty;
                builder.UserID = UserName ?? string.Empty;
                builder.Password = Password ?? string.Empty;
                builder.ConnectTimeout = ConnectionTimeout;
                return builder.ConnectionString;
            }
        }

        public DataSet RunQuery(string query)
        {
            return Run(query, CommandType.Text, null);
        }

        public DataSet RunStoredProcedure(string storedProcedureName)
        {
            return Run(storedProcedureName, CommandType.StoredProcedure, null);
        }

        /// <summary>
        /// Runs the procedure with the given parameters; outParams gets those that come back
        /// (Output, InputOutput and ReturnValue), in the order given.
        /// </summary>
        public DataSet RunStoredProcedure(string storedProcedureName, List<SqlParameter> parameters, ref List<SqlParameter> outParams)
        {
            DataSet result = Run(storedProcedureName, CommandType.StoredProcedure, parameters);
            outParams = parameters.FindAll(p => p.Direction != ParameterDirection.Input);
            return result;
        }

        private DataSet Run(string commandText, CommandType commandType, List<SqlParameter> parameters)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                command.CommandTimeout = CommandTimeout;
                if (parameters != null)
                    command.Parameters.AddRange(parameters.ToArray());
                DataSet dataSet = new DataSet();
                connection.Open();
                new SqlDataAdapter(command).Fill(dataSet);
                return dataSet;
            }
        }
    }
}
