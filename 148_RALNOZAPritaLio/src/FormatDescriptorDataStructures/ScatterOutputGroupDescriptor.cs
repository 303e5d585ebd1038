/*
 * Describes a scatter chart group: a collection of scatter series plus names for the x axis, y
 * axis and secondary y axis, all serialized for XML. The constructor hooks the series collection
 * into the inherited parent/child linking and re-raises collection changes as a Series notice.
 * CreateNewSeries appends a selected placeholder series, and the indexer returns validation
 * messages for the chart name and the two main axis names.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  /// <summary>
  /// This class is used to descrive the 'Scattered_ChartGrp' entity in XML
  /// </summary>
  [System.SerializableAttribute()]
  public class ScatterOutputGroupDescriptor : ChartOutputGroupDescriptor
  {
    public ScatterOutputGroupDescriptor()
    {
        series = new ObservableCollection<ScatteredChartSeries>();
        // Handlers are bound to this collection instance only; a collection assigned later through
        // the Series setter is not hooked.
        Series.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
        Series.CollectionChanged += Series_CollectionChanged;
    }

    void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged("Series");
    }

    /// <summary>
    /// Series belongs to the group
    /// </summary>
    private ObservableCollection<ScatteredChartSeries> series;
    [XmlElement( "Series", Form = System.Xml.Schema.XmlSchemaForm.Unqualified )]
    public System.Collections.ObjectModel.ObservableCollection<ScatteredChartSeries> Series
    {
      get
      {
        return series;
      }
      set
      {
        if ( this.series == value )
        {
          return;
        }
        this.series = value;
        this.OnPropertyChanged( "Series" );
      }
    }

    /// <summary>
    /// Name of the x-axis
    /// </summary>
    private string _xName;
    [XmlAttribute()]
    public string xName
    {
      get
      {
        return this._xName;
      }
      set
      {
        if ( (this._xName == value) )
        {
          return;
        }
        this._xName = value;
        this.OnPropertyChanged( "xName" );
      }
    }

    /// <summary>
    /// Name of the y-axis
    /// </summary>
    private string _yName;
    [XmlAttribute()]
    public string yName
    {
      get
      {
        return this._yName;
      }
      set
      {
        if ( (this._yName == value) )
        {
          return;
        }
        this._yName = value;
        this.OnPropertyChanged( "yName" );
      }
    }

    /// <summary>
    /// Name of the secondary y-axis
    /// </summary>
    private string _secYName;
    [XmlAttribute()]
    public string secYName
    {
      get
      {
        return this._secYName;
      }
      set
      {
        if ( (this._secYName == value) )
        {
          return;
        }
        this._secYName = value;
        this.OnPropertyChanged( "secYName" );
      }
    }


    public void CreateNewSeries()
    {
      ScatteredChartSeries series = new ScatteredChartSeries();

      // The series is added first so that IndexOf can give its position for the label.
      Series.Add( series );

       // IndexOf gives the zero-based position, so the first series added to an empty group is
       // labelled Series 0 and the next Series 1.
       series.testID = "Series " + Series.IndexOf( series );
       series.DepVar = new Series_Var() { IdVariable = "Parameter" };
       series.IndVar = new Series_Var() { IdVariable = "Loop condition" };
       series.IsSelected = true;
    }

#region IDataErrorInfo Members

    /// <summary>
    /// Each check is independent, and a null result means the requested column is valid. secYName
    /// is not validated, and any other column returns null.
    /// </summary>
    public string this[string columnName]
    {
      get
      {
        string result = null;

        if ( columnName == "ScatteredChartName" )
        {
          if ( string.IsNullOrEmpty( Name ) )
          {
            result = "Scattered chart name cannot be null or empty";
          }
        }

        if ( columnName == "xName" )
        {
          if ( string.IsNullOrEmpty( xName ) )
          {
            result = "X Axis name cannot be null or empty";
          }
        }

        if ( columnName == "yName" )
        {
          if ( string.IsNullOrEmpty( yName ) )
          {
            result = "Y Axis name cannot be null or empty";
          }
        }

        return result;
      }
    }

    #endregion
  }   
}
