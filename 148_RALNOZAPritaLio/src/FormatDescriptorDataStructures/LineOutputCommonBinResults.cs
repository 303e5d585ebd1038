using RALNOZA.PritaLio.PritaLioInterface;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  /// <summary>
  /// This class is used to descrive the 'LineOutputCommonBinResults' entity in XML
  /// It models four fields
  ///   1. Name - This will be used as the chart title and sheetname
  ///   2. binName - Name of the discriminator element on which binning of the summary
  ///                data to be carried out
  ///   3. ResultDatasets - Each resultdataset is obtain as a line chart
  ///   4. sort - Indicates if the data has to be sorted before rendering the plot
  //              By default, sort = false;
  /// </summary>
  [System.SerializableAttribute()]
  public class LineOutputCommonBinResults : DiscriminatorElement
  {
     /// <summary>
     /// Backing store for Result; the constructor creates it and attaches the change handlers.
     /// </summary>
     private ObservableCollection<ResultDataSet> resultSets;
     [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
     public System.Collections.ObjectModel.ObservableCollection<ResultDataSet> Result
     {
       get
       {
         return resultSets;
       }
       // A collection assigned here, for example by deserialization, does not get the handlers
       // attached in the constructor.
       set
       {
         if (this.resultSets == value)
         {
             return;
         }
         this.resultSets = value;
         this.OnPropertyChanged("Result");
       }
     }

    /// <summary>
    /// Each collection change sets the parent link on new items and then raises a Result change
    /// notification.
    /// </summary>
    public LineOutputCommonBinResults()
    {
        resultSets = new ObservableCollection<ResultDataSet>();
        Result.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
        Result.CollectionChanged +=  Result_CollectionChanged;    
    }

     void Result_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
     {
         OnPropertyChanged("Result");
     }

     /// <summary>
     /// Not serialized, so BinName is lost on save and load.
     /// </summary>
     [XmlIgnore]
     public string BinName { get; set; }

     /// <summary>
     /// Adds a placeholder result that is selected; its fields are set after the add, so handlers
     /// see the defaults.
     /// </summary>
     public void AddNewResultSet()
     {
         ResultDataSet result = new ResultDataSet();
        Result.Add(result );
          result.testID = "Test1"; 
          result.resID = "Parameter"; 
          result.IsSelected = true;
     }

    private bool _sort;
    /// <remarks/>
    [XmlAttribute()]
    [DefaultValueAttribute(false)]
    public bool sort
    {
        get
        {
            return this._sort;
        }
        set
        {
            if ((this._sort == value))
            {
                return;
            }
            this._sort = value;
            this.OnPropertyChanged("sort");
        }
    }
  }
}
