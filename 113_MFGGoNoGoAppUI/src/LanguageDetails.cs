namespace MFG_GoNoGoApp.UI
{
    /// <summary>
    /// The go/no-go application's names for the RenroNix go/no-go text tables (English, Chinese);
    /// each TextIndex is the key of that text in those tables.
    /// </summary>
    public class LanguageDetails : RenroNix.UI.LanguageDetails
    {
        public enum TextIndex
        {
            BUTTON_START = TXT_START,
            BUTTON_QUIT = TXT_QUIT,
            CHECKBOX_IMMEDIATELY = TXT_START_NEXT_TEST_IMMEDIATELY,
            CHECKBOX_RETEST = TXT_RETEST,
            BUTTON_CONFIG = TXT_EDIT_CONFIG,
            CHECKBOX_MIN_QPSR = TXT_MINIMIZE,
            TEST_STATUS_PASS = TXT_PASSED_COUNT,
            TEST_STATUS_FAILUNKNOWN = TXT_FAILED_COUNT,
            TEST_STATUS_PASSRATE = TXT_YIELD,
            TIME_CURRENTTEST = TXT_TEST_TIME,
            TIME_TOTALTEST = TXT_TOTAL_TEST_TIME,
            TIME_AVERAGETESTPASS = TXT_AVG_TEST_TIME,
            // The info rows take the texts in the order DisplayTestInfo fills them (as 112's form
            // does): tester ID, PC, IP, tree, SN, MCN, error code, error string, operator, SFIS.
            TEST_MCN = TXT_TESTER_ID,
            TEST_MACHINENAME = TXT_PC_NAME,
            TEST_IPADDRESS = TXT_IP_ADDRESS,
            TEST_STRING = TXT_TREE_ID,
            TEST_SERIALNO = TXT_SN,
            TEST_SLIPID = TXT_MCN,
            TEST_ERRORCODE = TXT_ERROR_CODE,
            TEST_ERRORSTRING = TXT_ERROR_STRING,
            TEST_OPRESULT = TXT_OPERATOR_ID,
            TEST_TESTERID = TXT_SFIS,
        }
    }
}
