namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  public class ChartTitle
  {
    /// <summary>
    /// Parts stays null for a null or blank title, so callers must check it before indexing.
    /// </summary>
    public ChartTitle( string chartTitle )
    {
      FullName = chartTitle;

      if ( !string.IsNullOrWhiteSpace(chartTitle)) 
      {
        //Split the title into its constituent parts
        Parts = chartTitle.Split(':');

        //trim the white spaces from the parts
        for ( int i = 0; i < Parts.Length; i++ )
        {
          Parts[i] = Parts[i].Trim();  
        }
      }
    }

    public string FullName;
    public string[] Parts;
  }
}
