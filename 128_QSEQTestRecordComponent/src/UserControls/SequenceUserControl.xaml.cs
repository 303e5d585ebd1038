/*
 * A WPF control for editing a test-plan tech sequence, bound through the Sequence and CurrentStyle
 * dependency properties. The style chosen by the owner sets the two button captions when the
 * control loads. The add-band button opens a modal form holding a BandUserControl and passes the
 * new band to BandAction. Saving marks the sequence's optional fields as set, then calls whatever
 * right-button handler the owner registered.
 */
using QSEQCtrl.Enums;
using QSEQ_TestRecord_Schema;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Logica de interacción para SequenceUserControl.xaml
    /// </summary>
    public partial class SequenceUserControl : UserControl
    {
        public static readonly DependencyProperty StyleDependencyProperty =
           DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(SequenceUserControl), new PropertyMetadata(default(StyleEnum)));

        /// <summary>
        /// The default instance given in this metadata is shared by every control that never
        /// assigns Sequence.
        /// </summary>
        public static readonly DependencyProperty SequenceProperty =
               DependencyProperty.Register("Sequence", typeof(QSEQ_TestRecord_Schema.QSEQTestRecordTestPlanTechSequence), typeof(SequenceUserControl), new PropertyMetadata(new QSEQ_TestRecord_Schema.QSEQTestRecordTestPlanTechSequence()));

        /// <summary>
        /// Kept here rather than attached to Click so that SaveSequence can set the Specified flags
        /// before the owner's handler runs.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;

        public SequenceUserControl()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which creates the combo boxes being filled.
            PopulateComboBoxes();
        }

        public StyleEnum CurrentStyle {
            get
            {
                return (StyleEnum)GetValue(StyleDependencyProperty);
            }
            set
            {
                SetValue(StyleDependencyProperty, (StyleEnum)value);
            }
        }

        public QSEQTestRecordTestPlanTechSequence Sequence
        {
            get
            {
                return (QSEQTestRecordTestPlanTechSequence)GetValue(SequenceProperty);
            }
            set
            {
                SetValue(SequenceProperty, (QSEQTestRecordTestPlanTechSequence)value);
            }
        }
        

        private QSEQTestRecordTestPlanTech tech;

        public QSEQ_TestRecord_Schema.QSEQTestRecordTestPlanTech Tech { get => tech; set => tech = value; }

        /// <summary>
        /// Receives the new band and its hosting form; AddBand never closes the form itself, so
        /// closing after a successful add is up to this action.
        /// </summary>
        private Action<QSEQTestRecordTestPlanTechSequenceBand, Form> bandAction;

        public Action<QSEQTestRecordTestPlanTechSequenceBand, Form> BandAction { get => bandAction; set => bandAction = value; }
        
        /// <summary>
        /// Captions are read only at load, so CurrentStyle must be set before then; ADD gives
        /// add/cancel, and any other style gives save/delete.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            rightButton.Content = StyleEnum.ADD.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
            leftButton.Content = StyleEnum.ADD.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
        }

        private void AddBand(object sender, RoutedEventArgs e)
        {
            // The band editor shares this control's tech and starts from an empty band in ADD
            // style.
            BandUserControl bandUserControl = new BandUserControl()
            {
                Tech = tech,
                Band = new QSEQTestRecordTestPlanTechSequenceBand(),
                CurrentStyle = StyleEnum.ADD
            };

            Form form = new Form(bandUserControl);

            // If BandAction is null, clicking add does nothing and the dialog stays open.
            bandUserControl.SetRightButtonRoutedEventHandler((RoutedEventHandler)((senderRightButton, eRightButton) =>
            {
                BandAction?.Invoke(bandUserControl.Band, form);
            }));

            bandUserControl.SetLeftButtonRoutedEventHandler((RoutedEventHandler)((senderRightButton, eLeftButton) =>
            {
                form.Close();
            }));

            form.SetTitle("addBand");

            form.ShowDialog();
        }

        private void SaveSequence(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each Specified flag is forced true so the matching value counts as present even
                // when the user left it unchanged.
                Sequence.txSelfTestSpecified = true;
                Sequence.rxSelfTestSpecified = true;
                Sequence.triggerTypeSpecified = true;
                Sequence.ignoreDefaultSequenceStartSpecified = true;
                Sequence.ignoreDefaultSequenceStopSpecified = true;

                // Exceptions thrown by the owner's handler are also caught below.
                rightRoutedEventHandler?.Invoke(sender, e);
            } catch (Exception)
            {
                // Every failure shows the same alert, and no exception detail is shown.
                ShowMessage("error", "generalError");
            }

        }

        private void PopulateComboBoxes()
        {
            // Each combo box lists every value of its enum, in the order Enum.GetValues returns
            // them.
            testModeComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.TestMode));
            txSelfTestComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.TxSelfTest));
            rxSelfTestComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.RxSelfTest));
            triggerTypeComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.TriggerType));
        }

        private void ShowMessage(String title, String message)
        {
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            // The only button closes the alert, which ends the blocking ShowDialog call.
            genericAlert.SetRightButtonRoutedEventHandler(new RoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                genericAlert.Close();
            }));

            genericAlert.ShowDialog();
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // Replaces any earlier handler, so only the last one set runs on save.
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Handlers are added, not replaced, so repeated calls make every registered handler
            // run on each click.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
