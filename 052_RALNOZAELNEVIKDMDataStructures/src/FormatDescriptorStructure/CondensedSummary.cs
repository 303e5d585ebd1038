using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Specialized;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Wrapper class to store summary output format description
    /// </summary>
    [Serializable]
    public class CondensedSummary : GroupSetDescriptor
    {
        ObservableCollection<IndexedParameter> indexedParam = new ObservableCollection<IndexedParameter>();
        ObservableCollection<ResultDataSet> result = new ObservableCollection<ResultDataSet>();

        /// <summary>
        /// On changed.
        /// </summary>
        /// <param name="changedFieldName">Changed field name.</param>
        public override void Changed(string changedFieldName)
        {
            // Selection and expansion flags are passed straight to the parent instead of through
            // the base handling, so the tree view reacts at the owning level. A missing parent
            // drops the notification silently.
            if (changedFieldName == "IsChecked" || changedFieldName == "IsExpanded" || changedFieldName == "IsSelected")
            {
                if (Parent != null)
                {
                    Parent.Changed(changedFieldName);
                }
            }
            else
            {
                base.Changed(changedFieldName);
            }
        }

        /// <summary>
        /// Two handlers are attached to each collection: one links the parent to added items, the
        /// other raises a property change. They are attached only to the instances created here. A
        /// collection assigned later through a setter gets neither handler.
        /// </summary>
        public CondensedSummary()
        {
            IndexedParam.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            IndexedParam.CollectionChanged += IndexedParam_CollectionChanged;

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

        [XmlElement("IndexedParam", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<IndexedParameter> IndexedParam
        {
            get
            {
                return indexedParam;
            }
            set
            {
                // Reference comparison. Assigning the same collection instance raises no change
                // notification.
                if (indexedParam == value)
                    return;
                indexedParam = value;
                OnPropertyChanged("IndexedParam");
            }
        }

        [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<ResultDataSet> Result
        {
            get
            {
                return result;
            }
            set
            {
                if (result == value)
                    return;
                result = value;
                OnPropertyChanged("Result");
            }
        }

        OuputGraphDisplayProperties _OGDisplayProperties = null;

        [XmlElement("OGDisplayProperties")]
        public OuputGraphDisplayProperties OGDisplayProperties
        {
            get
            {
                return this._OGDisplayProperties;
            }

            set
            {
                if (this._OGDisplayProperties == value)
                    return;
                this._OGDisplayProperties = value;
                OnPropertyChanged("OGDisplayProperties");
            }
        }

        public override void EstablishParentChildRelationship()
        {
            base.EstablishParentChildRelationship();
        }
        /// <summary>
        /// The new set is added before its fields are filled in. Collection observers therefore see
        /// it with default values, and the later edits arrive only as property changes on the item.
        /// </summary>
        public void CreateNewResult()
        {
            ResultDataSet result = new ResultDataSet();

            Result.Add(result);

            result.resID = "ParameterName";
            result.testID = "TestName";
            result.IsSelected = true;
        }

        /// <summary>
        /// Only the "CondensedSummaryName" column is validated. Every other column reports no
        /// error.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                string result = null;

                if (columnName == "CondensedSummaryName" && string.IsNullOrEmpty(Name))
                {
                    result = "Condensed Summary Name cannot be emtpy";
                }
                return result;
            }
        }

        public override List<string> GetTestNames()
        {
            List<string> testNames = new List<string>();
            // A result whose testID is null is still collected. Distinct keeps a single null
            // entry.
            Result.ForEach(res => testNames.Add(res.testID));

            return testNames.Distinct().ToList<string>();
        }

        /// <summary>
        /// Every result whose testID is not in Constants.AllTestsString is copied once per group,
        /// with "_" and the group name appended to its testID. For example, test "T1" with groups
        /// "A" and "B" gives "T1_A" and "T1_B". The originals of the copied rows are then removed,
        /// while results that apply to all tests stay in Result. An empty group list only removes
        /// the results that do not apply to all tests.
        /// </summary>
        internal override void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            List<ResultDataSet> allResToAdd = new List<ResultDataSet>();
            //select everything exempt those which have applied to all tests
            foreach (ResultDataSet resRow in Result.Where(res => { return !Constants.AllTestsString.Contains(res.testID); }))
            {
                foreach (string group in groupNames)
                {
                    ResultDataSet newResRow = new ResultDataSet(resRow);
                    newResRow.GroupName = group;
                    newResRow.testID = newResRow.testID + "_" + group;

                    allResToAdd.Add(newResRow);
                }
            }

            //remove all for applying to all tests concept
            Result.RemoveAll(res => !Constants.AllTestsString.Contains(res.testID));

            allResToAdd.ForEach(resultSet => Result.Add(resultSet));
        }

        internal override void RemoveFileGrouping(IEnumerable<string> groupNames)
        {
            HashSet<string> resIDsToCheck = new HashSet<string>();
            List<ResultDataSet> resToRemove = new List<ResultDataSet>();
            //select everything exempt those which have applied to all tests
            foreach (ResultDataSet resRow in Result.Where(res => { return !Constants.AllTestsString.Contains(res.testID); }))
            {
                // A result without any group suffix is kept as it is.
                if (!groupNames.Any(group => resRow.testID.EndsWith("_" + group)))
                    resToRemove.Add(resRow);
                foreach (string group in groupNames)
                {

                    // EndsWith and Replace match every occurrence of "_group". A testID that
                    // contains that text earlier would also lose it there.
                    if (resRow.testID.EndsWith("_" + group))
                    {
                        string testID = resRow.testID.Replace("_" + group, "");
                        // The key is the stripped testID joined with resID, so only the first
                        // grouped copy of each test and result pair is kept. The copy is modified
                        // in place rather than cloned.
                        if (!resIDsToCheck.Contains(testID + resRow.resID))
                        {
                            resIDsToCheck.Add(testID + resRow.resID);
                            resRow.testID = testID;
                            resToRemove.Add(resRow);
                        }
                    }
                }
            }

            // This removes every result not tied to all tests. The stripped rows and the ungrouped
            // ones collected above are added back, and the all-tests rows stay in place.
            Result.RemoveAll(res => !Constants.AllTestsString.Contains(res.testID));

            resToRemove.ForEach(resultSet => Result.Add(resultSet));
        }

        /// <summary>
        /// A null discriminator leaves the results unchanged.
        /// </summary>
        internal override void ApplyGroupPrefix(Discriminator discriminator)
        {
            if (discriminator != null)
            {
                Result.ForEach(res => res.PrefixDiscriminator(discriminator));
            }
        }


        /// <summary>
        /// This returns the live collection, not a copy.
        /// </summary>
        public override IEnumerable<ResultDataSet> GetResultSets()
        {
            return Result;
        }
    }
}
