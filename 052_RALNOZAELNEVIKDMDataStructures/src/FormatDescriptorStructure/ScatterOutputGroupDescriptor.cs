using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using Extns = RALNOZA.ELNEVIK.DM.SharedLibrary.Extensions;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Describes a scattered chart ('OutputGroupDescriptor_Sc' in XML): its series and axis names
    /// </summary>
    [Serializable]
    public class ScatterOutputGroupDescriptor : ChartOutputGroupDescriptor
    {
        private ObservableCollection<ScatteredChartSeries> series = new ObservableCollection<ScatteredChartSeries>();

        public ScatterOutputGroupDescriptor()
        {
            Series.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            Series.CollectionChanged += Series_CollectionChanged;
        }

        void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("Series");
        }

        [XmlElement("Series", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<ScatteredChartSeries> Series
        {
            get { return series; }
            set
            {
                if (series == value)
                    return;
                series = value;
                OnPropertyChanged("Series");
            }
        }

        [XmlAttribute]
        public string xName { get; set; }

        [XmlAttribute]
        public string yName { get; set; }

        [XmlAttribute]
        public string secYName { get; set; }

        public void CreateNewSeries()
        {
            ScatteredChartSeries newSeries = new ScatteredChartSeries();
            Series.Add(newSeries);
            newSeries.testID = "Series " + Series.IndexOf(newSeries);
            newSeries.DepVar = new Series_Var() { IdVariable = "Parameter" };
            newSeries.IndVar = new Series_Var() { IdVariable = "Loop condition" };
            newSeries.IsSelected = true;
        }

        public override List<string> GetTestNames()
        {
            return Series.Select(ser => ser.testID).Distinct().ToList();
        }

        /// <summary>
        /// Every series not meant for all tests is replaced by one copy a group, its testID
        /// suffixed with "_group"
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            List<ScatteredChartSeries> groupedSeries = new List<ScatteredChartSeries>();
            foreach (var ser in Series.Where(s => !Constants.AllTestsString.Contains(s.testID)))
            {
                foreach (var grpName in groupNames)
                {
                    var newSeries = new ScatteredChartSeries(ser);
                    newSeries.GroupName = grpName;
                    newSeries.testID = newSeries.testID + "_" + grpName;
                    groupedSeries.Add(newSeries);
                }
            }
            Extns.RemoveAll(Series, s => !Constants.AllTestsString.Contains(s.testID));
            groupedSeries.ForEach(s => Series.Add(s));
        }

        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            HashSet<string> uniqueSeries = new HashSet<string>();
            List<ScatteredChartSeries> keptSeries = new List<ScatteredChartSeries>();
            foreach (var ser in Series.Where(s => !Constants.AllTestsString.Contains(s.testID)))
            {
                // A series without any group suffix is kept as it is.
                if (!groupNames.Any(grpName => ser.testID.EndsWith("_" + grpName)))
                    keptSeries.Add(ser);
                foreach (var grpName in groupNames)
                {
                    if (ser.testID.EndsWith("_" + grpName))
                    {
                        string testID = ser.testID.Replace("_" + grpName, "");
                        if (uniqueSeries.Add(testID + ser.DepVar.IdVariable))
                        {
                            ser.testID = testID;
                            keptSeries.Add(ser);
                        }
                    }
                }
            }
            Extns.RemoveAll(Series, s => !Constants.AllTestsString.Contains(s.testID));
            keptSeries.ForEach(s => Series.Add(s));
        }

        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            if (discriminator != null)
                Series.ForEach(ser => ser.PrefixDiscriminator(discriminator));
        }

        /// <summary>
        /// A scattered chart holds series, not result sets
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            return Enumerable.Empty<ResultDataSet>();
        }
    }
}
