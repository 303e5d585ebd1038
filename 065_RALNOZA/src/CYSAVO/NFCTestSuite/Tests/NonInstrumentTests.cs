using RALNOZA.TILib;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CYSAVO.NFCTestSuite.Tests
{
    /// <summary>
    /// This class must be found by the test framework like the instrument class, so it carries the
    /// same attribute.
    /// </summary>
    [QTMTestClass]				// This attribute is needed for QCT to pick up the class
    class NonInstrumentTests
    {
        // Keep all tests that do not require connecting to instruments
        // in this class make sure this class is named so that is the first
        // class used by the test code within the namespace
    }
}
