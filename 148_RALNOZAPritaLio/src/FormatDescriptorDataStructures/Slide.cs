namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  public class Slide
  {
    /// <summary>
    /// The array is fixed at this size; empty slots stay null.
    /// </summary>
    public Slide( short size )
    {
        Charts = new Chart[size];
    }

    /// <summary>
    /// Number of charts in the slide
    /// </summary>
    /// <returns>Number of charts in the slide</returns>
    public short ChartsCount
    {
      // Index just past the last non-null chart, never less than 1: with Charts [c, null, null]
      // this is 1, and with Charts [c, null, d] it is 3. With a zero-size array it returns 0.
      get
      {
        //Charts can be grouped into slides only if the slide has more one chart
        short indexOfLastChart = (short) Charts.Length;

        for ( ; indexOfLastChart > 1; indexOfLastChart--)
        {
          if ( Charts[indexOfLastChart - 1] != null )
          {
            break;
          }
        }

        return indexOfLastChart;
      }
    }

    public Chart[] Charts;
    public string  Title;
  }
}
