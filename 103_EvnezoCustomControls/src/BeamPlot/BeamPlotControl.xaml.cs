/*
 * Hosts a 3D beam chart and a colour index legend, connecting view-model events to the two drawing
 * controls. The constructor builds a Manager, makes it the DataContext and subscribes every
 * handler. BeamViewModel draw, shader, perspective and marker requests go to ChartControl, and
 * ColorIndexViewModel draw requests go to ColorIndexControl. The two view models are also linked
 * directly, so colour range changes flow both ways between them. When the dispatcher begins
 * shutting down, every subscription is removed and the Manager is disposed.
 */
using EVNEZO.CustomControls.BeamPlot.Events;
using EVNEZO.CustomControls.Q3DControl;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace EVNEZO.CustomControls.BeamPlot
{
    /// <summary>
    /// Interaction logic for BeamPlotControl.xaml
    /// </summary>
    public partial class BeamPlotControl : UserControl
    {
        #region Constructor

        public BeamPlotControl()
        {
            this.InitializeComponent();

            // Cleanup is tied to dispatcher shutdown rather than to Unloaded, so it runs once,
            // when the application closes, and not each time the control leaves the visual tree.
            this.Dispatcher.ShutdownStarted += this.Dispatcher_ShutdownStarted;

            this.Manager = new Manager();
            // XAML bindings in this control resolve against the Manager from here on.
            this.DataContext = this.Manager;

            this.Manager.BeamViewModel.DrawEvent += this.BeamViewModel_DrawEvent;
            this.Manager.BeamViewModel.InitializeShaderEvent += this.BeamViewModel_InitializeShaderEvent;
            this.Manager.BeamViewModel.SetPerspectiveSettings += this.BeamViewModel_SetPerspectiveSettings;
            // These two lines and the one at the end connect the view models to each other without
            // the control in between: beam updates and colour ranges reach ColorIndexViewModel,
            // and RangeUpdatedEvent returns its range to BeamViewModel.
            this.Manager.BeamViewModel.ColorIndexUpdateEvent += this.Manager.ColorIndexViewModel.OnUpdate;
            this.Manager.BeamViewModel.SetColorRangeEvent += this.Manager.ColorIndexViewModel.SetRange;
            this.Manager.BeamViewModel.DataMarkerEvent += this.BeamViewModel_DataMarkerEvent;
            // The legend gets a fixed projection (field of view 16, aspect 1.0, near 0.1, far 100)
            // before its draw event is hooked, so its first draw already uses it.
            this.ColorIndexControl.SetPerspectiveSettings(new PerspectiveSettings(16, 1.0, 0.1, 100.0));
            this.Manager.ColorIndexViewModel.DrawEvent += this.ColorIndexViewModel_DrawEvent;
            this.Manager.ColorIndexViewModel.RangeUpdatedEvent += this.Manager.BeamViewModel.OnRangeUpdated;
        }

        #endregion
        #region Properties

        public Manager Manager { get; private set; }

        #endregion

        #region Events

        private void ColorIndexViewModel_DrawEvent(List<Action> actions)
        {
            this.ColorIndexControl.Draw(actions);
        }

        private void BeamViewModel_DrawEvent(List<Action> actions)
        {
            // A null or empty action list is dropped, so the chart is not asked to draw with
            // nothing to draw.
            if ((actions != null) && (actions.Count > 0))
            {
                this.ChartControl.Draw(actions);
            }
        }

        private void BeamViewModel_InitializeShaderEvent(Action action)
        {
            if (action != null)
            {
                this.ChartControl.InitializeShader(action);
            }
        }

        private void BeamViewModel_SetPerspectiveSettings(object sender, PerspectiveEventArgs e)
        {
            if (e != null)
            {
                this.ChartControl.SetPerspectiveSettings(e.Settings);
            }
        }

        private void BeamViewModel_DataMarkerEvent(object sender, DataMarkerEventArgs e)
        {
            // The answer goes back through the event args: whoever raised DataMarkerEvent reads
            // e.RGBA after the handlers return.
            e.RGBA = this.ChartControl.GetViewPortCoordinate(e.MouseCoordinate);
        }

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            this.OnApplicationClose();
        }

        #endregion
        #region Methods

        private void OnApplicationClose()
        {
            // Each removal matches one subscription in the constructor, so the view models keep no
            // references to this control's handlers.
            this.Manager.BeamViewModel.DrawEvent -= this.BeamViewModel_DrawEvent;
            this.Manager.BeamViewModel.InitializeShaderEvent -= this.BeamViewModel_InitializeShaderEvent;
            this.Manager.BeamViewModel.SetPerspectiveSettings -= this.BeamViewModel_SetPerspectiveSettings;
            this.Manager.BeamViewModel.ColorIndexUpdateEvent -= this.Manager.ColorIndexViewModel.OnUpdate;
            this.Manager.BeamViewModel.SetColorRangeEvent -= this.Manager.ColorIndexViewModel.SetRange;
            this.Manager.BeamViewModel.DataMarkerEvent -= this.BeamViewModel_DataMarkerEvent;
            this.Manager.ColorIndexViewModel.DrawEvent -= this.ColorIndexViewModel_DrawEvent;
            this.Manager.ColorIndexViewModel.RangeUpdatedEvent -= this.Manager.BeamViewModel.OnRangeUpdated;

            this.Manager?.Dispose();
            // Clearing the DataContext stops bindings from reading the Manager after it has been
            // disposed.
            this.DataContext = null;
        }

        #endregion
    }
}
