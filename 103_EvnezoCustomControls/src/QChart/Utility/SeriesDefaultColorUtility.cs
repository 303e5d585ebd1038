namespace EVNEZO.CustomControls.QChart.Utility
{
    using System.Collections.Generic;
    using System.Windows.Media;
    using EVNEZO.CustomControls.QChart.Enums;

    /// <summary>
    /// Util class for providing default Series color
    /// </summary>
    public class SeriesDefaultColorUtility
    {
        /// <summary>
        /// The colors queue
        /// </summary>
        private static Queue<SeriesColors> colorsQueue = null;

        /// <summary>
        /// The color object
        /// </summary>
        private static readonly object colorObj = new object();

        /// <summary>
        /// The colorpick object
        /// </summary>
        private static readonly object colorpickObj = new object();

        /// <summary>
        /// Gets the colors queue.
        /// </summary>
        /// <value>
        /// The colors queue.
        /// </value>
        private static Queue<SeriesColors> ColorsQueue
        {
            // The queue is created once under double-checked locking and then shared by every
            // chart in the process.
            get
            {
                if (colorsQueue == null)
                {
                    lock (colorObj)
                    {
                        if (colorsQueue == null)
                        {
                            colorsQueue = BuildDefaultColorSetQueue();
                        }
                    }
                }

                return colorsQueue;
            }
        }

        /// <summary>
        /// Gets the default, recyclable, color for the series.
        /// </summary>
        /// <returns>The color.</returns>
        public static Brush GetColor()
        {
            lock (colorpickObj)
            {
                // Each color is moved to the back after use, so the colors repeat in enum order
                // for every series across all charts.
                SeriesColors color = ColorsQueue.Dequeue();
                ColorsQueue.Enqueue(color);
                // The enum's Description is taken as a hex color string, or its name if it has no
                // description.
                return ColorUtility.GetBrushFromHex(EnumUtility.GetDescription(color));
            }
        }

        /// <summary>
        /// Builds the default color set queue.
        /// </summary>
        /// <returns>The color set queue.</returns>
        private static Queue<SeriesColors> BuildDefaultColorSetQueue()
        {
            Queue<SeriesColors> colorQueue = new Queue<SeriesColors>();

            // Default Colors.
            foreach (SeriesColors color in System.Enum.GetValues(typeof(SeriesColors)))
            {
                colorQueue.Enqueue(color);
            }

            return colorQueue;
        }
    }
}
