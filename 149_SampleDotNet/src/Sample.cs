/*
 * Holds a sample test class that a kernel interface drives through attributes: input values come
 * in through set-only properties, a test method works on the stored fields, and results go out
 * through get-only properties. The TestList in each QTMParameter attribute ties a property to the
 * tests that use it. TestA and TestB both write MeasuredValue, so it holds whichever of them ran
 * last. An input must be set before the test that reads it runs. TestB, ByteTest and EnumTest take
 * their values as method arguments instead, and every test reports pass or fail as a bool.
 */
using System;
using System.Threading;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;


namespace SampleDotNet
{
    [QTMTestClass()]
    public class Sample
    {
        #region Properties

        public enum Bands
        {
            CDMA800,
            CDMA1900,
        }

        private int[] intArray;
        /// <summary>
        /// IntegerArrayTest reads five elements from this array, which matches NumberOfElements.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "IntegerArrayTest", DefaultValue="5",NumberOfElements=5, UnitOfMeasure="dBm")]
        public int[] IntArray
        {
            set { intArray = value; }
        }
                
        private int[] intArrayOutput;
        [QTMParameter(ParameterIOType.Output, TestList = "IntegerArrayTest", LowerLimit="0", UpperLimit="100", DefaultValue="5", NumberOfElements=5, UnitOfMeasure="dBm")]
        public int[] IntArrayOutput
        {
            get { return intArrayOutput ; }
        }

        private string strIn;
        [QTMParameter(ParameterIOType.Input, TestList = "StringTest", DefaultValue="IN", NumberOfElements=1)]
        public string StrInput
        {
            set { strIn = value; }
        }

        private string strOut;
        [QTMParameter(ParameterIOType.Output, TestList = "StringTest", DefaultValue="OUT", NumberOfElements=1)]
        public string StrOutput
        {
            get { return strOut; }
        }

        

        private double voltage;
        [QTMParameter(ParameterIOType.Input, TestList = "TestA,EnumTest", DefaultValue = "10",NumberOfElements = 1, UnitOfMeasure = "Volts")]
        public double Voltage
        {
            set { voltage = value; }
        }

        private double power;
        [QTMParameter(ParameterIOType.Input, TestList = "TestA,EnumTest", DefaultValue = "20", NumberOfElements = 1, UnitOfMeasure="dBm")]
        public double Power
        {
            set { power = value; }
        }

        private double measuredValue;
        [QTMParameter(ParameterIOType.Output, TestList = "TestA,TestB,EnumTest", DefaultValue = "100", NumberOfElements = 1)]
        public double MeasuredValue
        {
            get { return measuredValue; }
        }
        #endregion


        public Sample() { }


        #region Test Functions

        public bool TestA()
        {
            DebugMessage.Write("Sample", "Starting at for Voltage: " + voltage + " Power: " + power, TraceLevel.Verbose);

            // Stores both inputs as strings under global names, so other code can read them
            // through GlobalVariable after TestA has run.
            GlobalVariable.SetGlobalVariable("Power", power.ToString());
            GlobalVariable.SetGlobalVariable("Voltage", voltage.ToString());

            //compute measured value;
            measuredValue = voltage * power;
            // With the defaults Voltage 10 and Power 20, the measured value is 200.
            DebugMessage.Write("Sample", "Measured Value: " + measuredValue,TraceLevel.Verbose);

            DebugMessage.Write("Sample", "---------------------------", TraceLevel.Verbose);

            return true;
        }

        public bool TestB(int InputA, int Delay)
        {
            DebugMessage.Write("Standard Output", "Starting Test B", TraceLevel.Verbose);

            // Seeding the generator with InputA makes the result repeatable, so the same InputA
            // always gives the same measured value.
            Random objRandom = new Random(InputA);


            DebugMessage.Write("Standard Output", "Getting Measured Value for InputA: " + InputA, TraceLevel.Info);

            // Delay is in milliseconds. A negative value other than -1 makes Thread.Sleep throw.
            Thread.Sleep(Delay);

            //compute measured value;
            measuredValue = objRandom.NextDouble() * 100;

            DebugMessage.Write("Standard Output", "Measured Value: " + measuredValue, TraceLevel.Info);

            

            // NextDouble returns a value in [0, 1), so measuredValue lies in [0, 100). Only values
            // above 80 fail, which means exactly 80 passes.
            if (measuredValue > 80)
            {
                DebugMessage.Write("Standard Output", "Test B failed.", TraceLevel.Error);
                return false;
            }
            else
            {
                DebugMessage.Write("Standard Output", "Test B passed.", TraceLevel.Info);
                return true;
            }
        }

        public bool TestC()
        {
            return true;
        }

        public bool TestD()
        {
            return true;
        }

        public bool TestE()
        {
            return true;
        }

        #endregion

        #region Misc Tests

        public bool StringTest()
        {
            // Copies the input through unchanged, so the default "IN" comes out as the output.
            strOut = strIn;
            return true;
        }

        public bool ByteTest(byte Input, out byte Output)
        {
            // An out parameter has to be assigned before any return, including the one in the
            // catch block.
            Output = 0x00;
            try
            {
                // The addition is done in int. In the default unchecked context the cast wraps
                // around, so an input of 250 gives 300, which becomes 44.
                Output = (byte)(Input + (byte)50);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool IntegerArrayTest()
        {
            try
            {
                // A new array is allocated on each call, so an array read from an earlier run is
                // left unchanged.
                intArrayOutput = new int[5];

                for (int i = 0; i < 5; i++)
                {
                    // If intArray is null or has fewer than five elements, an exception is thrown
                    // and the method returns false. With the default of 5, each output is 50.
                    intArrayOutput[i] = intArray[i]*10;
                }
                    
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool EnumTest(Bands Band)
        {
            // The band is written by its enum name, for example "CDMA800".
            DebugMessage.Write("Enum Test", "Selected Band: " + Band);
            return true;
        }

        #endregion
    }
}
