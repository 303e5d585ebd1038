/*
 * Pairs a worksheet and chart identifier, set once at construction, with a title that starts null.
 */
namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  public class Chart
  {
    public Chart( ushort sheetCount, ushort chartCount )
    {
      WorksheetId  = sheetCount;
      ChartId      = chartCount; 
    }

    public ushort      WorksheetId;
    public ushort      ChartId;
    public ChartTitle  Title;
  }
}
