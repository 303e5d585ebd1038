/*
 * Stores the editor's persisted settings, currently just a recent-file list, and saves or loads
 * them through CommonFunctions' generic serializer. Reading falls back to a fresh instance when
 * deserialization returns null, so callers get an object rather than null.
 */
using System;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
    [Serializable]
    public class FormatDescriptorEditorConfiguration
    {        
        /// <summary>
        /// Initialized here so a new or fallback configuration starts with an empty list instead of
        /// null.
        /// </summary>
        private RecentFileCollection recentFileList = new RecentFileCollection();        
        public RecentFileCollection RecentFileList
        {
            get { return recentFileList; }
            set { recentFileList = value; }
        }
        
        public static void WriteConfiguration(FormatDescriptorEditorConfiguration fdEditorConfig, string filePath)
        {
            CommonFunctions.Serialize<FormatDescriptorEditorConfiguration>(filePath, fdEditorConfig);
        }
        
        public static FormatDescriptorEditorConfiguration ReadConfiguration(string filePath)
        {
            FormatDescriptorEditorConfiguration fdEditorConfig = CommonFunctions.Deserialize<FormatDescriptorEditorConfiguration>(filePath);

            if (fdEditorConfig == null)
            {
                fdEditorConfig = new FormatDescriptorEditorConfiguration();
            }

            return fdEditorConfig;
        }

        internal void ClearRecentFileList()
        {
            // Goes through the property, so it clears whichever collection was last assigned by
            // the setter.
            RecentFileList.Clear();
        }
    }
}
