/*
 * Searches a set of assembly files for an exported class whose name contains a model name and that
 * implements every listed interface, then records the file and the full type name of the first
 * match. XDomainLoad derives from MarshalByRefObject, so an instance can be called through a proxy
 * from another application domain. Callers read TheFileName, TheTypeFullName and ErrorMsg after
 * FindTheDriver returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.TILib.ResourceManager
{
    /// <summary>
    /// Orders types by their simple Name using string.CompareTo, which is culture-sensitive; a null
    /// argument throws.
    /// </summary>
    public class TypeCompareByName : IComparer<Type>
    {
        public int Compare(Type x,Type y)
        {
            return x.Name.CompareTo(y.Name);
        }
    }
    public class XDomainLoad : MarshalByRefObject
    {
        private string theFileName;
        private string theTypeName;
        private string errorMsg;
        public string TheFileName { get { return theFileName; } set { theFileName = value; } }
        public string TheTypeFullName { get { return theTypeName; } set { theTypeName = value; } }
        public string ErrorMsg { get { return errorMsg; } set { errorMsg = value; } }

        public XDomainLoad():base()
        {            
            TheFileName = null;
            TheTypeFullName = null;
            ErrorMsg = null;            
        }

        /// <summary>
        /// Returns true on the first match. Files are tried in the given order, and classes inside
        /// each file in name order, so "ADriver" wins over "BDriver" when both match. TheFileName
        /// and TheTypeFullName are written only on success, so they keep earlier values when this
        /// returns false.
        /// </summary>
        public bool FindTheDriver(string[] fileNames, string modelName, string[] interfaceTypeFullNames)
        {
            bool ret = false;
            // Reset so that the message lists only failures from this call, each followed by ';'.
            ErrorMsg = "";
            foreach (string fileName in fileNames)
            {
                try
                {
                    fileName.Replace("\\\\", "\\");
                    Assembly driverAssembly = Assembly.LoadFrom(fileName);
                    Type[] types = driverAssembly.GetExportedTypes();
                    if (types.Length == 0)
                    {
                        continue;
                    }
                    List<Type> typeList = new List<Type>(types);
                    typeList.Sort(new TypeCompareByName());
                    
                    foreach (Type type in typeList)
                    {
                        if (type.IsClass)
                        {
                            // A null modelName accepts any class; otherwise the test is a
                            // case-insensitive substring match, so "abc" matches "MyABCDriver".
                            if(modelName == null || ( modelName != null && type.Name.ToUpper().Contains(modelName.ToUpper())))
                            {
                                try
                                {
                                // A null interfaceTypeFullNames selects no type, while an empty
                                // array selects the first class that passes the name test.
                                if (interfaceTypeFullNames != null)
                                {
                                    bool allFound = true;
                                    foreach (String interfaceName in interfaceTypeFullNames)
                                    {
                                        Type foundInterface = type.GetInterface(interfaceName);
                                        if (foundInterface == null)
                                        {
                                            allFound = false;
                                            break;
                                        }
                                    }
                                    if (allFound)
                                    {
                                        this.TheFileName = fileName;
                                        this.TheTypeFullName = type.FullName;
                                        ret = true;
                                        break;
                                    }
                                }
                                }
                                catch (Exception e)
                                {
                                    ErrorMsg = ErrorMsg + e.Message + ";";
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A file that fails to load or to list its types is skipped, and the search
                    // moves on to the next file.
                    ErrorMsg = ErrorMsg + e.Message + ";";
                    continue;
                }
                if (ret) { break; }
            }
            return ret;
        }
    }
}
