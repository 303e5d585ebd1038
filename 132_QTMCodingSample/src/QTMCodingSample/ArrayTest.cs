/*
 * Two tests that fill an output array, one by copying an input array element by element and one by
 * counting up to a given length.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
    namespace QTMCodingSample
    {
        [QTMTestClass]
        class ArrayTest
        {
            [QTMTest("Sample test with Array as input and output")]
            [QTMParameter(ArgumentName = "inputArray", NumberOfElements=5, Description="Input array")]
            [QTMParameter(ArgumentName = "outDoubleArgument",NumberOfElements=5,LowerLimit="5",UpperLimit="10",Description="copies the values of input array")]
            public bool TestWithArray(double[] inputArray, out double[] outDoubleArgument)
            {
                // The output is a new array of the input's length, so later changes to one array
                // do not show in the other; a null input throws here.
                outDoubleArgument = new double[inputArray.Length];
                for (int i =0 ; i < inputArray.Length; i++)
                {
                    outDoubleArgument[i] = inputArray[i];
                }

                return true;
            }
            [QTMTest("Creates an output array with input number of elements")]
            public bool DynamicOutputArray(int noOfElts,out int [] outArray)
            {
                // A count of 3 gives {0, 1, 2}, and 0 gives an empty array and still returns true;
                // a negative count throws OverflowException when the array is allocated.
                outArray = new int[noOfElts];
                for (int i = 0; i < noOfElts; i++)
                    outArray[i] = i ;
                return true;
            }

        }
    }
