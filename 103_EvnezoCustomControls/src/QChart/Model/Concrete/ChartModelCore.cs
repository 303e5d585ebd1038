using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Factory;
using EVNEZO.CustomControls.QChart.Utility;
using EVNEZO.CustomControls.QCommunicator;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Threading;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// Holds the series and the latest calibration constants, and batches draw requests through a
    /// timer so that a burst of requests results in one calibration.
    /// </summary>
    public class ChartModelCore : NotifyChange, IChartModel<QChartCollection>
    {
        #region Private fields

        private QCommunicatorBase communicator;
        private IChartCalibrationConstants chartConstants;
        private ObservableCollection<QChartCollection> originalItems;
        private DispatcherTimer dispatcherTimer;
        private ChartCalibratorFactory chartCalibratorFactory;
        private readonly IChartCalibrator calibrator;
        private bool initialized;
        private readonly object timerTickLock = new object();

        #endregion

        #region Constructors

        public ChartModelCore(QCommunicatorBase communicator)
        {
            this.chartCalibratorFactory = new ChartCalibratorFactory();
            this.calibrator = chartCalibratorFactory.GetInstance();
            this.dispatcherTimer = new DispatcherTimer();
            // TimeSpan(10) is 10 ticks, about one microsecond, so the tick is effectively the next
            // dispatcher pass.
            this.dispatcherTimer.Interval = new System.TimeSpan(10);
            this.dispatcherTimer.Tick += DispatcherTimer_Tick;
            this.communicator = communicator;
            this.communicator.Subscribe(BroadCastMessage.RequestDraw, Draw);
            this.communicator.Subscribe(BroadCastMessage.SetItemsSource, SetOriginalItems);
            // Sent last, after the SetItemsSource subscription, so the reply from
            // ChartInfrastructure reaches SetOriginalItems.
            this.communicator.Broadcast(BroadCastMessage.GetItemsSource, null);
        }

        #endregion

        #region IChartModel Properties

        public ObservableCollection<QChartCollection> OriginalItems
        {
            get
            {
                return this.originalItems;
            }

            set
            {
                this.originalItems = value;
                OnPropertyChanged("OriginalItems");
                // The first assignment, made during construction, sets initialized without
                // requesting a calculation; every later one requests it.
                if (initialized)
                {
                    this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                }
                this.initialized = true;
            }
        }

        public IChartCalibrationConstants ChartConstants
        {
            get
            {
                return chartConstants;
            }

            set
            {
                if (this.chartConstants != value)
                {
                    this.chartConstants = value;
                    OnPropertyChanged("ChartConstants");
                }
            }
        }

        #endregion

        /// <summary>
        /// Method responsible for drawing the chart constants by invoking the DispatcherTimer methods.
        /// </summary>
        /// <param name="parameter">ChartConstants</param>
        public void Draw(object parameter)
        {
            // A draw request that arrives before the pending tick replaces the earlier one, so
            // only the latest parameter is calibrated.
            if (dispatcherTimer.IsEnabled)
            {
                this.dispatcherTimer.Stop();
                this.dispatcherTimer.Interval = new System.TimeSpan(10);
            }
            // The parameter rides on the timer's Tag so the tick handler can read it.
            dispatcherTimer.Tag = parameter;
            dispatcherTimer.Start();
        }

        /// <summary>
        /// Method to set the ItemsSource and add Collection changed event to the ItemsSource property.
        /// </summary>
        /// <param name="para">list of chart items to be assigned in ItemsSource property</param>
        private void SetOriginalItems(object para)
        {
            // Detaching from the previous collection first stops an old series list from still
            // triggering recalculations.
            DetachCollectionChangedEvent(OriginalItems);
            OriginalItems = para as ObservableCollection<QChartCollection>;
            AttachCollectionChangedEvent(OriginalItems);
        }

        /// <summary>
        /// Method to attach CollectionChanged event to the ItemsSource property.
        /// </summary>
        /// <param name="item">ObservableCollection value that is passed from SetItemsSource method</param>
        private void AttachCollectionChangedEvent(ObservableCollection<QChartCollection> item)
        {
            if (item != null)
            {
                item.CollectionChanged += OriginalItems_CollectionChanged;
            }
        }

        /// <summary>
        /// Method to detach CollectionChanged event to the ItemsSource property.
        /// </summary>
        /// <param name="item">ObservableCollection value that is passed from SetItemsSource method</param>
        private void DetachCollectionChangedEvent(ObservableCollection<QChartCollection> item)
        {
            if (item != null)
            {
                item.CollectionChanged -= OriginalItems_CollectionChanged;
            }
        }

        /// <summary>
        /// CollectionChanged Event the ItemsSource property to calculate the chart constants.
        /// </summary>
        /// <param name="sender">sender is the source from which the CollectionChanged event was dispatched</param>
        /// <param name="e">event argument that supplies information about the CollectionChanged event</param>
        private void OriginalItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
        }


        /// <summary>
        /// Method to calculate the ChartConstants and pass it to the Draw method
        /// </summary>
        /// <param name="sender">sender is the source from which the Tick event was dispatched</param>
        /// <param name="e">event argument that supplies information about the Tick event</param>
        private void DispatcherTimer_Tick(object sender, System.EventArgs e)
        {
            lock (this.timerTickLock)
            {
                var dispatchTimer = sender as DispatcherTimer;
                dispatchTimer.Stop();
                object chartConstants = dispatchTimer.Tag;
                // If the tag is not a ChartCalibrationConstants, ChartConstants becomes null, but
                // the raw tag is still passed to Compute.
                this.ChartConstants = chartConstants as ChartCalibrationConstants;
                if (this.OriginalItems != null)
                {
                    List<object> parameter = new List<object>();
                    parameter.Add(chartConstants);
                    // A snapshot list is passed, so changes to the collection during Compute do
                    // not affect this run.
                    parameter.Add(this.OriginalItems.ToList());
                    this.calibrator.Compute(parameter);
                }
            }
        }
    }
}
