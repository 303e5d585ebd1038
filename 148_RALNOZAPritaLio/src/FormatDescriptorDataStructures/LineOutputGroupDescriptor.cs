/*
 * Line-chart descriptor that adds a list of common bins and two suppression flags on top of the
 * chart group base. The constructor hooks the bin list so that each added bin is linked to this
 * descriptor, named after its position and reported as a change of CommonBinResults. CreateNewBin
 * adds a bin that has already been prepared, and the indexer checks the chart name for validation.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [SerializableAttribute]

    public class LineOutputGroupDescriptor : ChartOutputGroupDescriptor
    {
        
        private ObservableCollection<LineOutputCommonBinResults> commonBinResults;
        private bool _suppressStats;
        private bool _suppressUnitDetail;

        public LineOutputGroupDescriptor()
        {
            commonBinResults = new ObservableCollection<LineOutputCommonBinResults>();

            ((INotifyCollectionChanged)CommonBinResults).CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            ((INotifyCollectionChanged)CommonBinResults).CollectionChanged += CommonBinResults_CollectionChanged;
        }

        /// <summary>
        /// Runs after the parent-child handler, because it was subscribed second. Only Add renames:
        /// each new bin gets "Bin" plus its current index, so the first bin is "Bin0" and appending
        /// to a list of two bins gives "Bin2". Removals and moves leave existing names as they are.
        /// </summary>
        void CommonBinResults_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {

                foreach (LineOutputCommonBinResults l in e.NewItems)
                {
                    l.BinName = "Bin" + CommonBinResults.IndexOf(l);

                }
            }
            OnPropertyChanged("CommonBinResults");
        }

        [XmlElement("CommonBinResults", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<LineOutputCommonBinResults> CommonBinResults
        {
            get { return this.commonBinResults; }
            set
            {
                if (this.commonBinResults == value)
                {
                    return;
                }
                this.commonBinResults = value;
                this.OnPropertyChanged("CommonBinResults");
            }
        }

        /// <summary>
        /// Both suppression flags are omitted from XML while false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool suppressStats
        {
            get { return this._suppressStats; }
            set
            {
                if (this._suppressStats == value)
                {
                    return;
                }
                this._suppressStats = value;
                this.OnPropertyChanged("suppressStats");
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool suppressUnitDetail
        {
            get { return this._suppressUnitDetail; }
            set
            {
                if (this._suppressUnitDetail == value)
                {
                    return;
                }
                this._suppressUnitDetail = value;
                this.OnPropertyChanged("suppressUnitDetail");
            }
        }


        public void CreateNewBin()
        {

            // AddNewResultSet runs before the bin enters the collection, so the collection's
            // handlers already see it after that call.
            LineOutputCommonBinResults l = new LineOutputCommonBinResults();
            l.AddNewResultSet();
            CommonBinResults.Add(l);

        }

        /// <summary>
        /// Only the column "LineDescriptorName" is validated, and a null or empty Name yields the
        /// message. Any other column, or a filled Name, returns null rather than the base's empty
        /// string.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string error = null;
                if (columnName == "LineDescriptorName")
                {
                    if (String.IsNullOrEmpty(Name))
                    {

                        error = "Please enter a valid chart name";

                    }
                }
                return error;
            }
        }


    }
}
