using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Factory;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.QCommunicator;
using Xunit;

namespace CustomControls.Tests
{
    // The chart and beam plot views are WPF (no WPF under Mono); the logic under them is tested:
    // the communicator that carries messages between the chart models, and the colour scaling.
    public class CommunicatorTests
    {
        class Listener
        {
            public List<object> Received = new List<object>();
            public void OnZoom(object parameter) { Received.Add(parameter); }
        }

        [Fact]
        public void BroadcastRunsTheSubscribedActionsWithTheParameter()
        {
            // The communicator belongs to the dispatcher of the thread that makes it.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.VerifyAccess();
            var communicator = new QCommunicator();
            var first = new Listener();
            var second = new Listener();
            communicator.Subscribe("Zoom", first.OnZoom);
            communicator.Subscribe("Zoom", second.OnZoom);

            communicator.Broadcast("Zoom", 150);

            Assert.Equal(new object[] { 150 }, first.Received);
            Assert.Equal(new object[] { 150 }, second.Received);
            communicator.Broadcast("Pan", null);
            Assert.Throws<System.ArgumentNullException>(() => communicator.Subscribe("Zoom", null));
        }
    }

    public class SpreadsheetTests
    {
        [Fact]
        public void RedoRepeatsAnUndoneEditOnce()
        {
            var types = typeof(QCommunicator).Assembly;
            object container = System.Activator.CreateInstance(types.GetType("Evnezo.CustomControls.Spreadsheet.CommandContainer"), true);
            var table = new System.Data.DataTable();
            table.Columns.Add("A");
            table.Rows.Add("1");
            container.GetType().GetProperty("CurrentDataTable").SetValue(container, table);
            object insert = container.GetType().GetProperty("InsertRowCommand").GetValue(container);
            insert.GetType().GetMethod("Execute").Invoke(insert, null);
            object manager = container.GetType().GetProperty("UndoRedoManager").GetValue(container);
            var rows = new List<int>();
            foreach (string step in new[] { "Undo", "Redo", "Undo", "Undo" })
            {
                manager.GetType().GetMethod(step).Invoke(manager, null);
                rows.Add(table.Rows.Count);
            }

            Assert.Equal(new[] { 1, 2, 1, 1 }, rows);
        }
    }

    public class WindowDockMouseCommandsTests
    {
        [Fact]
        public void ButtonUpParametersReadBackAsSet()
        {
            var element = new System.Windows.DependencyObject();
            Evnezo.CustomControls.WindowDock.MouseCommands.SetLeftButtonUpParameter(element, "Tab1");
            Evnezo.CustomControls.WindowDock.MouseCommands.SetRightButtonUpParameter(element, 2);

            Assert.Equal<object>("Tab1", Evnezo.CustomControls.WindowDock.MouseCommands.GetLeftButtonUpParameter(element));
            Assert.Equal<object>(2, Evnezo.CustomControls.WindowDock.MouseCommands.GetRightButtonUpParameter(element));
        }
    }

    public class ColorMapTests
    {
        [Theory]
        [InlineData(ColorMapMode.Jet, 0.0, 0.0, 0.0, 0.5)]
        [InlineData(ColorMapMode.Jet, 0.5, 0.5, 1.0, 0.5)]
        [InlineData(ColorMapMode.Jet, 1.0, 0.5, 0.0, 0.0)]
        [InlineData(ColorMapMode.Jet, 1.5, 0.0, 0.0, 0.0)]
        public void ValuesAreScaledOntoTheMap(ColorMapMode mode, double value, double red, double green, double blue)
        {
            IQColor color = new ColorMapFactory().GetColorMap(mode).GetColor(value);

            Assert.Equal(new[] { red, green, blue }, new[] { color.R, color.G, color.B });
        }

        [Fact]
        public void FactoryHandsOutOneMapPerMode()
        {
            var factory = new ColorMapFactory();
            Assert.Same(factory.GetColorMap(ColorMapMode.Grey), factory.GetColorMap(ColorMapMode.Grey));
            Assert.NotSame(factory.GetColorMap(ColorMapMode.Grey), factory.GetColorMap(ColorMapMode.Hot));
        }
    }
}
