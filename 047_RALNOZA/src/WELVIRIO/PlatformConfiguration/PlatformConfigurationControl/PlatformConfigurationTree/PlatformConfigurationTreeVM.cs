using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree
{
    /// <summary>
    /// The platform configuration tree: the view model of the root file node, the selected node,
    /// and selecting and filtering nodes found by the search service.
    /// </summary>
    public class PlatformConfigurationTreeVM : ViewModelBase
    {
        private BaseNodeVM selectedNodeVM;

        public PlatformConfigurationTreeVM(NodeVMFactory nodeVMFactory, FileBase root)
        {
            Root = new ObservableCollection<BaseNodeVM>();
            if (root != null)
                Root.Add(nodeVMFactory.GetViewModel(root, null));
        }

        public ObservableCollection<BaseNodeVM> Root { get; private set; }

        public BaseNodeVM SelectedNodeVM
        {
            get { return selectedNodeVM; }
            set
            {
                selectedNodeVM = value;
                OnPropertyChanged("SelectedNodeVM");
            }
        }

        public void SelectNode(Node node)
        {
            BaseNodeVM nodeVM = AllNodes().FirstOrDefault(_nodeVM => _nodeVM.BoundedNode == node);
            if (nodeVM == null)
                return;
            for (BaseNodeVM parent = nodeVM.Parent; parent != null; parent = parent.Parent)
                parent.IsExpanded = true;
            nodeVM.IsSelected = true;
            SelectedNodeVM = nodeVM;
        }

        public void FilterNodes(List<Node> nodes)
        {
            foreach (BaseNodeVM nodeVM in AllNodes())
                nodeVM.IsVisible = false;
            foreach (BaseNodeVM nodeVM in AllNodes().Where(_nodeVM => nodes.Contains(_nodeVM.BoundedNode)).ToList())
            {
                for (BaseNodeVM shown = nodeVM; shown != null; shown = shown.Parent)
                {
                    shown.IsVisible = true;
                    if (shown != nodeVM)
                        shown.IsExpanded = true;
                }
            }
        }

        public void ClearFilter()
        {
            foreach (BaseNodeVM nodeVM in AllNodes())
                nodeVM.IsVisible = true;
        }

        private IEnumerable<BaseNodeVM> AllNodes()
        {
            var walker = new Stack<BaseNodeVM>(Root);
            while (walker.Count > 0)
            {
                BaseNodeVM current = walker.Pop();
                yield return current;
                foreach (BaseNodeVM child in current.ChildrenVM)
                    walker.Push(child);
            }
        }
    }
}
