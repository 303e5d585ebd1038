/*
 * Makes the centre guide border preview and perform docking as a document. Entering the border
 * inserts a placeholder tab at the front of the container's documents and selects it, and leaving
 * removes it again. Releasing the mouse removes the placeholder and then adds the docking
 * manager's floating window as a real document. One TabItem instance is reused for every preview,
 * so insert and remove act on the same object.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Evnezo.CustomControls.WindowDock
{
    public class DocumentContainerAttachedBehavior
    {
        private readonly TabItem _tabItem;
        private readonly DocumentContainer _documentContainer;
        private readonly DockingManager _dockingManager;

        public DocumentContainerAttachedBehavior(Border border, DocumentContainer documentContainer)
        {
            border.MouseEnter += Border_MouseEnter;
            border.MouseUp += Border_MouseUp;
            border.MouseLeave += Border_MouseLeave;
            _documentContainer = documentContainer;
            // Looked up once from the container's visual ancestors, so the container must already
            // sit in the tree under a DockingManager when this is built.
            _dockingManager = _documentContainer.GetVisualParent<DockingManager>();
            _tabItem = new TabItem();
        }

        private void AddTabItem()
        {
            _tabItem.Style = DockingManager.GetTabItemStyle(_dockingManager);
            _documentContainer.Documents.Insert(0, _tabItem);
            if (_documentContainer.TabDocuments != null)
            {
                _documentContainer.TabDocuments.SelectedItem = _tabItem;
            }
        }

        private void RemoveTabItem()
        {
            // Remove the tab item
            _documentContainer.Documents.Remove(_tabItem);
        }

        private void Border_MouseEnter(object sender, MouseEventArgs args)
        {
            AddTabItem();
        }

        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            RemoveTabItem();
            var floatingWindow = _dockingManager.FloatingWindow;
            _documentContainer.AddDocument(floatingWindow);
        }

        private void Border_MouseLeave(object sender, MouseEventArgs args)
        {
            // Remove the tab item
            RemoveTabItem();
        }
    }
}
