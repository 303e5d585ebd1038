/*
 * Lazily creates one shared ModuleController. The first read of ModuleController constructs a
 * ModuleFactory, whose constructor builds the controller and stores it in a static field that
 * every later read returns.
 */
namespace RALNOZA.QRCT.ModuleLib.Module
{
    public class ModuleFactory
    {
        #region DataMembers
        private static ModuleFactory m_moduleFactory;
        private static ModuleController m_modleController;
        #endregion

        #region Public Properties
        public static ModuleController ModuleController
        {
            get
            {
                if (m_moduleFactory == null)
                {
                    m_moduleFactory = new ModuleFactory();
                }
                return m_modleController;

            }
        }
        #endregion

        #region Constructor
        public ModuleFactory()
        {
            // Each new ModuleFactory builds a fresh ModuleController, running its full module
            // discovery again and replacing the shared one.
            m_modleController = new ModuleController();
        }
        #endregion
    }
}
