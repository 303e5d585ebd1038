using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
	/// <remarks/>
    [Serializable()]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class LimitDefinition
	{
        /// <summary>
        /// The collections start empty, so a file without these elements still gives empty lists
        /// rather than null.
        /// </summary>
        private ObservableCollection<LimitGroupType> limitGroupList = new ObservableCollection<LimitGroupType>();

        private ObservableCollection<OutputGroupLimitDescriptor> outputGroupLimitDescriptorSet = new ObservableCollection<OutputGroupLimitDescriptor>();
        private string filePath;

        [XmlElement("LimitGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<LimitGroupType> LimitGroupList
        {
            get
            {
                return this.limitGroupList;
            }
            set
            {
                this.limitGroupList = value;
            }
        }

        [XmlElement("OutputGroupLimitDescriptor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<OutputGroupLimitDescriptor> OutputGroupLimitDescriptorSet
        {
            get
            {
                return this.outputGroupLimitDescriptorSet;
            }
            set
            {
                if (this.outputGroupLimitDescriptorSet != value)
                {
                    this.outputGroupLimitDescriptorSet = value;
                }
            }
        }

        [XmlIgnore]
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                if (this.filePath != value)
                {
                    this.filePath = value;
                }
            }
        }

        /// <summary>
        /// Checks whether given file is AGP Limit Descriptor file or not.
        /// </summary>
        /// <param name="sourceFile">File whose type is to be determined</param>
        /// <returns>true/false</returns>
        public static bool IsLimitDescriptorFile(string sourceFile)
        {
            // Only looks for the root tag near the start of the file, within the third argument,
            // 1024.
            return CommonFunctions.HasText(sourceFile, "<LimitDefinition", 1024);
        }

        /// <summary>
        /// Deserializes the Limit Descriptor file and populates a collection of PlugInResultsFileLocation
        /// </summary>
        /// <param name="filePath">Limit Descriptor File to be read</param>
        public static LimitDefinition ReadLimitDescriptor(string filePath)
        {
            LimitDefinition ldfValues = null;

            //read limit descriptor file
            ldfValues = CommonFunctions.Deserialize<LimitDefinition>(filePath, CommonFunctions.SerializationTypes.XmlSerializer);

            //Verify that opened results file is not null if not then set the file path
             if (ldfValues != null)
            {
                // FilePath is marked XmlIgnore, so it is set here after reading.
                // GetLimitDescParamNames later reloads the raw file from this path.
                ldfValues.FilePath = filePath;
            }

            return ldfValues;
        }

        /// <summary>
        /// This method will duplicate Output Group Limit Descriptor based on provided group names.
        /// Exisiting Output Group Limit Descriptor will be removed as it will also be inluded in groupNames paramter.
        /// </summary>
        /// <param name="groupingCollection">Collection of file groups whose names will be used to create copies of exisiting Output Group Limit Descriptors</param>
        public void ApplyFileGrouping(FileSystemItemsGroupingCollection groupingCollection)
        {
            // Names that are null or empty are skipped. With no usable names, the results are left
            // untouched, not cleared.
            if (groupingCollection != null && groupingCollection.FileSystemItemsGroupList.Count > 0)
            {
                // This query is deferred and runs again for each descriptor set it is passed to.
                var groupNames = groupingCollection.FileSystemItemsGroupList.Where(fileGrp => !string.IsNullOrEmpty(fileGrp.GroupName)).Select(fileGrp => fileGrp.GroupName);

                if (groupNames != null && groupNames.Count() > 0)
                {
                    OutputGroupLimitDescriptorSet.ForEach(grpSet => grpSet.ApplyFileGrouping(groupNames));
                }
            }
        }

        /// <summary>
        /// This method will duplicate Output Group Limit Descriptor based on provided group names.
        /// Exisiting Output Group Limit Descriptor will be removed as it will also be inluded in groupNames paramter.
        /// </summary>
        /// <param name="dataGroupingCollection">List of data groups whose names will be used to create copies of exisiting Output Group Limit Descriptors</param>
        public void ApplyDataGrouping(List<Tuple<string, List<string>>> dataGroupingCollection)
        {
            if (dataGroupingCollection != null && dataGroupingCollection.Count > 0)
            {
                var groupNames = dataGroupingCollection.Where(dataGrp => !string.IsNullOrEmpty(dataGrp.Item1)).Select(dataGrp => dataGrp.Item1);

                if (groupNames != null && groupNames.Count() > 0)
                {
                    // Data groups go through the same duplication as file groups, keyed only by
                    // the group name in Item1.
                    OutputGroupLimitDescriptorSet.ForEach(grpSet => grpSet.ApplyFileGrouping(groupNames));
                }
            }
        }



        /// <summary>
        /// This method gets the parameter names used in the Limit Descriptor and returns them
        /// </summary>
        /// <returns>List of Unique Parameter Names</returns>
        public void GetLimitDescParamNames(out List<string> paramNames)
        {
            // The names are read from the XML document rather than the objects. When a path is
            // set, edits made in memory since loading are not seen.
            paramNames = new List<string>();

            XDocument ldfFile = null;

            if (!String.IsNullOrEmpty(this.FilePath))
            {
                ldfFile = XDocument.Load(this.filePath);
            }
            else
            {
                var ldfFileString = CommonFunctions.SerializeToString(this);
                ldfFile = XDocument.Parse(ldfFileString);
            }

            // The first query already includes Filter elements under Result, because Descendants
            // searches all depths. The second query adds only duplicates, which the final Distinct
            // removes.
            paramNames.AddRange(ldfFile.Descendants("OutputGroupLimitDescriptor").Descendants("Filter").Attributes("id").Select(attr => attr.Value).Distinct());
            paramNames.AddRange(ldfFile.Descendants("OutputGroupLimitDescriptor").Descendants("Result").Descendants("Filter").Attributes("id").Select(idxParam => idxParam.Value).Distinct());

            // remove any additional spaces from the parameter names
            paramNames = paramNames.Select(pName => pName.Trim()).Distinct().ToList();
        }
	}

    /// <summary>
    /// Groups several limit files so that their parameter names can be collected together.
    /// </summary>
    public class LimitDescriptorCollection
    {
        private List<LimitDefinition> limitDescCollection = new List<LimitDefinition>();

        public List<LimitDefinition> LimitDescriptors
        {
            get 
            { 
                return limitDescCollection; 
            }
            set
            {
                limitDescCollection = value;
            }
        }

        /// <summary>
        /// This method gets the parameter names used in the Limit Descriptor and returns them
        /// </summary>
        /// <returns>List of Unique Parameter Names</returns>
        public void GetLimitDescParamNames(out List<string> paramNames)
        {
            paramNames = new List<string>();
            foreach (var ldf in LimitDescriptors)
            {
                List<string> uniqueParams = new List<string>();
                ldf.GetLimitDescParamNames(out uniqueParams);
                paramNames.AddRange(uniqueParams);
            }

            // Removes names that appear in more than one file; the order in which names first
            // appeared is kept.
            paramNames = paramNames.Distinct().ToList();
        }
    }
}
