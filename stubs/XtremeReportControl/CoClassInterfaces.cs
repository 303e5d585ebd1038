// Stand-in for the rest of the Codejock Xtreme ReportControl type-library import (Interop.XtremeReportControl):
// the coclass and event interfaces that 016_XtremeReportControl's classes and members name. Compiled into
// 016_XtremeReportControl, since most of them extend an interface declared there.
namespace XtremeReportControl
{
    public interface ColorManager : IColorManager { }
    public interface FieldChooser : _DFieldChooser { }
    public interface ImageManagerIcons : IImageManagerIcons { }
    public interface PropExchange : _DPropExchange { }
    public interface ReportColumn : IReportColumn { }
    public interface ReportColumnOrder : IReportColumnOrder { }
    public interface ReportColumns : IReportColumns { }
    public interface ReportControl : _DReportControl { }
    public interface ReportGroupRow : IReportGroupRow { }
    public interface ReportPaintManager : IReportPaintManager { }
    public interface ReportRecord : IReportRecord { }
    public interface ReportRecordItem : IReportRecordItem { }
    public interface ReportRecordItemConstraints : IReportRecordItemConstraints { }
    public interface ReportRecordItemEditOptions : IReportRecordItemEditOptions { }
    public interface ReportRecords : IReportRecords { }
    public interface ReportRow : IReportRow { }
    public interface ReportRows : IReportRows { }
    public interface ReportSelectedRows : IReportSelectedRows { }
    public interface ToolTipContext : IToolTipContext { }
    public interface ReportHitTestInfo { }
    public interface ReportInplaceButton { }
    public interface ReportRecordItemMetrics { }
    public interface _DFieldChooserEvents { }
    public interface _DFieldChooserEvents_Event { }
    public interface _DReportControlEvents_Event { }
}
