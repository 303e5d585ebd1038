/*
 * Defines NV exporters that share one rule: the constructor sets the data engine's filter state,
 * and Export then writes with whatever filter is active. Filtering exporters push the file's
 * selected items to the engine, and non-filtering ones clear it. The concrete classes differ only
 * in calling ExportToFile or ExportToMobile on the engine.
 */
using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Exporters
{
    #region Abstract Exporter
    public abstract class Exporter
    {
        /// <summary>
        /// The NVFile whose DataEngine each exporter configures and writes through.
        /// </summary>
        protected NVFile _nvFile;

        private Exporter()
        { }

        public Exporter(NVFile nvFile)
        {
            _nvFile = nvFile;
        }
    }
    #endregion

    #region Abstarct With Filter Exporter
    /// <summary>
    /// The filter lives on the file's shared engine, so another exporter built on the same NVFile
    /// between this constructor and Export replaces it.
    /// </summary>
    public abstract class ExporterWithFilter : Exporter
    {
        public ExporterWithFilter(NVFile nvFile)
            : base(nvFile)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Unwraps each filter entry that is a LegacyNvItem, VariantNvItem or TreeNvItem into its
        /// NvItem, and skips other entries. The engine receives the list even when it is empty.
        /// </summary>
        private void ApplyFilter()
        {
            List<object> _filterData = new List<object>();
            foreach(NVFileItem _item in _nvFile.Filter)
            {
                if((_item as LegacyNvItem) != null)
                {
                    NVItemBase nvItem = (_item as LegacyNvItem).NvItem;
                    _filterData.Add(nvItem);
                }
                if ((_item as VariantNvItem) != null)
                {
                    NVItemBase nvItem = (_item as VariantNvItem).NvItem;
                    _filterData.Add(nvItem);
                }
                if ((_item as TreeNvItem)!=null)
                {
                    NVItemBase nvItem = (_item as TreeNvItem).NvItem;
                    _filterData.Add(nvItem);
                }
            }
            _nvFile.DataEngine.SetFilter(_filterData);
        }
    }
    #endregion

    #region Abstarct Without Filter Exporter

    public abstract class ExporterWithoutFilter : Exporter
    {
        public ExporterWithoutFilter(NVFile nvFile)
           : base(nvFile)
        {
            // Clears the engine filter, so an earlier filtering exporter's selection no longer
            // applies to this export.
            RemoveFilter();
        }

        private void RemoveFilter()
        {
            _nvFile.DataEngine.RemoveFilter();
        }
    }
    #endregion

    #region Concrete With Filter Exporers
    public class ExportSelectedNVItemsToFile : ExporterWithFilter
    {
        public ExportSelectedNVItemsToFile(NVFile nvFile)
            : base(nvFile)
        {

        }

        public void Export(string filePath)
        {
            _nvFile.DataEngine.ExportToFile(filePath);
        }
    }

    /// <summary>
    /// Takes no path; the destination is left to the engine's ExportToMobile.
    /// </summary>
    public class ExportSelectedNVItemsToMobile : ExporterWithFilter
    {
        public ExportSelectedNVItemsToMobile(NVFile nvFile)
            : base(nvFile)
        {

        }

        public void Export()
        {
            _nvFile.DataEngine.ExportToMobile();
        }
    }
    #endregion

    #region Concrete Nonoquence Exporers

    public class ExportToFile : ExporterWithoutFilter
    {
        public ExportToFile(NVFile nvFile)
            : base(nvFile)
        {

        }

        public void Export(string filePath)
        {
            _nvFile.DataEngine.ExportToFile(filePath);
        }
    }

    public class ExportToMobile : ExporterWithoutFilter
    {
        public ExportToMobile(NVFile nvFile)
            : base(nvFile)
        {

        }

        public void Export()
        {
            _nvFile.DataEngine.ExportToMobile();
        }
    }
    #endregion
}
