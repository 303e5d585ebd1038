/*
 * Provides a WPF window for editing a tree of discriminators and filters, where each command
 * handler takes the node to act on from the command parameter and changes that node's
 * Discriminator1 or Filter collection. Copy and paste go through ClipboardManager, which holds one
 * object, so copying a whole element wraps its children in a temporary Discriminator tagged with
 * the emptyDescriptor id, and paste looks for that id to unpack them. Closing is intercepted:
 * until CanClose is set, the window is hidden instead of closed, so the same instance and its tree
 * can be shown again. Activating the window picks a first child for focus, and selecting a tree
 * item enables the details group box only for Discriminator items.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for DiscriminatorView.xaml
    /// </summary>
    public partial class DiscriminatorView : Window
    {
        #region Fields
        
        /// <summary>
        /// Starts false, so Window_Closing cancels every close attempt and hides the window until
        /// something sets CanClose to true.
        /// </summary>
        private bool canClose = false;
        /// <summary>
        /// Marker id given to the wrapper Discriminator built when copying a whole element; paste
        /// compares the pasted id against it to decide between unpacking the children and adding
        /// the pasted object as a single node. Any pasted discriminator carrying this id is
        /// unpacked the same way.
        /// </summary>
        private readonly string emptyDescriptor = "EMPTY_DESCRIPTOR";    //1.0.0.20 - copy and paste element contains discriminators.

        #endregion // Fields
        
        #region Static Routed Commands

        /// <summary>
        /// Each command is a static RoutedCommand owned by this window type; its Executed and
        /// CanExecute handlers are the CommandBinding_ methods below, which read the target node
        /// from the command parameter.
        /// </summary>
        public static RoutedCommand DeleteAllDiscriminatorsCommand = new RoutedCommand("DeleteAllDiscriminatorsCommand", typeof(DiscriminatorView));
        /// <summary>
        /// The Ctrl+V gesture lets paste run from the keyboard, and its CanExecute depends only on
        /// what the clipboard holds.
        /// </summary>
        public static RoutedCommand PasteDiscriminatorCommand = new RoutedCommand("PasteDiscriminatorCommand", typeof(DiscriminatorView), new InputGestureCollection() { new KeyGesture(Key.V, ModifierKeys.Control) });
        public static RoutedCommand AddChildFilterCommand = new RoutedCommand("AddChildFilterCommand", typeof(DiscriminatorView));
        public static RoutedCommand AddChildDiscriminatorCommand = new RoutedCommand("AddChildDiscriminatorCommand", typeof(DiscriminatorView));

        /// <summary>
        /// The Delete key gesture raises this command, which removes a node together with its
        /// subtree.
        /// </summary>
        public static RoutedCommand RemoveDiscriminatorCommand = new RoutedCommand("RemoveDiscriminatorCommand", typeof(DiscriminatorView), new InputGestureCollection() { new KeyGesture(Key.Delete) });

        /// <summary>
        /// Unlike RemoveDiscriminatorCommand, this one moves the removed node's children up into
        /// its parent before removing it.
        /// </summary>
        public static RoutedCommand RemoveSelectedDiscriminatorCommand = new RoutedCommand("RemoveSelectedDiscriminatorCommand", typeof(DiscriminatorView));

        /// <summary>
        /// ExpandAll and CollapseAll change the direct children of one element, while
        /// ExpandDiscriminator and CollapseDiscriminator change a single node.
        /// </summary>
        public static RoutedCommand ExpandAllCommand = new RoutedCommand("ExpandAllCommand", typeof(DiscriminatorView));
        public static RoutedCommand CollapseAllCommand = new RoutedCommand("CollapseAllCommand", typeof(DiscriminatorView)); 
        
        public static RoutedCommand ExpandDiscriminatorCommand = new RoutedCommand("ExpandDiscriminatorCommand", typeof(DiscriminatorView));
        public static RoutedCommand CollapseDiscriminatorCommand = new RoutedCommand("CollapseDiscriminatorCommand", typeof(DiscriminatorView));

        #endregion // Static Routed Commands
        
        #region Constructors

        public DiscriminatorView()
        {
            // Builds the XAML content, including the tree view and the details group box that the
            // handlers below use.
            InitializeComponent();
        }

        #endregion // Constructors

        #region Properties

        public bool CanClose
        {
            get { return canClose; }
            set { canClose = value; }
        }
        #endregion // Properties

        #region Private Methods

        #region Delete All Discriminators In DiscriminatorElement

        /// <summary>
        /// Empties both child lists of the element; the count test only skips the work when both
        /// lists are already empty.
        /// </summary>
        private void CommandBinding_DeleteAllDiscriminatorsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                if (discriminatorElement != null &&
                    (discriminatorElement.Discriminator1.Count() > 0 || discriminatorElement.Filter.Count() > 0))
                {
                    discriminatorElement.Discriminator1.Clear();
                    discriminatorElement.Filter.Clear();
                }
            }
        }

        /// <summary>
        /// Uses the same condition as the Execute handler, so the command is disabled for
        /// non-element parameters and for childless elements; an element with 0 discriminators and
        /// 2 filters still enables it.
        /// </summary>
        private void CommandBinding_DeleteAllDiscriminatorsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                e.CanExecute = discriminatorElement != null && 
                    (discriminatorElement.Discriminator1.Count() > 0 || discriminatorElement.Filter.Count() > 0);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion // Delete All Discriminators In DiscriminatorElement

        #region Copy / Cut / Paste

        #region Copy

        /// <summary>
        /// A parameter that is neither a Discriminator nor a DiscriminatorElement is ignored, so
        /// nothing reaches the clipboard.
        /// </summary>
        private void CommandBinding_Copy(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                // A single Discriminator is copied as it is, keeping its own id and isFilter flag
                // so that paste can put it into the matching list.
                if (e.Parameter is Discriminator)
                {                    
                    ClipboardManager.Copy(e.Parameter);
                }                
                else if (e.Parameter is DiscriminatorElement)
                {
                    //This is a bit complicated due to limitations in clipboardmanager. It can only copy 
                    //one thing. So we need to make an empty discriminator that can hold other 
                    //other discriminators. Discriminators are sloppy in the copy on purpose. They may 
                    //have empty filters and empty discriminators.
                    //For it to work, we very much depend on that the json serialize actually works.
                    //Complicated, but may be worth it.
                    
                    Discriminator tempDiscriminator = new Discriminator() { id = emptyDescriptor };
                    // For example, an element with 2 discriminators and 1 filter yields a wrapper
                    // whose Discriminator1 holds 2 entries and whose Filter holds 1.
                    DiscriminatorElement elementToBeCopied = e.Parameter as DiscriminatorElement;

                    foreach (Discriminator aDiscriminator in elementToBeCopied.Discriminator1)
                    {
                        tempDiscriminator.Discriminator1.Add(aDiscriminator);
                    }

                    foreach (Discriminator aDiscriminator in elementToBeCopied.Filter)
                    {
                        tempDiscriminator.Filter.Add(aDiscriminator);
                    }

                    // One clipboard object now carries both lists, which is what lets the
                    // single-item ClipboardManager copy a whole element.
                    ClipboardManager.Copy(tempDiscriminator);
                }
            }
        }

        /// <summary>
        /// Enabled for any non-null parameter, including types that CommandBinding_Copy ignores, in
        /// which case running the command does nothing.
        /// </summary>
        private void Copy_Changed(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = e.Parameter != null;
        }




        #endregion // Copy
        #region Paste

        /// <summary>
        /// Only a DiscriminatorElement target accepts a paste; the clipboard content is always read
        /// back as a Discriminator.
        /// </summary>
        private void CommandBinding_PasteDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                if (discriminatorElement != null)
                {
                    // If this returns null, the target is left unchanged.
                    Discriminator discriminatorToPaste = ClipboardManager.Paste<Discriminator>();
                    if (discriminatorToPaste != null)
                    {
                        // A wrapper is not added itself; its lists are copied into the target's
                        // matching lists, so a wrapper with 2 discriminators and 1 filter adds 2
                        // entries to Discriminator1 and 1 to Filter.
                        if (discriminatorToPaste.id == emptyDescriptor)
                        {
                            //This is a bit complicated (see previous comment). Since it may contain both filters and discriminators we need to sort them. 

                            foreach (Discriminator aDiscriminator in discriminatorToPaste.Discriminator1)
                            {
                                discriminatorElement.Discriminator1.Add(aDiscriminator);
                            }

                            foreach (Discriminator aDiscriminator in discriminatorToPaste.Filter)
                            {
                                discriminatorElement.Filter.Add(aDiscriminator);
                            }
                        }
                        else
                        {
                            // A single pasted node goes into Filter or Discriminator1 according to
                            // its isFilter flag, the same flag the removal handlers use to choose
                            // a list.
                            if (discriminatorToPaste.isFilter)
                            {
                                discriminatorElement.Filter.Add(discriminatorToPaste);
                            }
                            else
                            {
                                discriminatorElement.Discriminator1.Add(discriminatorToPaste);
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Checks only the clipboard, not the parameter, so the command can be enabled over a
        /// target that the Execute handler then ignores.
        /// </summary>
        private void CommandBinding_PasteDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ClipboardManager.HasData<Discriminator>();                              
        }
        #endregion // Paste
        #endregion // Copy / Cut / Paste

        #region Creation methods
        /// <summary>
        /// Creating the filter is left to the element's AddNewFilter; non-element parameters make
        /// this a no-op.
        /// </summary>
        private void CommandBinding_AddChildFilterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                if (discriminatorElement != null)
                {
                    discriminatorElement.AddNewFilter();
                }
            }
        }

        /// <summary>
        /// Always enabled, so whether anything happens is decided only in the Execute handler.
        /// </summary>
        private void CommandBinding_AddChildFilterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Creating the discriminator is left to the element's AddNewDiscriminator; non-element
        /// parameters make this a no-op.
        /// </summary>
        private void CommandBinding_AddChildDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                if (discriminatorElement != null)
                {
                    discriminatorElement.AddNewDiscriminator();                    
                }
            }
        }

        /// <summary>
        /// Always enabled, as for the add-filter command.
        /// </summary>
        private void CommandBinding_AddChildDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion //Creation methods
        #region Removal methods
        /// <summary>
        /// Removes the node, together with everything under it, from its parent's Filter or
        /// Discriminator1 list as chosen by isFilter; a node whose Parent is not a
        /// DiscriminatorElement stays where it is.
        /// </summary>
        private void CommandBinding_RemoveDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                Discriminator discriminator = e.Parameter as Discriminator;
                if (discriminator != null)
                {
                    DiscriminatorElement parent = discriminator.Parent as DiscriminatorElement;

                    if (parent != null)
                    {
                        if(discriminator.isFilter)
                        {
                            parent.Filter.Remove(discriminator);
                            // Returning here keeps a filter from also being looked up in the
                            // parent's Discriminator1 list.
                            return;
                        }
                        parent.Discriminator1.Remove(discriminator);                        
                    }
                }
            }
        }

        /// <summary>
        /// Enabled only when the parameter can be used as a DiscriminatorElement.
        /// </summary>
        private void CommandBinding_RemoveDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
           if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = discriminatorElement != null;
           }
           else
            {
                e.CanExecute = false;
            }          
        }
        #endregion //Removal methods
        #region Exit
        /// <summary>
        /// Cancelling and hiding keeps this instance and its bound tree alive for reuse; once
        /// CanClose is true the close goes ahead normally.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!CanClose)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Hidden;
            }
        }
        #endregion // Exit
        #region Expand/Collapse

        #region Expand
        /// <summary>
        /// Sets IsExpanded on each direct child in both lists; deeper levels keep their current
        /// state.
        /// </summary>
        private void CommandBinding_ExpandAllCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                discriminatorElement.Discriminator1.ForEach(discriminator => discriminator.IsExpanded = true);
                discriminatorElement.Filter.ForEach(discriminator => discriminator.IsExpanded = true);                
            }
        }

        /// <summary>
        /// Shares the same rule as the other CanExecute handlers in this region: enabled only for a
        /// DiscriminatorElement parameter.
        /// </summary>
        private void CommandBinding_ExpandDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = !(discriminatorElement == null);
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Collapses only the given node, leaving its children's IsExpanded values as they are.
        /// </summary>
        private void CommandBinding_CollapseDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                Discriminator discriminator = e.Parameter as Discriminator;

                if (discriminator != null)
                    discriminator.IsExpanded = false;
            }
        }

        /// <summary>
        /// Enabled only for a DiscriminatorElement parameter, as in the other Expand/Collapse
        /// CanExecute handlers.
        /// </summary>
        private void CommandBinding_CollapseDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = !(discriminatorElement == null);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Enabled only for a DiscriminatorElement parameter, the same test used by the other
        /// Expand/Collapse handlers.
        /// </summary>
        private void CommandBinding_ExpandAllCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = !(discriminatorElement == null);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion // Expand
        #region Collapse
        /// <summary>
        /// Clears IsExpanded on each direct child in both lists, the mirror of
        /// CommandBinding_ExpandAllCommand.
        /// </summary>
        private void CommandBinding_CollapseAllCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;

                discriminatorElement.Discriminator1.ForEach(discriminator => discriminator.IsExpanded = false);
                discriminatorElement.Filter.ForEach(discriminator => discriminator.IsExpanded = false);
            }
        }

        /// <summary>
        /// Same enabling rule as for ExpandAll: the parameter must be a DiscriminatorElement.
        /// </summary>
        private void CommandBinding_CollapseAllCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = !(discriminatorElement == null);
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Expands only the given node, without touching its children.
        /// </summary>
        private void CommandBinding_ExpandDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                Discriminator discriminator = e.Parameter as Discriminator;

                if (discriminator != null)
                    discriminator.IsExpanded = true;
            }
        }
        #endregion // Collapse

        #endregion // Expand/Collapse

        #region Remove selected discriminator
        /// <summary>
        /// Removes the node but keeps its children under the parent; only the child list that
        /// matches the node's own kind is moved, so a filter passes on its Filter entries and a
        /// discriminator passes on its Discriminator1 entries.
        /// </summary>
        private void CommandBinding_RemoveSelectedDiscriminatorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                Discriminator discriminator = e.Parameter as Discriminator;
                if (discriminator != null)
                {
                    DiscriminatorElement parent = discriminator.Parent as DiscriminatorElement;

                    if (parent != null)
                    {
                        if (discriminator.isFilter)
                        {
                            // Children are appended after the parent's existing entries, so for a
                            // parent P with filters X and F, where F holds A and B, P.Filter ends
                            // as X, A, B.
                            foreach(Discriminator child in ((DiscriminatorElement)discriminator).Filter)
                            {
                                parent.Filter.Add(child);
                            }

                            // F is removed only after its children have been moved, and the return
                            // keeps the discriminator branch below from running.
                            parent.Filter.Remove(discriminator);
                            return;
                        }

                        foreach (Discriminator child in ((DiscriminatorElement)discriminator).Discriminator1)
                        {
                            parent.Discriminator1.Add(child);
                        }

                        parent.Discriminator1.Remove(discriminator);

                    }
                }
            }
        }

        /// <summary>
        /// Enabled only for a DiscriminatorElement parameter.
        /// </summary>
        private void CommandBinding_RemoveSelectedDiscriminatorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                e.CanExecute = !(discriminatorElement == null);
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every activation. It acts only when ItemsSource is an object array with exactly
        /// one root; any other source type or root count leaves the pick unchanged.
        /// </summary>
        private void Window_Activated(object sender, System.EventArgs e)
        {
            object[] items = this.treeViewDiscriminatingELement.ItemsSource as object[];

            if (items != null && items.Length == 1)
            {
                // Pick the first discriminator so that it is in focus
                DiscriminatorElement discriminatorElement = items[0] as DiscriminatorElement;

                if (discriminatorElement == null) return;

                // Discriminators take priority: the first filter is picked only when the root has
                // no discriminators, and a root with neither picks nothing.
                if (discriminatorElement.Discriminator1.Count() > 0)
                {
                    discriminatorElement.Discriminator1[0].IsPicked = true;
                }
                else if (discriminatorElement.Filter.Count() > 0)
                {
                    discriminatorElement.Filter[0].IsPicked = true;
                }
            }            
        }

        #region Focus control for the DiscriminatorView window

        private void treeViewDiscriminatingELement_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Exact type comparison enables the details for a plain Discriminator only; a null
            // selection, an element, or a subclass instance disables the group box.
            this.discriminatingDetailsGroupBox.IsEnabled = e.NewValue != null && e.NewValue.GetType().Equals(typeof(Discriminator));
        }
              
        /// <summary>
        /// Updates focus on control "under" mouse cursor which
        /// enables right button clicks and context menus
        /// </summary>       
        private void treeViewDiscriminatingElement_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            TreeViewItem treeViewItem = sender as TreeViewItem;
            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                // Marking the click handled keeps enclosing tree items from reacting to the same
                // click and taking focus away from the item under the cursor.
                e.Handled = true;
            }
        }

        #endregion // Focus
        
        #endregion // Private Methods

    }
}
