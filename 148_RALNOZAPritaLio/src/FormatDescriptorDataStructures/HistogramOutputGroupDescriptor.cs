/*
 * Describes a histogram chart group whose only added content is a collection of result data sets,
 * serialized as Result elements. The constructor wires the collection into the inherited
 * parent/child linking and re-raises its changes as a Result property notice. CreateNewResult
 * appends a selected placeholder result, and the indexer validates the name.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  /// <summary>
  /// This class parses and model the XML 
  /// </summary>
  [System.SerializableAttribute()]
  public class HistogramOutputGroupDescriptor : ChartOutputGroupDescriptor
  {
    [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public System.Collections.ObjectModel.ObservableCollection<ResultDataSet> Result
    {
      get
      {
        return result;
      }
      set
      {
        if (this.result == value)
        {
          return;
        }
        this.result = value;
        this.OnPropertyChanged("Result");
      }
    }
    
    private ObservableCollection<ResultDataSet> result;

    public HistogramOutputGroupDescriptor()
    {
        result = new ObservableCollection<ResultDataSet>();
        Result.CollectionChanged +=
            EstablishParentChildRelationOnCollectionChanged;

        Result.CollectionChanged += Result_CollectionChanged;     
    }

    void Result_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged("Result");
    }

    public override string this[string columnName]
    {
      get
      {
        string result = null;

        // Only the HistogramName column is validated; any other column returns null, meaning no
        // error.
        if (columnName == "HistogramName")
        {
          if (string.IsNullOrEmpty(Name))
          {
            result = "Histogram chart name cannot be null or empty";
          }
        }

        return result;
      }
    }

    public void CreateNewResult()
    {
      ResultDataSet result = new ResultDataSet();

      // The result is added before its fields are set, so collection-changed handlers see default
      // values.
      Result.Add( result ); 
       result.resID = "ParameterName";
       result.testID = "TestName"; 
       result.IsSelected = true;
    }
 
  }
}
