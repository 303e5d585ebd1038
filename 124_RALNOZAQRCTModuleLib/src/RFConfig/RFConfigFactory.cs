/*
 * Lazily creates one shared RFConfigController. The first read of RFConfigController constructs an
 * RFConfigFactory, whose constructor builds the controller and stores it in a static field that
 * this and every later read returns.
 */
namespace RALNOZA.QRCT.ModuleLib.RFConfig
{
    public class RFConfigFactory
    {
        #region DataMembers
        private static RFConfigFactory m_rfConfigFactory;
        private static RFConfigController m_rfConfigController;
        #endregion

        #region Public Properties
        public static RFConfigController RFConfigController
        {
            get
            {
                if (m_rfConfigFactory == null)
                {
                    m_rfConfigFactory = new RFConfigFactory();
                }
                return m_rfConfigController;

            }
        }
        #endregion

        #region Constructor
        public RFConfigFactory()
        {
            // Constructing another factory replaces the shared controller with a new one that
            // scans the RFConfig folder again.
            m_rfConfigController = new RFConfigController();
        }
        #endregion
    }
}
