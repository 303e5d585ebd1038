/*
 * Represents a node backed by a file on disk. It stores that file's location relative to an anchor
 * file when both share a path root, and resolves it back to a full path on read. Setting FilePath
 * converts and stores the path, fills a blank Name from the file name, then refreshes the
 * broken-reference flag. That flag therefore reflects whether the file existed at the last
 * assignment only. A separate modified flag raises FileStatusModified whenever it actually
 * changes, driven by MarkFileModified and MarkFileSaved.
 */
using System;
using System.IO;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes
{
    public abstract class FileBase : Node
    {
        #region Constructors

        /// <summary>
        /// pfcFilePath is the anchor that relative paths are computed against. An empty or
        /// non-absolute value makes FilePath store and return paths unchanged.
        /// </summary>
        public FileBase(Node Parent, String pfcFilePath)
            : base(Parent)
        {
            _pfcFilePath = pfcFilePath;
        }

        #endregion

        #region Declaration

        #region EventHandler

        public event EventHandler FileStatusModified;

        #endregion

        #region Properties

        public String FilePath
        {   
            get
            {
                if (IsPFCFilePathValid())
                {
                    // Resolves the stored form against the anchor and returns the unescaped local
                    // path. A stored absolute path, kept for another drive, resolves to itself.
                    Uri uri1 = new Uri(_pfcFilePath);
                    String uri3 = filePath.Replace('/', '\\');
                    Uri uri2;
                    if (Uri.TryCreate(uri1, uri3, out uri2))
                    {
                        return Uri.UnescapeDataString(uri2.LocalPath);                        
                    }
                    else
                    {
                        // Falls back to the stored text when it cannot be combined with the
                        // anchor.
                        return filePath;
                    }
                }
                else
                {
                    return filePath;
                }
            }
            set
            {
                // Only same-root paths are made relative, since a path on another drive has no
                // relative form. With anchor C:\cfg\a.pfc, value C:\cfg\nv\x.xml is stored as
                // nv/x.xml, while D:\x.xml is stored unchanged.
                if (IsPFCFilePathValid() && Path.GetPathRoot(_pfcFilePath) == Path.GetPathRoot(value))
                {
                    filePath = GetRelativePathToPfcFile(value);
                }
                else
                {
                    filePath = value;
                }

                // Name is filled only when blank, so a name set before FilePath, as PFCNode does,
                // is kept.
                if (String.IsNullOrWhiteSpace(Name))
                {
                    Name = Path.GetFileName(value);
                }
                // Must come after the store, because CheckFileReference reads the resolved
                // FilePath just written.
                CheckFileReference();
            }
        }
        
        /// <summary>
        /// Returns the stored form: relative to the anchor when it could be made relative,
        /// otherwise as assigned.
        /// </summary>
        public string RelativeOrAbsolutePath
        {
            get
            {
                return filePath;
            }
        }

        public bool IsFileReferenceBroken
        {
            get
            {
                return isFileReferenceBroken;
            }
        }
        #endregion  

        public bool IsFileModified {
            get
            {
                return isFileModified;
            }
            protected set
            {
                // The event fires only on a real change, so repeated MarkFileModified calls notify
                // once.
                if (value != isFileModified)
                {
                    isFileModified = value;
                    if (FileStatusModified != null)
                        FileStatusModified(this, new EventArgs());
                }
            }        
        }

        public void MarkFileModified()
        {
            IsFileModified = true;
        }

        public void MarkFileSaved()
        {
            IsFileModified = false;
        }

        #endregion

        #region private Methods
        /// <summary>
        /// MakeRelativeUri yields an escaped, slash-separated path such as nv/x.xml, and unescaping
        /// turns sequences like %20 back into characters. Both paths must parse as absolute URIs,
        /// or the Uri constructor throws.
        /// </summary>
        private string GetRelativePathToPfcFile(string path)
        {
            Uri pfcFile = new Uri(_pfcFilePath);
            Uri modItem = new Uri(path);
            Uri relPath = pfcFile.MakeRelativeUri(modItem);
            String decodedPath = Uri.UnescapeDataString(relPath.ToString());

            return decodedPath;
        }

        private bool IsPFCFilePathValid()
        {
            Uri uri;
            return Uri.TryCreate(_pfcFilePath, UriKind.Absolute, out uri);
        }

        private void CheckFileReference()
        {
            if (!File.Exists(FilePath))
                isFileReferenceBroken = true;
            else
                isFileReferenceBroken = false;
        }
        #endregion        

        #region declaration
        protected string _pfcFilePath;

        private string filePath;
        private bool isFileReferenceBroken = false;

        /// <summary>
        /// Protected so subclasses can set it. Writing it directly skips FileStatusModified, unlike
        /// the IsFileModified setter.
        /// </summary>
        protected bool isFileModified = false;
        #endregion
    }
}
