using QSEQ_TestRecord_Schema;
using System;
using System.Windows;
using System.Windows.Controls;
using QSEQCtrl.Enums;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for SectionGroupUserControl.xaml
    /// </summary>
    public partial class SectionGroupUserControl : UserControl
    {
        /// <summary>
        /// Identified the style of component.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty =
            DependencyProperty.Register(nameof(CurrentStyle), typeof(StyleEnum), typeof(SectionGroupUserControl), new PropertyMetadata(StyleEnum.ASSIGN));

        /// <summary>
        /// Each control starts with its own group, created in the constructor. Controls that never
        /// set SectionGroup keep that group, so SaveSectionGroup writes the ID into it alone.
        /// </summary>
        public static readonly DependencyProperty SectionGroupProperty =
            DependencyProperty.Register(nameof(SectionGroup), typeof(QSEQTestRecordSectionGroup), typeof(SectionGroupUserControl), new PropertyMetadata(null));

        /// <summary>
        /// This holds only one handler, which SaveSectionGroup calls after validation. It is not
        /// attached to the button directly, so it never runs on an empty ID.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;
        private Action<SectionsSection, Form> sectionAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionGroupUserControl"/> class.
        /// </summary>
        public SectionGroupUserControl()
        {
            this.SetCurrentValue(SectionGroupProperty, new QSEQTestRecordSectionGroup());
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the style of component.
        /// </summary>
        public StyleEnum CurrentStyle
        {
            get
            {
                return (StyleEnum)this.GetValue(StyleDependencyProperty);
            }

            set
            {
                this.SetValue(StyleDependencyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the section group.
        /// </summary>
        public QSEQTestRecordSectionGroup SectionGroup
        {
            get
            {
                return (QSEQTestRecordSectionGroup)this.GetValue(SectionGroupProperty);
            }

            set
            {
                this.SetValue(SectionGroupProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the section action.
        /// </summary>
        /// <value>
        /// The section action.
        /// </value>
        public Action<SectionsSection, Form> SectionAction { get => sectionAction; set => sectionAction = value; }

        /// <summary>
        /// Labels depend on CurrentStyle as it is when the control loads. ADD gives add/cancel, and
        /// any other style gives save/delete. Changing the style after load does not relabel the
        /// buttons.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            //Change right button's content by CurrentStyle
            rightButton.Content = StyleEnum.ADD.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");

            //Change left button's content by CurrentStyle
            leftButton.Content = StyleEnum.ADD.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
        }

        /// <summary>
        /// Opens a modal form holding a fresh, empty section in ADD style. This call blocks until
        /// the form closes.
        /// </summary>
        private void AddSection(object sender, RoutedEventArgs e)
        {
            SectionUserControl sectionUserControl = new SectionUserControl
            {
                Section = new SectionsSection(),
                CurrentStyle = StyleEnum.ADD
            };

            Form form = new Form(sectionUserControl);
            // Confirming does not close the form. The form is passed to SectionAction so the
            // handler can decide when to close it. If SectionAction is null, the form stays open.
            sectionUserControl.SetRightButtonRoutedEventHandler((object senderRightButton, RoutedEventArgs eRightButton) =>
            {
                this.SectionAction?.Invoke(sectionUserControl.Section, form);
            });

            // Cancelling closes the form without calling SectionAction, so the new section is
            // discarded.
            sectionUserControl.SetLeftButtonRoutedEventHandler((object senderRightButton, RoutedEventArgs eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addSection");
            form.ShowDialog();
        }

        /// <summary>
        /// Validates the ID before passing the click on. Any exception, including one thrown by the
        /// outer handler, is caught here and shown as a general error alert.
        /// </summary>
        private void SaveSectionGroup(object sender, RoutedEventArgs e)
        {
            try
            {
                // The trimmed text is written back to the box so the user sees the value that gets
                // stored. For example, "  G1 " becomes "G1", and input of only spaces becomes
                // empty and is rejected.
                sectionGroupIdTextBox.Text = sectionGroupIdTextBox.Text?.Trim();
                if (string.IsNullOrEmpty(sectionGroupIdTextBox.Text))
                {
                    ShowMessage("warning", "emptyIdField");
                }
                else
                {
                    // The ID is assigned before the outer handler runs, so that handler already
                    // sees the new ID.
                    this.SectionGroup.ID = sectionGroupIdTextBox.Text;
                    this.rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Shows a modal alert with one button that only closes it.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler((object alertSenderRightButton, RoutedEventArgs alertERightButton) =>
            {
                genericAlert.Close();
            });

            genericAlert.ShowDialog();
        }

        ///<summary>
        /// Set the right button event.
        /// </summary>
        /// <param name="rightButtonRoutedEventHandler"></param>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // This replaces any handler set earlier, so only the latest one is called on save.
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        ///<summary>
        /// Set the left button event.
        /// </summary>
        /// <param name="leftButtonRoutedEventHandler"></param>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Unlike the right button, this adds to the Click handlers. Each call attaches one
            // more handler, and all attached handlers run on every click.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
