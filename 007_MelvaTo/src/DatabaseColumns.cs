/*
 * Gives fixed names, as static readonly fields, for columns read from the results database, so the
 * code that looks them up shares one spelling. Most values repeat the text of a DataBaseSchema
 * constant: LoopConditionColumnName equals SCNVALUE and SerialNoColumnName equals UUT_SN, for
 * example. The two are separate definitions, so a rename must be made in both.
 */
namespace MelvaTo
{
    /// <summary>
    /// Static class to define database columns read from the results database
    /// </summary>
    public static class DatabaseColumns
    {
        public static readonly string LoopConditionColumnName = "ScnValue";
        public static readonly string ParamArrayIndexColumnName = "ArrayParamIndex";
        public static readonly string ArrayNumResultColumnName = "ArrayResult";
        public static readonly string ArrayLowerLimitColumnName = "ArrayLowerLimit";
        public static readonly string ArrayUpperLimitColumnName = "ArrayUpperLimit";
        public static readonly string ArrayCharResultColumnName = "ArrayParamCharResult";

        public static readonly string ParamNumResultColumnName = "NumValue";
        public static readonly string ParamLowerLimitColumnName = "LowerLimit";
        public static readonly string ParamUpperLimitColumnName = "UpperLimit";
        public static readonly string ParamCharResultColumnName = "CharValue";
        public static readonly string ParamNameColumnName       = "ParameterName";
        public static readonly string TestNameColumnName        = "TestName";

        public static readonly string SessionDataRIDColumnName  = "SessionDataRID";

        public static readonly string RunTitleColumnName        = "RunTitle";
        public static readonly string UnitOfMeasureColumn       = "UOM";
        public static readonly string HyperLinkColumn           = "Link";
        public static readonly string SerialNoColumnName        = "UUT_SN";
        public static readonly string TreeIDColumnName          = "TreeID";
        public static readonly string NodeDataRIDColumnName     = "NodeDataRID";
        /// <summary>
        /// Spelled with a lower-case s, unlike DataBaseSchema.WORKSTATION, and VisitNumColumnName
        /// below is not the same text as VISITNUMBER. A case-sensitive comparison treats each pair
        /// as different names.
        /// </summary>
        public static readonly string WorkstationColumnName     = "Workstation";
        public static readonly string VisitNumColumnName        = "VisitNum";
    }
}
