/*
 * Builds the fixed list of icon and description pairs that a tree legend view binds to.
 * LegendItemsViewModel fills an ObservableCollection of LegendItem objects once, in its
 * constructor, so the order of the Add calls is the order of the list. Nothing here changes the
 * list afterwards, though the collection would notify a bound view if other code added or removed
 * entries.
 */
using System.Collections.ObjectModel;

namespace RALNOZA.QTMApplication.Application.TreeView
{
    /// <summary>
    /// LegendItem 
    /// </summary>
    public class LegendItem
    {
        /// <summary>
        /// This is a relative WPF pack URI: the part before ';component' names the assembly that
        /// holds the image resource, and the rest is the resource path inside it. It is resolved
        /// only at run time, so a renamed icon file or assembly is not caught when compiling.
        /// </summary>
        public string ImagePath { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Collection of Legend Items
    /// </summary>
    public class LegendItemsViewModel
    {
        /// <summary>
        /// The public setter lets the whole collection be replaced. A binding sees that replacement
        /// only if it reads the property again, because this class raises no property change
        /// notification.
        /// </summary>
        public ObservableCollection<LegendItem> LegendItems { get; set; }

        /// <summary>
        /// Adds the entries in a fixed order. The first block covers node kinds and run states, and
        /// the second block, after the blank line, covers node options and flags. To add a legend
        /// entry, append another Add whose pack path points to an image that exists in the resource
        /// assembly.
        /// </summary>
        public LegendItemsViewModel()
        {
            // The collection is created before any Add, so each constructed view model starts
            // empty and gets its own copy of the entries.
            LegendItems = new ObservableCollection<LegendItem>();

            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/Root.png", Description = "Root folder icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/folder-closed.png", Description = "Collapsed folder icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/folder-open.png", Description = "Expanded folder icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeTest.png", Description = "Test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeTestCase.png", Description = "Test case icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/passed.png", Description = "Passed test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/failed.png", Description = "Failed test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/abort.png", Description = "Aborted test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/pass-fail.png", Description = "Passed/failed test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/queue.png", Description = "Queued test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/running.png", Description = "Running test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/skip.png", Description = "Skipped test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/bookkeepfail.png", Description = "BookKeeping test failed icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/Loop.png", Description = "Looped test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/breakPoint.png", Description = "Breakpoint icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/DisableBreakPoint.png", Description = "Disabled breakpoint icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/BookKeeping.png", Description = "Book keeping test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/IgnoreSessions.png", Description = "Ignore session icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/locked.png", Description = "Linked test icon" });

            // This second group holds icons for per-node settings such as conditions, logging and
            // must-run flags. It is kept after the status icons, so its entries follow them in the
            // list.
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeBranchOnError.png", Description = "Branch on error icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeBreakCondition.png", Description = "Break condition icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/Comments.png", Description = "Comments icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeFolderMustRun.png", Description = "Folder must run icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeLoggingDisabled.png", Description = "Logging disabled icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeLoggingEnabled.png", Description = "Logging enabled icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreePostCondition.png", Description = "Post-condition icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeMetadata.png", Description = "Metadata icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreePreCondition.png", Description = "Pre-condition icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeRegistration.png", Description = "Registered tree icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/Pause.png", Description = "Pause on first failure icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/Stop.png", Description = "Stop on first failure icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/SetupFolder.png", Description = "Setup folder icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/CleanupFolder.png", Description = "Cleanup folder icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeStopOnError.png", Description = "Stop on error icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeToolTest.png", Description = "Tool test icon" });
            LegendItems.Add(new LegendItem() { ImagePath = "/QSPR;component/Icons/TestTreeMustRun.png", Description = "Tree must run icon" });

        }
    }
}
