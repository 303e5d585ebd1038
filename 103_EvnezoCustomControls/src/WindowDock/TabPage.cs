/*
 * Wraps a DockPane as a tab: the pane's header and content are moved onto this object and cleared
 * on the pane, and ResumeDockPane moves them back.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Evnezo.CustomControls.WindowDock
{
    public class TabPage
    {
        private readonly TabHeader _tabHeader;
        private readonly object _originalHeader;

        public TabPage(DockPane pane, ICommand closeCommand, ICommand selectTab, ContextMenu menu)
        {
            _originalHeader = pane.Header;
            _tabHeader = HeaderHelper.GetPaneHeaderAsTabHeader(pane.Header);
            // The pane's own ToolTip fills in only when the converted header had none.
            if (_tabHeader != null && _tabHeader.ToolTip == null)
            {
                _tabHeader.ToolTip = pane.ToolTip;
            }

            this.Content = pane.Content;
            this.DockPane = pane;
            // Clearing the pane releases its content and header so the same elements can be hosted
            // by the tab.
            pane.Header = null;
            pane.Content = null;

            this.CloseCommand = closeCommand;
            this.SelectTab = selectTab;
            this.LastLoadedTime = DateTime.Now;
            this.ContextMenu = menu;
        }

        public TabHeader HeaderSource => _tabHeader;
        public ImageSource Icon => _tabHeader?.Icon;
        public object Header => _tabHeader != null ? _tabHeader.HeaderLabel : _originalHeader;
        public UserControl IconAsPath => _tabHeader?.IconAsPath;
        public object Content { get; }
        public DockPane DockPane { get; }
        public DateTime LastLoadedTime { get; internal set; }
        public ICommand CloseCommand { get; }
        public ICommand SelectTab { get; }
        public ContextMenu ContextMenu { get; }

        public void ResumeDockPane()
        {
            // A converted header comes back as a TabHeader object, not the original panel; an
            // unconverted header is returned unchanged.
            this.DockPane.Header = _tabHeader ?? _originalHeader;
            this.DockPane.Content = this.Content;
        }
    }
}
