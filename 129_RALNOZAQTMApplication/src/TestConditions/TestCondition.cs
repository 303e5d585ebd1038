/*
 * Declares three enums for test conditions: which parameter direction applies, which comparison
 * sign is used, and what kind of value is checked.
 */
using RALNOZA.QTMApplication.Data;


namespace RALNOZA.QTMApplication.TestConditions
{
    public enum ConditionParameterType
    { 
        Input,
        Output,
        Both
    }

    public enum ConditionSign
    {
        Equals,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanEqual,
        LessThanEqual,
    }

    public enum ConditionType
    { 
        TestParameters,
        TestResult,
        GlobalVariables,
        None
    }
}
