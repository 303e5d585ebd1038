using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Wintellect.Extensibility
{
    /// <summary>
    /// Finds the plug-in types in the assemblies of the plug-in folder and creates them.
    /// </summary>
    public static class PluginManager
    {
        /// <summary>Folder of the plug-ins loaded at full trust.</summary>
        public static string FullTrustPath;

        /// <summary>Folder of the plug-ins loaded at semi trust; the full-trust folder when unset.</summary>
        public static string SemiTrustPath;

        /// <summary>Time the last LoadPluginTypes took.</summary>
        public static TimeSpan loadPluginTypesTimer;

        /// <summary>
        /// Returns the public, creatable types of the plug-in folder of the given trust level that
        /// meet the criteria for one of the given types (derive from it, implement it, or carry it
        /// as an attribute). An assembly that fails to load is skipped.
        /// </summary>
        public static Type[] LoadPluginTypes(PluginTrustLevel level, PluginCriteria criteria, List<Type> criteriaTypes)
        {
            DateTime start = DateTime.Now;
            List<Type> found = new List<Type>();
            string folder = level == PluginTrustLevel.Semi && SemiTrustPath != null ? SemiTrustPath : FullTrustPath;
            if (folder != null && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.dll"))
                {
                    Type[] types;
                    try
                    {
                        types = Assembly.LoadFrom(file).GetExportedTypes();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (Type type in types)
                    {
                        if (type.IsClass && !type.IsAbstract && Matches(type, criteria, criteriaTypes))
                            found.Add(type);
                    }
                }
            }
            loadPluginTypesTimer = DateTime.Now - start;
            return found.ToArray();
        }

        private static bool Matches(Type type, PluginCriteria criteria, List<Type> criteriaTypes)
        {
            foreach (Type criteriaType in criteriaTypes)
            {
                switch (criteria)
                {
                    case PluginCriteria.Interface:
                    case PluginCriteria.BaseClass:
                        if (criteriaType != type && criteriaType.IsAssignableFrom(type)) return true;
                        break;
                    case PluginCriteria.CustomAttribute:
                        if (type.IsDefined(criteriaType, true)) return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>Creates a plug-in of the given type through its public parameterless constructor.</summary>
        public static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type);
        }
    }
}
