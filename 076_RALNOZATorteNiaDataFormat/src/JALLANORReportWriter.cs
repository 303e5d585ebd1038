/*
 * Formats a fixed-width plain-text test report and writes it line by line to a TextWriter supplied
 * by the caller. A report is built from separate public calls: a header block of name-value lines
 * framed by asterisk borders, one row per measurement, a test-time block and a footer block of
 * error fields; the class does not check that these calls come in that order. The first
 * measurement row also writes a column heading. A private flag that is never reset tracks this, so
 * each instance writes the heading at most once. Every border, the heading and each row are 196
 * characters wide, and all padding goes through one space helper that turns negative counts into
 * positive ones.
 */
using System;
using System.IO;

namespace RALNOZA.TorteNia.DataFormat
{
    /// <summary>
    /// Writes a report
    /// </summary>
    class JALLANORReportWriter
    {
        /// <summary>
        /// Joins name and value on every header, footer and test-time line, as in "Test Site:
        /// value".
        /// </summary>
        private readonly string DOCUMENT_NAMEVALUE_SEPERATOR = ": ";
        /// <summary>
        /// Used to pad columns, and in measurement rows it is the character replaced by an
        /// underscore, so the measure name holds no spaces.
        /// </summary>
        private readonly char SPACE_CHARACTER = ' ';
        private readonly string SERIAL_NUMBER = "Serial Number";
        private readonly string TEST_SITE = "Test Site";
        private readonly string TEST_BENCH = "Test Bench";
        private readonly string SLOT_NUMBER = "Slot Number";
        private readonly string TEST_MODE = "Test Mode";
        private readonly string LOT_TYPE = "LOT Type";
        private readonly string JALLANOR_OPERATOR = "Operator";
        private readonly string START_TIME = "Start Time";
        private readonly string ENGINE_VERSION = "Engine Version";
        private readonly string GUI_VERSION = "GUI Version";
        private readonly string TEST_SERVICE_VERSION = "Test Service Version";
        private readonly string SCENARIO_VERSION = "Scenario Version";
        private readonly string JIG_SN = "JIG SN";
        private readonly string RFDEVICE = "RfDevice";
        private readonly string POWERSUPPLY = "PowerSupply";
        private readonly string OTHERDEVICE = "OtherDevice";
        /// <summary>
        /// Written in place of the device fields when the caller passes null or an empty string.
        /// </summary>
        private readonly string DEFAULT_RF_DEVICE = "UNKNOWN";
        private readonly string DEFAULT_POWER_SUPPLY = "UNKNOWN";
        private readonly string DEFAULT_OTHER_DEVICE = "NONE";
        private readonly char HEADER_BORDER_CHARACTER = '*';
        /// <summary>
        /// All four border lengths equal the 196-character width of a measurement row and of the
        /// column heading.
        /// </summary>
        private readonly int HEADER_BORDER_LENGTH = 196;
        private readonly string TEST_CODE_HEADER = "Code";
        private readonly string TEST_MEASURE_HEADER = "Measure";
        private readonly string TEST_RESULT_HEADER = "Result";
        private readonly string TEST_TOL_MIN_HEADER = "Tol Min";
        private readonly string TEST_TOL_MAX_HEADER = "Tol Max";
        private readonly int TEST_BORDER_LENGTH = 196;
        private readonly char TEST_BORDER_CHARACTER = '-';

        /// <summary>
        /// Set once by the constructor and never null after that; the class only writes to it and
        /// never flushes or closes it.
        /// </summary>
        private TextWriter writer;
        /// <summary>
        /// False until WriteTestHeading runs; nothing resets it, so a second report written through
        /// the same instance gets no new heading.
        /// </summary>
        private bool isTestHeaderWritten;
        private readonly char TEST_MEASURE_SEPERATOR = ':';
        private readonly string TEST_TIME = "Test time";
        private readonly char TEST_TIME_BORDER_CHARACTER = '*';
        private readonly int TEST_TIME_BORDER_LENGTH = 196;
        /// <summary>
        /// Always appended in the singular, whatever the count.
        /// </summary>
        private readonly string TEST_TIME_UNIT = "second";
        private readonly string SERVICE_ERROR = "Service Error";
        private readonly string ERROR_CODE_GROUP = "Error Code Group";
        private readonly string ERROR_INDEX = "Error Index";
        private readonly char FOOTER_BORDER_CHARACTER = '-';
        private readonly int FOOTER_BORDER_LENGTH = 196;

        public JALLANORReportWriter(TextWriter writer)
        {
            // Rejects a null writer at construction, so the later write calls always have a
            // target.
            if (null != writer)
            {
                this.writer = writer;
            }
            else
            {
                throw new ArgumentNullException("writer", "A TextWriter instance or one of its subtypes instance need to be used for report generation");
            }
        }

        /// <summary>
        /// Writes a header for the generated report
        /// </summary>
        /// <param name="serialNumber">Serial number</param>
        /// <param name="testSite">Test site</param>
        /// <param name="testBench">Test bench name</param>
        /// <param name="slotNumber">Slot number</param>
        /// <param name="testMode">Test mode</param>
        /// <param name="lotType">Lot type</param>
        /// <param name="jallanorOperaror">Operator name</param>
        /// <param name="startDateTime"></param>
        /// <param name="engineVersion"></param>
        /// <param name="guiVersion"></param>
        /// <param name="testServiceVersion"></param>
        /// <param name="scenarioVersion"></param>
        /// <param name="jigSerialNumber"></param>
        /// <param name="rfDevice"></param>
        /// <param name="powerSupply"></param>
        /// <param name="otherDevice"></param>
        public void WriteHeader(string serialNumber, string testSite,
                                    string testBench, string slotNumber,
                                    string testMode, string lotType, string jallanorOperaror,
                                    DateTime startDateTime, string engineVersion, string guiVersion,
                                    string testServiceVersion, string scenarioVersion,
                                    string jigSerialNumber, string rfDevice, string powerSupply,
                                    string otherDevice)
        {
            this.WriteBorder(this.HEADER_BORDER_CHARACTER, this.HEADER_BORDER_LENGTH);
            this.WriteNameValue(this.SERIAL_NUMBER, serialNumber);
            this.WriteNameValue(this.TEST_SITE, testSite);
            this.WriteNameValue(this.TEST_BENCH, testBench);
            this.WriteNameValue(this.SLOT_NUMBER, slotNumber);
            this.WriteNameValue(this.TEST_MODE, testMode);
            this.WriteNameValue(this.LOT_TYPE, lotType);
            this.WriteNameValue(this.JALLANOR_OPERATOR, jallanorOperaror);
            // Uses a 24-hour clock with zero-padded fields, rather than the default string form of
            // the DateTime.
            this.WriteNameValue(this.START_TIME, startDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            this.WriteNameValue(this.ENGINE_VERSION, engineVersion);
            this.WriteNameValue(this.GUI_VERSION, guiVersion);
            this.WriteNameValue(this.TEST_SERVICE_VERSION, testServiceVersion);
            this.WriteNameValue(this.SCENARIO_VERSION, scenarioVersion);
            this.WriteNameValue(this.JIG_SN, jigSerialNumber);
            // Only the three device fields get defaults. The other header values, even null, are
            // written as given, and null then prints as an empty value after the separator.
            if (!string.IsNullOrEmpty(rfDevice))
            {
                this.WriteNameValue(RFDEVICE, rfDevice);
            }
            else
            {
                this.WriteNameValue(RFDEVICE, DEFAULT_RF_DEVICE);
            }

            if (!string.IsNullOrEmpty(powerSupply))
            {
                this.WriteNameValue(POWERSUPPLY, powerSupply);
            }
            else
            {
                this.WriteNameValue(POWERSUPPLY, DEFAULT_POWER_SUPPLY);
            }

            if (!string.IsNullOrEmpty(otherDevice))
            {
                this.WriteNameValue(this.OTHERDEVICE, otherDevice);
            }
            else
            {
                this.WriteNameValue(this.OTHERDEVICE, DEFAULT_OTHER_DEVICE);
            }

            this.WriteBorder(this.HEADER_BORDER_CHARACTER, this.HEADER_BORDER_LENGTH);
        }

        /// <summary>
        /// Writes a name value line in JALLANOR format
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="val">Value</param>
        protected virtual void WriteNameValue(string name, string val)
        {
            // Concatenation turns a null value into an empty string, so the line still ends with
            // the separator.
            this.writer.WriteLine(name + this.DOCUMENT_NAMEVALUE_SEPERATOR + val);
        }
        /// <summary>
        /// Writes a border in the JALLANOR format
        /// </summary>
        /// <param name="borderCharacter"></param>
        /// <param name="borderLength"></param>
        protected virtual void WriteBorder(char borderCharacter, int borderLength)
        {
            this.writer.WriteLine(new string(borderCharacter, borderLength));
        }
        /// <summary>
        /// Writes the test information in the JALLANOR report format
        /// </summary>
        /// <param name="code"></param>
        /// <param name="measure"></param>
        /// <param name="numericalResult"></param>
        /// <param name="unitOfMeasure"></param>
        /// <param name="testResult"></param>
        /// <param name="minTolerance"></param>
        /// <param name="maxTolerance"></param>
        public void WriteTestInformation(int code, string measure,
            double? numericalResult, string unitOfMeasure,
            TestResult testResult, double? minTolerance,
            double? maxTolerance)
        {
            // The heading is written lazily, just before the first row of this instance.
            if (!this.isTestHeaderWritten)
            {
                this.WriteTestHeading();
            }

            // X4 gives at least four uppercase hex digits, so 26 becomes 001A. Larger or negative
            // codes give more digits (0x12345 gives 12345, -1 gives FFFFFFFF), so only the last
            // four are kept, giving 2345 and FFFF.
            string testCode = code.ToString("X4");
            if (testCode.Length > 4)
            {
                testCode = testCode.Substring(testCode.Length - 4);
            }

            // Keeps the last 150 characters, so a long measure name loses its start; measure must
            // not be null, because its Length is read first.
            if (measure.Length > 150)
            {
                measure = measure.Substring(measure.Length - 150);
            }
            measure = measure.Replace(SPACE_CHARACTER, '_');

            // A null result becomes an empty string, which the padding below turns into nine
            // spaces.
            string formattednumericalResult = ConvertDoubleToJALLANORFormat(numericalResult);

            if (string.IsNullOrEmpty(unitOfMeasure))
            {
                unitOfMeasure = "-";
            }

            // Keeps the first four characters, so "Volts" becomes "Volt", unlike the measure,
            // which keeps its end.
            if (unitOfMeasure.Length > 4)
            {
                unitOfMeasure = unitOfMeasure.Substring(0, 4);
            }

            // "OK" plus two spaces and "NOK" plus one space both make a four-character field.
            string testResultString = string.Empty;
            if (testResult == TestResult.OK)
            {
                testResultString = testResult.ToString() + this.InsertSpaceCharacters(2);
            }
            else
            {
                testResultString = testResult.ToString() + this.InsertSpaceCharacters(1);
            }

            string formattedMinTolerance = ConvertDoubleToJALLANORFormat(minTolerance);
            string formattedMaxTolerance = ConvertDoubleToJALLANORFormat(maxTolerance);

            // Each "Length - n" pad relies on the sign flip in InsertSpaceCharacters. Every field
            // is already at most n long, so the pad yields n - Length spaces: a 4-character
            // measure gets 146 and an empty value gets 9. Widths are 4+1, 150, 1, 9+1, 4, 4+1, 9+1
            // and 9+2, totalling 196. No space separates the unit from the result field.
            writer.WriteLine(testCode + this.InsertSpaceCharacters(1) +
                 measure + this.InsertSpaceCharacters(measure.Length - 150) + this.TEST_MEASURE_SEPERATOR +
                 formattednumericalResult + this.InsertSpaceCharacters(formattednumericalResult.Length - 9) + this.InsertSpaceCharacters(1) +
                 unitOfMeasure + this.InsertSpaceCharacters(unitOfMeasure.Length - 4) +
                 testResultString + this.InsertSpaceCharacters(1) +
                 formattedMinTolerance + this.InsertSpaceCharacters(formattedMinTolerance.Length - 9) + this.InsertSpaceCharacters(1) +
                 formattedMaxTolerance + this.InsertSpaceCharacters(formattedMaxTolerance.Length - 9) + this.InsertSpaceCharacters(2));
        }

        /// <summary>
        /// Converts the double data into a format that JALLANOR needs
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        protected static string ConvertDoubleToJALLANORFormat(double? number)
        {
            // Stays empty for a null input, so a missing value prints as blank padding.
            string val = string.Empty;

            if (number.HasValue)
            {
                // The format gives at least one integer digit and two to three decimals, rounded:
                // 3.14159 gives 3.142 and 2 gives 2.00. The decimal separator comes from the
                // current culture.
                val = number.Value.ToString("####0.00#");

                // Cuts the text, not the value: -12345.678 becomes -12345.67, and 12345678901
                // (formatted 12345678901.00) becomes 123456789, which drops integer digits.
                if (val.Length > 9)
                {
                   val = val.Substring(0, 9);
                }

            }
            return val;
        }
        /// <summary>
        /// Writes a test heading in JALLANOR specification
        /// </summary>
        protected virtual void WriteTestHeading()
        {
            // A dashed border above and below frames the column labels.
            this.WriteBorder(this.TEST_BORDER_CHARACTER, this.TEST_BORDER_LENGTH);
            // Label widths plus padding add up to 196: 4+1, 7+144, 6+14, 7+3 and 7+3.
            writer.WriteLine(this.TEST_CODE_HEADER + this.InsertSpaceCharacters(1) +
                this.TEST_MEASURE_HEADER + this.InsertSpaceCharacters(144) +
                this.TEST_RESULT_HEADER + this.InsertSpaceCharacters(14) +
                this.TEST_TOL_MIN_HEADER + this.InsertSpaceCharacters(3) +
                this.TEST_TOL_MAX_HEADER + this.InsertSpaceCharacters(3));
            this.WriteBorder(this.TEST_BORDER_CHARACTER, this.TEST_BORDER_LENGTH);
            // The flag is private, so an override that skips this base method leaves it false, and
            // the heading is then requested again before every row.
            this.isTestHeaderWritten = true;
        }

        /// <summary>
        /// Return the required number of space characters
        /// </summary>
        /// <param name="noOfSpaceCharacters"></param>
        /// <returns></returns>
        private string InsertSpaceCharacters(int noOfSpaceCharacters)
        {
            // Negative counts are made positive, which lets callers pass "Length - width"
            // directly.
            if (noOfSpaceCharacters < 0)
            {
                noOfSpaceCharacters = -noOfSpaceCharacters;
            }
            return new string(this.SPACE_CHARACTER, noOfSpaceCharacters);
        }

        public void WriteTestTime(TimeSpan testDuration)
        {
            this.WriteBorder(this.TEST_TIME_BORDER_CHARACTER, this.TEST_TIME_BORDER_LENGTH);
            // The cast truncates toward zero, so 90.9 seconds prints as "90 second". This line is
            // written directly, not through WriteNameValue.
            writer.WriteLine(this.TEST_TIME + this.DOCUMENT_NAMEVALUE_SEPERATOR + (long)testDuration.TotalSeconds + this.InsertSpaceCharacters(1) + this.TEST_TIME_UNIT);
            this.WriteBorder(this.TEST_TIME_BORDER_CHARACTER, this.TEST_TIME_BORDER_LENGTH);
        }
        /// <summary>
        /// Writes the footer of the JALLANOR report
        /// </summary>
        /// <param name="serviceError"></param>
        /// <param name="errorCodeGroup"></param>
        /// <param name="errorIndex"></param>
        public void WriteFooter(string serviceError, string errorCodeGroup, string errorIndex)
        {
            // The three error values are written as given, and a null one prints as empty after
            // the separator.
            this.WriteBorder(FOOTER_BORDER_CHARACTER, FOOTER_BORDER_LENGTH);
            this.WriteNameValue(this.SERVICE_ERROR, serviceError);
            this.WriteNameValue(this.ERROR_CODE_GROUP, errorCodeGroup);
            this.WriteNameValue(this.ERROR_INDEX, errorIndex);
            this.WriteBorder(FOOTER_BORDER_CHARACTER, FOOTER_BORDER_LENGTH);
        }
    }

    /// <summary>
    /// Printed by name in measurement rows; WriteTestInformation pads OK with two spaces and any
    /// other value with one.
    /// </summary>
    internal enum TestResult
    {
        OK,
        NOK
    }
}
