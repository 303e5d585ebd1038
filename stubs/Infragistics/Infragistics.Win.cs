// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win
// (appearances, value lists and the shared enums); only the members the project uses.
using System;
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
        HorizontalBump,
        ForwardDiagonal,
        BackwardDiagonal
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

    public enum VAlign
    {
        Default,
        Top,
        Middle,
        Bottom
    }

    public enum AutoCompleteMode
    {
        Default,
        None,
        Append,
        Suggest,
        SuggestAppend
    }

    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid,
        Dashed,
        Dotted,
        Inset,
        Raised,
        Rounded4
    }

    public enum Alpha
    {
        Default,
        UseAlphaLevel,
        Opaque,
        Transparent
    }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get { return Bold.ToString(); } set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); } }
        public string ItalicAsString { get { return Italic.ToString(); } set { Italic = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); } }
    }

    /// <summary>Visual settings; Changed tells the owner (a tree node, a tool) to apply them.</summary>
    public class Appearance
    {
        private object image;
        private Color backColor, foreColor;

        public event EventHandler Changed;

        public Color BackColor { get { return backColor; } set { backColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color BorderColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public int AlphaLevel { get; set; }
        public Image ImageBackground { get; set; }
        public FontData FontData { get; } = new FontData();

        /// <summary>An image, or an index into the owner's image list.</summary>
        public object Image { get { return image; } set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
        }

        public void Reset()
        {
            image = null;
            backColor = foreColor = Color.Empty;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An element of a control's drawn surface. The stand-in controls draw through Windows Forms, so
    /// they build no element tree and never call a creation filter; the types let the filters compile.
    /// </summary>
    public class UIElement
    {
        public UIElement() { }
        public UIElement(UIElement parent) { Parent = parent; }

        public UIElement Parent { get; private set; }
        public List<UIElement> ChildElements { get; } = new List<UIElement>();
        public Rectangle Rect { get; set; }
        public virtual Rectangle RectInsideBorders { get { return Rect; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public object PrimaryContext { get; set; }
        public UIElement LastElementEntered { get; set; }

        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = Parent; e != null; e = e.Parent)
                if (type.IsInstanceOfType(e)) return e;
            return null;
        }

        /// <summary>The context of the type on this element or above; the stand-in's contexts are all exact.</summary>
        public object GetContext(Type type, bool checkParentElementContexts)
        {
            return GetContext(type);
        }

        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                if (e.PrimaryContext != null && type.IsInstanceOfType(e.PrimaryContext)) return e.PrimaryContext;
            return null;
        }

        public UIElement ElementFromPoint(Point point)
        {
            foreach (UIElement child in ChildElements)
                if (child.Rect.Contains(point)) return child.ElementFromPoint(point);
            return Rect.Contains(point) ? this : null;
        }
    }

    public class ButtonUIElement : UIElement
    {
        public ButtonUIElement(UIElement parent) : base(parent) { }
        public string Text { get; set; }
        public IToolTipItem ToolTipItem { get; set; }
        public event UIElementEventHandler ElementClick;
        internal void PerformClick() { ElementClick?.Invoke(this, new UIElementEventArgs(this)); }
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public class ToolTipInfo
    {
        public string ToolTipText { get; set; }
    }

    public interface IToolTipItem
    {
        ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault);
    }

    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>The items of a value list.</summary>
    public class ValueListItemList : List<ValueListItem>
    {
        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
    }

    public class ValueList
    {
        private readonly ValueListItemList valueListItems = new ValueListItemList();

        public ValueListItemList ValueListItems
        {
            get { return valueListItems; }
        }
    }

    /// <summary>A drawn text; the stand-ins draw through Windows Forms and build none.</summary>
    public class TextUIElement : UIElement
    {
        public TextUIElement(UIElement parent, string text) : base(parent) { Text = text; }
        public string Text { get; set; }
    }

    public class EditorWithTextDisplayTextUIElement : TextUIElement
    {
        public EditorWithTextDisplayTextUIElement(UIElement parent, string text) : base(parent, text) { }
    }

    public class DropDownButtonUIElement : UIElement
    {
        public DropDownButtonUIElement(UIElement parent) : base(parent) { }
    }
}
