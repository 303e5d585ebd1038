using System;
using RALNOZA.QTMDotNetKernelInterface;

namespace QTMCodingSample
{
    [QTMTestClass]
    public class TreeParamInfo
    {
        #region Tree Level parameter definitions

        private int myOutVar;        // Export: myOutVar, 

        /// <summary>
        /// The limits attached here are the ones TestLimits reads at run time; they are strings,
        /// compared against the input as doubles.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, LowerLimit = "5", UpperLimit = "10",
            TestList = "TestLimits", Description = " ", UnitOfMeasure = " ", NumberOfElements = 1)]
        public int MyOutProperty
        {
            get { return myOutVar; }
            set { myOutVar = value; }
        }

        
        private int myInVar;           // Export: myInVar, 

        /// <summary>
        /// The default of 5 sits on the lower limit of MyOutProperty, so with no override
        /// TestLimits passes.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, DefaultValue = "5",
            TestList = "TestLimits", Description = " ", UnitOfMeasure = " ", Constraints = " ",
            DisplayHint = DisplayHints.NORMAL, NumberOfElements = 1)]
        public int MyInProperty
        {
            get { return myInVar; }
            set { myInVar = value; }
        }

        #endregion

        #region Test Method Definitions

        // Tree Methods
        /********************************************************************************************
        Function		: TestLimits
        Version			: 1.0.0

        Description		: Returns false if the input value is outside the limits,
                            true otherwise

        Argument(s)		: None

        Return			: True or False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Returns false if the input value is outside the limits, true otherwise")]
        public bool TestLimits()
        {
            try
            {
                double LL, UL;
                // The name passed here must match the property name exactly, or the limits are
                // looked up for a different parameter.
                LL = QTMInfo.ParamLL("MyOutProperty");
                UL = QTMInfo.ParamUL("MyOutProperty");

                DebugMessage.Write("Lower Limits", LL.ToString());
                DebugMessage.Write("Upper Limits", UL.ToString());

                // The check is inclusive: with limits 5 and 10, inputs 5 and 10 pass and only 4 or
                // 11 fail. The limits are read from MyOutProperty, not from an input parameter, so
                // changing that property's limits changes this test.
                if ((myInVar < LL) || (myInVar > UL))
                    return (false);

                return (true);
            }
            catch (Exception ex)
            {
                // Rethrowing the caught object resets its stack trace to this line; a bare throw
                // would keep the original.
                throw (ex);
            }
        }


        /********************************************************************************************
        Function		: CurrentTreeInfo
        Version			: 1.0.0

        Description		: Displays current tree info in the debug Window

        Argument(s)		: None

        Return			: True or False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Displays current tree info in the debug Window")]
        public bool CurrentTreeInfo()
        {
            string cTreeFileName, cTestTypStr, McnStr;
            string strTesterConfigFile;

            try
            {
                // Each global is read into its own out variable before it is logged, so a missing
                // or empty global shows up as an empty value after the label.
                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("MCN", out McnStr);
                DebugMessage.Write("Tree Info", "Current Test Name " + QTMInfo.CurrentTestName);
                DebugMessage.Write("Tree Info", "MCN = " + McnStr);


                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TreeID", out cTestTypStr);
                DebugMessage.Write("Tree Info", "TreeID = " + cTestTypStr);

                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TreeFileName", out cTreeFileName);
                DebugMessage.Write("Tree Info", "TreeFileName = " + cTreeFileName);

                RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TesterConfigFile", out strTesterConfigFile);
                DebugMessage.Write("Tree Info", "TesterConfigFile  = " + strTesterConfigFile);

                return (true);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        /********************************************************************************************
        Function		: SetErrorCodeSample1
        Version			: 1.0.0

        Description		: Fails the test. Error code set in the Code level at compile time

        Argument(s)		: None

        Return			: False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Fails the test. Error code set in the Code level at compile time", ErrorCode = "ERRSample1")]
        public bool SetErrorCodeSample1()
        {
            // The error code for this failure comes from the ErrorCode value in the attribute, not
            // from code.
            return (false);
        }
       

        /********************************************************************************************
        Function		: SetErrorCodeSample2
        Version			: 1.0.0

        Description		: Fails the test. Error code is an input argument

        Argument(s)		: errCode

        Return			: False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Fails the test. Error code is an input argument")]
        public bool SetErrorCodeSample2(string errCode)
        {
            // The error code comes from the caller at run time, unlike SetErrorCodeSample1 where
            // it is fixed in the attribute.
            QTMInfo.SetErrorCode( errCode );
            return (false);
        }


        #region Commonly used commands
        /********************************************************************************************
        Function		: FailedTest
        Version			: 1.0.0

        Description		: Test Result is False

        Argument(s)		: None

        Return			: False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Test Result is False")]
        public bool FailedTest()
        {
            return (false);
        }
        
        
        /********************************************************************************************
        Function		: ThrowException
        Version			: 1.0.0

        Description		: Throws an exception

        Argument(s)		: None

        Return			: False

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Throws an exception")]
        public bool ThrowException()
        {
             // This step never returns; the result is the exception, not false.
             throw (new Exception("Exception"));
        }


        /********************************************************************************************
        Function		: TestCheckForStopMessage
        Version			: 1.0.0
        Inputs          : NoOfTimesToLoop will be loop count

        Description		: Sleeps 30ms in each loop. Returns false if Stop/Abort is pressed before the end of
                            loop

        Argument(s)		: NoOfTimesToLoop

        Return			: False or True

        Side effects	: None
        ********************************************************************************************/
        [QTMTest("Sleeps 30ms in each loop. Returns false if Stop/Abort is pressed before the end of loop")]
        public bool TestCheckForStopMessage(int NoOfTimesToLoop)
        {
            int i;
            // A count of zero or below skips the loop and returns true without checking for stop
            // or abort.
            for (i = 0; i < NoOfTimesToLoop; i++)
            {
                // The sleep comes before the check, so each pass takes at least 30 ms; with a
                // count of 100 the step runs for at least 3 seconds unless stopped.
                System.Threading.Thread.Sleep(30);
                // Polling once per pass means a stop or abort is seen within about one 30 ms sleep
                // and ends the step with false.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    return (false);
            }
            return (true);
    }        
        #endregion

        #endregion

    }
}
