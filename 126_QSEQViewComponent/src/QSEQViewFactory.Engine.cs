using System.Linq;
using System.Windows.Controls;

namespace QSEQ_View_Component
{
    public partial class QSEQViewFactory
    {
        /// <summary>
        /// Saving goes through each panel's own Save buttons; the factory saves nothing, as
        /// QSEQTestRecordFactory does.
        /// </summary>
        public bool Save()
        {
            return false;
        }

        public bool SaveAs(string filePath)
        {
            return false;
        }

        /// <summary>
        /// The catalog is the configuration files the factory has opened a panel for.
        /// </summary>
        public void GetQSEQCatalog(ref string[] catalog)
        {
            catalog = FactoryItems.Keys.ToArray();
        }

        public void Activate(string category)
        {
            UserControl control;
            if (FactoryItems.TryGetValue(category, out control))
                control.Focus();
        }
    }
}
