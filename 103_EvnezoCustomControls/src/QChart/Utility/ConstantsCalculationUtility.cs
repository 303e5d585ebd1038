namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.Collections.Generic;
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;

    /// <summary>
    /// Calculates all needed calibration constants for layout
    /// </summary>
    public class ConstantsCalculationUtility
    {
        /// <summary>
        /// Gets all constants.
        /// </summary>
        /// <param name="axisDataList">The axis data list.</param>
        /// <param name="canvasWidth">Width of the canvas.</param>
        /// <param name="canvasHeight">Height of the canvas.</param>
        /// <param name="chartType">Type of the chart.</param>
        /// <returns></returns>
        public static IChartCalibrationConstants GetAllConstants(
            Dictionary<Axis, AxisData> axisDataList,
            double canvasWidth,
            double canvasHeight,
            ChartType chartType)
        {
            // Builds scaling factors, origin offsets, pixel origins and the two axis lines from
            // the calculated axis ranges.
            ChartCalibrationConstants calibrationConstants = new ChartCalibrationConstants();
            calibrationConstants.CalculatedAxisData = axisDataList;
            double xScalingFactor = GetScalingFactor(
                axisDataList[Axis.X].Max, 
                axisDataList[Axis.X].Min,
                canvasWidth);
            double yScalingFactor = GetScalingFactor(
                axisDataList[Axis.Y].Max, 
                axisDataList[Axis.Y].Min,
                canvasHeight);
            calibrationConstants.XScalingFactor = xScalingFactor;
            calibrationConstants.YScalingFactor = yScalingFactor;

            double xOriginOffset = GetOriginOffset(axisDataList[Axis.X].Min);
            double yOriginOffset = GetOriginOffset(axisDataList[Axis.Y].Min);
            double xCorrectionOffset = GetCorrectionOffSet(
                axisDataList[Axis.X].Min, 
                axisDataList[Axis.X].Max);
            double yCorrectionOffset = GetCorrectionOffSet(
                axisDataList[Axis.Y].Min,
                axisDataList[Axis.Y].Max);
            calibrationConstants.XOriginOffset = xOriginOffset;
            calibrationConstants.YOriginOffset = yOriginOffset;
            calibrationConstants.XCorrectionOffset = xCorrectionOffset;
            calibrationConstants.YCorrectionOffset = yCorrectionOffset;

            // Set the origins.
            calibrationConstants.XOrigin = GetOrigin(xOriginOffset, xCorrectionOffset) * xScalingFactor + (83);
            calibrationConstants.YOrigin = GetOrigin(yOriginOffset, yCorrectionOffset) * yScalingFactor + (38);
            // line1 runs along the bottom edge (min Y) from min X to max X; line2 runs up the left
            // edge (min X) from min Y to max Y.
            double x01 = axisDataList[Axis.X].Min;
            double y01 = axisDataList[Axis.Y].Min;
            double x02 = axisDataList[Axis.X].Max;
            double y02 = axisDataList[Axis.Y].Min;
            double x11 = axisDataList[Axis.X].Min;
            double y11 = axisDataList[Axis.Y].Min;
            double x12 = axisDataList[Axis.X].Min;
            double y12 = axisDataList[Axis.Y].Max;
            QLine line1 = new QLine(x01, y01, x02, y02);
            QLine line2 = new QLine(x11, y11, x12, y12);
            List<QLine> lines = new List<QLine>();
            lines.Add(line1);
            lines.Add(line2);
            calibrationConstants.Lines = lines;
            calibrationConstants.GraphType = chartType;
            return calibrationConstants;
        }

        /// <summary>
        /// Gets the scaling factor.
        /// </summary>
        /// <param name="maxPoint">The maximum point.</param>
        /// <param name="minPoint">The minimum point.</param>
        /// <param name="availableLength">Length of the available.</param>
        /// <returns></returns>
        private static double GetScalingFactor(double maxPoint, double minPoint, double availableLength)
        {
            // A zero-width range returns the whole available length instead of dividing by zero.
            if (Equals(maxPoint, minPoint))
            {
                return availableLength;
            }

            double range = maxPoint - minPoint;
            // Example: a 700-pixel width over the range -20 to 120 gives 5 pixels per unit.
            double scalingFactor = (availableLength) / range;
            return scalingFactor;
        }

        /// <summary>
        /// Gets the correction off set.
        /// </summary>
        /// <param name="axisMin">The axis minimum.</param>
        /// <param name="axisMax">The axis maximum.</param>
        /// <returns></returns>
        private static double GetCorrectionOffSet(double axisMin, double axisMax)
        {
            // The result is the axis end closest to zero when the range lies entirely on one side
            // of zero, and 0 when it spans zero.
            double correctionOffset = 0.0;

            // handle positive values
            if (axisMin >= 0.0)
            {
                correctionOffset = axisMin;
            }
            else if (axisMax <= 0.0)
            {
                correctionOffset = axisMax;
            }

            return correctionOffset;
        }

        /// <summary>
        /// Gets the origin offset.
        /// </summary>
        /// <param name="axisMin">The axis minimum.</param>
        /// <returns></returns>
        private static double GetOriginOffset(double axisMin)
        {
            return Math.Abs(axisMin);
        }

        /// <summary>
        /// Gets the origin.
        /// </summary>
        /// <param name="originOffset">The origin offset.</param>
        /// <param name="correctionOffset">The correction offset.</param>
        /// <returns></returns>
        private static double GetOrigin(double originOffset, double correctionOffset)
        {
            // Example: min -20 gives 20 - 0 = 20; min 10 gives 10 - 10 = 0, so the origin sits at
            // the axis start.
            double origin = originOffset - Math.Abs(correctionOffset);
            return origin;
        }        
    }
}
