/*
 * Tests how nullable value types arrive as arguments and leave as outputs. Most tests check their
 * nullable inputs for null first and, when one is missing, write a note to the Log window and
 * return false; otherwise they combine or pass on the values. The double and int outputs are set
 * to -9999 before the null check, so a false result returns -9999 in them.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
    namespace QTMCodingSample
    {
        [QTMTestClass]
        class NullableTests
        {
            [QTMTest("TEST BOOL NULLABLE")]
            public bool TestBoolNullable(bool myBool, bool? myBoolArgumentNullable)
            {
                try
                {
                    if (myBoolArgumentNullable != null)
                    {
                        // & on bool operands evaluates both sides without short-circuit; the
                        // result is true only when both are true, and a false input logs to the
                        // Error window.
                        if (myBoolArgumentNullable.Value & myBool )
                        {
                            return true;
                        }
                        else
                        {
                             DebugMessage.Write("Error", "At least one input is not true");
                             return false;
                        }
                    }
                    else
                    {
                         // A null argument is reported to Log rather than Error and also gives
                         // false.
                         DebugMessage.Write("Log", "myBoolArgumentNullable is null");
                         return false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            [QTMTest("TEST DOUBLE NULLABLE")]
            public bool TestDoubleNullable( double myNormalDoubleArgument, double? myDoubleArgumentNullable, out double dblOut)
            {
                try
                {
                    dblOut = -9999;
                    if (myDoubleArgumentNullable != null)
                    {
                        // The explicit cast would throw on null, which the check above rules out;
                        // for 2.5 and 1.5 the output is 4.0 and the result is true.
                        dblOut=myNormalDoubleArgument + (double )myDoubleArgumentNullable;
                        return true;
                    }
                    else
                    {
                        DebugMessage.Write("Log", " Nullable Arg  is null");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            [QTMTest("TEST INT NULLABLE")]
            public bool TestIntNullable(int myNormalIntArgument, int? myIntArgumentNullable, out int intOut)
            {
                try
                {
                    intOut = -9999;
                    if (myIntArgumentNullable != null)
                    {
                        // The sum follows C#'s default unchecked arithmetic: 3 and 4 give 7, while
                        // int.MaxValue and 1 wrap to int.MinValue unless the build enables checked
                        // arithmetic.
                        intOut = myNormalIntArgument + (int) myIntArgumentNullable;
                        return true;
                    }
                    else
                    {
                        DebugMessage.Write("Log", " Nullable Arg  is null");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            [QTMTest("TEST NULLABLE")]
            public bool TestNullable(byte? myNullableByteNullValue, float? myNullableSingle)
            {
                try
                {
                    // The byte? converts implicitly to int? and null stays null; a byte value of 0
                    // is not null, so it passes the check.
                    int? nullVal = myNullableByteNullValue;
                    if (nullVal != null)
                    {
                        if (myNullableSingle != null)
                        {
                            return true;
                        }
                        else
                        {
                            DebugMessage.Write("Log", " myNullableSingle Arg  is null");
                            return false;
                        }
                    }
                    else
                    {
                        DebugMessage.Write("Log", " myNullableByteNullValue Arg  is null");
                        return false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            [QTMTest("TEST NULLABLE")]
            public bool TestNullableAsOutput(Nullable<int> nullableInt, out Nullable<int> nullableOut)
            {
                try
                {
                    // The output is assigned before the check, so a null input still comes back as
                    // null through nullableOut, along with false.
                    nullableOut = nullableInt;
                    if (nullableOut != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
    }
