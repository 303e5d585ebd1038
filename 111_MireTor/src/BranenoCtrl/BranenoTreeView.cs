/*
 * Extends the WinForms TreeView with three-state checkboxes drawn into a state image list, where
 * index 0 is unchecked, 1 is checked and 2 is mixed, and switches off the native checkboxes on the
 * first layout or refresh. A left click in the state-image area calls SetState, which stores the
 * node's state. It then recomputes every ancestor from its children through SetParentState and
 * pushes the state down to all descendants through SetChildrenState. While that propagation runs,
 * _bPreventCheckEvent sends AfterCheck notifications to the AutoCheck event instead of the normal
 * AfterCheck. Nodes painted LightGray on expand refuse check changes, and private helpers link
 * roots named LTE and WCDMA.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MireTor.BranenoCtrl
{
    public class BranenoTreeView : TreeView
    {

#region Checkboxes

        public delegate void AutoCheckEventHandler(object sender, TreeViewEventArgs e);
        /// <summary>
        /// Holds three 16x16 checkbox images in the order unchecked, checked, mixed; these
        /// positions are the StateImageIndex values the rest of the class compares against.
        /// </summary>
        private ImageList _ilStateImages;
        /// <summary>
        /// True while SetState propagates states; OnBeforeCheck then skips the normal event and
        /// OnAfterCheck raises AutoCheck instead of AfterCheck.
        /// </summary>
        private bool _bPreventCheckEvent;
        /// <summary>
        /// When true, the LTE/WCDMA helpers change states without showing message boxes.
        /// </summary>
        private bool _bFirstInit;
        /// <summary>
        /// When false, OnAfterExpand paints expanded children LightGray, which OnBeforeCheck treats
        /// as locked.
        /// </summary>
        private bool _bEditableSubNodes = true;
        public BranenoTreeView()
        {

            _ilStateImages = new ImageList();
            System.Windows.Forms.VisualStyles.CheckBoxState cbState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            // The loop index becomes the image index, so the switch must keep 0, 1 and 2 mapped to
            // unchecked, checked and mixed.
            for (int i = 0; i <= 2; i++)
            {
                Bitmap b = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(b);

                switch (i)
                {
                    case 0:
                        cbState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
                        break;
                    case 1:
                        cbState = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
                        break;
                    case 2:
                        cbState = System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal;
                        break;
                }
                CheckBoxRenderer.DrawCheckBox(g, new Point(2, 2), cbState);
                g.Save();
                _ilStateImages.Images.Add(b);
            }
            // CheckBoxes stays on only until the first layout or refresh, when InitializeCBImages
            // turns it off and assigns the initial state indexes.
            CheckBoxes = true;
            StateImageList = _ilStateImages;

            _bEditableSubNodes = true;
        }

        /// <summary>
        /// Recomputes the parent from its children, then recurses upward, so one call updates every
        /// ancestor up to the root.
        /// </summary>
        protected void SetParentState(TreeNode tNode)
        {
            TreeNode tnParent = tNode.Parent;
            if (tnParent != null)
            {
                try
                {
                    // A mixed child makes the parent mixed without scanning the siblings.
                    if (tNode.StateImageIndex == 2) //Mixed
                    {
                        tnParent.Checked = false;
                        tnParent.StateImageIndex = 2;
                    }
                    else
                    {
                        int iChecked = 0;
                        int iUnChecked = 0;
                        foreach (TreeNode tn in tnParent.Nodes)
                        {
                            // Index -1, meaning no state has been assigned yet, also counts as
                            // unchecked.
                            if (tn.StateImageIndex <= 0) //UnChecked
                                iUnChecked += 1;
                            else if (tn.StateImageIndex == 1) //Checked
                                iChecked += 1;
                            // Stops at the first mixed sibling, or as soon as both checked and
                            // unchecked siblings have been seen. For example, siblings 1, 1, 0
                            // make the parent mixed at the third one. The return still runs the
                            // finally block, so the ancestors are updated too.
                            if (tn.StateImageIndex == 2 || (iChecked > 0 && iUnChecked > 0))
                            {
                                tnParent.Checked = false;
                                tnParent.StateImageIndex = 2;
                                return;
                            }
                        }
                        // Reached only when no sibling was mixed and the siblings were not a mix
                        // of both kinds, so all 0 gives 0 and all 1 gives 1.
                        if (iUnChecked > 0)
                        {
                            tnParent.Checked = false;
                            tnParent.StateImageIndex = 0;
                        }
                        else if (iChecked > 0)
                        {
                            tnParent.Checked = true;
                            tnParent.StateImageIndex = 1;
                        }
                    }
                }
                finally
                {
                    // Placed in finally so the upward walk happens on every path, including the
                    // early return above.
                    SetParentState(tnParent);
                }
            }
        }
        /// <summary>
        /// The starting node is left as it is. Each descendant copies its parent's index and is
        /// Checked only for index 1, so a mixed parent makes its whole subtree mixed.
        /// </summary>
        protected void SetChildrenState(TreeNode tNode,bool RootNode)
        {
            if (!RootNode)
            {
                tNode.Checked = (tNode.Parent.StateImageIndex == 1);
                tNode.StateImageIndex = tNode.Parent.StateImageIndex;
            }
            foreach (TreeNode tn in tNode.Nodes) 
            {
                SetChildrenState(tn,false);
            
            }
        }

        public void SetState(TreeNode tNode, int NewState)
        {
            // Out-of-range states, such as 5 or -1, fall back to unchecked.
            if (NewState < 0 | NewState > 2) NewState = 0;
            tNode.Checked = (NewState == 1);
            // Setting Checked raises BeforeCheck. If that was cancelled, as for a LightGray node,
            // Checked keeps its old value, this test fails and no state image or neighbour
            // changes.
            if (tNode.Checked == (NewState == 1))
            {
                tNode.StateImageIndex = NewState;
                // Set before propagating so the Checked changes on ancestors and descendants reach
                // AutoCheck rather than AfterCheck; it is cleared afterwards.
                _bPreventCheckEvent = true;
                SetParentState(tNode);
                SetChildrenState(tNode, true);
                _bPreventCheckEvent = false;
            }
        }

        public void NoEventWhenInit(bool bfirstInit)
        {
            _bFirstInit = bfirstInit;
        }

        public void EditableSubNodes(bool editable)
        {
            _bEditableSubNodes = editable;
        }

        /// <summary>
        /// Gives a state index to every node still at -1, walking depth-first. Nodes that already
        /// have an index keep it, but their children are still visited.
        /// </summary>
        public void InitializeStates(TreeNodeCollection tNodes)
        {

            foreach (TreeNode tn in tNodes)
            {
                if (tn.StateImageIndex == -1)
                {
                    _bPreventCheckEvent = true;
                    // A child inherits its parent's Checked and index; parents are handled before
                    // their children, so the parent already has an index here.
                    if (tn.Parent != null)
                    {
                        tn.Checked = tn.Parent.Checked;
                        tn.StateImageIndex = tn.Parent.StateImageIndex;
                    }
                    else
                    {
                        // A root takes its index from Checked, so this step never makes a root
                        // mixed.
                        tn.StateImageIndex = (tn.Checked ? 1 : 0);
                    }
                    _bPreventCheckEvent = false;
                }
                InitializeStates(tn.Nodes);
            }
        }

        /// <summary>
        /// Runs the initialisation once; after CheckBoxes is set false, later calls from Refresh
        /// and OnLayout return at the first test.
        /// </summary>
        public void InitializeCBImages()
        {
            if (!CheckBoxes)
                return;

            CheckBoxes = false;
            InitializeStates(this.Nodes);
        }
        public override void Refresh()
        {
            base.Refresh();
            InitializeCBImages();
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {

            base.OnLayout(levent);
            InitializeCBImages();
        }
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {

            // True only before InitializeCBImages has run.
            if (CheckBoxes)
                InitializeStates(e.Node.Nodes);
            if (!_bEditableSubNodes)
            {
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    // LightGray locks these children: OnBeforeCheck cancels any check change on a
                    // node with this colour.
                    tn.BackColor = Color.LightGray;
                }
            }
            else
            {
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    // Clearing the colour removes a lock left by an earlier expand made while
                    // editing was off.
                    tn.BackColor = Color.Empty;
                }
 
            }
        
            
            base.OnAfterExpand(e);
        }

        private AutoCheckEventHandler AutoCheckEvent;

        /// <summary>
        /// Add and remove retry CompareExchange until the replaced delegate is the one that was
        /// read, so concurrent subscribers do not overwrite each other.
        /// </summary>
        public event AutoCheckEventHandler AutoCheck
        {
            add
            {
                AutoCheckEventHandler handler = AutoCheckEvent;
                AutoCheckEventHandler tmp;
                do
                {
                    tmp = handler;
                    AutoCheckEventHandler newHandler = (AutoCheckEventHandler)Delegate.Combine(tmp, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AutoCheckEvent, newHandler, tmp);
                } while (handler != tmp);
            }
            remove
            {
                AutoCheckEventHandler handler = AutoCheckEvent;
                AutoCheckEventHandler tmp;
                do
                {
                    tmp = handler;
                    AutoCheckEventHandler newHandler = (AutoCheckEventHandler)Delegate.Remove(tmp, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref AutoCheckEvent, newHandler, tmp);
                } while (handler != tmp);
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // A locked node has its change cancelled, and base still raises BeforeCheck so
            // handlers see the cancelled change.
            if (e.Node.BackColor == Color.LightGray)
            {
                e.Cancel = true;
                base.OnBeforeCheck(e);
            }
            // During programmatic propagation, BeforeCheck is not raised to subscribers.
            if (_bPreventCheckEvent)
                return;
            
            base.OnBeforeCheck(e);
        }


        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            // Changes made during SetState propagation are reported only through AutoCheck; other
            // check changes raise the normal AfterCheck.
            if (_bPreventCheckEvent)
            {
                if (AutoCheckEvent != null)
                    AutoCheckEvent(this, e);
                return;
            }
            base.OnAfterCheck(e);
        }

        /// <summary>
        /// Shows a message box with name, Checked and state index for root nodes and their direct
        /// children only; deeper levels are not listed.
        /// </summary>
        private void MessageForNodeStates(string strwhen)
        {
            string s = strwhen;
            foreach (TreeNode tn in this.Nodes)
            {
                s += "\r\nName: " + tn.Name + "; Checked: " + tn.Checked + " ; ImgState: " + tn.StateImageIndex;
                foreach (TreeNode tt_cild in tn.Nodes)
                {
                    s += "\r\nName: " + tt_cild.Name + "; Checked: " + tt_cild.Checked + " ; ImgState: " + tt_cild.StateImageIndex;
                }

            }
            MessageBox.Show(s);

        }
        /// <summary>
        /// After a child of the root named LTE becomes checked, any root named WCDMA that is still
        /// unchecked is checked, with its whole subtree, through SetState.
        /// </summary>
        private void UpdateForLteWcdmaLinkAfterCheckStatus(TreeViewEventArgs e)
        {
            if (e.Node.Parent != null && e.Node.Parent.Name == "LTE" && e.Node.Checked)
            {
                foreach (TreeNode tn in this.Nodes)
                {
                    if (tn.Name == "WCDMA" && tn.StateImageIndex == 0)
                    {
                        this.SetState(tn, 1);
                        if (!_bFirstInit)
                        {
                            MessageBox.Show("Auto select WCDMA due to LTE path loss data linked to WCDMA.");
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Before the root named LTE goes from unchecked to checked, any unchecked root named WCDMA
        /// is checked the same way.
        /// </summary>
        private void LteWcdmaLinkBeforeCheckStatus(TreeViewCancelEventArgs e)
        {
            if (e.Node.Name == "LTE" && e.Node.StateImageIndex == 0)
            {
                foreach (TreeNode tn in this.Nodes)
                {
                    if (tn.Name == "WCDMA" && tn.StateImageIndex == 0)
                    {
                        this.SetState(tn, 1);
                        if (!_bFirstInit)
                        {
                            MessageBox.Show("Auto select WCDMA due to LTE path loss data linked to WCDMA.");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the pending change would leave WCDMA with nothing checked while a root
        /// named LTE is checked or mixed, so a caller can cancel it.
        /// </summary>
        private bool TrigerNotToUncheckWcdamWhenLteSelect(TreeViewCancelEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                if (e.Node.Parent.Name == "WCDMA" && e.Node.Checked)
                {
                    foreach (TreeNode ttn in this.Nodes)
                    {
                        if (ttn.Name == "LTE" && ttn.StateImageIndex != 0)//lte node is either checked or mixedstate
                        {
                            int iSelectedBandNum = 0;
                            // Counts the checked siblings, this node included. With one checked
                            // band the count is 1 and unchecking it is refused; with two it is
                            // allowed.
                            foreach (TreeNode atn in e.Node.Parent.Nodes)
                            {
                                if (atn.Checked)
                                {
                                    iSelectedBandNum++;
                                }
                            }

                            if (iSelectedBandNum == 1)//before we clear this selected band, we are going to clear lte-wcdma link. So we should trig and not allow to do this operation
                            {
                                // The message appears only outside first initialisation and only
                                // while sub-nodes are editable; the refusal is returned either
                                // way.
                                if (!_bFirstInit && _bEditableSubNodes)
                                {
                                    MessageBox.Show("Deselecting WCDMA is not allowed when LTE is selected.");
                                }
                                return true;
                            }
                        }
                    }

                }
            }
            else
            {
                // Unchecking a fully checked WCDMA root is refused outright while LTE is checked
                // or mixed.
                if (e.Node.Name == "WCDMA" && (e.Node.StateImageIndex == 1))//mixed state only check sub-nodes. not check the parent node
                {
                    foreach (TreeNode ttn in this.Nodes)
                    {
                        if (ttn.Name == "LTE" && ttn.StateImageIndex != 0)//lte node is either checked or mixedstate
                        {
                            if (!_bFirstInit)
                            {
                                MessageBox.Show("Deselecting WCDMA is not allowed when LTE is selected.");
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Acts as the checkbox hit test now that the native checkboxes are off.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            // When an ImageList is set, 20 pixels are reserved for the node image, so the state
            // image sits that much further left.
            int imgWidth = (ImageList == null) ? 0 : 20;
            // Accepts only left clicks with X from Left - imgWidth - 14 up to Left - imgWidth. For
            // example, Left 40 accepts X 26 to 40 with no ImageList, and 6 to 20 with one.
            if ((e.X > e.Node.Bounds.Left - imgWidth) || (e.X < e.Node.Bounds.Left - (imgWidth + 14)) || (e.Button != MouseButtons.Left)) return;
            // A checked node goes to 0 and any other to 1; a mixed node has Checked false, so
            // clicking it checks it and its whole subtree.
            SetState(e.Node, ((e.Node.Checked) ? 0 : 1));
        }

#endregion
    }
}
