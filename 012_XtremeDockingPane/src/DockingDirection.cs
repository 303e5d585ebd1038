/*
 * Four docking directions valued 0 to 3, plus two aliases.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
  
    [Guid("A280FA2F-4700-44D7-844A-8E77479A2FF0")]
    public enum DockingDirection
    {
        DockLeftOf,
        DockRightOf,
        DockTopOf,
        DockBottomOf,
        /// <summary>
        /// The aliases share values: xtpPaneDockLeft is 0 and xtpPaneDockRight is 1.
        /// </summary>
        xtpPaneDockLeft = DockLeftOf,
        xtpPaneDockRight = DockRightOf
    }
}
