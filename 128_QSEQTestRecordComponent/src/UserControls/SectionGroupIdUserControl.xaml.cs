/*
 * Lets the user pick a section group ID from a shared list and then either save it or show it. At
 * load it keeps a CopyFrom result of SectionGroupId, so showing can tell whether the value changed
 * since then. An unchanged value runs the Action delegate at once. A changed one asks the user
 * first, and "yes" runs the save handler while "no" runs Action. Every failure is caught and
 * reported through a modal alert.
 */
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Enums;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{

    /// <summary>
    /// Interaction logic for SectionGroupIdUserControl.xaml
    /// </summary>
    public partial class SectionGroupIdUserControl : UserControl
    {
        /// <summary>
        /// Runs from SaveSectionGroupId and from a "yes" answer in ShowSectionGroupId.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;
        /// <summary>
        /// Result of CopyUtils.CopyFrom(SectionGroupId) at load; if loading threw before the
        /// assignment it stays null, and ShowSectionGroupId then throws, which is reported as
        /// generalError.
        /// </summary>
        private QSEQTestRecordTestPlanTechSequenceBandSectionGroupID originalSectionGroupId;
        private Action<object, RoutedEventArgs> action;

        public SectionGroupIdUserControl()
        {
            InitializeComponent();
            PopulateComboBox();
        }

        #region Controllers

        public readonly static DependencyProperty StyleDependencyProperty = DependencyProperty.Register(nameof(CurrentStyle), typeof(QSEQCtrl.Enums.StyleEnum), typeof(SectionGroupIdUserControl), new PropertyMetadata(default(QSEQCtrl.Enums.StyleEnum)));
        public QSEQCtrl.Enums.StyleEnum CurrentStyle
        {
            get { return (QSEQCtrl.Enums.StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        /// <summary>
        /// Unless a value is set, every control of this type gets the single default instance
        /// created in the metadata.
        /// </summary>
        public readonly static DependencyProperty sectionGroupIdProperty = DependencyProperty.Register(nameof(SectionGroupId), typeof(QSEQTestRecordTestPlanTechSequenceBandSectionGroupID), typeof(SectionGroupIdUserControl), new PropertyMetadata(new QSEQTestRecordTestPlanTechSequenceBandSectionGroupID()));
        public QSEQTestRecordTestPlanTechSequenceBandSectionGroupID SectionGroupId
        {
            get { return (QSEQTestRecordTestPlanTechSequenceBandSectionGroupID)GetValue(sectionGroupIdProperty); }
            set { SetValue(sectionGroupIdProperty, value); }
        }

        /// <summary>
        /// Called to show the section group without saving, either directly when nothing changed or
        /// after the user answers "no".
        /// </summary>
        public Action<object, RoutedEventArgs> Action { get => action; set => action = value; }

        #endregion

        #region Logic

        /// <summary>
        /// Any exception here, including one from the copy, leaves originalSectionGroupId unset and
        /// shows loadSectionGroupIdError.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                rightButton.Content = StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.add : Properties.Resources.save;
                leftButton.Content = StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.cancel : Properties.Resources.delete;
                originalSectionGroupId = QSEQCtrl.Utils.CopyUtils.CopyFrom(SectionGroupId);
            }
            catch (System.Exception)
            {
                ShowMessage("error", "loadSectionGroupIdError");
            }
        }

        private void SaveSectionGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is chosen, so any real choice passes, including
                // the first item at 0.
                if(sectionGroupIdComboBox.SelectedIndex >= 0)
                {
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
                else
                {
                    ShowMessage("warning", "noSectionGroupIdSelected");
                }
            }
            catch (System.Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void ShowSectionGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sectionGroupIdComboBox.SelectedIndex >= 0)
                {
                    ((Button)e.Source).DataContext = sectionGroupIdComboBox.SelectedIndex;
                    // The Value captured at load is compared with the current one to decide
                    // whether to offer saving first.
                    if (SectionGroupId.Value != originalSectionGroupId.Value)
                    {

                        GenericAlert confimationGenericAlert = new GenericAlert();
                        confimationGenericAlert.SetTitle("warning");
                        confimationGenericAlert.SetDescription("saveSectionGroupIdConfirmation");
                        confimationGenericAlert.SetRightButtonText("yes");
                        confimationGenericAlert.SetLeftButtonText("no");

                        // The save handler gets the sender and args of the original show click,
                        // not those of the alert button.
                        RoutedEventHandler confirmationRightButtonHandler = (confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
                        {
                            confimationGenericAlert.Close();
                            rightRoutedEventHandler?.Invoke(sender, e);
                        };

                        // Declining behaves as if nothing had changed.
                        RoutedEventHandler alertLeftButtonHandler = (alertSenderLeftButton, alertELeftButton) =>
                        {
                            confimationGenericAlert.Close();
                            action?.Invoke(sender, e);
                        };

                        confimationGenericAlert.SetRightButtonRoutedEventHandler(confirmationRightButtonHandler);
                        confimationGenericAlert.SetLeftButtonRoutedEventHandler(alertLeftButtonHandler);

                        confimationGenericAlert.ShowDialog();
                    }
                    else
                    {
                        action?.Invoke(sender, e);
                    }
                }
                else
                {
                    ShowMessage("warning", "noSectionGroupIdSelected");
                }
            }
            catch (System.Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void PopulateComboBox()
        {
            // The list is read once, when the control is constructed.
            sectionGroupIdComboBox.ItemsSource = MainUserControl.GetSectionGroupIDsList();
        }

        /// <summary>
        /// ShowDialog blocks until the user presses ok, which closes the alert.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert alertC = new GenericAlert();
            alertC.SetTitle(title);
            alertC.SetDescription(message);
            alertC.SetRightButtonText("ok");

            RoutedEventHandler alertRightButtonHandler = (alertSenderRightButton, alertERightButton) =>
            {
                alertC.Close();
            };

            alertC.SetRightButtonRoutedEventHandler(alertRightButtonHandler);
            alertC.ShowDialog();

        }


        /// <summary>
        /// A later call replaces the earlier handler, which runs only when an item is selected.
        /// </summary>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        /// <summary>
        /// Attached directly to Click, so it runs with no selection check, and each call adds
        /// another handler.
        /// </summary>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            leftButton.Click += leftButtonRoutedEventHandler;
        }

        #endregion
    }
}
