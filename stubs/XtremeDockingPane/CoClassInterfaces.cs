// Stand-in for the rest of the Codejock Xtreme DockingPane type-library import (Interop.XtremeDockingPane):
// the coclass interfaces that 012_XtremeDockingPane's classes and members name. Compiled into
// 012_XtremeDockingPane, since each one extends an interface declared there.
namespace XtremeDockingPane
{
    public interface ColorManager : IColorManager { }
    public interface DockingPane : _DDockingPane { }
    public interface DockingPaneLayout : IDockingPaneLayout { }
    public interface DockingPaneTrackSize : IDockingPaneTrackSize { }
    public interface ImageManagerIcons : IImageManagerIcons { }
    public interface Pane : IPane { }
    public interface PropExchange : _DPropExchange { }
    public interface TabControlItem : ITabControlItem { }
    public interface TabManagerMargin : ITabManagerMargin { }
    public interface TabPaintManager : ITabPaintManager { }
    public interface ToolTipContext : IToolTipContext { }
    public interface _DDockingPaneEvents_Event { }
}
