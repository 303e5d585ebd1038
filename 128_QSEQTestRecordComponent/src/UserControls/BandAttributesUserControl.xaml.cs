/*
 * A WPF control for editing one band's attributes. The constructor fills the combo boxes from
 * enums. On load it sets the button captions from resources and shows the NR-only panels based on
 * Tech. The add button checks the number field before calling a handler supplied by the host. Tech
 * must be assigned before the control loads; otherwise the visibility checks throw and the load
 * error alert is shown.
 */
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Models;
using QSEQCtrl.Utils;
using QSEQTestRecordComponent.Properties;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for BandAttributesUserControl.xaml
    /// </summary>
    public partial class BandAttributesUserControl : UserControl
    {
        /// <summary>
        /// Registered under the wrapper property's name, with a default model instance used until a
        /// value is set.
        /// </summary>
        public static readonly DependencyProperty BandProperty = DependencyProperty.Register("BandAttributeModel", typeof(BandAttributeModel), typeof(BandAttributesUserControl), new PropertyMetadata(new BandAttributeModel()));

        private RoutedEventHandler rightRoutedEventHandler;
        private QSEQTestRecordTestPlanTech tech;

        public BandAttributeModel BandAttributeModel
        {
            get { return (BandAttributeModel)GetValue(BandProperty); }
            set { SetValue(BandProperty, value); }
        }
        public QSEQTestRecordTestPlanTech Tech
        {
            get { return tech; }
            set { tech = value; }
        }

        public BandAttributesUserControl()
        {
            InitializeComponent();
            PopulateComboBox();
        }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                rightButton.Content = QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("add");
                leftButton.Content = QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("cancel");

                // The sub-band panel needs only NR. Both bandwidth-class panels need NR and more
                // than one DL carrier, so NR with dlCarriers 2 shows all three panels, and NR with
                // 1 shows only the sub-band panel.
                subBandStackPanel.Visibility = tech.name.Equals(TechName.NR) ? Visibility.Visible : Visibility.Collapsed;
                dlBwClassStackPanel.Visibility = tech.name.Equals(TechName.NR) && tech.dlCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
                ulBwClassStackPanel.Visibility = tech.name.Equals(TechName.NR) && tech.dlCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
                ShowMessage("error", "loadBandAttributeError");
            }
        }

        private void SaveBandAttributes(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty field is accepted. Non-empty text must parse as a decimal: "7" passes,
                // while "n78" shows the warning and the host handler is not called.
                if (numberTextBox.Text != "" && !decimal.TryParse(numberTextBox.Text, out _))
                {
                    ShowMessage("warning", "bandNumberInvalidField");
                }
                else
                {
                    // If no handler was set, a valid save does nothing.
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void PopulateComboBox()
        {
            subBandComboBox.ItemsSource = Enum.GetValues(typeof(SubBand));
            dlBWClassComboBox.ItemsSource = Enum.GetValues(typeof(DLBWClass));
            ulBWClassComboBox.ItemsSource = Enum.GetValues(typeof(ULBWClass));
            // RxChains goes through EnumUtils instead of being bound directly as raw enum values
            // like the other three boxes.
            rxChainsComboBox.ItemsSource = EnumUtils.ConvertEnumToValueList(Enum.GetValues(typeof(RxChains)).Cast<RxChains>().ToList()); 
        }

        private void ShowMessage(string title, string message)
        {
            // The title and message are resource-style keys, and ShowDialog blocks until OK closes
            // the alert.
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) => { genericAlert.Close(); });
            genericAlert.ShowDialog();
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // Each call replaces the stored handler, which runs only after the validation above
            // passes.
            rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Unlike the right button, the handler is attached straight to Click, so repeated
            // calls stack handlers.
            leftButton.Click +=leftButtonRoutedEventHandler;
        }
    }
}
