/*
 * A form control for editing a test plan's ID, with two buttons whose labels depend on
 * CurrentStyle. The right button's handler (SaveTestPlan) trims and checks the ID text, writes it
 * into TestPlan, and only then calls the handler the host registered. The left button's handlers
 * are attached straight to its Click event by the host. AddTech opens a modal tech editor and
 * hands the new tech and its form to TechAction.
 */
using QSEQCtrl.Enums;
using QSEQ_TestRecord_Schema;
using QSEQTestRecordComponent.Properties;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for TestPlanUserControl.xaml
    /// </summary>
    public partial class TestPlanUserControl : UserControl
    {
        RoutedEventHandler rightRoutedEventHandler;
        Action<QSEQTestRecordTestPlanTech, Form> techAction;

        public static readonly DependencyProperty StyleDependencyProperty =
        DependencyProperty.Register("CurrentStyle", typeof(QSEQCtrl.Enums.StyleEnum), typeof(TestPlanUserControl), new PropertyMetadata(default(QSEQCtrl.Enums.StyleEnum)));

        /// <summary>
        /// Each control gives itself its own TestPlan instance in the constructor, so the ID is
        /// never written into this shared default.
        /// </summary>
        public static readonly DependencyProperty TestPlanProperty =
       DependencyProperty.Register("TestPlan", typeof(QSEQTestRecordTestPlan), typeof(TestPlanUserControl), new PropertyMetadata(new QSEQTestRecordTestPlan()));

        public TestPlanUserControl()
        {
            // SetCurrentValue sets the value without overriding later bindings or SetValue calls.
            // It runs before InitializeComponent, so XAML bindings already see this instance.
            SetCurrentValue(TestPlanProperty, new QSEQTestRecordTestPlan());
            InitializeComponent();
        }

        public QSEQCtrl.Enums.StyleEnum CurrentStyle
        {
            get { return (QSEQCtrl.Enums.StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        public QSEQTestRecordTestPlan TestPlan
        {
            get { return (QSEQTestRecordTestPlan)GetValue(TestPlanProperty); }
            set { SetValue(TestPlanProperty, value); }
        }

        public Action<QSEQTestRecordTestPlanTech, Form> TechAction { get => techAction; set => techAction = value; }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            // Create style gives "add" and "cancel" labels, and any other style gives "save" and
            // "delete". The style is read only when this handler runs.
            rightButton.Content = StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
            leftButton.Content = StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
        }

        private void AddTech(object sender, RoutedEventArgs e)
        {
            TechUserControl techUserControl = new TechUserControl() { Tech = new QSEQTestRecordTestPlanTech(), CurrentStyle = StyleEnum.Create };
            Form form = new Form(techUserControl);
            // The right button passes the new tech and its form to TechAction, and this control
            // does not close the form on that path. If TechAction is null, nothing happens.
            techUserControl.SetRightButtonRoutedEventHandler((RoutedEventHandler)delegate (object senderRightButton, RoutedEventArgs eRightButton)
            {
                techAction?.Invoke(techUserControl.Tech, form);
            });
            // Cancelling just closes the dialog, so the new tech is dropped.
            techUserControl.SetLeftButtonRoutedEventHandler((RoutedEventHandler)delegate (object senderRightButton, RoutedEventArgs eLeftButton)
            {
                form.Close();
            });
            form.SetTitle("addTech");
            form.ShowDialog();
        }

        private void SaveTestPlan(object sender, RoutedEventArgs e)
        {
            try
            {
                // The trimmed text is written back to the box, so "  P1 " becomes "P1" on screen
                // and in TestPlan.ID.
                testPlanIdTextBox.Text = testPlanIdTextBox.Text?.Trim();
                if (string.IsNullOrEmpty(testPlanIdTextBox.Text))
                {
                    // Whitespace-only input trims to empty and lands here. TestPlan is left
                    // unchanged and the host handler is not called.
                    ShowMessage("warning", "emptyIdField");
                }
                else
                {
                    TestPlan.ID = testPlanIdTextBox.Text;
                    // Any exception from the host handler is also caught below and shown as a
                    // general error.
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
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
            genericAlert.SetRightButtonRoutedEventHandler((RoutedEventHandler)delegate (object alertSenderRightButton, RoutedEventArgs alertERightButton)
            {
                genericAlert.Close();
            });
            genericAlert.ShowDialog();
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // Each call replaces the previous handler, and the handler runs only after the ID is
            // valid.
            rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Unlike the right button, each call adds another handler, so repeated calls all run
            // on one click.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
