using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// A condensed summary laid out wide, with its statistics results ('StatsResult' in XML)
    /// </summary>
    [Serializable]
    public class WideCondensedSummary : CondensedSummary
    {
        private ObservableCollection<ResultDataSet> statsResult = new ObservableCollection<ResultDataSet>();

        public WideCondensedSummary()
        {
            StatsResult.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
        }

        [XmlElement("StatsResult", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<ResultDataSet> StatsResult
        {
            get { return statsResult; }
            set
            {
                if (statsResult == value)
                    return;
                statsResult = value;
                OnPropertyChanged("StatsResult");
            }
        }

        public void CreateNewStatsResult()
        {
            ResultDataSet result = new ResultDataSet();
            StatsResult.Add(result);
            result.resID = "ParameterName";
            result.testID = "TestName";
            result.IsSelected = true;
        }
    }
}
