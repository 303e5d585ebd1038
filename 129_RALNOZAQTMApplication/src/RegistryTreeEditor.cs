/*
 * Handles renaming of registry test containers shown in a WPF TreeView. BeginContainerNameEdit
 * puts a container into edit mode and remembers its current name. EndContainerNameEdit leaves edit
 * mode, restores the name on cancel, and on commit raises AfterContainerNameEdit with the new and
 * old names. The two calls must be paired on the same editor, because the remembered name lives in
 * one shared field.
 */
using System;

using RALNOZA.QsprTestObjects.Registry;

using System.Windows.Controls;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Carries the edited container and its names before and after the edit. The setters are
    /// protected, so subscribers cannot change them.
    /// </summary>
    public class RegistryContainerNodeNameChangeEventArgs : System.EventArgs
    {
        public QTMTestContainer Container
        { get; protected set; }

        public string NewName
        { get; protected set; }

        public string OldName
        { get; protected set; }

        public RegistryContainerNodeNameChangeEventArgs(QTMTestContainer container, string newName, string oldName)
        {
            Container = container;
            NewName = newName;
            OldName = oldName;
        }
    }

    public class RegistryTreeEditor
    {

        #region Public Properties
        public TreeView RegistryTreeView
        { get; protected set; }
        #endregion

        #region Private Fields
        /// <summary>
        /// Set by BeginContainerNameEdit and cleared by each EndContainerNameEdit, so only one edit
        /// can be tracked at a time.
        /// </summary>
        protected string oldName = string.Empty;
        #endregion

        public RegistryTreeEditor(TreeView registryTreeView)
        {
            RegistryTreeView = registryTreeView;
        }

        #region AfterContainerNameEdit Event
        private QTMTestContainerEditEventHandler afterContainerNameEditHandler;

        public event QTMTestContainerEditEventHandler AfterContainerNameEdit
        {
            // Subscribes without a lock. It builds a new combined delegate and swaps it in with
            // CompareExchange only if the field still holds the delegate it started from. If
            // another thread changed the field in between, the loop retries with the newer value,
            // so no subscription is lost.
            add
            {
                QTMTestContainerEditEventHandler caughtHandler;
                QTMTestContainerEditEventHandler assumedHandler;

                caughtHandler = afterContainerNameEditHandler;

                do
                {
                    assumedHandler = caughtHandler;

                    QTMTestContainerEditEventHandler newHandler =
                        (QTMTestContainerEditEventHandler)Delegate.Combine(assumedHandler, value);

                    caughtHandler = System.Threading.Interlocked.CompareExchange<QTMTestContainerEditEventHandler>(ref afterContainerNameEditHandler, newHandler, assumedHandler);
                }
                while (caughtHandler != assumedHandler);
            }
            // Uses the same retry loop with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            remove
            {
                QTMTestContainerEditEventHandler caughtHandler;
                QTMTestContainerEditEventHandler assumedHandler;

                caughtHandler = afterContainerNameEditHandler;

                do
                {
                    assumedHandler = caughtHandler;

                    QTMTestContainerEditEventHandler newHandler =
                        (QTMTestContainerEditEventHandler)Delegate.Remove(assumedHandler, value);

                    caughtHandler = System.Threading.Interlocked.CompareExchange<QTMTestContainerEditEventHandler>(ref afterContainerNameEditHandler, newHandler, assumedHandler);
                }
                while (caughtHandler != assumedHandler);
            }
        }
        #endregion

        /// <summary>
        /// This method begins the container node name edit process that allows the user to enter a new name.
        /// </summary>
        ///
        /// <param name="qtmTestContainer">The node that has entered edit mode</param>
        public void BeginContainerNameEdit(QTMTestContainer qtmTestContainer)
        {
            qtmTestContainer.UserInterfaceProperties.IsInEditMode = true;
            // EditName is seeded with the current name, and EndContainerNameEdit reports it as the
            // new name.
            qtmTestContainer.UserInterfaceProperties.EditName = qtmTestContainer.Name;
            oldName = qtmTestContainer.Name;
        }

        public void EndContainerNameEdit(QTMTestContainer qtmTestContainer, bool commit)
        {
            if (!commit)
            {
                //Restore the old name.
                qtmTestContainer.Name = oldName;
            }

            //reset this value
            qtmTestContainer.UserInterfaceProperties.IsInEditMode = false;

            // Raised only on commit and only when there is a subscriber, so a cancel sends no
            // notification. The container's Name is not set from EditName here.
            if (afterContainerNameEditHandler != null)
            {
                if(commit)
                {
                    afterContainerNameEditHandler(this, new RegistryContainerNodeNameChangeEventArgs(qtmTestContainer, qtmTestContainer.UserInterfaceProperties.EditName, oldName));
                }
            }

            //reset the old name
            oldName = string.Empty;
        }
    }
}
