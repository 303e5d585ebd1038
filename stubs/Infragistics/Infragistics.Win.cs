// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win
// (appearances, value lists and the shared enums); only the members the project uses.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum GradientStyle
    {
        Default,
        None,
        Vertical,
        Horizontal,
        VerticalBump,
        HorizontalBump
    }

    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum HAlign
    {
        Default,
        Left,
        Center,
        Right
    }

    public enum Alpha
    {
        Default,
        UseAlphaLevel,
        Opaque,
        Transparent
    }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public HAlign TextHAlign { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
    }

    public class ValueListItem
    {
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
    }

    public class ValueList
    {
        private readonly List<ValueListItem> valueListItems = new List<ValueListItem>();

        public List<ValueListItem> ValueListItems
        {
            get { return valueListItems; }
        }
    }
}
