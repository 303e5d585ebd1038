/*
 * Displays a handover abstract section and lets the user open a dialog for adding a new section.
 * AddSection puts a SectionUserControl holding an empty section in ADD style into a Form and shows
 * it. The dialog's right button passes that section and the form to the SectionAction the owner
 * assigned. Its left button only closes the form. The owner can also attach handlers to this
 * control's left button, whose caption comes from resources when the control loads.
 */
using QSEQCtrl.Enums;
using QSEQ_TestRecord_Schema;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for HandoverAbstractSectionUserControl.xaml
    /// </summary>
    public partial class HandoverAbstractSectionUserControl : UserControl
    {
        /// <summary>
        /// The default value is a single instance created once at registration, so every control
        /// that never sets HandoverAbstractSection reads that same shared object.
        /// </summary>
        public static readonly DependencyProperty HandoverAbstractSectionProperty =
            DependencyProperty.Register(nameof(HandoverAbstractSection), typeof(SectionsSectionAbstractLoopHandoverAbstractSection), typeof(HandoverAbstractSectionUserControl), new PropertyMetadata(new SectionsSectionAbstractLoopHandoverAbstractSection()));

        /// <summary>
        /// Backing field for SectionAction; while it is null, pressing the add dialog's right
        /// button does nothing at all.
        /// </summary>
        private Action<SectionsSection, Form> sectionAction;
        /// <summary>
        /// Initializes a new instance of the <see cref="HandoverAbstractSectionUserControl"/> class.
        /// </summary>
        public HandoverAbstractSectionUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the handover abstract section.
        /// </summary>
        public SectionsSectionAbstractLoopHandoverAbstractSection HandoverAbstractSection
        {
            get
            {
                return (SectionsSectionAbstractLoopHandoverAbstractSection)this.GetValue(HandoverAbstractSectionProperty);
            }

            set
            {
                this.SetValue(HandoverAbstractSectionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the section action.
        /// </summary>
        /// <value>
        /// The section action.
        /// </value>
        public Action<SectionsSection, Form> SectionAction { get => sectionAction; set => sectionAction = value; }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            // Caption comes from the resource key "delete"; GetString returns null for a missing
            // key, which leaves the button empty.
            leftButton.Content = Properties.Resources.ResourceManager.GetString("delete");
        }

        private void AddSection(object sender, RoutedEventArgs e)
        {
            SectionUserControl sectionUserControl = new SectionUserControl
            {
                Section = new SectionsSection(),
                CurrentStyle = StyleEnum.ADD
            };

            Form form = new Form(sectionUserControl);
            // Closing the form on success is left to the callback, which receives the form for
            // that purpose; this handler never closes it itself.
            sectionUserControl.SetRightButtonRoutedEventHandler((object senderRightButton, RoutedEventArgs eRightButton) =>
            {
                this.SectionAction?.Invoke(sectionUserControl.Section, form);
            });

            // Cancelling closes the form without calling SectionAction, so the new section is
            // simply dropped.
            sectionUserControl.SetLeftButtonRoutedEventHandler((object senderRightButton, RoutedEventArgs eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addSection");
            form.ShowDialog();
        }

        /// <summary>
        /// Builds a modal alert from the given title and message texts, whose single "ok" button
        /// closes it.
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
        /// Set the left button event.
        /// </summary>
        /// <param name="leftButtonRoutedEventHandler"></param>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Handlers accumulate with +=, so calling this twice with the same handler runs it
            // twice per click.
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
