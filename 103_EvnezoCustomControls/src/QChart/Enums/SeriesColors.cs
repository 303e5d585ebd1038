using System.ComponentModel;
namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    /// An enumeration type capturing a series of colors to be used within the graph.
    /// Each color in the enumeration type also corresponds to a hex code given in a <see cref="DescriptionAttribute"/> tag.
    /// This allows for userInterface consumers to explicitly look for the actual hex color code based on the enumeration index.
    /// </summary>
    public enum SeriesColors
    {
        /// <summary>
        /// Consumers read the hex code from the Description attribute, so changing a description
        /// changes the displayed series colour; series take colours in enum order.
        /// </summary>
        [Description("#1c91e2")] One,

        [Description("#6ac6ff")] Two,

        [Description("#00458f")] Three,

        [Description("#bde958")] Four,

        [Description("#3acdcb")] Five
    }
}
