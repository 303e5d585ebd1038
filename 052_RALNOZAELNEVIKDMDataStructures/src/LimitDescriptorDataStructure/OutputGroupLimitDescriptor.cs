/*
 * Holds the Result entries of one output group and can expand them into one copy per group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
    [Serializable()]
    public class OutputGroupLimitDescriptor : DiscriminatorElement
    {
        /// <summary>
        /// Starts empty; the setter below skips the assignment when given the same collection.
        /// </summary>
        ObservableCollection<OutputGroupLimitDescriptorResult> result = new ObservableCollection<OutputGroupLimitDescriptorResult>();

        [XmlElement("Result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<OutputGroupLimitDescriptorResult> Result
        {
            get
            {
                return this.result;
            }
            set
            {
                if (this.result != value)
                {
                    this.result = value;
                }
            }
        }

        /// <summary>
        /// Each result whose testID is not matched by Constants.AllTestsString.Contains is replaced
        /// by one copy per group, its testID suffixed with an underscore and the group name: testID
        /// "T1" with groups "A" and "B" gives "T1_A" and "T1_B". Copies are gathered first because
        /// Result cannot be changed while it is being enumerated; matched results stay in place and
        /// copies go to the end. With no group names, the unmatched results are removed and nothing
        /// replaces them.
        /// </summary>
        internal void ApplyFileGrouping(IEnumerable<string> groupNames)
        {
            List<OutputGroupLimitDescriptorResult> duplicates = new List<OutputGroupLimitDescriptorResult>();

            //create duplicates of exissting items based on given groupName
            foreach (OutputGroupLimitDescriptorResult result in Result.Where(res => !Constants.AllTestsString.Contains(res.testID)))
            {
                foreach (var group in groupNames)
                {
                    var resultDuplicate = new OutputGroupLimitDescriptorResult(result);
                    resultDuplicate.testID = resultDuplicate.testID + "_" + group;
                    duplicates.Add(resultDuplicate);
                }
            }

            //remove existing items
            Result.RemoveAll(res => !Constants.AllTestsString.Contains(res.testID));

            //add newly created items
            duplicates.ForEach(resultSet => Result.Add(resultSet));
        }
    }
}
