/*
 * Describes a three-axis chart whose entries are MultiDimensionResult objects. Each entry carries
 * a test ID, its Y parameter in resID, and X and Z axis dimensions. Replacing the entry collection
 * moves both change handlers from the old list to the new one, so notices keep coming after a
 * reassignment. Two factory methods add entries: one from given axis names and one with numbered
 * placeholders. File grouping uses the same suffix scheme as the histogram descriptor.
 * GetResultSets converts the entries into plain test and parameter pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Serialization;

using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    public class MultiDimensionOutputGroupDescriptor : ChartOutputGroupDescriptor
    {
        public MultiDimensionOutputGroupDescriptor()
        {
            this.MultiDimensionResultSet.CollectionChanged +=
                this.EstablishParentChildRelationOnCollectionChanged;
            this.MultiDimensionResultSet.CollectionChanged +=
                MultiDimensionResults_CollectionChanged;
        }

        private void MultiDimensionResults_CollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("MultiDimensionResultSet");
        }

        private ObservableCollection<MultiDimensionResult> multiDimensions = new ObservableCollection<MultiDimensionResult>();

        [XmlElement("MultiDimensionResultSet", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<MultiDimensionResult> MultiDimensionResultSet
        {
            get { return multiDimensions; }
            // The handlers are detached from the old list before the swap. Otherwise the old list
            // would keep calling into this object, and the new list would raise nothing. A null
            // value is accepted and leaves no list hooked.
            set
            {
                if (ReferenceEquals(this.multiDimensions, value))
                {
                    return;
                }

                if (this.multiDimensions != null)
                {
                    this.multiDimensions.CollectionChanged -=
                        this.EstablishParentChildRelationOnCollectionChanged;
                    this.multiDimensions.CollectionChanged -=
                        MultiDimensionResults_CollectionChanged;
                }

                this.multiDimensions = value;
                if (this.multiDimensions != null)
                {
                    this.multiDimensions.CollectionChanged +=
                        this.EstablishParentChildRelationOnCollectionChanged;
                    this.multiDimensions.CollectionChanged +=
                        MultiDimensionResults_CollectionChanged;
                }

                this.OnPropertyChanged("MultiDimensionResultSet");
            }
        }

        /// <summary>
        /// Written as an XML attribute. Setting the same value again raises no notice. The same
        /// holds for yName and zName.
        /// </summary>
        private string _xName;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xName
        {
            get
            {
                return _xName;
            }
            set
            {
                if (_xName == value)
                {
                    return;
                }

                _xName = value;
                this.OnPropertyChanged("xName");
            }
        }

        private string _yName;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string yName
        {
            get
            {
                return _yName;
            }
            set
            {
                if (_yName == value)
                {
                    return;
                }

                _yName = value;
                this.OnPropertyChanged("yName");
            }
        }

        private string _zName;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string zName
        {
            get
            {
                return _zName;
            }
            set
            {
                if (_zName == value)
                {
                    return;
                }

                _zName = value;
                this.OnPropertyChanged("zName");
            }
        }

        /// <summary>
        /// The entry is added first and then filled. The Y axis gets no ChartDimension of its own;
        /// yAxis is stored in resID. X and Z each get a dimension whose AxisId and single
        /// Discriminator id both equal the given axis name. Example: ("Temp", "Volt", "Freq", "T1")
        /// yields testID T1, resID Volt, XAxis Temp and ZAxis Freq.
        /// </summary>
        public void CreateNewMultiDimensionResult(
            string xAxis,
            string yAxis,
            string zAxis,
            string testID)
        {
            MultiDimensionResult result = new MultiDimensionResult();
            this.MultiDimensionResultSet.Add(result);
            result.testID = testID;
            result.resID = yAxis;
            result.XAxis = new ChartDimension
            {
                AxisId = xAxis,
                Discriminator1 = new ObservableCollection<Discriminator>
                {
                    new Discriminator
                    {
                        id = xAxis
                    }
                }
            };
            result.ZAxis = new ChartDimension
            {
                AxisId = zAxis,
                Discriminator1 = new ObservableCollection<Discriminator>
                {
                    new Discriminator
                    {
                        id = zAxis
                    }
                }
            };
        }

        /// <summary>
        /// The placeholder names use the new entry's index, so the Add must come before IndexOf.
        /// With two entries already present, the new one becomes "ResultSet 2" with "YParameter 2".
        /// Its axes get only an AxisId and no discriminators.
        /// </summary>
        public void CreateNewMultiDimensionResult()
        {
            MultiDimensionResult result = new MultiDimensionResult();
            this.MultiDimensionResultSet.Add(result);
            result.testID = "ResultSet " + this.MultiDimensionResultSet.IndexOf(result).ToString();
            result.resID = "YParameter " + this.MultiDimensionResultSet.IndexOf(result).ToString();
            result.XAxis = new ChartDimension
            {
                AxisId = "XParameter"
            };
            result.ZAxis = new ChartDimension
            {
                AxisId = "ZParameter"
            };
        }

        /// <summary>
        /// Each column name is checked against its own axis name. Only "xName", "yName" or "zName"
        /// can yield a message, and only when that name is null or empty.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string error = null;
                if ((columnName == "xName") && (string.IsNullOrEmpty(xName)))
                    error = "X Axis name cannot be null or empty";
                if ((columnName == "yName") && (string.IsNullOrEmpty(yName)))
                    error = "Y Axis name cannot be null or empty";
                if ((columnName == "zName") && (string.IsNullOrEmpty(zName)))
                    error = "Z Axis name cannot be null or empty";
                return error;
            }
        }
        /// <summary>
        /// Duplicate test IDs are dropped, keeping the first-seen order.
        /// </summary>
        public override List<string> GetTestNames() 
        {
            List<string> testNames = new List<string>();
            this.MultiDimensionResultSet.ForEach(
                (resultSet) => testNames.Add(resultSet.testID));
            return testNames.Distinct().ToList();
        }

        /// <summary>
        /// Entries are copied with the MultiDimensionResult copy constructor. Example: T1 with
        /// groups G1 and G2 gives T1_G1 and T1_G2, each tagged with its GroupName. The copies are
        /// collected first and appended after the kept AllTestsString entries once the originals
        /// are removed.
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            List<MultiDimensionResult> groupedResultSetColl = new List<MultiDimensionResult>();
            foreach (var result in this.MultiDimensionResultSet.Where(
                (ser) => !Constants.AllTestsString.Contains(ser.testID)))
            {
                foreach (var grpName in groupNames)
                {
                    var newResultSet = new MultiDimensionResult(result);
                    newResultSet.testID = newResultSet.testID + "_" + grpName;
                    newResultSet.GroupName = grpName;
                    groupedResultSetColl.Add(newResultSet);
                }
            }
            this.MultiDimensionResultSet.RemoveAll((ser) =>
                !Constants.AllTestsString.Contains(ser.testID));
            groupedResultSetColl.ForEach((series) => this.MultiDimensionResultSet.Add(series));
        }

        /// <summary>
        /// Example: T1_G1/Volt and T1_G2/Volt both reduce to T1/Volt. The first is renamed in place
        /// and kept; the second is dropped. The uniqueness key is the stripped test ID joined to
        /// resID. Entries with no group suffix are kept as they are.
        /// </summary>
        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            HashSet<string> uniqueSeries = new HashSet<string>();
            List<MultiDimensionResult> groupedResultSetColl = new List<MultiDimensionResult>();
            string testID;
            foreach (var result in this.MultiDimensionResultSet.Where(
                (res) => !Constants.AllTestsString.Contains(res.testID)))
            {
                bool hasGroupSuffix = false;
                foreach (var grpName in groupNames)
                {
                    if (result.testID.EndsWith("_" + grpName))
                    {
                        hasGroupSuffix = true;
                        // Replace removes every occurrence of the suffix text, not only the one at
                        // the end.
                        testID = result.testID.Replace("_" + grpName, "");
                        if (!uniqueSeries.Contains(testID + result.resID))
                        {
                            uniqueSeries.Add(testID + result.resID);
                            result.testID = testID;
                            groupedResultSetColl.Add(result);
                        }
                    }
                }
                if (!hasGroupSuffix)
                {
                    groupedResultSetColl.Add(result);
                }
            }
            this.MultiDimensionResultSet.RemoveAll((res) =>
                !Constants.AllTestsString.Contains(res.testID));
            groupedResultSetColl.ForEach((resultSet) => this.MultiDimensionResultSet.Add(resultSet));
        }

        /// <summary>
        /// Entries whose resID is null or empty are skipped. Each kept entry becomes a new
        /// ResultDataSet with only testID and resID copied, so axes and GroupName are not carried
        /// over. Changes made to the returned objects do not reach this descriptor.
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            List<ResultDataSet> resultSets = new List<ResultDataSet>();
            foreach (var resultSet in this.MultiDimensionResultSet)
            {
                if (resultSet.resID != null && !String.IsNullOrEmpty(resultSet.resID))
                {
                    ResultDataSet resData = new ResultDataSet();
                    resData.testID = resultSet.testID;
                    resData.resID = resultSet.resID;
                    resultSets.Add(resData);
                }
            }
            return resultSets;
        }

        /// <summary>
        /// A null discriminator changes nothing. Otherwise each entry's PrefixDiscriminator is
        /// called with it.
        /// </summary>
        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            if (discriminator != null)
            {
                this.MultiDimensionResultSet.ForEach((res) =>
                    res.PrefixDiscriminator(discriminator));
            }
        }
    }
}
