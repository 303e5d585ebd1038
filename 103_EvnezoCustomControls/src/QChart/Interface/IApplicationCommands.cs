using System.Windows.Input;

namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An interface class to define the commands for each user actionable tasks.
    /// These commands are typically bound to the view of the application or user interface, and messages with
    /// data are communicated to the ViewModel via the given commands.
    /// </summary>
    public interface IApplicationCommands
    {
        /// <summary>
        /// Gets the User Control Loaded Command.
        /// </summary>
        /// <value>
        /// The initialization command.
        /// </value>
        ICommand UserControlLoadedCommand { get; }

        /// <summary>
        /// Gets the Size Changed Command.
        /// </summary>
        /// <value>
        /// The on size changed command.
        /// </value>
        ICommand SizeChanged { get; }

        /// <summary>
        /// Gets the Zoom In Command.
        /// </summary>
        /// <value>
        /// Zoom in command.
        /// </value>
        ICommand ZoomInCommand { get; }


        /// <summary>
        /// Gets the Zoom Out Command.
        /// </summary>
        /// <value>
        /// Zoom out command.
        /// </value>
        ICommand ZoomOutCommand { get; }

        /// <summary>
        /// Gets the Reset Command.
        /// </summary>
        /// <value>
        ///Zoom reset command.
        /// </value>
        ICommand ResetCommand { get; }
    }
}
