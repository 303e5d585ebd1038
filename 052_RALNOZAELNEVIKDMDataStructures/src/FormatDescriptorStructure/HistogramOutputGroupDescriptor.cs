/*
 * Describes a histogram chart whose series are a flat, observable list of ResultDataSet entries,
 * each naming a test (testID) and a parameter (resID). Any change to that list runs the inherited
 * parent-child hook and then raises a property-changed notice for Result. Applying file grouping
 * turns each ordinary entry into one copy per group name, with the group appended to the test ID
 * as a suffix. Removing file grouping strips those suffixes and merges the copies back into one
 * entry per test and parameter. Entries for which Constants.AllTestsString.Contains(testID) is
 * true are left in place by both operations.
 */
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
    [Serializable]
    public class HistogramOutputGroupDescriptor : ChartOutputGroupDescriptor
    {
        public HistogramOutputGroupDescriptor()
        {
            // Both handlers run on every add, remove or reset, in the order they are attached, so
            // the parent-child hook has already run when the Result notice goes out.
            this.Result.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            this.Result.CollectionChanged += Result_CollectionChanged;
        }

        private void Result_CollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("Result");
        }

        private ObservableCollection<ResultDataSet> result = new ObservableCollection<ResultDataSet>();

        [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<ResultDataSet> Result
        {
            get { return result; }
            set
            {
                // Assigning the instance that is already held does nothing and raises no notice.
                if (ReferenceEquals(this.result, value))
                {
                    return;
                }

                this.result = value;
                this.OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Only the column name "HistogramName" can produce a message, and only when Name is null
        /// or empty. Every other column name returns null.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string error = null;
                if ((columnName == "HistogramName") && (string.IsNullOrEmpty(this.Name)))
                    error = "Histogram chart name cannot be null or empty";
                return error;
            }
        }

        /// <summary>
        /// The entry is added before its fields are filled, so the collection-change handlers see
        /// it with default values. The placeholder names and the selection are set afterwards.
        /// </summary>
        public void CreateNewResult()
        {
            ResultDataSet res = new ResultDataSet();
            this.Result.Add(res);
            res.resID = "ParameterName";
            res.testID = "TestName";
            res.IsSelected = true;
        }

        /// <summary>
        /// Test IDs are taken from every entry, including those matched by AllTestsString.
        /// Duplicates are then dropped, keeping the order in which each ID was first seen.
        /// </summary>
        public override List<string> GetTestNames()
        {
            List<string> testNames = new List<string>();
            this.Result.ForEach((ResultDataSet res) =>
            {
                testNames.Add(res.testID);
            });
            return testNames.Distinct().ToList();
        }

        /// <summary>
        /// Example: entries T1 and T2 with groups G1 and G2 become T1_G1, T1_G2, T2_G1 and T2_G2.
        /// Each is a copy made with the ResultDataSet copy constructor and carries its GroupName.
        /// The copies are gathered in a separate list because Result can't be changed while it is
        /// being enumerated. The originals are then removed, and the copies are appended after the
        /// entries that were kept.
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            List<ResultDataSet> groupedResultSetColl = new List<ResultDataSet>();
            foreach (var result in this.Result.Where(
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
            Extns.RemoveAll(this.Result, (res) => 
                !Constants.AllTestsString.Contains(res.testID));
            groupedResultSetColl.ForEach((resultSet) => this.Result.Add(resultSet));
        }

        /// <summary>
        /// Example: T1_G1/P1 and T1_G2/P1 with groups G1 and G2 both reduce to T1/P1. The first is
        /// renamed in place and kept; the second is dropped. The uniqueness key is the stripped
        /// test ID joined directly to resID. Entries that end with no group suffix are kept
        /// unchanged.
        /// </summary>
        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            HashSet<string> uniqueSeries = new HashSet<string>();
            List<ResultDataSet> groupedResultSetColl = new List<ResultDataSet>();
            string testID;
            foreach (var result in this.Result.Where(
                (res) => !Constants.AllTestsString.Contains(res.testID)))
            {
                bool matched = false;
                foreach (var grpName in groupNames)
                {
                    if (result.testID.EndsWith("_" + grpName))
                    {
                        matched = true;
                        // Replace removes every occurrence of the suffix text, not only the
                        // trailing one.
                        testID = result.testID.Replace("_" + grpName, "");
                        if (!uniqueSeries.Contains(testID + result.resID))
                        {
                            uniqueSeries.Add(testID + result.resID);
                            result.testID = testID;
                            groupedResultSetColl.Add(result);
                        }
                    }
                }
                if (!matched)
                {
                    groupedResultSetColl.Add(result);
                }
            }
            Extns.RemoveAll(this.Result, (res) =>
                !Constants.AllTestsString.Contains(res.testID));
            groupedResultSetColl.ForEach((resultSet) => this.Result.Add(resultSet));
        }

        /// <summary>
        /// A null discriminator leaves every entry untouched. Otherwise each entry's
        /// PrefixDiscriminator is called with it.
        /// </summary>
        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            if (discriminator != null)
            {
                this.Result.ForEach((res) =>
                    res.PrefixDiscriminator(discriminator));
            }
        }

        /// <summary>
        /// Returns the live Result collection itself, so a caller sees later changes to it.
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            return this.Result;
        }
    }
}
