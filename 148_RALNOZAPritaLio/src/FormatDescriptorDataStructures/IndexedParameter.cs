/*
 * Models an indexed parameter as the XML attributes index, id, isString and base, raising a
 * property-change notice whenever a value actually changes. The boolean isString is kept out of
 * serialization and exposed to XML through the string proxy isStringVal, which writes lowercase
 * true or false and reads any text by parsing it.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
  [System.SerializableAttribute()]
  public class IndexedParameter : BindableObject
  {
    private string _index;

    /// <remarks/>
    [XmlAttribute()]
    public string index
    {
      get
      {
        return this._index;
      }
      set
      {
        if ( (this._index == value) )
        {
          return;
        }
        this._index = value;
        this.OnPropertyChanged( "index" );
      }
    }

    private string _id;

    /// <remarks/>
    [XmlAttribute()]
    public string id
    {
      get
      {
        return this._id;
      }
      set
      {
        if ( (this._id == value) )
        {
          return;
        }
        this._id = value;
        this.OnPropertyChanged( "id" );
      }
    }

    private bool _isString;

    /// <remarks/>
    [XmlIgnore]
    public bool isString
    {
      get
      {
        return this._isString;
      }
      set
      {
        if ( (this._isString == value) )
        {
          return;
        }
        this._isString = value;
        this.OnPropertyChanged( "isString" );
      }
    }

    [XmlAttribute( AttributeName = "isString" )]
    [DefaultValue( "false" )]
    public string isStringVal
    {
      get
      {
        // bool.ToString gives True or False, which is lowered to match XML boolean text.
        return isString.ToString().ToLower();
      }
      set
      {
        bool _stateValue = false;
        // TryParse leaves false on failure, so null, empty or text like yes sets isString to
        // false. Parsing ignores case, so TRUE sets true.
        bool.TryParse( value, out _stateValue );
        isString = _stateValue;
      }
    }

    private string _base1;

    /// <remarks/>
    [XmlAttribute( AttributeName = "base" )]
    public string base1
    {
      get
      {
        return this._base1;
      }
      set
      {
        if ( (this._base1 == value) )
        {
          return;
        }
        this._base1 = value;
        this.OnPropertyChanged( "base1" );
      }
    }

    public override void EstablishParentChildRelationship()
    {
      base.EstablishParentChildRelationship();
    }
  }
}
