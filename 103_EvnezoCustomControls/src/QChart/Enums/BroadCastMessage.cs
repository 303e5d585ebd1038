namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    /// An enumeration type to capture the messages that a BroadCaster can send to its listeners.
    /// Each message targeted to a listener will capture the task/functionality appropriately.
    /// </summary>
    public enum BroadCastMessage
    {
        /// <summary>
        /// Messages passed through the communicator; the enum name is the contract between sender
        /// and listener, so renaming or removing a member breaks the pairing.
        /// </summary>
        SetInitialChartType,

        ChartTypeChange,

        CreateViewModel,

        Initialize,

        OnSizeChanged,

        OnUserControlLoaded,

        RequestCalculate,

        RequestDraw,

        ListenToPropertyChanges,

        ListenToSizeChanged,

        SetChartModel,

        SetItemsSource,

        GetItemsSource,

        YAxisGridUpdate,

        XAxisGridUpdate,

        ZoomIn,

        ZoomOut,

        ZoomReset,

        ZoomFactorReset,

        GetCurrentChartModel,

        SetCurrentChartModel
    }
}
