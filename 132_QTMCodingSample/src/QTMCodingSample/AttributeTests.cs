/*
 * Exercises the parameter attributes in several forms: properties used as inputs and outputs by
 * the tests named in their TestList, arguments with defaults and limits, array arguments, display
 * hints, and a three-level parent chain. The property-bound tests share state through the myInVar
 * and myOutVar fields, so MyInProperty has to be set before a test runs for its value to reach
 * MyOutProperty. None of the methods check the limits or constraints they declare.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
    namespace QTMCodingSample
    {
        [QTMTestClass]
        class AttributeTests
        {
            /// <summary>
            /// Backing fields of MyOutProperty and MyInProperty; the tests read and write these
            /// fields directly instead of going through the properties.
            /// </summary>
            int myOutVar;
            int myInVar;
            
            /// <summary>
            /// Output parameter shared by both tests in TestList; the 5 to 10 limits are not
            /// enforced here, so a copied input of 3 is stored as 3.
            /// </summary>
            [QTMParameter(ParameterIOType.Output, LowerLimit = "5", UpperLimit = "10", TestList = "TestWithPropertyAsParameter,TestWithPropertyAndArgAsParameter", Description = " ", UnitOfMeasure = " ",NumberOfElements=1)]
            public int MyOutProperty
            {
                get
                {
                    return myOutVar;
                }

                set
                {
                    myOutVar = value;
                }

            }

            /// <summary>
            /// Input parameter for the same two tests, defaulting to 5; with that default,
            /// TestWithPropertyAsParameter leaves MyOutProperty at 5.
            /// </summary>
            [QTMParameter(ParameterIOType.Input, DefaultValue = "5", TestList = "TestWithPropertyAsParameter,TestWithPropertyAndArgAsParameter", Description = "Property Used As Argument to test ", UnitOfMeasure = " ",Constraints=" ", DisplayHint=DisplayHints.NORMAL,NumberOfElements=1)]
            public int MyInProperty
            {
                get
                {
                    return myInVar;
                }

                set
                {
                    myInVar = value;
                }
            }

            [QTMTest("This Test uses Properties as parameters. It assign input parameter value to output")]
            public bool TestWithPropertyAsParameter()
            {
                // The output depends only on the last value set on MyInProperty.
                myOutVar = myInVar;
                return true;
            }
            [QTMTest("This test uses both properties and arguments as Parameters. Returns false if the input value is outside the limits, true otherwise")]
            [QTMParameter(ArgumentName = "inArgument", DefaultValue = "100", Description = "Testing the argument", UnitOfMeasure = "myUnit",NumberOfElements=1)]
            [QTMParameter(ArgumentName = "in1", DefaultValue = "100")]
            [QTMParameter(ArgumentName = "intstring", DefaultValue = "100")]
            [QTMParameter(ArgumentName = "outArgument", Description = "outArg", LowerLimit = "5")]
            [QTMParameter(ArgumentName = "outstring1", LowerLimit = "5", UpperLimit = "6")]
            public bool TestWithPropertyAndArgAsParameter(int inArgument, int in1,string intstring, out int outArgument,out string outstring1)
            {
                // Both out arguments are assigned first, as C# requires before any return; they
                // stay 1 and an empty string whatever the inputs are.
                outArgument = 1;
                outstring1 = "";
                try
                {

                    // Only the exact value 100, which is also the declared default, gives true; 99
                    // or 101 gives false, and in1 and intstring are not read.
                    if (inArgument == 100)
                        return true;
                    return false;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            [QTMParameter(ArgumentName = "inArgument", NumberOfElements = 5, DefaultValue = "100", Description = "Testing the argument", UnitOfMeasure = " ")]
            [QTMParameter(ArgumentName = "outArgument", NumberOfElements = 5, Description = "outArg",UpperLimit="10",LowerLimit="5")]
            [QTMTest("sample test")]
            public bool TestArgumentArrayAttributes(int[] inArgument, out int[] outArgument)
            {
                    // Assigns the same array reference rather than a copy, so a change to
                    // outArgument also shows in inArgument; a null input gives a null output.
                    outArgument = inArgument ;
                try
                {
                    return true;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            //parent property
            string myParentName;
            /// <summary>
            /// Root of the chain Tx, TxLin, TxLimFreqComp: each lower property names its parent
            /// through ParentName, and the arguments of TestFolderParamAttribute attach to these
            /// names.
            /// </summary>
            [QTMParameter(ParameterIOType.Input, TestList = "TestFolderParamAttribute", Description = "I am a parent ")]
            public string Tx
            {
                get { return myParentName; }
                set { myParentName = value; }
            }

            //parent property of TX
            string myParentName1;
            [QTMParameter(ParameterIOType.Input, TestList = "TestFolderParamAttribute", ParentName = "Tx", Description = "I am a parent first level ")]
            public string TxLin
            {
                get { return myParentName1; }
                set { myParentName1 = value; }
            }

            //parent property of TxLin
            string myParentName2;
            [QTMParameter(ParameterIOType.Input, TestList = "TestFolderParamAttribute", ParentName = "TxLin", Description = "I am a parent second level")]
            public string TxLimFreqComp
            {
                get { return myParentName2; }
                set { myParentName2 = value; }
            }

            //argument of type enum
            public enum Freq {F1,F2,F3,F4 };
            /// <summary>
            /// Each argument shows a DisplayHint: FILE for a path, CONSTRAINTS for the Freq enum
            /// and for a list of number:text entries, and ENUM_LIST for a semicolon-separated list
            /// of values.
            /// </summary>
            [QTMTest("Sample test that explains some of QTM Display hints")]
            [QTMParameter(ArgumentName = "fileName", DefaultValue = @"c:\temp\t.csv", Description ="Gets a file name", DisplayHint = DisplayHints.FILE)]
            [QTMParameter(ArgumentName = "enumData", DefaultValue = "F1", Description = "Select from drop down", DisplayHint = DisplayHints.CONSTRAINTS)]
            [QTMParameter(ArgumentName = "constraintData1", DefaultValue = "1", Description = "Select from drop down", DisplayHint = DisplayHints.ENUM_LIST, Constraints = "1;2;3;4;5")]
            [QTMParameter(ArgumentName = "constraintData2", DefaultValue = "1", Description = "Select from drop down", DisplayHint = DisplayHints.CONSTRAINTS, Constraints = "0:CDMA;9:CW; 5:Offset_CW")]
            public bool SampleDisplayHints(string fileName, Freq enumData, int constraintData1, int constraintData2,bool checkBox)
            {
                // Logs four of the five arguments to the SampleTest window and returns true; the
                // enum is written by name, so F2 appears as "EnumData F2".
                DebugMessage.Write("SampleTest", "FileName " + fileName);
                DebugMessage.Write("SampleTest", "EnumData " + enumData.ToString());
                DebugMessage.Write("SampleTest", "constraintData1 " + constraintData1.ToString());
                DebugMessage.Write("SampleTest", "constraintData2 " + constraintData2.ToString());

                return true;
            }

            /// <summary>
            /// Each argument names a parent from the property chain, so TxLinMaxPowerPA sits two
            /// levels below Tx; the method ignores all values and returns true.
            /// </summary>
            [QTMTest("Sample test that has paramters with Parent info. These parameters can be expanded or collapsed in param view ")]
            [QTMParameter(ArgumentName = "TxDoMeasure", ParentName = "Tx",DisplayHint=DisplayHints.YESNO,DefaultValue="Yes")]
            [QTMParameter(ArgumentName = "TxLinChannel", ParentName = "TxLin", DefaultValue = "358")]
            [QTMParameter(ArgumentName = "TxLimFreqComp_PARange", ParentName = "TxLin", DefaultValue = "1")]
            [QTMParameter(ArgumentName = "TxLinMaxPowerPA", ParentName = "TxLimFreqComp", DefaultValue = "1")]
            [QTMParameter(ArgumentName = "TxPARanges", ParentName = "Tx", DefaultValue = "45")]
            
            public bool TestFolderParamAttribute(int TxDoMeasure, double TxPARanges, int TxLinChannel, string TxLinMaxPowerPA,string TxLimFreqComp_PARange)
            {
                return true;
            }
        }
    }
