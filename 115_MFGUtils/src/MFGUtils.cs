using QC.QMSLPhone;

namespace MFG_Utils
{
    /// <summary>
    /// Hands the factory steps the phone connection that PhoneWrapper opened.
    /// </summary>
    public class MFGUtils
    {
        public Phone phone = PhoneWrapper.phone;
    }
}
