/*
 * Pane actions valued 0 to 16 in declaration order, most as an -ing/-ed pair. The sink helper's
 * Action callback passes them alongside a by-ref cancel flag.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
  
    [Guid("AABC34DD-4700-44D7-844A-8E77479A2FF0")]
    public enum DockingPaneAction
    {
        PaneActionFloating,
        PaneActionFloated,
        PaneActionClosing,
        PaneActionClosed,
        PaneActionDocking,
        PaneActionDocked,
        PaneActionAttaching,
        PaneActionAttached,
        PaneActionPinning,
        PaneActionPinned,
        PaneActionCollapsing,
        PaneActionCollapsed,
        PaneActionExpanding,
        PaneActionExpanded,
        PaneActionActivated,
        PaneActionDeactivated,
        /// <summary>
        /// PaneActionDetaching is 16 and has no matching past-tense member.
        /// </summary>
        PaneActionDetaching     
    }
}
