/*
 * Holds one bin of a line chart: an observable list of ResultDataSet series, a sort flag, and a
 * bin name that is kept out of XML. A change to the list runs the inherited parent-child hook and
 * then raises a notice for Result.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using RALNOZA.ELNEVIK.DM.SharedLibrary;

using Extns = RALNOZA.ELNEVIK.DM.SharedLibrary.Extensions;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [System.Serializable]
    public class LineOutputCommonBinResults : DiscriminatorElement
    {
        public LineOutputCommonBinResults()
        {
            this.Result.CollectionChanged += this.EstablishParentChildRelationOnCollectionChanged;
            this.Result.CollectionChanged += this.Result_CollectionChanged;
        }

        private void Result_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("Result");
        }

        private ObservableCollection<ResultDataSet> resultSets = new ObservableCollection<ResultDataSet>();

        [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<ResultDataSet> Result
        {
            get { return resultSets; }
            set
            {
                if (ReferenceEquals(this.resultSets, value))
                {
                    return;
                }

                this.resultSets = value;
                this.OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Not written to XML. LineOutputGroupDescriptor assigns it when the bin is added to its
        /// CommonBinResults.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string BinName { get; set; }

        /// <summary>
        /// The series is added first and then filled with the placeholder values, so change
        /// handlers see it before those values are set.
        /// </summary>
        public void AddNewResultSet()
        {
            ResultDataSet res = new ResultDataSet();
            this.Result.Add(res);
            res.testID = "Test1";
            res.resID = "Parameter";
            res.ChartSeriesType = "Default";
            res.IsSelected = true;
        }

        private bool _sort;
        /// <summary>
        /// DefaultValue(false) lets XmlSerializer omit the attribute, so it is written only when it
        /// is true.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool sort
        {
            get
            {
                return _sort;
            }
            set
            {
                if (_sort == value)
                {
                    return;
                }

                _sort = value;
                this.OnPropertyChanged("sort");
            }
        }

        /// <summary>
        /// This is a lazy projection with no duplicate removal. It reflects Result as it stands
        /// each time it is enumerated.
        /// </summary>
        public IEnumerable<string> GetTestNames()
        {
            return this.Result.Select((res) => res.testID);
        }
    }
}
