using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Utility;
using Point = System.Windows.Point;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// A view mode element class that decides the element that has to be placed in the series
    /// </summary>
    public class QChartCollection : NotifyChange
    {
        private PointCollection markerCollection;
        private string graphName;
        private bool markerChanged;
        private string name;
        private ObservableCollection<RectangleCollection> pointdataCollection;

        /// <summary>
        /// Initializes a new QChartCollection Object by a collection of Points.
        /// </summary>
        /// <param name="pointCollection">Point value in double type for each x and y element present in the pointCollecion.</param>
        /// <param name="brush">Brush in the format of color setting for each single element in the point</param>
        /// <param name="name">Names of the whole data series.</param>
        public QChartCollection(IEnumerable<QChartPointData> pointCollection, Brush brush, string name = "")
        {
            Points = pointCollection;
            if (this.PointDataCollection == null)
            {
                this.PointDataCollection = new ObservableCollection<RectangleCollection>();
            }
            // Each series starts with an empty marker list and empty rectangle list.
            MarkerCollection = new PointCollection();
            Brush = brush;
            // The random GraphName is this series' identity for Equals and GetHashCode, so two
            // series with the same points and name are still not equal.
            this.graphName = Guid.NewGuid().ToString();
            Name = name;
        }

        /// <summary>
        /// Initializes a new QChartCollection Object by a collection of Points with Specified Color
        /// </summary>
        /// <param name="pointCollection">Point value in double type for each x and y element present in the pointCollecion.</param>
        /// <param name="name">Names of the whole data series.</param>
        public QChartCollection(IEnumerable<QChartPointData> pointCollection, string name = "") : this(pointCollection, SeriesDefaultColorUtility.GetColor(), name)
        {
        }

        /// <summary>
        /// Get or Set the name of the Model
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public IEnumerable<QChartPointData> Points { get; set; }

        public ObservableCollection<RectangleCollection> PointDataCollection
        {
            get
            {
                return pointdataCollection;
            }
            set
            {
                pointdataCollection = value;
                OnPropertyChanged("PointDataCollection");
            }
        }
        public PointCollection MarkerCollection
        {
            get
            {
                return this.markerCollection;
            }
            set
            {
                this.markerCollection = value;
                OnPropertyChanged("MarkerCollection");
            }
        }
        public bool MarkerChanged
        {
            get
            {
                return this.markerChanged;
            }
            set
            {
                this.markerChanged = value;
                OnPropertyChanged("MarkerChanged");
            }
        }
        public Brush Brush { get; set; }
        public bool IsPointsCaliberated { get; set; }

        /// <summary>
        /// Gets the method for MouseLeftButtonUp Event
        /// </summary>
        public ICommand MouseButtonUpCommand
        {
            // A new command object is created on every get.
            get
            { return new RelayCommand<MouseButtonEventArgs>(this.OnMouseLetButtonUp); }
        }

        internal string GraphName
        {
            get { return this.graphName; }
        }

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj == null)
            {
                isEqual = false;
            }
            else if (this == obj)
            {
                isEqual = true;
            }
            else
            {
                QChartCollection comparingObject = obj as QChartCollection;
                if (comparingObject != null)
                {
                    isEqual = this.GraphName.Equals(comparingObject.GraphName);
                }
            }
            return isEqual;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: both use only GraphName, which never changes after
            // construction.
            return GraphName.GetHashCode();
        }

        /// <summary>
        /// Method written for an event of MouseLeftButtonUp
        /// </summary>
        /// <param name="para">MouseButtonEventArgs</param>
        private void OnMouseLetButtonUp(object para)
        {
        }
        /// <summary>
        /// Walks up the visual tree and returns the nearest ancestor of type T, or null at the
        /// root. The child itself is not tested.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(child);
            if (parent == null)
            {
                return null;
            }
            var parentT = parent as T;
            if (parentT != null)
            {
                return parentT;
            }
            return FindVisualParent<T>(parent);
        }
    }
}
