/*
 * Holds the contents of one loaded data file: its points in spherical coordinates, optional
 * maximum and minimum range values, a plot name and the file name. All are set by the constructor
 * and can be changed later.
 */
using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class FileData : IFileData
    {
        #region Constructor
        public FileData(double? maxRange, double? minRange, 
            List<ISphericalCords> points, 
            string plotName,
            string filename)
        {
            this.MaxRange = maxRange;
            this.MinRange = minRange;
            this.Points = points;
            this.PlotName = plotName;
            this.FileName = filename;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Nullable, so a file can carry no range value at all.
        /// </summary>
        public double? MaxRange { get; set; }
        public double? MinRange { get; set; }
        public string PlotName { get; set; }
        public string FileName { get; set; }
        public List<ISphericalCords> Points { get; set; }
        #endregion
    }
}
