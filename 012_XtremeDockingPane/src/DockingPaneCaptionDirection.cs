/*
 * Four caption direction choices, valued 0 to 3 in declaration order.
 */
namespace XtremeDockingPane
{
    using System;
    using System.Runtime.InteropServices;
  
    [Guid("1DFBADDD-4700-44D7-844A-8E77479A2FF0")]
    public enum DockingPaneCaptionDirection
    {
        PaneCaptionHorizontal,
        PaneCaptionVertical,
        PaneCaptionAutoByPosition,
        PaneCaptionAutoBySize     
    }
}
