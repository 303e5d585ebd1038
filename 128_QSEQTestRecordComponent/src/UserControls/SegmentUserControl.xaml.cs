/*
 * A WPF control that edits one segment's name and opens a modal dialog for adding an algorithm to
 * it. The host sets CurrentStyle and Segment, registers the button handlers and sets
 * AlgorithmAction. Saving trims and checks the name, writes it into Segment, and only then passes
 * the click on to the host's right handler.
 */
#region Namespaces
using QSEQCtrl.Enums;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using QSEQ_TestRecord_Schema;

using QSEQTestRecordComponent.UserControls;
#endregion

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for SegmentUserControl.xaml
    /// </summary>
    public partial class SegmentUserControl : UserControl
    {

        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        public static readonly DependencyProperty StyleDependencyProperty =
            DependencyProperty.Register("CurrentStyle", typeof(StyleEnum),
              typeof(SegmentUserControl), new PropertyMetadata(default(StyleEnum)));

        public QSEQTestRecordSegmentGroupSegment Segment
        {
            get { return (QSEQTestRecordSegmentGroupSegment)GetValue(SegmentProperty); }
            set { SetValue(SegmentProperty, value); }
        }

        /// <summary>
        /// The default segment in the metadata is one instance, returned by every control whose
        /// Segment is never set.
        /// </summary>
        public static readonly DependencyProperty SegmentProperty =
            DependencyProperty.Register("Segment", typeof(QSEQTestRecordSegmentGroupSegment),
              typeof(SegmentUserControl), new PropertyMetadata(new QSEQTestRecordSegmentGroupSegment()));

        private RoutedEventHandler rightRoutedEventHandler;
        private Action<QSEQTestRecordSegmentGroupSegmentAlgorithm, Form> algorithmAction;
        /// <summary>
        /// Receives each new algorithm together with the dialog showing it, so the receiver decides
        /// when that dialog closes.
        /// </summary>
        public Action<QSEQTestRecordSegmentGroupSegmentAlgorithm, Form> AlgorithmAction
        {
            get { return algorithmAction; }
            set { algorithmAction = value; }
        }
        public SegmentUserControl()
        {
            InitializeComponent();
        }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            // CurrentStyle is read only when the control loads, so changing it afterwards leaves
            // the captions as they were: New gives add and cancel, any other style gives save and
            // delete.
            rightButton.Content = StyleEnum.New.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
            leftButton.Content = StyleEnum.New.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
        }

        private void AddAlgorithm(object sender, RoutedEventArgs e)
        {
            AlgorithmUserControl algorithmUserControl = new AlgorithmUserControl()
            {
                Algorithm = new QSEQTestRecordSegmentGroupSegmentAlgorithm(),
                CurrentStyle = StyleEnum.New
            };
            Form form = new Form(algorithmUserControl);
            // Captures form so AlgorithmAction can close it; with no action set, the add button
            // does nothing and the dialog stays open.
            algorithmUserControl.SetRightButtonRoutedEventHandler(delegate (object senderRightButton, RoutedEventArgs eRightButton)
            {
                algorithmAction?.Invoke(algorithmUserControl.Algorithm, form);
            });
            algorithmUserControl.SetLeftButtonRoutedEventHandler(delegate (object senderRightButton, RoutedEventArgs eLeftButton)
            {
                form.Close();
            });
            form.SetTitle("addAlgorithm");
            form.ShowDialog();
        }

        private void SaveSegment(object sender, RoutedEventArgs e)
        {
            try
            {
                // Trims in place so the text box shows the stored value; a name of only spaces
                // becomes empty and is rejected.
                segmentNameTextBox.Text = segmentNameTextBox.Text?.Trim();
                if (string.IsNullOrEmpty(segmentNameTextBox.Text))
                {
                    ShowMessage("warning", "emptyNameField");
                    return;
                }
                // The name is written before the host handler runs, so that handler sees the
                // updated segment.
                Segment.name = segmentNameTextBox.Text;
                rightRoutedEventHandler?.Invoke(sender, e);
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void ShowMessage(string title, string message)
        {
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler(delegate (object alertSenderRightButton, RoutedEventArgs alertERightButton)
            {
                genericAlert.Close();
            });
            genericAlert.ShowDialog();
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // Replaces any earlier right handler; it runs only after the name passes validation.
            rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Unlike the right handler, each call adds another Click handler, so two calls make
            // both run.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
