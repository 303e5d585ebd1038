/*
 * Keeps one filter's name and on/off state. When IsFilterSelected changes, it raises a change
 * notification. It then uses reflection to write the same bool into the property named by
 * FilterName on the shared QMSLLogFilterViewModel.QMSLLogFilterInstance. The QMSLFilter control
 * uses that same shared instance as its data context, so selections here reach what the control
 * binds to.
 */
using RALNOZA.QRCT.UI.Mvvm;
using RALNOZA.WPF.Controls.CustomControls;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Controls
{
    public class QMSLLogFilterMembers : ViewModelBase
    {
        bool m_isFilterSelected;

        public bool IsFilterSelected
        {
            get
            {
                return m_isFilterSelected;
            }
            set
            {
                if(m_isFilterSelected != value)
                {
                    m_isFilterSelected = value;
                    OnPropertyChanged("IsFilterSelected");
                    // FilterName is used as a property name on the shared instance, and the write
                    // is skipped when no property of that name is found. Setting FilterName
                    // afterwards does not push the current IsFilterSelected value.
                    var property = QMSLLogFilterViewModel.QMSLLogFilterInstance.GetType().GetProperty(this.FilterName);
                    if(property != null)
                        property.SetValue(QMSLLogFilterViewModel.QMSLLogFilterInstance, value);  
                }
            }
        }

        string m_filterName;

        public string FilterName
        {
             get
            {
                return m_filterName;
            }
            set
            {
                if(m_filterName != value)
                {
                    m_filterName = value;
                    OnPropertyChanged("FilterName");
                }
            }
        }
    }

    /// <summary>
    /// Interaction logic for QMSLFilter.xaml
    /// </summary>
    public partial class QMSLFilter : QUserControl
    {
        public QMSLFilter()
        {
            InitializeComponent();
            this.DataContext = QMSLLogFilterViewModel.QMSLLogFilterInstance;
        }
    }
}
