using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.UI.Constants;
using RALNOZA.QRCT.UI.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Linq;


namespace RALNOZA.QRCT.UI.Controls
{
    /// <summary>
    /// The QMSL text-log filter choices, one per QMSL text log code, shared by the settings window
    /// and the QMSL log view. A filter name doubles each underscore so that a label shows it
    /// (a single one is an access key); the saved filter list holds the plain code names.
    /// </summary>
    public class QMSLLogFilterViewModel : ViewModelBase
    {
        private static QMSLLogFilterViewModel m_instance;

        public static QMSLLogFilterViewModel QMSLLogFilterInstance
        {
            get { return m_instance ?? (m_instance = new QMSLLogFilterViewModel()); }
        }

        public ObservableCollection<QMSLLogFilterMembers> QMSLLogFilter { get; private set; }

        private QMSLLogFilterViewModel()
        {
            QMSLLogFilter = new ObservableCollection<QMSLLogFilterMembers>(
                Enum.GetNames(typeof(QMSLLogConstants.QMSLTextLogCode)).Select(code => new QMSLLogFilterMembers { FilterName = code.Replace("_", "__") }));
        }

        /// <summary>
        /// Stores the selected filters, semicolon-separated, as the QMSL log filter of the settings.
        /// </summary>
        public void SaveQMSLFilters()
        {
            ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter = string.Join(";",
                QMSLLogFilter.Where(filter => filter.IsFilterSelected).Select(filter => filter.FilterName.Replace("__", "_")));
        }
    }
}
