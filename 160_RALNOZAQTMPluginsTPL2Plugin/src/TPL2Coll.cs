namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System.Windows.Forms;
    using RALNOZA.QTMInterface;

    /// <summary>
    /// Settings the TPL pages read while trimming their messages.
    /// </summary>
    public class TPL2Config
    {
        public int MaxNoOfTPLMessages = -1;
        public string CurrenSN = string.Empty;
        public string SaveLocation = Tpl2Handler.DEFAULT_SAVE_LOCATION;
    }

    /// <summary>
    /// The TPL debug window plug-in: one Tpl2TabPage per window name the host sends.
    /// </summary>
    public class TPL2Coll : DebugWindowPlugIn
    {
        public static TPL2Config CurrentConfig = new TPL2Config();

        private TabControl tabControl = new TabControl();

        public TPL2Coll()
        {
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        public override string Caption
        {
            get { return "TPL3"; }
        }

        public TabControl.TabPageCollection Pages
        {
            get { return tabControl.TabPages; }
        }

        public override void OnTpl2Message(string windowName, Tpl2Command command, Tpl2Info tpl2Info)
        {
            Tpl2TabPage page = tabControl.TabPages[windowName] as Tpl2TabPage;
            if (page == null)
            {
                page = new Tpl2TabPage(windowName);
                page.Name = windowName;
                tabControl.TabPages.Add(page);
            }
            page.OnTpl2Info(command, tpl2Info);
        }

        /// <summary>
        /// QTM's Clear Debug Windows (sent to every debug window plug-in) clears each page.
        /// </summary>
        public override bool MenuMessages(string menuMessage)
        {
            if (menuMessage == "Clear Debug Windows")
            {
                foreach (Tpl2TabPage page in tabControl.TabPages)
                    page.Clear();
            }
            return true;
        }

        public override void OpenFile(string fileName)
        {
            Tpl2TabPage page = new Tpl2TabPage(System.IO.Path.GetFileName(fileName));
            page.GetTpl2Data(fileName);
            page.IsOpenedByUser = true;
            page.FullName = fileName;
            tabControl.TabPages.Add(page);
        }
    }
}
