/*
 * Holds a list of SerialConfig entries together with the path of a link file, laid out for
 * XmlSerializer. Only SerialConfig and LinkFile are written to XML, since the other public
 * properties carry XmlIgnore. Setting LinkFile checks the path against the disk once, and
 * LinkFilePreesentStatus reports the outcome.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RALNOZA.TesterConfigTTD
{
    public class ArrayOfSerialConfig
    {
        private String linkFile = null;

        private bool saveFlag;

        public enum MergeFileStatus { NoLinkFile, LinkFilePresent, LinkFileNotFound };
        /// <summary>
        /// Until LinkFile is set, this keeps the enum default, NoLinkFile, because that is the
        /// first member.
        /// </summary>
        private MergeFileStatus linkFilePresentStatus;
        [XmlIgnore]
        public MergeFileStatus LinkFilePreesentStatus
        {
            get
            {
                return linkFilePresentStatus;
            }
            set
            {
                linkFilePresentStatus = value;
            }
        }

        /// <summary>
        /// Each list item is written as its own SerialConfig element directly under the root, with
        /// no wrapper element around the list.
        /// </summary>
        [XmlElement(Type = typeof(SerialConfig))]
        public System.Collections.ArrayList SerialConfig
        {
            get
            {
                return serialConfig;
            }
            set
            {
                serialConfig = value;
            }
        }
        
        private System.Collections.ArrayList serialConfig = new System.Collections.ArrayList();


        private string name = "";

        private string absoluteName = "";

        public ArrayOfSerialConfig() { }

        public string LinkFile
        {
            get
            {
                return linkFile;
            }
            set
            {
                linkFile = value;
                // An empty string means no link; null falls through to File.Exists, which returns
                // false, so it gives LinkFileNotFound. The status is only worked out here, so a
                // file created or deleted later is not reflected until LinkFile is assigned again.
                if (linkFile == String.Empty)
                    linkFilePresentStatus = MergeFileStatus.NoLinkFile;
                else
                    if (File.Exists(linkFile))
                        linkFilePresentStatus = MergeFileStatus.LinkFilePresent;
                else
                        linkFilePresentStatus = MergeFileStatus.LinkFileNotFound;
            }
        }

        [XmlIgnore]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [XmlIgnore]
        public string AbsoluteName
        {
            get
            {
                return absoluteName;
            }
            set
            {
                absoluteName = value;
            }
        }


        [XmlIgnore]
        public bool SaveFlag
        {
            get
            {
                return saveFlag;
            }
            set
            {
                saveFlag = value;
            }
        }
    }
}
