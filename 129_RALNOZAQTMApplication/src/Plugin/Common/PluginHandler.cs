/*
 * Finds plugin types in the DLLs of a plugin folder without keeping every scanned DLL loaded in
 * the calling application domain. The public GetMatchingPluginTypes builds an exclusion list and
 * creates a temporary AppDomain with a PluginHandler inside it. Through that cross-domain proxy it
 * calls GetMatchingPluginNames, which loads each DLL there and returns the paths of those holding
 * a matching type. The temporary domain is then unloaded, and only the returned paths are loaded
 * into the calling domain to collect their matching types. pluginDirectory is read in the calling
 * domain and passed to the proxy as an argument, since static fields are not shared across
 * AppDomains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using RALNOZA.QsprShared.Config;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Plugin;
using System.Xml.Serialization;
using RALNOZA.QsprShared;
using RALNOZA.QsprShared.GlobalData;
using System.Collections;
using RALNOZA.QSPR.Utils;
using RALNOZA.QTMApplication.Utilities;

namespace RALNOZA.QTMApplication.Plugin.Common
{
    /// <summary>
    ///  all the public method in this class will invoked by other appdomain. Only .net type is allowed
    /// return type and method parameters.
    /// </summary>
    public class PluginHandler : MarshalByRefObject
    {
        /// <summary>
        /// Total wall-clock time of all searches in this domain; it is only added to here, never
        /// reset.
        /// </summary>
        public static TimeSpan loadPluginTypesTimer = new TimeSpan();

        private static string pluginDirectory;

        /// <summary>
        /// prevent create new instance of PluginHandler by public invoking
        /// </summary>
        private PluginHandler()
        {

        }

        /// <summary>
        /// get and set the directory of the plugins of QTM
        /// </summary>
        public static string PluginDirectory
        {
            get { return PluginHandler.pluginDirectory; }
            set { PluginHandler.pluginDirectory = value; }
        }

        /// <summary>
        /// get plugin types in all plugin assemblies
        /// </summary>
        /// <param name="pluginTypes">the types the plugin inherits</param>
        /// <param name="PluginDetails">plugin infos telling which plugins should not be loaded</param>
        /// <returns>the Supported type which inherits  the interface type specified</returns>
        public static Type[] GetMatchingPluginTypes(List<Type> pluginTypes, ArrayList PluginDetails)
        {
            DateTime start = DateTime.Now;

            string pathOfPlugins = PluginHandler.pluginDirectory;
            List<string> exclusionList = GetPluginExclusionList(PluginDetails);
            //create a temporary domain
            AppDomain appDomain = AppDomain.CreateDomain("TempDom" + System.Guid.NewGuid().ToString());

            //get full qualified name of the executing assembly
            string assemblyFullName = Assembly.GetExecutingAssembly().FullName;

            //load the executing assembly to temporary domain
            appDomain.Load(assemblyFullName);

            //create the pluginHandler to invoke other method in new domain
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance;
            // BindingFlags.NonPublic lets CreateInstance use the private constructor; because the
            // class derives from MarshalByRefObject, Unwrap returns a proxy whose calls run inside
            // the temporary domain.
            ObjectHandle pluginHandler = appDomain.CreateInstance(assemblyFullName, typeof(PluginHandler).ToString(), false, flags, null, null, null, null);

            PluginHandler prxy = (PluginHandler)pluginHandler.Unwrap();

            string[] assemblyNames;
            Type[] types;

            try
            {
                // The DLLs are scanned in the temporary domain and only plain path strings come
                // back, then the matching files are loaded into this domain.
                assemblyNames = prxy.GetMatchingPluginNames(pathOfPlugins, pluginTypes, exclusionList);
                types = GetMatchingPluginTypes(assemblyNames, pluginTypes, exclusionList);

                return types;
            }
            catch (ReflectionTypeLoadException)
            {
                // A type-load failure while collecting types gives an empty result instead of an
                // exception.
                return new Type[0];
            }
            finally
            {
                // Unloading in finally discards every assembly loaded during the scan, whether or
                // not the search succeeded.
                AppDomain.Unload(appDomain);
                loadPluginTypesTimer += (DateTime.Now - start);
            }
        }

        public static object CreateInstance(Type type, object[] args = null)
        {
            try
            {
                // With args null the parameterless constructor is used; unwrapping
                // TargetInvocationException lets callers catch the exception the constructor
                // itself threw.
                return Activator.CreateInstance(type, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static bool PluginShouldLoad(string filename, List<string> exclusionList)
        {
            // Takes the text after the last backslash and drops its final four characters, taken
            // to be the .dll extension: C:\Plugins\Foo.dll gives Foo, which is then compared to
            // each exclusion ignoring case.
            string[] fileparts = filename.Split('\\');
            var file = fileparts[fileparts.Length - 1];
            file = file.Substring(0, file.Length - 4);
            foreach (string exclusion in exclusionList)
            {
                if (file.ToUpper() == exclusion.ToUpper())
                {
                    return false;
                }
            }

            return true;
        }

        private static List<string> GetPluginExclusionList(ArrayList PluginDetails)
        {
            List<string> exclusionList = new List<string>();
            // Each entry is cast to PluginInfo, so the list must hold only that type; names are
            // stored without a .dll suffix to match the form PluginShouldLoad compares.
            foreach (PluginInfo pi in PluginDetails)
            {
                if (!pi.Load)
                {
                    if (pi.Name.ToLower().EndsWith(".dll"))
                    {
                        exclusionList.Add(pi.Name.Substring(0, pi.Name.Length - 4));
                    }
                    else
                    {
                        exclusionList.Add(pi.Name);
                    }
                }
            }
            // make sure Automation Plugin can only be loaded by Autmation Mode
            if (GlobalStatus.AutomationMode)
            {
                if (exclusionList.Contains("QSPRAutomationPlugin"))
                    exclusionList.Remove("QSPRAutomationPlugin");
            }
            else
            {
                if (!exclusionList.Contains("QSPRAutomationPlugin"))
                    exclusionList.Add("QSPRAutomationPlugin");
            }

            // An assembly file named QTMInterface is never scanned.
            if (!exclusionList.Contains("QTMInterface"))
                exclusionList.Add("QTMInterface");
         
            return exclusionList;
        }

        /// <summary>
        /// Retrieve all the plugin type from plugin assemblies
        /// </summary>
        /// <param name="assemblyNames">Full assembly names of plugins</param>
        /// <param name="pluginTypes">The matching plugin base types</param>
        /// <returns></returns>
        private static Type[] GetMatchingPluginTypes(string[] assemblyNames, List<Type> pluginTypes, List<string> exclusionList)
        {
            List<Type> types = new List<Type>();
            foreach (var item in assemblyNames)
            {
                if (PluginShouldLoad(item, exclusionList))
                {
                    Assembly assembly = Assembly.LoadFrom(item);
                    // Only public types are returned here, whereas the scan used GetTypes, so a
                    // DLL chosen for a non-public match adds no types.
                    Type[] typesInAssembly = assembly.GetExportedTypes();
                    foreach (var type in typesInAssembly)
                    {
                        // A direct base-class match is taken first; otherwise a deeper descendant
                        // is found through TypeShouldBeIncluded.
                        if (pluginTypes.Contains(type.BaseType))
                        {
                            types.Add(type);
                            continue;
                        }
                        else if (TypeShouldBeIncluded(type, pluginTypes))
                        {
                            types.Add(type);
                            continue;
                        }
                    }
                }
            }
            return types.ToArray();
        }

        /// <summary>
        /// find all plugin assemblies in the given path
        /// </summary>
        /// <param name="path">plugins path</param>
        /// <param name="pluginTypes">types of plugin</param>
        /// <returns></returns>
        private string[] GetMatchingPluginNames(string path, List<Type> pluginTypes, List<string> exclusionList)
        {
            // Relative paths are resolved against the application base folder; Path.Combine
            // returns an absolute path unchanged.
            path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            // Only the top folder is searched; if it has no DLLs the empty array is returned as
            // is.
            string[] filePaths = Directory.GetFiles(path, "*.dll");
            if (filePaths.Length != 0)
            {
                List<string> matchingPlugins = new List<string>();
                foreach (var item in filePaths)
                {
                    System.Console.WriteLine(item);
                    if (PluginShouldLoad(item, exclusionList))
                    {
                        Type[] types;
                        try
                        {
                            Assembly asb = Assembly.LoadFrom(item);
                            types = asb.GetTypes();
                        }
                        catch (BadImageFormatException)
                        {
                            continue;
                        }
                        catch (ReflectionTypeLoadException)
                        {
                            continue;
                        }
                        foreach (var type in types)
                        {
                            if (TypeShouldBeIncluded(type, pluginTypes))
                            {
                                matchingPlugins.Add(item);
                                // One matching type is enough to keep the file, so each path is
                                // added at most once.
                                break;
                            }
                        }
                    }
                }
                filePaths = matchingPlugins.ToArray();
            }
            return filePaths;
        }

        private static bool TypeShouldBeIncluded(Type type, List<Type> pluginTypes)
        {
            foreach (Type pluginType in pluginTypes)
            {
                // Every plugin type checked must be a non-sealed class, otherwise
                // ArgumentException is thrown; types after the first match are not checked.
                if (!pluginType.IsClass || pluginType.IsSealed)
                {
                    throw new ArgumentException("Invalid type!");
                }
                // IsAssignableFrom is true for the plugin type itself and for all classes deriving
                // from it, so a plugin base class defined in a scanned DLL matches too.
                if (pluginType.IsAssignableFrom(type))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
