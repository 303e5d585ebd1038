/*
 * Keeps the current platform and a most-recent-first list of opened files, capped at five by
 * AddToRecentFiles.
 */
using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;


namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform
{
    public class PlatformConfigurationAggregate
    {
         private readonly List<FileBase> recentFiles;

         public PlatformConfigurationAggregate(List<FileBase> recentFilesList)
         {
             // Holds the caller's list itself, so changes made here and through RecentFiles are
             // visible to whoever supplied it.
             recentFiles = recentFilesList;
         }

         private Platform _currentPlatform;

         public Platform CurrentPlatform
         {
             get
             {
                 return _currentPlatform;
             }
             set
             {
                 _currentPlatform = value;
             } 
         }

         public IList<FileBase> RecentFiles
         {
             get
             {
                 return recentFiles;
             }
         }

         public void AddToRecentFiles(FileBase file)
         {
             // Duplicates are matched by resolved FilePath and moved to the front. Adding F to
             // [A,B,C,D,E] gives [F,A,B,C,D,E], then index 5 (E) is dropped. Only one item is
             // trimmed per call.
             recentFiles.RemoveAll(_file => _file.FilePath == file.FilePath);
             recentFiles.Insert(0, file);

             if(recentFiles.Count > 5)
             {
                 recentFiles.RemoveAt(5);
             }
         }
    }
}
