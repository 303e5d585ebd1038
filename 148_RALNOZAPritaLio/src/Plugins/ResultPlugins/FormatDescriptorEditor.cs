// Written for the build: the run-report plug-in's format descriptor editor is in no part (nor its
// XAML). This one opens, creates and holds the descriptor being edited, shows its sheets, and
// raises the run and use requests the plug-in listens to.
using System.Windows;
using System.Windows.Controls;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    public class FormatDescriptorEditor : UserControl
    {
        public delegate void RunSelectedFormatDescriptorEventHandler(string formatDescriptorFilePath);
        public delegate void UserCurrentlyEditedFormatDescriptorEventHandler();

        public event RunSelectedFormatDescriptorEventHandler OnRunSelectedFormatDescriptor;
        public event UserCurrentlyEditedFormatDescriptorEventHandler OnUseCurrentlyEditedFormatDescriptor;

        private readonly TreeView descriptorView = new TreeView();

        public FormatDescriptorEditor()
        {
            Button run = new Button { Content = "Run" };
            run.Click += (sender, e) => OnRunSelectedFormatDescriptor?.Invoke(CurrentFormatDescriptorFilePath);
            Button use = new Button { Content = "Use" };
            use.Click += (sender, e) => OnUseCurrentlyEditedFormatDescriptor?.Invoke();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(run);
            buttons.Children.Add(use);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            panel.Children.Add(descriptorView);
            Content = panel;
        }

        /// <summary>The descriptor being edited, for the views that edit parts of it.</summary>
        public static FormatDescriptor formatDescriptorRef;

        public FormatDescriptor FormatDescriptorObj
        {
            get { return formatDescriptorRef; }
            private set { formatDescriptorRef = value; }
        }

        public string CurrentFormatDescriptorFilePath { get; private set; }

        /// <summary>Whether the descriptor being edited was made here and not yet saved.</summary>
        public bool IsNewFile { get; private set; }

        public void OpenFormatDescriptor(string filePath)
        {
            FormatDescriptorObj = FormatDescriptor.ReadFormatDescriptor(filePath);
            CurrentFormatDescriptorFilePath = filePath;
            IsNewFile = false;
            descriptorView.ItemsSource = FormatDescriptorObj.OutputGroupSet;
        }

        public void CreateNewFormatDescriptor()
        {
            FormatDescriptorObj = new FormatDescriptor();
            CurrentFormatDescriptorFilePath = null;
            IsNewFile = true;
            descriptorView.ItemsSource = FormatDescriptorObj.OutputGroupSet;
        }

        public void ResetFormatDescriptorEditor()
        {
            FormatDescriptorObj = null;
            CurrentFormatDescriptorFilePath = null;
            IsNewFile = false;
            descriptorView.ItemsSource = null;
        }

        public void CloseFDEditor()
        {
            ResetFormatDescriptorEditor();
        }
    }
}
