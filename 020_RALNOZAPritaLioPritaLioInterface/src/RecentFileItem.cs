/*
 * Holds one recent file's path; FileName comes from that path and is skipped by XML serialization.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    [Serializable]
    public class RecentFileItem
    {       
        public string FilePath { get; set; }

        [XmlIgnore]
        public string FileName { get { return Path.GetFileName(FilePath); } }
    }
} 
