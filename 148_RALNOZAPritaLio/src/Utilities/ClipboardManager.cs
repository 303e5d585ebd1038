using System;
using System.Linq;
using System.IO;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Utilities
{
    /// <summary>
    /// This class provides copy, paste clear functionality for tree elements in PritaLio. 
    /// <list Type="bullet">
    /// <listheader><strong> How it works </strong></listheader>
    /// 
    /// <item>   Serializes Object Parameter in copy function to temporary xml file</item>
    /// <item>   Deserializes temporary file to destination object</item>
    /// <item>   Clear deleted the temporary file if exists</item>
    /// <item>   Ensures only copy and paste operations of same object type</item>
    /// <item>   Ensures paste will not work after clear</item>
    /// </list>
    /// </summary>
    public static class ClipboardManager
    {
        /// <summary>
        /// The clipboard lives in a file rather than in memory so that every running instance
        /// sharing PritaLioDataPath sees the same copied item.
        /// </summary>
        static string clipboardTempFilePath = Path.Combine(CommonMethods.PritaLioDataPath,"ClipboardTemp.xml");
        /// <summary>
        /// Kept in a static field so the watcher stays referenced and keeps raising events for the
        /// lifetime of the process.
        /// </summary>
        static FileSystemWatcher clipboardTempFileWatcher = null;
        /// <summary>
        /// Starts true so the first HasData call reads the file, picking up anything another
        /// instance copied before this one started.
        /// </summary>
        static bool updateClipboardFromDisk = true;
        /// <summary>
        /// Cached type of the last copied or pasted object; HasData compares against it while the
        /// file is unchanged.
        /// </summary>
        static Type copyObjectType = null;
        /// <summary>
        /// This Static Constructor to start Watching Changes in clipboard temp File  
        /// </summary>
        static ClipboardManager()
        {
            // The filter is the bare file name, so only changes to the clipboard file mark the
            // cache stale, not other files in the data folder.
            clipboardTempFileWatcher = new FileSystemWatcher(CommonMethods.PritaLioDataPath, "ClipboardTemp.xml");
            clipboardTempFileWatcher.Changed += new FileSystemEventHandler(clipboardTempFileWatcher_Changed);
            clipboardTempFileWatcher.Deleted += new FileSystemEventHandler(clipboardTempFileWatcher_Deleted);
            clipboardTempFileWatcher.Created += new FileSystemEventHandler(clipboardTempFileWatcher_Created);
            // Events arrive on a thread-pool thread, so these handlers only set a flag and leave
            // the reload to the next HasData call.
            clipboardTempFileWatcher.EnableRaisingEvents = true;
        }
        /// <summary>
        /// This function is a File_Created EventHanlder function
        /// 
        /// It sets updateClipboardFromDisk true to update copyObjectType from disk
        /// 
        /// This is used for differenciate copy operation from different qmines 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void clipboardTempFileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // A new file may hold a different type from a different instance, so the cached type
            // can no longer be trusted.
            updateClipboardFromDisk = true;
        }
        /// <summary>
        ///  This function is a File_Deleted EventHanlder function
        ///  
        /// It sets updateClipboardFromDisk true to update copyObjectType from disk
        /// 
        /// This is used for differenciate copy operation from different qmines 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void clipboardTempFileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // After a delete, the next HasData reads a missing file and so reports no data.
            updateClipboardFromDisk = true;
        }
        /// <summary>
        /// This function is a Changed EventHanlder function
        /// 
        /// It sets updateClipboardFromDisk true to update copyObjectType from disk
        /// 
        /// This is used for differenciate copy operation from different qmines 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void clipboardTempFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // This instance's own Copy also raises this event, so the next HasData rereads the
            // file even though the type was already set.
            updateClipboardFromDisk = true;
        }
        /// <summary>
        /// This function serializes RALNOZA.PritaLio.PritaLioInterface.SerializationTypes.DataContractSerializer 
        /// Object obj into Clipboard temp file
        /// e.g. ClipboardTemp.xml in PritaLioDataPath folder
        /// <example>
        /// <code>
        ///  Copy(qspTreeSchemaPlugin.ConvertDGGroupToQSPRTreeSchema(processingGroup));
        /// </code>
        /// </example>
        /// Sets copyObjectType as type of obj 
        /// If copying fails, makes sure the file is deleted.
        /// </summary>
        /// <param name="obj"></param>
        public static void Copy(object obj)
        {
            // Only a successful write updates copyObjectType; on failure the old type may remain
            // cached, but the watcher's delete event forces a reread that finds no file.
            try
            {
                //serializing obj into xml file using DataContractSerializer
                CommonFunctions.Serialize(clipboardTempFilePath, obj,SerializationTypes.DataContractSerializer);
                //Set copyObjectType so that always copies and pastes of same  objects are done
                copyObjectType = obj.GetType();
            }
            catch (Exception)
            {
                // Removes a partly written file so that no instance can paste a truncated
                // document.
                if (File.Exists(clipboardTempFilePath))
                {
                    File.Delete(clipboardTempFilePath);
                }
             }
        }
        /// <summary>
        /// This function deserializes RALNOZA.PritaLio.PritaLioInterface.SerializationTypes.DataContractSerializer 
        /// Clipboard temp file into Object of Generic Type T
        /// e.g. ClipboardTemp.xml in PritaLioDataPath folder
        /// If pasting fails, it returns null.
        ///</summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Paste<T>() where T:class
        {
            // Stays null when reading or the cast fails, which is the caller's signal that nothing
            // could be pasted.
            T toReturn = null;
            try
            {   //Deserializing clipboard file into object of T
                // If deserializing returns null, the GetType call below throws and the catch turns
                // that into a null result as well.
                toReturn=CommonFunctions.Deserialize<T>(clipboardTempFilePath, SerializationTypes.DataContractSerializer);
                //Set copyObjectType so that always copies and pastes of same objects are done
                copyObjectType = toReturn.GetType();
            }
            catch (Exception)
            {
                // No hanlding here because it should silently returns null and shouldnt throw any expceptions
            }
            // Any exception is swallowed, so callers cannot tell a missing file from one holding
            // another type.
            return toReturn;
        }
        /// <summary>
        /// This function returns true if the clipboard holds data of the given type T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static bool HasData<T>() 
        {
            // Stays false when the file is missing or holds a different type, as long as
            // Deserialize returns null in those cases.
            bool hasData = false;
            // Rereads the file only after a watcher event; otherwise it answers from the cached
            // type without touching the disk.
            if (updateClipboardFromDisk)
            {   //if something happened in clipboard then reload clipboard from file 
                //and update copyObjectType 
                object o = CommonFunctions.Deserialize(clipboardTempFilePath, typeof(T));
                if (o != null)
                {
                    hasData = true;
                    copyObjectType = o.GetType();

                }
                // Cleared after the reread; a watcher event that arrives during the read may be
                // lost, leaving the cache stale until the next change.
                updateClipboardFromDisk = false;
            }
            else
            {
                //comparing if copied object not null and is of type T
                hasData = (typeof(T) == copyObjectType) ? true : false;
            }
            return hasData;
        }
     /// <summary>
        /// This function clears the clipboard. Meaning it deletes the clipboard temp file
        /// </summary>
        public static void Clear()
        {  //if file exis . it delets it
                // Deleting the file also raises the watcher's Deleted event, so the next HasData
                // rereads and finds nothing.
                if (File.Exists(clipboardTempFilePath))
                {
                    File.Delete(clipboardTempFilePath);
                }
            }
    }
}
