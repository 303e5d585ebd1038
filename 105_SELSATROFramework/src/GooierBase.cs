/*
 * Base for a technology's GUI part: it holds user controls, a drop-down menu and custom tool strip
 * and status strip items, which subclasses fill through virtual hooks. The first Startup calls the
 * build hooks in a fixed order and ends with StartupComplete. Later Startup calls after a Shutdown
 * only re-enable what was built. Shutdown disables everything, and the running flag makes repeated
 * Startup or Shutdown calls do nothing. The constructor records the then-active window handle
 * through user32.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELSATRO.Framework
{
    public abstract class GooierBase
    {
        [DllImport("user32.dll")]
        public static extern bool SetWindowText(int hWnd, string lpString);

        [DllImport("user32.dll")]
        public static extern int GetActiveWindow();

        protected readonly List<UserControlBase> userControls = new List<UserControlBase>();

        protected readonly ToolStripMenuItem dropDownMenu = new ToolStripMenuItem();

        protected readonly List<ToolStripItem> customToolStripItems = new List<ToolStripItem>();

        protected readonly List<ToolStripStatusLabel> customToolStripStatusLabels = new List<ToolStripStatusLabel>();

        protected readonly string technologyName;
        /// <summary>
        /// GetActiveWindow returns the active window of the calling thread at construction time, or
        /// 0 if there is none.
        /// </summary>
        protected readonly int mainWindowHandle;

        string titleBarMessage;

        protected readonly Logger logger;

        protected Control invokeControl;

        /// <summary>
        /// Shared object that subclasses fill and return from their GetConfiguration.
        /// </summary>
        protected Configuration configuration = new Configuration();

        bool running;

        /// <summary>
        /// Set once the build hooks have run, so a restart does not add the items a second time.
        /// </summary>
        bool ranOnce;

        public string TechnologyName
        {
            get { return technologyName; }
        }

        public string TitleBarMessage
        {
            get { return titleBarMessage; }
            set { titleBarMessage = value; }
        }

        public List<UserControlBase> UserControls
        {
            get { return userControls; }
        }

        public ToolStripMenuItem DropDownMenu
        {
            get { return dropDownMenu; }
        }

        public List<ToolStripItem> CustomToolStripItems
        {
            get { return customToolStripItems; }
        }

        public List<ToolStripStatusLabel> CustomToolStripStatusLabels
        {
            get { return customToolStripStatusLabels; }
        }

        /// <summary>
        /// Write-only, so subclasses receive the control but callers cannot read it back.
        /// </summary>
        public Control InvokeControl
        {
            set { invokeControl = value; }
        }

        public GooierBase(string technologyName, Logger logger)
        {
            this.technologyName = technologyName;
            this.logger = logger;
            mainWindowHandle = GetActiveWindow();
        }

        public void Startup()
        {
            if (running) return;

            // Hooks run in this order, so a hook may rely on objects created by an earlier one.
            if (!ranOnce)
            {
                AddUserControls();
                BuildDropDownMenu();
                BuildCustomToolStrip();
                BuildCustomStatusStrip();
                StartupComplete();
                ranOnce = true;
            }
            else
            {
                // Restarting after Shutdown only re-enables what the first call built.
                SetControlState(true);
            }

            running = true;
        }

        protected virtual void AddUserControls() { }

        // Can be overridden by subclass to build the drop down menu
        protected virtual void BuildDropDownMenu() { }

        // Can be overridden by subclass to build custom toolstrip items
        protected virtual void BuildCustomToolStrip() { }

        // Can be overridden by subclass to build custom status strip items
        protected virtual void BuildCustomStatusStrip() { }

        protected virtual void BuildCustomDeviceList(ListView deviceListView) { }

        // Intended to be overridden
        protected virtual void StartupComplete() { }

        // Intended to be overridden
        public virtual void UpdateStatusBar(PacketBase packet) { }

        public virtual void UpdateStatusBar(IncomingPacketData incomingPacketData) { }

        public virtual void UpdateStatusBar(OutgoingPacketData outgoingPacketData) { }

        public virtual void UpdateTitleBar() { }

        public virtual void Shutdown()
        {
            // Calling this before Startup, or calling it twice, does nothing.
            if (!running) return;
            SetControlState(false);
            running = false;
        }

        private void SetControlState(bool enabled)
        {
            foreach (UserControl userControl in userControls)
            {
                userControl.Enabled = enabled;
            }

            if (dropDownMenu != null)
            {
                dropDownMenu.Enabled = enabled;
            }

            foreach (ToolStripItem toolStripItem in customToolStripItems)
            {
                toolStripItem.Enabled = enabled;
            }

            foreach (ToolStripStatusLabel toolStripStatusLabel in customToolStripStatusLabels)
            {
                toolStripStatusLabel.Enabled = enabled;
            }
        }

        public virtual void SetDeviceListView(ListView listView) { }
    }

}
