/*
 * Defines the enumerations that the tree schema types use for loop settings, error and
 * post-condition handling, condition comparisons, value data types, test kinds and tree types.
 * StopOnErrorTypes and PostConditionActions share most member names but not their numbers, so
 * converting one to the other must go by name.
 */
using System;
using System.Windows.Forms;


namespace RALNOZA.QSPRTreeSchemaLibrary
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 of an unset field of this type matches no
    /// named member.
    /// </summary>
    public enum LoopOnTypes
    {
        INPUTPARAM = 1,
        UL = 2,
        LL = 3,
    }

    /// <summary>
    /// Also starts at 1, so a zero value is unnamed.
    /// </summary>
    public enum LoopTypes
    {
        STARTSTOPSTEP = 1,
        LIST = 2,
        BYCOUNT = 3,
        BYTIME = 4,
    }

    public enum StopOnErrorTypes
    {
        None = 0,
        SkipTheFolder,
        SkipToNextLoopIteration,
        SkipToFirstTestAfterTheLoop,
        SkipToNextCategory,
        SkipToNextUnit,
        CompleteStop,
        IgnoreSession
    }
    public enum CompareType
    {
        Constant = 0,
        GlobalVariable = 1,
        LowerLimit = 2,
        UpperLimit = 3
    }

    /// <summary>
    /// Members after Int are numbered implicitly, so inserting or reordering one shifts the numbers
    /// of every member after it.
    /// </summary>
    public enum DataType
    {
        Int = 0,
        Double,
        String,
        Word,
        Byte,
        Boolean,
        Hex,
        UInt32,
        UInt16,
        UInt64,
        Int16,
        Int64,
        Char,
        Decimal,
        SByte,
        Single,
        DataTable
    }

    public enum ConditionType
    {
        TestParameters = 0,
        TestResult,
        GlobalVariables,
        None
    };

    public enum ConditionSign
    {
        Equals = 0,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanEqual,
        LessThanEqual
    };

    public enum QTMTestTypes
    {
        Empty = 0,
        CTSTest,
        HiveTest,
        ScriptTest,
        LabVIEWTest,
        DotNetTest
    };
   
    /// <summary>
    /// PostConditionActions has no SkipToNextUnit, so the numbers part from StopOnErrorTypes after
    /// SkipToNextCategory. For example, CompleteStop is 6 in StopOnErrorTypes and 5 here, so an
    /// integer cast between the two picks the wrong action.
    /// </summary>
    public enum PostConditionActions
    {
        None = 0,
        SkipTheFolder,
        SkipToNextLoopIteration,
        SkipToFirstTestAfterTheLoop,
        SkipToNextCategory,
        CompleteStop,
        IgnoreSession,
        RestartTestTree,
        RestartTestTreeWithoutMustRuns,
        Branch
    };

    public enum TreeTypes
    {
        GoNoGo,  //Default tree type
        DVT
    }
}
