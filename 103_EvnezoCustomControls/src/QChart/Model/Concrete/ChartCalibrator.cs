/*
 * Computes plot rectangles for every collection on a background worker and assigns them back
 * through the application dispatcher, showing a wait cursor in the meantime. Compute expects a
 * List<object> whose first item is the calibration constants and whose second is a
 * List<QChartCollection>. The worker chooses a PointCalibrator overload by graph type and posts
 * each result at Background priority. Completion restores the arrow cursor at ApplicationIdle
 * priority, which is lower than Background, so the arrow appears only after the point assignments
 * already queued have run.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using System.Windows.Input;

    using EVNEZO.CustomControls.QChart.Interface;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// ChartCalibrator Class
    /// </summary>
    public class ChartCalibrator : IChartCalibrator
    {
        /// <summary>
        /// Each Compute call starts its own worker, and this lock makes overlapping workers run
        /// their loops one at a time.
        /// </summary>
        private readonly object doWorkerLock = new object();
        /// <summary>
        /// Initializes a new instance of the ChartCalibrator class.
        /// </summary>
        public ChartCalibrator()
        {
        }

        /// <summary>
        /// Compute the Calibration constants
        /// </summary>
        public void Compute(object arguments)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            BackgroundWorker chartWorker = new BackgroundWorker();
            chartWorker.DoWork += this.Worker_DoWork;
            chartWorker.RunWorkerCompleted += this.Worker_RunWorkerCompleted;
            // Returns at once; the loop runs on a worker thread.
            chartWorker.RunWorkerAsync(arguments);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised even when DoWork throws, because BackgroundWorker
            // places the exception in e.Error, so the cursor is still reset.
            Application.Current.Dispatcher.InvokeAsync(
            () =>
            {
                // Drawing of chart is done.
                Mouse.OverrideCursor = Cursors.Arrow;
            },
            DispatcherPriority.ApplicationIdle);
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (this.doWorkerLock)
            {
                // Work to be done
                List<object> arg = e.Argument as List<object>;
                // If the argument is not a list with these two items, a cast yields null and the
                // loop below throws. That exception goes to e.Error.
                IChartCalibrationConstants chartConstants = arg[0] as IChartCalibrationConstants;
                List<QChartCollection> collections = arg[1] as List<QChartCollection>;


                foreach (QChartCollection item in collections)
                {
                    // Build Point collection
                    ObservableCollection<RectangleCollection> pointitems = null;

                    // Bars take the Y axis minimum as their baseline. A graph type other than Bar,
                    // Line, Scatter or HeatMap leaves pointitems null, and null is then assigned
                    // to the collection.
                    if (chartConstants.GraphType == Enums.ChartType.Bar)
                    {
                        pointitems = PointCalibrator.BuildPointCollection(chartConstants.XScalingFactor, chartConstants.YScalingFactor, chartConstants.XCorrectionOffset, chartConstants.YCorrectionOffset, chartConstants.CalculatedAxisData[Enums.Axis.Y].Min, item.Points, item.Brush);
                    }
                    else if (chartConstants.GraphType == Enums.ChartType.Line || chartConstants.GraphType == Enums.ChartType.Scatter)
                    {
                        pointitems = PointCalibrator.BuildPointCollection(chartConstants.XScalingFactor, chartConstants.YScalingFactor, chartConstants.XCorrectionOffset, chartConstants.YCorrectionOffset, item.Points, item.Brush);
                    }

                    else if (chartConstants.GraphType == Enums.ChartType.HeatMap)
                    {
                        pointitems = PointCalibrator.BuildPointCollection(chartConstants.XScalingFactor, chartConstants.YScalingFactor, chartConstants.XCorrectionOffset, chartConstants.YCorrectionOffset, item.Points, chartConstants.HeatIndexBrushMap);
                    }

                    // The assignment is posted to the dispatcher thread instead of running on the
                    // worker. Each lambda captures that iteration's item and pointitems, because a
                    // foreach variable is fresh on every pass.
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(() => item.PointDataCollection = pointitems), DispatcherPriority.Background, null);
                }
            }
        }
    }
}
