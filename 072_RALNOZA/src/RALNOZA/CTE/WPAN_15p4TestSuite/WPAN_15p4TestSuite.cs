/*
 * Declares an empty test suite class that has only a public parameterless constructor.
 */
namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TILib.ResourceManager;
    using QC.QMSLPhone;

    using System.Security.Cryptography;


    public class WPAN_15p4TestSuite
    {
        #region Public Functions
        public WPAN_15p4TestSuite()
        {
        }
        #endregion
    }
}
