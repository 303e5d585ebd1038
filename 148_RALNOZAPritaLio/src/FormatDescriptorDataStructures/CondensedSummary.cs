/*
 * Describes a condensed summary entry as an XML-serializable, change-notifying node that holds
 * indexed parameters, result data sets and graph display properties. The constructor creates both
 * collections and hooks each one twice: once to link added items into the parent/child relation
 * from the base class, and once to raise a property-change notice for the whole collection.
 * Selection, check and expansion changes are passed up to the parent instead of being handled
 * here, and the indexer supplies a validation message for the name.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  [System.SerializableAttribute()]
  public class CondensedSummary : GroupSetDescriptor
  {
    public override void Changed( string changedFieldName )
    {
        // These three UI-state names skip base handling entirely, and when there is no parent they
        // are dropped.
        if ( changedFieldName == "IsChecked" || changedFieldName == "IsExpanded" || changedFieldName == "IsSelected" )
        {
            if ( Parent != null )
            {
                Parent.Changed( changedFieldName );
            }
        }
        else
        {
            base.Changed( changedFieldName ); 
        }
    }

    public CondensedSummary()
    {
        indexedParam = new ObservableCollection<IndexedParameter>();
        // Both handlers attach to the instance created here, so a collection assigned later
        // through the setter carries neither handler.
        IndexedParam.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
        IndexedParam.CollectionChanged += IndexedParam_CollectionChanged;

        result = new ObservableCollection<ResultDataSet>();
        Result.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
        Result.CollectionChanged += Result_CollectionChanged;
    }

    void Result_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged("Result");
    }

    void IndexedParam_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged("IndexedParam");
    }

    private ObservableCollection<IndexedParameter> indexedParam;
    [XmlElement( "IndexedParam", Form = System.Xml.Schema.XmlSchemaForm.Unqualified )]
    public System.Collections.ObjectModel.ObservableCollection<IndexedParameter> IndexedParam
    {
      get
      {
        return indexedParam;
      }
      set
      {
        // The comparison is by reference, so assigning the same collection again raises no notice.
        if ( this.indexedParam == value )
        {
          return;
        }
        this.indexedParam = value;
        this.OnPropertyChanged( "IndexedParam" );
      }
    }

    private ObservableCollection<ResultDataSet> result;
    [XmlElement( "Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified )]
    public System.Collections.ObjectModel.ObservableCollection<ResultDataSet> Result
    {
      get
      {
        return result;
      }
      set
      {
        if ( this.result == value )
        {
          return;
        }
        this.result = value;
        this.OnPropertyChanged( "Result" );
      }
    }

    private OuputGraphDisplayProperties _OGDisplayProperties;
    /// <remarks/>
    [XmlElement( "OGDisplayProperties" )]
    public OuputGraphDisplayProperties OGDisplayProperties
    {
      get
      {
        return this._OGDisplayProperties;
      }
      set
      {
        if ( (this._OGDisplayProperties == value) )
        {
          return;
        }
        this._OGDisplayProperties = value;
        this.OnPropertyChanged( "OGDisplayProperties" );
      }
    }

    public override void EstablishParentChildRelationship()
    {
      base.EstablishParentChildRelationship();
    }


    public void CreateNewResult()
    {
      ResultDataSet result = new ResultDataSet();

      // The result is added before its identifiers and selection are set, so collection-changed
      // handlers run while those fields still hold their defaults.
      Result.Add( result ); 
       result.resID = "ParameterName";
       result.testID = "TestName"; 
       result.IsSelected = true;
    }

    #region IDataErrorInfo Members

    /// <summary>
    /// Returns null when valid. Only the CondensedSummaryName column is checked, and a null or
    /// empty Name yields an error text.
    /// </summary>
    public override string this[string columnName]
    {
      get
      {
            string result = null;

            if (columnName == "CondensedSummaryName")
            {
                if (string.IsNullOrEmpty(Name))
                {
                    result = "Condensed Summary Name cannot be emtpy";
                }
            }

            return result;
        }
    }

    #endregion
  }   
       
}
