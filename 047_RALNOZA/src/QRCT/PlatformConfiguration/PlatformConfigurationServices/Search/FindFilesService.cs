using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search
{
    /// <summary>
    /// Finds the files of type T in the tree of a platform.
    /// </summary>
    public class FindFilesService<T> where T : Node
    {
        private readonly PlatformConfigurationDomain.Platform.Platform _platform;

        public FindFilesService(PlatformConfigurationDomain.Platform.Platform platform)
        {
            _platform = platform;
        }

        public IEnumerable<T> GetAll()
        {
            var files = new List<T>();
            Collect(_platform?.Tree?.Root, files);
            return files;
        }

        private static void Collect(Node node, List<T> files)
        {
            if (node == null)
                return;
            if (node is T)
                files.Add((T)node);
            foreach (Node child in node.Children)
                Collect(child, files);
        }
    }
}
