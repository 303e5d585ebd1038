/*
 * Edits one segment group in a WPF control. On load it labels its two buttons by the current
 * style: add and cancel for New, save and delete otherwise. It then shows either the sequence XML
 * file name field or a button to add one, depending on whether the group holds a file name object.
 * SaveSegmentGroup trims and checks the ID and file name boxes, writes them into the group, and
 * then calls the handler a host passed through SetRightButtonRoutedEventHandler. AddSegment opens
 * a dialog with a child segment control whose confirm button hands the new segment and the dialog
 * to SegmentAction.
 */
using QSEQCtrl;
using QSEQCtrl.Enums;
using QSEQ_TestRecord_Schema;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class SegmentGroupUserControl : UserControl
    {
        /// <summary>
        /// Registered under the name "CurrentStyle" with System as the default. Any value other
        /// than New gives the save and delete labels. It is read only in LoadUserControl, so
        /// changing it after load does not relabel the buttons.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(SegmentGroupUserControl), new PropertyMetadata(StyleEnum.System));
        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }
        /// <summary>
        /// The metadata default is one instance created at registration and shared by every control
        /// that never sets SegmentGroup.
        /// </summary>
        public static readonly DependencyProperty SegmentGroupProperty = DependencyProperty.Register("SegmentGroup", typeof(QSEQTestRecordSegmentGroup), typeof(SegmentGroupUserControl), new PropertyMetadata(new QSEQTestRecordSegmentGroup()));
        public QSEQTestRecordSegmentGroup SegmentGroup
        {
            get { return (QSEQTestRecordSegmentGroup)GetValue(SegmentGroupProperty); }
            set { SetValue(SegmentGroupProperty, value); }
        }
        /// <summary>
        /// Stored by SetRightButtonRoutedEventHandler and invoked only after SaveSegmentGroup's
        /// checks pass. While it is null, a save still writes the values into the group but
        /// notifies no one.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;
        /// <summary>
        /// Receives the new segment and its dialog from AddSegment. This control never closes that
        /// dialog on confirm, so the action decides when it closes.
        /// </summary>
        private Action<QSEQTestRecordSegmentGroupSegment, Form> segmentAction;
        public Action<QSEQTestRecordSegmentGroupSegment, Form> SegmentAction
        {
            get => segmentAction;
            set => segmentAction = value;
        }

        /// <summary>
        /// SegmentGroup _user control constructor.
        /// </summary>
        public SegmentGroupUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadUserControl event.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                rightButton.Content = StyleEnum.New.Equals(CurrentStyle) ? QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("add") : QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("save");
                leftButton.Content = StyleEnum.New.Equals(CurrentStyle) ? QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("cancel") : QSEQTestRecordComponent.Properties.Resources.ResourceManager.GetString("delete");

                // The presence of the file name object, not its text, chooses which UI is shown. A
                // null object shows only the add button.
                if (SegmentGroup.SequenceXmlFileName != null)
                {
                    sequenceXmlFileNameTextBox.Text = SegmentGroup.SequenceXmlFileName.Value;
                    SetSequenceXmlFileNameStackPanelVisibile();
                }
                else
                {
                    SetSequenceAddXmlFileNameButtonVisibile();
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "loadSegmentGroupError");
            }
        }

        #region Events

        /// <summary>
        /// AddSequenceXmlFileName click event.
        /// </summary>
        private void AddSequenceXmlFileName(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty object marks the file name as in use. Its Value is filled only on save,
                // so saving with the box still empty gives the emptySequenceXmlFileNamelField
                // warning.
                SegmentGroup.SequenceXmlFileName = new QSEQTestRecordSegmentGroupSequenceXmlFileName();
                sequenceXmlFileNameTextBox.Text = string.Empty;
                SetSequenceXmlFileNameStackPanelVisibile();
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// DeleteSequenceXmlFileName click event.
        /// </summary>
        private void DeleteSequenceXmlFileName(object sender, RoutedEventArgs e)
        {
            try
            {
                // Once the object is null, SaveSegmentGroup skips the file name check and leaves
                // no file name in the group.
                SegmentGroup.SequenceXmlFileName = null;
                SetSequenceAddXmlFileNameButtonVisibile();
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Add Setment click event.
        /// </summary>
        private void AddSegment(object sender, RoutedEventArgs e)
        {
            // A fresh empty segment per click, so cancelling leaves nothing behind.
            SegmentUserControl segmentUserControl = new SegmentUserControl() { Segment = new QSEQTestRecordSegmentGroupSegment(), CurrentStyle = StyleEnum.New };

            Form form = new Form(segmentUserControl);

            segmentUserControl.SetRightButtonRoutedEventHandler((RoutedEventHandler)delegate (object senderRightButton, RoutedEventArgs eRightButton)
            {
                // The form is passed along so the action can close it after using the segment.
                SegmentAction?.Invoke(segmentUserControl.Segment, form);
            });
            segmentUserControl.SetLeftButtonRoutedEventHandler((RoutedEventHandler)delegate (object senderRightButton, RoutedEventArgs eLeftButton)
            {
                form.Close();
            });

            form.SetTitle("addSegment");
            // ShowDialog blocks here until the form is closed, whether by cancel or by
            // SegmentAction.
            form.ShowDialog();
        }

        /// <summary>
        /// Right click event.
        /// </summary>
        private void SaveSegmentGroup(object sender, RoutedEventArgs e)
        {
            try
            {
                // Trimmed text is written back into the boxes, so a whitespace-only entry counts
                // as empty. For example, an ID of "  " becomes "" and gives the emptyIdField
                // warning.
                segmentGroupIdTextBox.Text = segmentGroupIdTextBox.Text?.Trim();
                sequenceXmlFileNameTextBox.Text = sequenceXmlFileNameTextBox.Text?.Trim();

                if (String.IsNullOrEmpty(segmentGroupIdTextBox.Text))
                {
                    ShowMessage("warning", "emptyIdField");
                }
                else if (SegmentGroup.SequenceXmlFileName != null && String.IsNullOrEmpty(sequenceXmlFileNameTextBox.Text))
                {
                    ShowMessage("warning", "emptySequenceXmlFileNamelField");
                }
                else
                {
                    // Values reach the group only after both checks pass, so a failed check leaves
                    // the group unchanged.
                    if (SegmentGroup.SequenceXmlFileName != null)
                    {
                        SegmentGroup.SequenceXmlFileName.Value = sequenceXmlFileNameTextBox.Text;
                    }
                    SegmentGroup.ID = segmentGroupIdTextBox.Text;

                    // The host handler receives this method's own sender and arguments.
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This helper and SetSequenceAddXmlFileNameButtonVisibile always set the panel and the add
        /// button to opposite visibilities, so exactly one of them shows.
        /// </summary>
        private void SetSequenceXmlFileNameStackPanelVisibile()
        {
            sequenceXmlFileNameStackPanel.Visibility = System.Windows.Visibility.Visible;
            addXmlFileNameButton.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the add xml file name button visible.
        /// </summary>
        private void SetSequenceAddXmlFileNameButtonVisibile()
        {
            sequenceXmlFileNameStackPanel.Visibility = System.Windows.Visibility.Collapsed;
            addXmlFileNameButton.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert ga = new GenericAlert();

            // Title and description are passed as the given strings, such as "error" and
            // "generalError".
            ga.SetTitle(title);
            ga.SetDescription(message);
            ga.SetRightButtonText("ok");
            ga.SetRightButtonRoutedEventHandler((RoutedEventHandler)delegate (object alertSenderRightButton, RoutedEventArgs alertERightButton)
            {
                ga.Close();
            });

            ga.ShowDialog();
        }

        #endregion

        #region interface

        /// <summary>
        /// Set the right button click event.
        /// </summary>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        /// <summary>
        /// Set the left button click event.
        /// </summary>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Uses +=, so each call adds another handler and all of them run on click, unlike the
            // right handler, which is replaced on each call.
            leftButton.Click += leftButtonRoutedEventHandler;
        }

        #endregion
    }
}
