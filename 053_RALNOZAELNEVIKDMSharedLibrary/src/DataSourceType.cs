/*
 * Enumerates the kinds of data source the library distinguishes between.
 */
#region Using Directives


#endregion Using Directives

namespace RALNOZA.ELNEVIK.DM.SharedLibrary
{
    public enum DataSourceType { sqlserver, oracle, oledb, odbc, nosql };
}
