/*
 * Holds the chart settings a user can bind to (chart type, grid flags and intervals, axis limits
 * and labels, legend, zoom controls and heat-map range and colours) and relays selected changes to
 * the rest of the chart over the shared QCommunicatorBase. Every changed setting raises
 * PropertyChanged, but the message broadcasts stay silent until a ListenToPropertyChanges message
 * arrives, after which they stay on. Grid settings broadcast XAxisGridUpdate or YAxisGridUpdate,
 * heat-map and automatic-interval settings broadcast RequestCalculate, the chart type broadcasts
 * ChartTypeChange and ItemsSource broadcasts SetItemsSource. A GetItemsSource message is answered
 * by broadcasting the current ItemsSource.
 */
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class ChartInfrastructure : NotifyChange, IChartInfrastructure
    {
        #region Private fields
        private ChartType graphType;
        private bool showXGridInterval = true;
        private bool showYGridInterval = true;
        private DockLegend dockLegend;
        private bool showYAxisGrid;
        private bool showXAxisGrid;
        /// <summary>
        /// Both grid intervals default to 5, and their setters only accept values above zero.
        /// </summary>
        private int yAxisGridInterval = 5;
        private int xAxisGridInterval = 5;
        private ObservableCollection<QChartCollection> itemsSource;
        /// <summary>
        /// Axis limits start as NaN and are assigned without any change check or broadcast.
        /// </summary>
        private double xMax = double.NaN;
        private double yMax = double.NaN;
        private double xMin = double.NaN;
        private double yMin = double.NaN;
        private string xAxisLabel = "X-Axis";
        private string yAxisLabel = "Y-Axis";
        private bool showZoomControls = true;
        private bool showLegend;
        private bool autoGridInterval;
        private QCommunicatorBase communicator;
        /// <summary>
        /// Gate for every broadcast made by the setters; false until OnListenToPropertyChanges
        /// runs, so values assigned during setup only update bindings.
        /// </summary>
        private bool listenToPropertyChanges;

        //Heat Map Details
        private double _minHeat;
        /// <summary>
        /// The heat range defaults to 0..100 with an empty unit; the colour defaults come from
        /// ConversionUtility.GetColorFromEnum applied to the PropertyDefaultValues entries.
        /// </summary>
        private double _maxHeat = 100;
        private string _heatUnit = "";
        private Color? _minColor = EVNEZO.CustomControls.QChart.Utility.ConversionUtility.GetColorFromEnum(EVNEZO.CustomControls.QChart.Constants.PropertyDefaultValues.MinColor);
        private Color? _maxColor = EVNEZO.CustomControls.QChart.Utility.ConversionUtility.GetColorFromEnum(EVNEZO.CustomControls.QChart.Constants.PropertyDefaultValues.MaxColor);
        #endregion

        #region Constructors
        /// <summary>
        /// The communicator must not be null; both subscriptions are made here so GetItemsSource
        /// requests and the listen switch are handled from construction on.
        /// </summary>
        public ChartInfrastructure(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
            this.communicator.Subscribe(BroadCastMessage.GetItemsSource, OnGetItemsSource);
            this.communicator.Subscribe(BroadCastMessage.ListenToPropertyChanges, OnListenToPropertyChanges);
        }
        #endregion

        #region IChartInfrastructure properties

        public ChartType GraphType
        {
            get
            {
                
                return graphType;
            }

            set
            {
                // Equal values return early, so assigning the same chart type again raises neither
                // PropertyChanged nor ChartTypeChange.
                if (graphType != value)
                {
                    graphType = value;
                    OnPropertyChanged("GraphType");
                    if (this.listenToPropertyChanges)
                    {
                        // The new ChartType travels as the message payload, unlike the grid
                        // messages, which carry null.
                        communicator.Broadcast(BroadCastMessage.ChartTypeChange, value);
                    }
                }
            }
        }

        public DockLegend DockLegend
        {
            get
            {
                
                return dockLegend;
            }

            set
            {
                // A legend dock change only notifies bindings; no message is broadcast for it.
                if (dockLegend != value)
                {
                    dockLegend = value;
                    OnPropertyChanged("DockLegend");
                }
            }
        }

        public bool ShowXGridInterval
        {
            get
            {
                
                return showXGridInterval;
            }

            set
            {
                if (showXGridInterval != value)
                {
                    showXGridInterval = value;
                    OnPropertyChanged("ShowXGridInterval");
                    if (this.listenToPropertyChanges)
                    {
                        // ShowXGridInterval and ShowXAxisGrid share the payload-free
                        // XAxisGridUpdate message, so a receiver cannot tell which of the two
                        // flags changed.
                        communicator.Broadcast(BroadCastMessage.XAxisGridUpdate, null);
                    }
                }
            }
        }

        public bool ShowYGridInterval
        {
            get
            {
                
                return showYGridInterval;
            }

            set
            {
                if (showYGridInterval != value)
                {
                    showYGridInterval = value;
                    OnPropertyChanged("ShowYGridInterval");
                    if (this.listenToPropertyChanges)
                    {
                        // Y-axis counterpart: ShowYGridInterval, ShowYAxisGrid and YAxisGridUpdate
                        // share one message in the same way.
                        communicator.Broadcast(BroadCastMessage.YAxisGridUpdate, null);
                    }
                }
            }
        }

        public bool ShowYAxisGrid
        {
            get
            {
                
                return showYAxisGrid;
            }

            set
            {
                if (showYAxisGrid != value)
                {
                    showYAxisGrid = value;
                    OnPropertyChanged("ShowYAxisGrid");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.YAxisGridUpdate, null);
                    }
                }
            }
        }

        public bool ShowXAxisGrid
        {
            get
            {
                
                return showXAxisGrid;
            }

            set
            {
                if (showXAxisGrid != value)
                {
                    showXAxisGrid = value;
                    OnPropertyChanged("ShowXAxisGrid");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.XAxisGridUpdate, null);
                    }
                }
            }
        }

        public ObservableCollection<QChartCollection> ItemsSource
        {
            get
            {
                
                return itemsSource;
            }

            set
            {
                // The comparison is by reference, so assigning the same collection again does
                // nothing; edits to the contents of the current collection are not detected by
                // this setter.
                if (this.itemsSource != value)
                {
                    this.itemsSource = value;
                    OnPropertyChanged("ItemsSource");
                    if (this.listenToPropertyChanges)
                    {
                        // The new collection itself is the payload of SetItemsSource, and it may
                        // be null.
                        communicator.Broadcast(BroadCastMessage.SetItemsSource, value);
                    }
                }
            }
        }

        public int YAxisGridInterval
        {
            get
            {
                
                return yAxisGridInterval;
            }

            set
            {
                // Zero or negative intervals are dropped without any notification; for example
                // setting 0 keeps the previous value, 5 by default.
                if (yAxisGridInterval != value && value > 0)
                {
                    yAxisGridInterval = value;
                    OnPropertyChanged("YAxisGridInterval");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.YAxisGridUpdate, null);
                    }
                }
            }
        }

        public int XAxisGridInterval
        {
            get
            {
                
                return xAxisGridInterval;
            }

            set
            {
                // Same rule as the Y interval: only a positive, different value is stored and
                // announced through XAxisGridUpdate.
                if (xAxisGridInterval != value && value > 0)
                {
                    xAxisGridInterval = value;
                    OnPropertyChanged("XAxisGridInterval");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.XAxisGridUpdate, null);
                    }
                }
            }
            
        }

        public double XMax
        {
            get
            {
                
                return this.xMax;
            }

            set
            {
                // No equality check here: every assignment raises PropertyChanged, even with the
                // same value, and nothing is broadcast; XMin, YMax and YMin behave alike.
                this.xMax = value;
                OnPropertyChanged("XMax");
            }
        }

        public double XMin
        {
            get
            {
                
                return this.xMin;
            }

            set
            {
                this.xMin = value;
                OnPropertyChanged("XMin");
            }
        }

        public double YMax
        {
            get
            {
                
                return this.yMax;
            }

            set
            {
                this.yMax = value;
                OnPropertyChanged("YMax");
            }
        }

        public double YMin
        {
            get
            {
                
                return this.yMin;
            }

            set
            {
                this.yMin = value;
                OnPropertyChanged("YMin");
            }
        }

        public string XAxisLabel
        {
            get
            {
                
                return xAxisLabel;
            }

            set
            {
                // Axis labels only notify bindings and never trigger a recalculation.
                if (xAxisLabel != value)
                {
                    xAxisLabel = value;
                    OnPropertyChanged("XAxisLabel");
                }
            }
        }

        public string YAxisLabel
        {
            get
            {
                
                return yAxisLabel;
            }

            set
            {
                if (yAxisLabel != value)
                {
                    yAxisLabel = value;
                    OnPropertyChanged("YAxisLabel");
                }
            }
        }

        #region Heat Map Details

        public double MinHeat
        {
            get
            {
                return this._minHeat;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike the != used by other setters,
                // so assigning NaN twice notifies only once.
                if (!this._minHeat.Equals(value))
                {
                    this._minHeat = value;
                    OnPropertyChanged("MinHeat");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        public double MaxHeat
        {
            get
            {
                return this._maxHeat;
            }
            set
            {
                if (!this._maxHeat.Equals(value))
                {
                    this._maxHeat = value;
                    OnPropertyChanged("MaxHeat");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        public string HeatUnit
        {
            get
            {
                return this._heatUnit;
            }
            set
            {
                // Strings are compared ordinally; a change of unit requests a recalculation just
                // like the numeric heat limits.
                if (!this._heatUnit.Equals(value))
                {
                    this._heatUnit = value;
                    OnPropertyChanged("HeatUnit");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        public Color? MinColor
        {
            get
            {
                return this._minColor;
            }
            set
            {
                // Nullable Equals compares HasValue and then the colour, so switching between null
                // and a colour counts as a change.
                if (!this._minColor.Equals(value))
                {
                    this._minColor = value;
                    OnPropertyChanged("MinColor");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        public Color? MaxColor
        {
            get
            {
                return this._maxColor;
            }
            set
            {
                if (!this._maxColor.Equals(value))
                {
                    this._maxColor = value;
                    OnPropertyChanged("MaxColor");
                    if (this.listenToPropertyChanges)
                    {
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        #endregion

        public bool ShowZoomControls
        {
            get
            {
                
                return showZoomControls;
            }

            set
            {
                // ShowZoomControls and ShowLegend only notify bindings; neither sends a message.
                if (showZoomControls != value)
                {
                    showZoomControls = value;
                    OnPropertyChanged("ShowZoomControls");
                }
            }
        }

        public bool ShowLegend
        {
            get
            {
                
                return showLegend;
            }

            set
            {
                if (showLegend != value)
                {
                    showLegend = value;
                    OnPropertyChanged("ShowLegend");
                }
            }
        }

        public bool AutoGridInterval
        {
            get
            {
                
                return autoGridInterval;
            }

            set
            {
                if (autoGridInterval != value)
                {
                    autoGridInterval = value;
                    OnPropertyChanged("AutoGridInterval");
                    if (this.listenToPropertyChanges)
                    {
                        // Switching automatic intervals on or off requests a full recalculation
                        // rather than a grid update.
                        communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Method responsible for setting the ItemsSource based on the RequestDraw of the ChartModelCore.
        /// </summary>
        /// <param name="para">list of chart to set from ItemsSource</param>
        private void OnGetItemsSource(object para)
        {
            // The request payload is ignored; the reply carries the current ItemsSource, which is
            // still null if none was assigned.
            communicator.Broadcast(BroadCastMessage.SetItemsSource, ItemsSource);
        }

        /// <summary>
        /// Method to set whether the properties set has to be listened to or not
        /// </summary>
        /// <param name="para">true/false as bool, whether the properties has to be listened to or not</param>
        private void OnListenToPropertyChanges(object para)
        {
            // The payload is ignored: any ListenToPropertyChanges message enables broadcasting,
            // and nothing in this class turns it off again.
            listenToPropertyChanges = true;
        }
    }
}
