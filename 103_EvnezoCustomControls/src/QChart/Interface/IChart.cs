namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// Defines a simple contract for a Chart, required by <see cref="ChartCalculations"/> to be able to draw
    /// a give chart. At this level it is mandatory that any chart is aware of its context, as it <see cref="QModelBase"/>.
    /// </summary>
    public interface IChart
    {
        /// <summary>
        /// The parameter is untyped; each chart implementation decides what it expects to receive.
        /// </summary>
        void Draw(object parameter);
    }
}
