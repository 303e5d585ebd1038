/*
 * A WPF control that shows one abstract loop record from the test record schema, held in a
 * dependency property. LoadUserControl sets the left button's text from resources and hides the
 * add buttons for the handover and measure sections the loop already has. The add handlers only
 * pass a new, empty section to a callback the caller supplies, so the caller decides what to do
 * with it. The caller also supplies the left button's click behaviour through
 * SetLeftButtonRoutedEventHandler.
 */
using QSEQTestRecordComponent.Properties;
using QSEQ_TestRecord_Schema;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class AbstractLoopUserControl : UserControl
    {
        /// <summary>
        /// The default is one instance created at registration, so every control that never sets
        /// AbstractLoop reads that same object.
        /// </summary>
        public static readonly DependencyProperty AbstractLoopProperty = DependencyProperty.Register(nameof(AbstractLoop), typeof(SectionsSectionAbstractLoop), typeof(AbstractLoopUserControl), new PropertyMetadata(new SectionsSectionAbstractLoop()));
        public SectionsSectionAbstractLoop AbstractLoop { get => (SectionsSectionAbstractLoop)GetValue(AbstractLoopProperty); set => SetValue(AbstractLoopProperty, value); }

        private Action<SectionsSectionAbstractLoopHandoverAbstractSection> handoverAbstractSectionAction;
        public Action<SectionsSectionAbstractLoopHandoverAbstractSection> HandoverAbstractSectionAction { get => handoverAbstractSectionAction; set => handoverAbstractSectionAction = value; }

        private Action<SectionsSectionAbstractLoopMeasureAbstractSection> measureAbstractSectionAction;
        public Action<SectionsSectionAbstractLoopMeasureAbstractSection> MeasureAbstractSectionAction { get => measureAbstractSectionAction; set => measureAbstractSectionAction = value; }

        public AbstractLoopUserControl()
        {
            InitializeComponent();
        }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            leftButton.Content = Properties.Resources.ResourceManager.GetString("delete");

            // Hidden, unlike Collapsed, keeps the button's layout space, so the layout does not
            // shift whichever sections exist.
            if (AbstractLoop.HandoverAbstractSection != null)
            {
                addHandoverAbstractSectionButton.Visibility = Visibility.Hidden;
            }
            else
            {
                addHandoverAbstractSectionButton.Visibility = Visibility.Visible;
            }

            if (AbstractLoop.MeasureAbstractSection != null)
            {
                addMeasureAbstractSectionButton.Visibility = Visibility.Hidden;
            }
            else
            {
                addMeasureAbstractSectionButton.Visibility = Visibility.Visible;
            }

            // The label is only hidden here; if either section is missing, it keeps the visibility
            // the markup gives it.
            if(AbstractLoop.HandoverAbstractSection != null && AbstractLoop.MeasureAbstractSection != null)
            {
                AttributesLabel.Visibility = Visibility.Hidden;
            }
        }

        private void AddHandoverAbstractSection(object sender, RoutedEventArgs e)
        {
            // With no callback set, the click does nothing.
            handoverAbstractSectionAction?.Invoke(new SectionsSectionAbstractLoopHandoverAbstractSection());
        }

        private void AddMeasureAbstractSection(object sender, RoutedEventArgs e)
        {
            measureAbstractSectionAction?.Invoke(new SectionsSectionAbstractLoopMeasureAbstractSection());
        }

        /// <summary>
        /// Builds a modal alert whose right button closes it; ShowDialog blocks until that happens.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert alert = new GenericAlert();
            alert.SetTitle(title);
            alert.SetDescription(message);
            alert.SetRightButtonText("ok");
            alert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                alert.Close();
            });
            alert.ShowDialog();
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Handlers are added with +=, so calling this twice makes one click run both.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
