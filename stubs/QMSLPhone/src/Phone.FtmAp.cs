// Stand-in for the FTM application-processor test-app calls, and the target type of QC.QMSLPhone.Phone (the managed QMSL wrapper), as the QSPR WCN utility (066) calls them.
// The emulated phone keeps the selected sequence, the tests it ran and the FTM utilities it has on.
using System;
using System.Collections.Generic;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        private readonly Dictionary<byte, bool> ftmUtilities = new Dictionary<byte, bool>();
        private readonly List<string> ftmApTestsRun = new List<string>();

        /// <summary>The sequence file the FTM test app runs from ("" before one is selected).</summary>
        public string FtmApSequence { get; private set; } = "";

        /// <summary>The FTM tests the test app ran, in order.</summary>
        public IList<string> FtmApTestsRun { get { return ftmApTestsRun; } }

        /// <summary>Whether an FTM utility (by option number) is switched on.</summary>
        public bool IsFtmUtilityOn(byte option)
        {
            bool on;
            return ftmUtilities.TryGetValue(option, out on) && on;
        }

        public void SetTargetType(TargetType type)
        {
            targetType = type;
        }

        /// <summary>Connects with a target type given as any enumeration of the same values; 0xFFFF is the first phone.</summary>
        public void ConnectToServer(int comPort, Enum targetType)
        {
            ConnectToServer(comPort == 0xFFFF ? AttachedPorts()[0] : comPort,
                (TargetType)Convert.ToInt32(targetType), DiagType.QLIB_DIAG_TYPE_STANDARD);
        }

        public void FTM_AP_SelectSequence(string sequenceFile, ref ushort errorCode, ref ushort appId)
        {
            CheckConnected();
            FtmApSequence = sequenceFile;
            appId = 1;
            errorCode = 0;
        }

        /// <summary>The test app runs each test to its end, so it is idle (status 0) whenever asked.</summary>
        public void FTM_AP_TEST_APP_STATUS(ref ushort errorCode, ref byte testStatus, ref uint testErrorCode)
        {
            CheckConnected();
            errorCode = 0;
            testStatus = 0;
            testErrorCode = 0;
        }

        public void FTM_AP_Execute_Single_Test_WithWait(string testName, ref ushort appId, ushort timeout, ref uint errorCode, ref byte measureStatus)
        {
            CheckConnected();
            ftmApTestsRun.Add(testName);
            errorCode = 0;
            measureStatus = 0;
        }

        public void FTM_AP_Utility(ref ushort errorCode, byte option, byte onOff)
        {
            CheckConnected();
            ftmUtilities[option] = onOff != 0;
            errorCode = 0;
        }
    }
}
