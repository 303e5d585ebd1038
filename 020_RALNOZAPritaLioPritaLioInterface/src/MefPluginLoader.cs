using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Uses Managed Extensibility Framework to find all plugins
    /// </summary>
    public class MefPluginLoader
    {
        /// <summary>
        /// Starting with an empty container makes GetExportedValues return an empty result before
        /// Load or after a missing folder.
        /// </summary>
        CompositionContainer typeContainer = new CompositionContainer();

        /// <summary>
        /// Loads dlls in the given directory
        /// </summary>
        /// <param name="directoryPath">Full path to dlls</param>
        public void Load(string directoryPath)
        {
            // A missing folder keeps the previous container. Each successful Load replaces the
            // container, so only the last folder's top-level dlls are searched.
            if (Directory.Exists(directoryPath))
            {
                DirectoryCatalog typeCatalog = new DirectoryCatalog(directoryPath, "*.dll");
                this.typeContainer = new CompositionContainer(typeCatalog);
            }
        }

        /// <summary>
        /// Returns collection of exported values
        /// </summary>
        /// <typeparam name="T">Type of object exported</typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetExportedValues<T>()
        {
            return typeContainer.GetExportedValues<T>();
        }
    }
}
