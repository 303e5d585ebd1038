namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// Side of the page an API block attaches to (the AttachDirection attribute of a page definition).
    /// </summary>
    public enum QRCTCUSTOMAPIPOSITION
    {
        ATTACH_LEFT,
        ATTACH_RIGHT,
        ATTACH_TOP
    }

    /// <summary>
    /// Where a logged field is shown: only in the data grid, or also on a chart axis.
    /// </summary>
    public enum FTM_LOG_FIELD_CHART_CHOICE
    {
        DATAGRID_ONLY,
        STANDARD_LEFT_AXIS,
        STANDARD_RIGHT_AXIS,
        OPTIONAL_LEFT_AXIS,
        OPTIONAL_RIGHT_AXIS
    }
}
