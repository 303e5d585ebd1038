using System.Windows.Forms;
using RALNOZA.QsprShared.Config;

namespace RALNOZA.QTMApplication
{
    /// <summary>The folders searched for test DLLs (the workspace's DLLPaths); OK keeps the edited list.</summary>
    public class DllPaths : InputDialog
    {
        private readonly WorkspaceConfig config;
        private readonly ListBox paths = new ListBox { Height = 150 };

        public DllPaths() : this(QTM.WConfig)
        {
        }

        public DllPaths(WorkspaceConfig config) : base("DLL Path(s)")
        {
            this.config = config;
            AddField(null, paths);
            Button add = AddField(null, new Button { Text = "Add..." });
            Button remove = AddField(null, new Button { Text = "Remove" });
            AddButtons("OK");
            paths.Items.AddRange(config.DLLPaths.ToArray());
            add.Click += delegate
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                if (dialog.ShowDialog(this) == DialogResult.OK && !paths.Items.Contains(dialog.SelectedPath))
                    paths.Items.Add(dialog.SelectedPath);
            };
            remove.Click += delegate
            {
                if (paths.SelectedIndex >= 0)
                    paths.Items.RemoveAt(paths.SelectedIndex);
            };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                config.DLLPaths.Clear();
                foreach (string path in paths.Items)
                    config.DLLPaths.Add(path);
            }
            base.OnFormClosing(e);
        }
    }
}
