/*
 * Carries per-axis scaling factors, correction offsets and origin values, together with the graph
 * type, axis data, lines and the heat brush map. ChartCalculations produces these values and
 * ChartCalibrator reads them to place points. Each numeric property raises a change notification
 * on every set, even when the value is unchanged. The remaining properties are auto-properties and
 * raise no notification.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QChart.Interface;
    using System.Collections.Generic;
    using System.Windows.Media;

    /// <summary>
    /// Chart Calibration Constants
    /// </summary>
    public class ChartCalibrationConstants : NotifyChange, IChartCalibrationConstants
    {
        /// <summary>
        /// PointCalibrator maps a value to plot x as (X - XCorrectionOffset) * XScalingFactor. For
        /// example, offset 10 and factor 4 place X = 15 at 20.
        /// </summary>
        private double xScalingFactor;
        private double xCorrectionOffset;
        private double xOrigin;
        private double xOriginOffset;

        /// <summary>
        /// The Y axis is mapped the same way: (Y - YCorrectionOffset) * YScalingFactor.
        /// </summary>
        private double yScalingFactor;
        private double yCorrectionOffset;
        private double yOrigin;
        private double yOriginOffset;

        public double XScalingFactor
        {
            get
            {
                return this.xScalingFactor;
            }

            set
            {
                // Unlike the setters in Chart, there is no equality check here, so every
                // assignment notifies listeners.
                this.xScalingFactor = value;
                this.OnPropertyChanged("XScalingFactor");
            }
        }

        public double XCorrectionOffset
        {
            get
            {
                return this.xCorrectionOffset;
            }

            set
            {
                this.xCorrectionOffset = value;
                this.OnPropertyChanged("XCorrectionOffset");
            }
        }

        public double XOrigin
        {
            get
            {
                return this.xOrigin;
            }

            set
            {
                this.xOrigin = value;
                this.OnPropertyChanged("XOrigin");
            }
        }

        public double XOriginOffset
        {
            get
            {
                return this.xOriginOffset;
            }

            set
            {
                this.xOriginOffset = value;
                this.OnPropertyChanged("XOriginOffset");
            }
        }

        /// <summary>
        /// The constructor starts this as an empty list, so it is null only if it is reassigned to
        /// null.
        /// </summary>
        public List<QLine> Lines { get; set; }

        public double YScalingFactor
        {
            get
            {
                return this.yScalingFactor;
            }

            set
            {
                this.yScalingFactor = value;
                this.OnPropertyChanged("YScalingFactor");
            }
        }

        public double YCorrectionOffset
        {
            get
            {
                return this.yCorrectionOffset;
            }

            set
            {
                this.yCorrectionOffset = value;
                this.OnPropertyChanged("YCorrectionOffset");
            }
        }

        public double YOrigin
        {
            get
            {
                return this.yOrigin;
            }

            set
            {
                this.yOrigin = value;
                this.OnPropertyChanged("YOrigin");
            }
        }

        public double YOriginOffset
        {
            get
            {
                return this.yOriginOffset;
            }

            set
            {
                this.yOriginOffset = value;
                this.OnPropertyChanged("YOriginOffset");
            }
        }

        public ChartType GraphType { get; set; }

        /// <summary>
        /// For bar charts ChartCalibrator reads this[Axis.Y].Min as the bar baseline, so a bar
        /// chart needs a Y entry here.
        /// </summary>
        public Dictionary<Axis, AxisData> CalculatedAxisData { get; set; }
        /// <summary>
        /// HeatHashCalculate fills this from the heat model. Heat-map calibration looks up each
        /// point's Index among its keys, so it must be set before heat-map points are built.
        /// </summary>
        public Dictionary<double, Brush> HeatIndexBrushMap { get; set; }

        public ChartCalibrationConstants()
        {
            this.Lines = new List<QLine>();
        }
    }
}
