/*
 * Describes a line chart whose series are split into bins, each a LineOutputCommonBinResults that
 * holds its own ResultDataSet list. Adding bins names each one by its position and raises a
 * CommonBinResults notice. The two suppress flags are written as XML attributes only when they are
 * true. Test names, file grouping and group prefixes are handled bin by bin, and duplicate merging
 * is tracked separately inside each bin. GetResultSets flattens the series of every bin into one
 * new list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using SysCODM = System.Collections.ObjectModel;

using RALNOZA.ELNEVIK.DM.SharedLibrary;
using Extns = RALNOZA.ELNEVIK.DM.SharedLibrary.Extensions;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    public class LineOutputGroupDescriptor : ChartOutputGroupDescriptor
    {
        public LineOutputGroupDescriptor()
        {
            this.CommonBinResults.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            this.CommonBinResults.CollectionChanged += CommonBinResults_CollectionChanged;
        }

        /// <summary>
        /// BinName comes from the bin's index at the moment of the add. For example, adding a third
        /// bin to a list of two names it Bin2. Names are not recomputed on remove or move, so after
        /// the first bin is removed the others keep Bin1 and Bin2.
        /// </summary>
        private void CommonBinResults_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (LineOutputCommonBinResults commonBinResult in e.NewItems)
                {
                    commonBinResult.BinName = "Bin" + this.CommonBinResults.IndexOf(commonBinResult).ToString();
                }
            }

            this.OnPropertyChanged("CommonBinResults");
        }

        private ObservableCollection<LineOutputCommonBinResults> commonBinResults = new ObservableCollection<LineOutputCommonBinResults>();

        [XmlElement("CommonBinResults", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<LineOutputCommonBinResults> CommonBinResults
        {
            get { return commonBinResults; }
            set
            {
                if (ReferenceEquals(this.commonBinResults, value))
                {
                    return;
                }

                this.commonBinResults = value;
                this.OnPropertyChanged("CommonBinResults");
            }
        }

        private bool _suppressStats;
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool suppressStats
        {
            get
            {
                return _suppressStats;
            }
            set
            {
                if (_suppressStats == value)
                {
                    return;
                }

                _suppressStats = value;
                this.OnPropertyChanged("suppressStats");
            }
        }

        private bool _suppressUnitDetail;
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool suppressUnitDetail
        {
            get
            {
                return _suppressUnitDetail;
            }
            set
            {
                if (_suppressUnitDetail == value)
                {
                    return;
                }

                _suppressUnitDetail = value;
                this.OnPropertyChanged("suppressUnitDetail");
            }
        }

        /// <summary>
        /// The bin gets its default series before it is added, so handlers that fire on the add see
        /// a bin that already holds one series.
        /// </summary>
        public void CreateNewBin()
        {
            LineOutputCommonBinResults commonBin = new LineOutputCommonBinResults();
            commonBin.AddNewResultSet();
            this.CommonBinResults.Add(commonBin);
        }
        /// <summary>
        /// Only the column name "LineDescriptorName" can produce a message, and only when Name is
        /// null or empty. Every other column name returns null.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string error = null;
                if ((columnName == "LineDescriptorName") && (string.IsNullOrEmpty(this.Name)))
                    error = "Please enter a valid chart name";
                return error;
            }
        }

        /// <summary>
        /// Test IDs from all bins are concatenated before duplicates are dropped, so an ID used in
        /// several bins appears once, at its first position.
        /// </summary>
        public override List<string> GetTestNames()
        {
            List<string> testNames = new List<string>();
            CommonBinResults.ForEach((bin) =>
            {
                testNames.AddRange(bin.GetTestNames());
            });
            return testNames.Distinct().ToList();
        }

        /// <summary>
        /// Each bin is expanded on its own. Example: a bin holding T1, with groups G1 and G2, ends
        /// with its kept AllTestsString entries followed by T1_G1 and T1_G2. Copies are collected
        /// per bin before the bin's Result is changed, because that collection can't be modified
        /// during enumeration.
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            foreach (var bin in this.CommonBinResults)
            {
                List<ResultDataSet> groupedResultSetColl = new List<ResultDataSet>();
                foreach (var result in bin.Result.Where(
                    (res) => !Constants.AllTestsString.Contains(res.testID)))
                {
                    foreach (var grpName in groupNames)
                    {
                        var newResultSet = new ResultDataSet(result);
                        newResultSet.GroupName = grpName;
                        newResultSet.testID = newResultSet.testID + "_" + grpName;
                        groupedResultSetColl.Add(newResultSet);
                    }
                }
                Extns.RemoveAll(bin.Result, (res) =>
                    !Constants.AllTestsString.Contains(res.testID));
                groupedResultSetColl.ForEach(
                    (resultSet) => bin.Result.Add(resultSet));
            }
        }

        /// <summary>
        /// uniqueSeries is recreated for every bin, so the same test and parameter can survive once
        /// in each bin. Within a bin, the first match for a stripped test ID plus resID is renamed
        /// in place and kept, and later matches are dropped.
        /// </summary>
        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            foreach (var bin in this.CommonBinResults)
            {
                HashSet<string> uniqueSeries = new HashSet<string>();
                List<ResultDataSet> groupedResultSetColl = new List<ResultDataSet>();
                string testID;
                foreach (var result in bin.Result.Where(
                    (res) => !Constants.AllTestsString.Contains(res.testID)))
                {
                    // Entries that end with none of the group suffixes are kept unchanged. This
                    // check runs before the suffix loop.
                    if (!groupNames.Any((name) => result.testID.EndsWith("_" + name)))
                    {
                        groupedResultSetColl.Add(result);
                    }
                    foreach (var grpName in groupNames)
                    {
                        if (result.testID.EndsWith("_" + grpName))
                        {
                            testID = result.testID.Replace("_" + grpName, "");
                            if (!uniqueSeries.Contains(testID + result.resID))
                            {
                                uniqueSeries.Add(testID + result.resID);
                                result.testID = testID;
                                groupedResultSetColl.Add(result);
                            }
                        }
                    }
                }
                Extns.RemoveAll(bin.Result, (res) =>
                    !Constants.AllTestsString.Contains(res.testID));
                groupedResultSetColl.ForEach(
                    (resultSet) => bin.Result.Add(resultSet));
            }
        }

        /// <summary>
        /// A new list is built on each call. It holds every bin's series, bin by bin, in collection
        /// order.
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            List<ResultDataSet> resultSets = new List<ResultDataSet>();
            this.CommonBinResults.ForEach((bin) => resultSets.AddRange(bin.Result));
            return resultSets;
        }

        /// <summary>
        /// PrefixDiscriminator is called on each bin, not on the individual series inside it. A
        /// null discriminator changes nothing.
        /// </summary>
        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            if (discriminator != null)
            {
                this.CommonBinResults.ForEach((bin) =>
                    bin.PrefixDiscriminator(discriminator));
            }
        }
    }
}
