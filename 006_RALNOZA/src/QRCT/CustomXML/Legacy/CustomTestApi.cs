/*
 * Builds a WPF test panel from a parsed legacy custom-XML API description (a QRCTCustomTestAPI or
 * a QRCTSendSyncAPI) and attaches that description's actions to the controls it creates. A
 * constructor calls generateActions, which first runs populateControls. populateControls turns
 * each described control into a WPF element, registers it in ctrlTable under a cleaned name, and
 * collects top-level elements in Controls. generateActions then builds an ftmAction for each
 * described action, pointing its inputs and outputs at those registered controls, and hangs it on
 * a trigger control. Last, GetScrollableCanvas moves the collected elements into a scrollable
 * canvas that becomes the panel's content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Logs;
using System.Text.RegularExpressions;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// The panel holds no children until a building constructor sets Content. ctrlTable,
    /// ComboDataBind and the Actions2 wiring helpers used below come from the base type
    /// genericTestApi.
    /// </summary>
    public class CustomTestApi : genericTestApi
    {
        /// <summary>
        /// These are fallback sizes, used whenever the described control's Width or Height is zero
        /// or negative. For example, a text box described with Width 0 gets 100 wide and 20 high,
        /// and a button gets 110 by 20.
        /// </summary>
        public int CustomTextBoxWidth = 100;
        public int CustomTextBoxHeight = 20;
        public int CustomButtonWidth = 110;
        public int CustomButtonHeight = 20;
        public int CustomComboWidth = 100;
        public int CustomComboHeight = 20;
        public int CustomCheckBoxWidth = 200;
        public int CustomCheckBoxHeight = 20;
        public int CustomGroupBoxWidth = 500;
        public int CustomGroupBoxHeight = 300;
        public int CustomLabelWidth = 100;
        public int CustomLabelHeight = 20;
        /// <summary>
        /// This is the default width of the text label placed beside a checked list. Checked lists
        /// use it instead of CustomLabelWidth, so their labels default to 80 wide rather than 100.
        /// </summary>
        public int CustomCheckedListLabel = 80;
        public int CustomCheckedListBoxWidth = 120;
        public int CustomCheckedListBoxHeight = 60;
        /// <summary>
        /// Holds the top-level elements in creation order; populateControls fills it and
        /// GetScrollableCanvas consumes it. A control's side label is added just before the control
        /// itself. Group-box children go into the group's own canvas, not here.
        /// </summary>
        private List<FrameworkElement> Controls = new List<FrameworkElement>();

        /// <summary>
        /// Creates an empty panel with no content and no controls. Only the background, foreground
        /// and name set by InitializeComponent are applied.
        /// </summary>
        public CustomTestApi()
        {
            InitializeComponent();
            // NaN lets layout size the panel to its content instead of to a fixed size.
            this.Height = double.NaN;
            this.Width = double.NaN;
        }
        /// <summary>
        /// Builds the panel from a custom test description. The order matters: generateActions
        /// fills Controls and ctrlTable, and GetScrollableCanvas can only place what is already in
        /// Controls.
        /// </summary>
        public CustomTestApi(QRCTCustomTestAPI apiStruct)
        {
            InitializeComponent();
            this.Height = double.NaN;
            this.Width = double.NaN;
            // A false result can come from an unknown control type, a missing input or output
            // control, an unsupported trigger, or any exception while building an action. In each
            // case the constructor throws instead of returning a partly built panel.
            if (generateActions(apiStruct) == false)
            {
                throw new Exception("Fail to create api:" + apiStruct.apiTitle);
            }
            // This must come after generateActions; called earlier, it would wrap an empty
            // Controls list.
            ScrollViewer aawesomeCanvas = GetScrollableCanvas();
            this.Content = aawesomeCanvas;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;
        }

        /// <summary>
        /// Wraps the top-level elements in a CustomScrollableCanvas with a 5-unit margin, inside a
        /// ScrollViewer. The scroll bars are set to Auto, so they appear only when the content
        /// outgrows the visible area.
        /// </summary>
        private ScrollViewer GetScrollableCanvas()
        {         

            CustomScrollableCanvas cst_canvas = new CustomScrollableCanvas()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin=new Thickness(5)
            };
            ScrollViewer cst_scrollView=new ScrollViewer()
            {
                Height = double.NaN,
                Width = Double.NaN,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            cst_scrollView.Content = cst_canvas;            

            // Children are added in the order populateControls produced them, each keeping its
            // Margin as its position. Where elements overlap, later ones are drawn above earlier
            // ones.
            foreach (FrameworkElement item in Controls)
		    {
                cst_canvas.Children.Add(item);
		    }         

           return cst_scrollView;
        }

        /// <summary>
        /// Follows the same sequence as the custom-test constructor, but for a send-sync
        /// description. The matching generateActions overload puts a timeout and a packet length
        /// before every action's listed inputs.
        /// </summary>
        public CustomTestApi(QRCTSendSyncAPI apiStruct)
        {
            InitializeComponent();
            this.Height = double.NaN;
            this.Width = double.NaN;
            if (generateActions(apiStruct) == false)
            {
                throw new Exception("Fail to create api:" + apiStruct.apiTitle);
            }
            ScrollViewer aawesomeCanvas = GetScrollableCanvas();
            this.Content = aawesomeCanvas;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;
        }
        //---------------------------------------------------------------------
        //populate controls into Controls list
        private bool populateControls(QRCTCustomAPI apiStruct)
        {
            // Builds one WPF element for each described control and returns false only on a
            // control type it does not know. Top-level elements go into Controls and group-box
            // children into their group's canvas. Every element except the side TextBlocks is
            // registered in ctrlTable, which the action builders later search by cleaned name.
            // Text boxes, combo boxes and checked lists must have a non-null Label, since its
            // Length is read.
            bool bRC = true;
            // The title is stored before any control is built, so it is set even when building
            // fails later.
            testApiTitle = apiStruct.apiTitle;

            // Brings layout up to date before any new element is created.
            this.UpdateLayout();
            QRCTCustomControl[] controls;
            // The comparison uses the exact runtime type name, so a class derived from either
            // description type finds no controls.
            string fullCustomControlTypeName = apiStruct.GetType().FullName;
            if (fullCustomControlTypeName == "RALNOZA.QRCT.CustomXML.Legacy.QRCTCustomTestAPI")
            {
                controls = ((QRCTCustomTestAPI)apiStruct).controls;
            } else if (fullCustomControlTypeName == "RALNOZA.QRCT.CustomXML.Legacy.QRCTSendSyncAPI")
            {
                controls = ((QRCTSendSyncAPI)apiStruct).controls;
            } else
            {
                // A null array, like an empty one, skips the loop. populateControls then still
                // returns true, leaving an empty panel.
                controls = null;
            }
            if (controls != null && controls.GetLength(0) > 0)
            {
                foreach (QRCTCustomControl ctControl in controls)
                {
                    // Control kinds are also chosen by exact full type name. A subclass of a known
                    // control type falls into the unknown-type branch below.
                    string controltype = ctControl.GetType().FullName;
                    //determine type of control
                    if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTTextBox")
                    {
                        // For a text box, the position, size, read-only flag, initial text and
                        // tooltip all come from the description.
                        TextBox tBox = new TextBox();
                        // The cleaned ID serves as both the WPF Name and the ctrlTable key. The
                        // action builders therefore pass their ctrl_id through the same
                        // GetValidControlName to find this control.
                        tBox.Name = GetValidControlName(ctControl.CtrlID);
                        // Only the left and top of the margin are set, and they act as the
                        // position inside the canvas. For X=10 and Y=40, the box sits 10 right and
                        // 40 down.
                        tBox.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        // A positive Width wins; zero or negative falls back to
                        // CustomTextBoxWidth, so Width 0 gives 100.
                        if (ctControl.Width > 0)
                        {
                            tBox.Width = ctControl.Width;
                        }
                        else
                        {
                            tBox.Width = CustomTextBoxWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            tBox.Height = ctControl.Height;
                        }
                        else
                        {
                            tBox.Height = CustomTextBoxHeight;
                        }

                        // The cast cannot fail here, because controltype matched QRCTTextBox
                        // exactly.
                        tBox.IsReadOnly = ((QRCTTextBox)ctControl).ReadOnly;
                        tBox.Text = ((QRCTTextBox)ctControl).Text;

                        //for textbox label
                        if (((QRCTTextBox)ctControl).Label.Length > 0)
                        {
                            // The side label starts where the text box ends and shares its top.
                            // With X=10 and the default width of 100, the label's left edge is at
                            // 110.
                            TextBlock textboxLabel = new TextBlock();
                            textboxLabel.Text = ((QRCTTextBox)ctControl).Label;
                            textboxLabel.Margin = new Thickness(tBox.Margin.Left + tBox.Width, tBox.Margin.Top, 0, 0);
                            textboxLabel.TextWrapping = TextWrapping.Wrap;
                            if (((QRCTTextBox)ctControl).LabelWidth > 0)
                            {
                                textboxLabel.Width = ((QRCTTextBox)ctControl).LabelWidth;
                            }
                            else
                            {
                                textboxLabel.Width = CustomLabelWidth;
                            }

                            if (((QRCTTextBox)ctControl).LabelHeight > 0)
                            {
                                textboxLabel.Height = ((QRCTTextBox)ctControl).LabelHeight;
                            }
                            else
                            {
                                // Without a LabelHeight, the label is as tall as the text box, so
                                // the two line up as one row.
                                textboxLabel.Height = tBox.Height;
                            }
                            // The label goes into Controls before the text box, so it precedes the
                            // box among the canvas children.
                            Controls.Add(textboxLabel);
                        }

                        //update control hashtable
                        this.ctrlTable.Add(tBox.Name, tBox);

                        // Tag later carries the list of actions this control triggers.
                        // generateActions treats a null Tag as meaning no action is attached yet.
                        tBox.Tag = null;
                        //add tooltip to this container and make it visible
                        tBox.ToolTip = ctControl.ToolTip;

                        // The element added to Controls is the same instance stored in ctrlTable.
                        // Actions built later therefore act on the element that is actually shown.
                        Controls.Add(tBox);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTButton")
                    {
                        // Buttons get no side label, and their Text becomes the caption.
                        Button button = new Button();

                        button.Name = GetValidControlName(ctControl.CtrlID);
                        button.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        if (ctControl.Width > 0)
                        {
                            button.Width = ctControl.Width;
                        }
                        else
                        {
                            button.Width = CustomButtonWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            button.Height = ctControl.Height;
                        }
                        else
                        {
                            button.Height = CustomButtonHeight;
                        }

                        button.Content = ((QRCTButton)ctControl).Text;

                        //update control hashtable
                        this.ctrlTable.Add(button.Name, button);
                        button.Tag = null;
                        //add tooltip to this container and make it visible
                        button.ToolTip = ctControl.ToolTip;

                        Controls.Add(button);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTComboBox")
                    {
                        // A combo box follows the same size and label rules as a text box, with
                        // CustomComboWidth and CustomComboHeight as fallbacks.
                        ComboBox combo = new ComboBox();

                        combo.Name = GetValidControlName(ctControl.CtrlID);
                        combo.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        if (ctControl.Width > 0)
                        {
                            combo.Width = ctControl.Width;
                        }
                        else
                        {
                            combo.Width = CustomComboWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            combo.Height = ctControl.Height;
                        }
                        else
                        {
                            combo.Height = CustomComboHeight;
                        }

                        //for combo label
                        if (((QRCTComboBox)ctControl).Label.Length > 0)
                        {
                            TextBlock comboLabel = new TextBlock();
                            comboLabel.Text = ((QRCTComboBox)ctControl).Label;
                            comboLabel.Margin = new Thickness(combo.Margin.Left + combo.Width, combo.Margin.Top, 0, 0);
                            comboLabel.TextWrapping = TextWrapping.Wrap;
                            if (((QRCTComboBox)ctControl).LabelWidth > 0)
                            {
                                comboLabel.Width = ((QRCTComboBox)ctControl).LabelWidth;
                            }
                            else
                            {
                                comboLabel.Width = CustomLabelWidth;
                            }

                            if (((QRCTComboBox)ctControl).LabelHeight > 0)
                            {
                                comboLabel.Height = ((QRCTComboBox)ctControl).LabelHeight;
                            }
                            else
                            {
                                comboLabel.Height = combo.Height;
                            }
                            Controls.Add(comboLabel);
                        }

                        // The described items are copied into an ArrayList and handed to
                        // ComboDataBind. Items must not be null, since ArrayList.AddRange throws
                        // ArgumentNullException on null.
                        ArrayList items = new ArrayList();
                        items.AddRange(((QRCTComboBox)ctControl).Items);
                        this.ComboDataBind(combo, items);

                        //update control hashtable
                        this.ctrlTable.Add(combo.Name, combo);
                        combo.Tag = null;
                        //add tooltip to this container and make it visible
                        combo.ToolTip = ctControl.ToolTip;

                        Controls.Add(combo);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTCheckedListBox")
                    {
                        // A checked list is rendered as a ListBox whose items are the CheckBoxes
                        // built by GetCheckBoxItems.
                        ListBox combo = new ListBox();

                        combo.Name = GetValidControlName(ctControl.CtrlID);
                        combo.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        if (ctControl.Width > 0)
                        {
                            combo.Width = ctControl.Width;
                        }
                        else
                        {
                            combo.Width = CustomCheckedListBoxWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            combo.Height = ctControl.Height;
                        }
                        else
                        {
                            combo.Height = CustomCheckedListBoxHeight;
                        }

                        //for combo label
                        if (((QRCTCheckedListBox)ctControl).Label.Length > 0)
                        {
                            TextBlock comboLabel = new TextBlock();
                            comboLabel.Text = ((QRCTCheckedListBox)ctControl).Label;
                            comboLabel.Margin = new Thickness(combo.Margin.Left + combo.Width, combo.Margin.Top, 0, 0);
                            comboLabel.TextWrapping = TextWrapping.Wrap;
                            if (((QRCTCheckedListBox)ctControl).LabelWidth > 0)
                            {
                                comboLabel.Width = ((QRCTCheckedListBox)ctControl).LabelWidth;
                            }
                            else
                            {
                                // Checked-list labels fall back to CustomCheckedListLabel (80),
                                // not to CustomLabelWidth.
                                comboLabel.Width = CustomCheckedListLabel;
                            }

                            if (((QRCTCheckedListBox)ctControl).LabelHeight > 0)
                            {
                                comboLabel.Height = ((QRCTCheckedListBox)ctControl).LabelHeight;
                            }
                            else
                            {
                                comboLabel.Height = combo.Height;
                            }
                            Controls.Add(comboLabel);
                        }

                        // The CheckBoxes themselves become the list's items, each carrying its
                        // item value in its Tag.
                        combo.ItemsSource = GetCheckBoxItems((QRCTCheckedListBox)ctControl);

                        //update control hashtable
                        this.ctrlTable.Add(combo.Name, combo);
                        //add tooltip to this container and make it visible
                        combo.ToolTip = ctControl.ToolTip;

                        Controls.Add(combo);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTCheckBox")
                    {
                        // For a check box, Checked sets the initial state and Text the caption
                        // beside the box.
                        CheckBox box = new CheckBox();

                        box.Name = GetValidControlName(ctControl.CtrlID);
                        box.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        if (ctControl.Width > 0)
                        {
                            box.Width = ctControl.Width;
                        }
                        else
                        {
                            box.Width = CustomCheckBoxWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            box.Height = ctControl.Height;
                        }
                        else
                        {
                            box.Height = CustomCheckBoxHeight;
                        }

                        box.IsChecked = ((QRCTCheckBox)ctControl).Checked;
                        box.Content = ((QRCTCheckBox)ctControl).Text;

                        //update control hashtable
                        this.ctrlTable.Add(box.Name, box);
                        box.Tag = null;
                        box.ToolTip = ctControl.ToolTip;

                        Controls.Add(box);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTLabel")
                    {
                        // For a label, a size is first chosen from the description or the
                        // defaults, as for the other kinds.
                        Label label = new Label();

                        label.Name = GetValidControlName(ctControl.CtrlID);
                        label.Margin = new Thickness(ctControl.X, ctControl.Y, 0, 0);
                        if (ctControl.Width > 0)
                        {
                            label.Width = ctControl.Width;
                        }
                        else
                        {
                            label.Width = CustomLabelWidth;
                        }
                        if (ctControl.Height > 0)
                        {
                            label.Height = ctControl.Height;
                        }
                        else
                        {
                            label.Height = CustomLabelHeight;
                        }
                        // NaN replaces the width and height just chosen, so the label sizes to its
                        // wrapped text, bounded only by MaxSizeX and MaxSizeY.
                        label.Height = double.NaN;
                        label.Width = double.NaN;

                        // MaxSizeY bounds the height and MaxSizeX the width. A value of 0 for
                        // either leaves no room for the text.
                        label.MaxHeight = ((QRCTLabel)ctControl).MaxSizeY;
                        label.MaxWidth = ((QRCTLabel)ctControl).MaxSizeX;

                        // The text sits in a wrapping TextBlock, so long text breaks across lines
                        // within MaxWidth instead of staying on one line.
                        label.Content = new TextBlock()
                        {
                            Text = ((QRCTLabel)ctControl).Text,
                            TextWrapping = TextWrapping.Wrap,
                        };

                        //update control hashtable
                        this.ctrlTable.Add(label.Name, label);
                        label.Tag = null;
                        //add tooltip to this container and make it visible
                        label.ToolTip = ctControl.ToolTip;

                        Controls.Add(label);
                    }
                    else if (controltype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTGroupBox")
                    {
                        // Group boxes are built by a separate method because they can nest.
                        // Passing a null parent puts the box into Controls.
                        populateGroupBoxControl(null, ctControl);
                    }
                    else
                    {
                        // An unknown type stops the loop at once. Elements built before it stay in
                        // Controls and ctrlTable, and the false result reaches the caller through
                        // generateActions.
                        LoggerFactory.Logger.LogMessage("Unknown Custom Control:" + controltype, LogCategory.Error);
                        return false;
                    }
                }
            }
            // Reaching this point means every described control was of a known kind.
            return bRC;
        }

        //---------------------------------------------------------------------   
        private void populateGroupBoxControl(Canvas parentControls, QRCTCustomControl inputControl)
        {
            // Builds a GroupBox, registers it, and places it in the parent canvas, or in Controls
            // when parentControls is null. It then fills the box's own canvas with its children.
            // Children follow the top-level rules with three differences: each is first moved 15
            // units up, nested group boxes recurse with this canvas as parent, and unknown kinds
            // are skipped without failing.
            GroupBox box = new GroupBox();

            // The children go into this canvas, which becomes the box's content at the end. Their
            // X and Y are therefore measured inside the group box, not from the panel.
            CustomScrollableCanvas cst_canvas = new CustomScrollableCanvas()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
            };

            // The group's Text becomes the GroupBox header.
            box.Name = GetValidControlName(inputControl.CtrlID);
            box.Header = ((QRCTGroupBox)inputControl).Text;
            box.Margin = new Thickness(inputControl.X, inputControl.Y, 0, 0);
            if (inputControl.Width > 0)
            {
                box.Width = inputControl.Width;
            }
            else
            {
                box.Width = CustomGroupBoxWidth;
            }
            if (inputControl.Height > 0)
            {
                box.Height = inputControl.Height;
            }
            else
            {
                box.Height = CustomGroupBoxHeight;
            }

            // The box is registered and placed before any of its children are built. The children
            // reach it only through cst_canvas, which is assigned as content at the end.
            this.ctrlTable.Add(box.Name, box);
            box.Tag = null;
            box.ToolTip = inputControl.ToolTip;

            // parentControls is the enclosing group's canvas when this call is nested, and null at
            // top level.
            if (parentControls != null)
            {
                parentControls.Children.Add(box);
            }
            else
            {
                Controls.Add(box);
            }

            QRCTCustomControl[] controls = ((QRCTGroupBox)inputControl).Controls;
            if (controls != null && controls.GetLength(0) > 0)
            {
                foreach (QRCTCustomControl subControl in controls)
                {
                    // Each child is moved 15 units up before its position is read. The change is
                    // made on the description object itself, so it persists after this call. For
                    // Y=40 the child ends up at 25 inside the box. Nested group boxes are shifted
                    // too, and their own children lose another 15 inside them.
                    subControl.Y -= 15;

                    // Children are matched by exact type name, as at top level; any other name
                    // reaches the default case.
                    string controltype = subControl.GetType().FullName;
                    //determine type of control
                    switch (controltype)
                    {
                        // This case matches the top-level text box, except that both the label and
                        // the box go into cst_canvas.
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTTextBox":
                            {
                                TextBox tBox = new TextBox();
                                tBox.Name = GetValidControlName(subControl.CtrlID);
                                tBox.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    tBox.Width = subControl.Width;
                                }
                                else
                                {
                                    tBox.Width = CustomTextBoxWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    tBox.Height = subControl.Height;
                                }
                                else
                                {
                                    tBox.Height = CustomTextBoxHeight;
                                }

                                tBox.IsReadOnly = ((QRCTTextBox)subControl).ReadOnly;
                                tBox.Text = ((QRCTTextBox)subControl).Text;

                                //for textbox label
                                if (((QRCTTextBox)subControl).Label.Length > 0)
                                {
                                    TextBlock textboxLabel = new TextBlock();
                                    textboxLabel.Text = ((QRCTTextBox)subControl).Label;
                                    textboxLabel.Margin = new Thickness(tBox.Margin.Left + tBox.Width, tBox.Margin.Top, 0, 0);
                                    textboxLabel.TextWrapping = TextWrapping.Wrap;
                                    if (((QRCTTextBox)subControl).LabelWidth > 0)
                                    {
                                        textboxLabel.Width = ((QRCTTextBox)subControl).LabelWidth;
                                    }
                                    else
                                    {
                                        textboxLabel.Width = CustomLabelWidth;
                                    }

                                    if (((QRCTTextBox)subControl).LabelHeight > 0)
                                    {
                                        textboxLabel.Height = ((QRCTTextBox)subControl).LabelHeight;
                                    }
                                    else
                                    {
                                        textboxLabel.Height = tBox.Height;
                                    }

                                    cst_canvas.Children.Add(textboxLabel);
                                }

                                //update control hashtable
                                this.ctrlTable.Add(tBox.Name, tBox);

                                tBox.Tag = null;
                                //add tooltip to this container and make it visible
                                tBox.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(tBox);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTButton":
                            {
                                Button button = new Button();

                                button.Name = GetValidControlName(subControl.CtrlID);
                                button.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    button.Width = subControl.Width;
                                }
                                else
                                {
                                    button.Width = CustomButtonWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    button.Height = subControl.Height;
                                }
                                else
                                {
                                    button.Height = CustomButtonHeight;
                                }

                                button.Content = ((QRCTButton)subControl).Text;

                                //update control hashtable
                                this.ctrlTable.Add(button.Name, button);
                                button.Tag = null;
                                //add tooltip to this container and make it visible
                                button.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(button);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTComboBox":
                            {
                                ComboBox combo = new ComboBox();

                                combo.Name = GetValidControlName(subControl.CtrlID);
                                combo.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    combo.Width = subControl.Width;
                                }
                                else
                                {
                                    combo.Width = CustomComboWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    combo.Height = subControl.Height;
                                }
                                else
                                {
                                    combo.Height = CustomComboHeight;
                                }

                                //for combo label
                                if (((QRCTComboBox)subControl).Label.Length > 0)
                                {
                                    TextBlock comboLabel = new TextBlock();
                                    comboLabel.Text = ((QRCTComboBox)subControl).Label;
                                    // The label uses the already shifted subControl.X and Y, which
                                    // equal the combo's margin, so it still sits to the right of
                                    // the combo. For example, X=20 with the default width of 100
                                    // puts the label at 120.
                                    comboLabel.Margin = new Thickness(subControl.X + combo.Width, subControl.Y, 0, 0);
                                    comboLabel.TextWrapping = TextWrapping.Wrap;
                                    if (((QRCTComboBox)subControl).LabelWidth > 0)
                                    {
                                        comboLabel.Width = ((QRCTComboBox)subControl).LabelWidth;
                                    }
                                    else
                                    {
                                        comboLabel.Width = CustomLabelWidth;
                                    }

                                    if (((QRCTComboBox)subControl).LabelHeight > 0)
                                    {
                                        comboLabel.Height = ((QRCTComboBox)subControl).LabelHeight;
                                    }
                                    else
                                    {
                                        comboLabel.Height = combo.Height;
                                    }
                                    cst_canvas.Children.Add(comboLabel);
                                }

                                ArrayList items = new ArrayList();
                                items.AddRange(((QRCTComboBox)subControl).Items);
                                this.ComboDataBind(combo, items);

                                //update control hashtable
                                this.ctrlTable.Add(combo.Name, combo);
                                combo.Tag = null;
                                //add tooltip to this container and make it visible
                                combo.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(combo);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTCheckedListBox":
                            {
                                // A checked list inside a group uses the same size and label
                                // fallbacks as at top level.
                                ListBox combo = new ListBox();

                                combo.Name = GetValidControlName(subControl.CtrlID);
                                combo.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    combo.Width = subControl.Width;
                                }
                                else
                                {
                                    combo.Width = CustomCheckedListBoxWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    combo.Height = subControl.Height;
                                }
                                else
                                {
                                    combo.Height = CustomCheckedListBoxHeight;
                                }

                                //for combo label
                                if (((QRCTCheckedListBox)subControl).Label.Length > 0)
                                {
                                    TextBlock comboLabel = new TextBlock();
                                    comboLabel.Text = ((QRCTCheckedListBox)subControl).Label;
                                    comboLabel.Margin = new Thickness(subControl.X + combo.Width, subControl.Y, 0, 0);
                                    comboLabel.TextWrapping = TextWrapping.Wrap;
                                    if (((QRCTCheckedListBox)subControl).LabelWidth > 0)
                                    {
                                        comboLabel.Width = ((QRCTCheckedListBox)subControl).LabelWidth;
                                    }
                                    else
                                    {
                                        comboLabel.Width = CustomCheckedListLabel;
                                    }

                                    if (((QRCTCheckedListBox)subControl).LabelHeight > 0)
                                    {
                                        comboLabel.Height = ((QRCTCheckedListBox)subControl).LabelHeight;
                                    }
                                    else
                                    {
                                        comboLabel.Height = combo.Height;
                                    }
                                    cst_canvas.Children.Add(comboLabel);
                                }

                                // As in the top-level checked list, each item is wrapped in a
                                // CheckBox.
                                combo.ItemsSource = GetCheckBoxItems((QRCTCheckedListBox)subControl);

                                //update control hashtable
                                this.ctrlTable.Add(combo.Name, combo);
                                //add tooltip to this container and make it visible
                                combo.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(combo);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTCheckBox":
                            {
                                CheckBox chkbox = new CheckBox();

                                chkbox.Name = GetValidControlName(subControl.CtrlID);
                                chkbox.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    chkbox.Width = subControl.Width;
                                }
                                else
                                {
                                    chkbox.Width = CustomCheckBoxWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    chkbox.Height = subControl.Height;
                                }
                                else
                                {
                                    chkbox.Height = CustomCheckBoxHeight;
                                }

                                chkbox.IsChecked = ((QRCTCheckBox)subControl).Checked;
                                chkbox.Content = ((QRCTCheckBox)subControl).Text;

                                //update control hashtable
                                this.ctrlTable.Add(chkbox.Name, chkbox);
                                chkbox.Tag = null;
                                chkbox.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(chkbox);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTLabel":
                            {
                                Label label = new Label();

                                label.Name = GetValidControlName(subControl.CtrlID);
                                label.Margin = new Thickness(subControl.X, subControl.Y, 0, 0);
                                if (subControl.Width > 0)
                                {
                                    label.Width = subControl.Width;
                                }
                                else
                                {
                                    label.Width = CustomLabelWidth;
                                }
                                if (subControl.Height > 0)
                                {
                                    label.Height = subControl.Height;
                                }
                                else
                                {
                                    label.Height = CustomLabelHeight;
                                }
                                // As at top level, automatic sizing replaces the width and height
                                // just chosen.
                                label.Height = double.NaN;
                                label.Width = double.NaN;

                                label.MaxHeight = ((QRCTLabel)subControl).MaxSizeY;
                                label.MaxWidth = ((QRCTLabel)subControl).MaxSizeX;

                                label.Content = new TextBlock()
                                {
                                    Text = ((QRCTLabel)subControl).Text,
                                    TextWrapping = TextWrapping.Wrap,
                                };

                                //update control hashtable
                                this.ctrlTable.Add(label.Name, label);
                                label.Tag = null;
                                //add tooltip to this container and make it visible
                                label.ToolTip = subControl.ToolTip;

                                cst_canvas.Children.Add(label);
                                break;
                            }
                        case "RALNOZA.QRCT.CustomXML.Legacy.QRCTGroupBox":
                            {
                                // The recursive call gets this group's canvas as its parent, so
                                // the nested box is added there and not to Controls. All of the
                                // nested box's children are built before this loop moves on to the
                                // next sibling.
                                populateGroupBoxControl(cst_canvas, subControl);
                                break;
                            }
                        // Unknown kinds inside a group are dropped without a log entry, because
                        // this method has no way to report failure, unlike the top-level loop.
                        default:
                            break;
                    }
                }
            }

            // The canvas is assigned only after all children are added, and it becomes the visible
            // body of the group box.
            box.Content = cst_canvas;
            box.UpdateLayout();
        }
        //---------------------------------------------------------------------
        public bool generateActions(QRCTSendSyncAPI apiStruct)
        {
            // For a send-sync description, builds the controls and then one QLIB_SendSync action
            // for each described action. Each action's inputs are the timeout, the packet length,
            // then the listed inputs in order. Its outputs tie a byte offset, or a byte and bit
            // offset with a bit length, to a named control. The action is attached to the control
            // named by ctrl_id, and several actions on one control share the list in that
            // control's Tag.
            bool bRC = true;
            // A false result from populateControls does not stop action building. It is kept in
            // bRC and returned at the end, unless an action fails first and returns false itself.
            bRC = populateControls(apiStruct);

            // A null or empty action array leaves a panel of controls with nothing attached.
            if (apiStruct.actions != null && apiStruct.actions.GetLength(0) > 0)
            {
                foreach (QRCTSendSyncAction ctAction in apiStruct.actions)
                {
                    try
                    {
                        // One ftmAction is created for each described action, constructed with
                        // this panel.
                        ftmAction newAction = new ftmAction(this);
                        // Every action in a send-sync description uses the same API name; only the
                        // inputs and outputs differ.
                        newAction.apiTestName = "QLIB_SendSync";
                        newAction.testBriefDesp = ctAction.TestBriefDesp;
                        // The timeout is always the first input, as FTM_ULONG, and the packet
                        // length always the second, as FTM_SHORT. The described inputs follow from
                        // the third position.
                        newAction.addInput(new ftmValueData(ctAction.msTimeOut, FTMDATASIZE.FTM_ULONG));

                        newAction.addInput(new ftmValueData(ctAction.packetLength, FTMDATASIZE.FTM_SHORT));

                        if (ctAction.inputs != null && ctAction.inputs.GetLength(0) > 0)
                        {
                            foreach (QRCTAPIInput ctInput in ctAction.inputs)
                            {
                                // Only the two input kinds below are handled; any other input type
                                // is skipped without a log entry.
                                string inputtype = ctInput.GetType().FullName;

                                if (inputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPICtrlInput")
                                {
                                    // The lookup uses the same name cleaning as populateControls,
                                    // so an id like "rx-1" finds the control registered as "rx_1".
                                    Control qControl = (Control)ctrlTable[GetValidControlName(((QRCTAPICtrlInput)ctInput).ctrl_id)];
                                    if (qControl != null)
                                    {
                                        ftmCtrlData cInput = new ftmCtrlData(qControl, ctInput.size);
                                        newAction.addInput(cInput);
                                    }
                                    else
                                    {
                                        LoggerFactory.Logger.LogMessage("Unable to find control:" + ((QRCTAPICtrlInput)ctInput).ctrl_id, LogCategory.Error);
                                        // A missing input control returns false at once, so no
                                        // later action of this description is created.
                                        return false;
                                    }
                                }
                                if (inputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPIDataInput")
                                {
                                    // This input is a fixed value taken from the description, with
                                    // the given size, and is tied to no control.
                                    ftmValueData data = new ftmValueData(((QRCTAPIDataInput)ctInput).data, ctInput.size);
                                    newAction.addInput(data);
                                }
                            }
                        }

                        if (ctAction.outputs != null && ctAction.outputs.GetLength(0) > 0)
                        {
                            foreach (QRCTAPIOutput ctOutput in ctAction.outputs)
                            {
                                string outputtype = ctOutput.GetType().FullName;

                                // Outputs are dispatched by exact type name. A byte-stream output
                                // needs its control, and a missing one ends the build with false.
                                if (outputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPIStreamByteOut")
                                {
                                    Control qControl = (Control)ctrlTable[GetValidControlName(((QRCTAPIStreamByteOut)ctOutput).ctrl_id)];
                                    if (qControl != null)
                                    {
                                        ftmCtrlStreamByte cOutput = new ftmCtrlStreamByte(qControl, ctOutput.size, ((QRCTAPIStreamByteOut)ctOutput).offset);
                                        newAction.addOutput(cOutput);
                                    }
                                    else
                                    {
                                        LoggerFactory.Logger.LogMessage("Unable to find control:" + ctOutput.ctrl_id, LogCategory.Error);
                                        return false;
                                    }
                                }
                                else if (outputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPIStreamBitsOut")
                                {
                                    // A bit-field output carries a byte offset, a bit offset and a
                                    // bit length in addition to its control and size.
                                    QRCTAPIStreamBitsOut tmpAPIStreamBitsOut = (QRCTAPIStreamBitsOut)ctOutput;
                                    Control qControl = (Control)ctrlTable[GetValidControlName(tmpAPIStreamBitsOut.ctrl_id)];
                                    if (qControl != null)
                                    {
                                        ftmCtrlStreamBits cOutput = new ftmCtrlStreamBits(qControl, tmpAPIStreamBitsOut.size, tmpAPIStreamBitsOut.byteOffset, tmpAPIStreamBitsOut.bitOffset, tmpAPIStreamBitsOut.bitsLength);
                                        newAction.addOutput(cOutput);
                                    }
                                    else
                                    {
                                        // Unlike the byte-stream case, a missing control here is
                                        // only logged. The output is left out and the action is
                                        // still built.
                                        LoggerFactory.Logger.LogMessage("Unable to find control:" + tmpAPIStreamBitsOut.ctrl_id, LogCategory.Error);
                                    }
                                }
                                else
                                {
                                    // Unknown output types are logged and skipped, and the action
                                    // is still built without them.
                                    LoggerFactory.Logger.LogMessage("Unknown output type:" + outputtype, LogCategory.Error);
                                }
                            }
                        }

                        // If no control is registered under the cleaned ctrl_id, an exception is
                        // raised here or at the GetType call below. The catch block then logs it
                        // and returns false.
                        Control triggerControl = (Control)ctrlTable[GetValidControlName(ctAction.ctrl_id)];
                        string triggerType = triggerControl.GetType().FullName;
                        // A Tag holding an ArrayList means an earlier action already claimed this
                        // control. Any other Tag, including null, starts a new one-element list
                        // that is handed to a wiring helper.
                        if (triggerControl.Tag == null || triggerControl.Tag.GetType().FullName != "System.Collections.ArrayList")
                        {
                            ArrayList newActions = new ArrayList();
                            newActions.Add(newAction);

                            // Only a Button, TextBox or ComboBox can trigger actions, each through
                            // its own helper. A CheckBox, ListBox, Label or GroupBox trigger falls
                            // through to the refusal below.
                            if (triggerType == "System.Windows.Controls.Button")
                            {
                                Actions2Button(newActions, (Button)triggerControl);
                            }
                            else if (triggerType == "System.Windows.Controls.TextBox")
                            {
                                Actions2Control_OnEnter(newActions, (TextBox)triggerControl);
                            }
                            else if (triggerType == "System.Windows.Controls.ComboBox")
                            {
                                Actions2ComboBox(newActions, (ComboBox)triggerControl);
                            }
                            else
                            {
                                // Refusing the trigger ends the whole build with false, in the
                                // same way as a missing input control.
                                LoggerFactory.Logger.LogMessage("Unsupported event trigger:" + triggerType, LogCategory.Error);
                                return false;
                            }
                        }
                        else//enhance for one widget with multipe ctrl_ids
                        {
                            // Any further action for the same control is appended to the existing
                            // list. No helper is called a second time for this control.
                            ArrayList tmpActions = (ArrayList)triggerControl.Tag;
                            tmpActions.Add(newAction);
                            triggerControl.Tag = tmpActions;
                        }
                       }
                    catch (Exception ex)
                    {
                        // Any exception while building one action is logged by its message and
                        // ends the build with false. This includes a missing trigger or a failed
                        // cast.
                        LoggerFactory.Logger.LogMessage("Fail to create action:" + ex.Message, LogCategory.Error);
                        return false;
                    }
                }
            }
            // Layout is refreshed after all actions are attached, before GetScrollableCanvas
            // places the controls.
            this.UpdateLayout();
            return bRC;
        }

        //---------------------------------------------------------------------
        public bool generateActions(QRCTCustomTestAPI apiStruct)
        {
            // Handles a custom test description in the same way as the send-sync overload, with
            // three differences. Each action names its own test API, it gets no timeout or
            // packet-length inputs, and only plain control outputs are used.
            bool bRC = true;
            bRC = populateControls(apiStruct);

            if (apiStruct.actions != null && apiStruct.actions.GetLength(0) > 0)
            {
                foreach (CustomXMLAction ctAction in apiStruct.actions)
                {
                    try
                    {
                        ftmAction newAction = new ftmAction(this);
                        // The API name comes from each action, unlike the fixed name used by the
                        // send-sync overload.
                        newAction.apiTestName = ctAction.TestApiName;
                        newAction.testBriefDesp = ctAction.TestBriefDesp;
                        if (ctAction.inputs != null && ctAction.inputs.GetLength(0) > 0)
                        {
                            foreach (QRCTAPIInput ctInput in ctAction.inputs)
                            {
                                string inputtype = ctInput.GetType().FullName;
                                if (inputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPICtrlInput")
                                {
                                    Control qControl = (Control)ctrlTable[GetValidControlName(((QRCTAPICtrlInput)ctInput).ctrl_id)];
                                    if (qControl != null)
                                    {
                                        ftmCtrlData cInput = new ftmCtrlData(qControl, ctInput.size);
                                        newAction.addInput(cInput);
                                    }
                                    else
                                    {
                                        LoggerFactory.Logger.LogMessage("Unable to find control:" + ((QRCTAPICtrlInput)ctInput).ctrl_id, LogCategory.Error);
                                        return false;
                                    }
                                }
                                if (inputtype == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPIDataInput")
                                {
                                    ftmValueData data = new ftmValueData(((QRCTAPIDataInput)ctInput).data, ctInput.size);
                                    newAction.addInput(data);
                                }
                            }
                        }

                        if (ctAction.outputs != null && ctAction.outputs.GetLength(0) > 0)
                        {
                            foreach (QRCTAPIOutput ctOutput in ctAction.outputs)
                            {
                                // Only outputs whose exact type is QRCTAPIOutput are used; derived
                                // output types are ignored here without a log entry.
                                if(ctOutput.GetType().FullName == "RALNOZA.QRCT.CustomXML.Legacy.QRCTAPIOutput")
                                {
                                    Control qControl = (Control)ctrlTable[GetValidControlName(((QRCTAPIOutput)ctOutput).ctrl_id)];
                                    if (qControl != null)
                                    {
                                        ftmCtrlData cOutput = new ftmCtrlData(qControl, ctOutput.size);
                                        newAction.addOutput(cOutput);
                                    }
                                    else
                                    {
                                        LoggerFactory.Logger.LogMessage("Unable to find control:" + ((QRCTAPIOutput)ctOutput).ctrl_id, LogCategory.Error);
                                        return false;
                                    }
                                }
                            }
                        }

                        // As in the send-sync overload, a missing trigger control ends in the
                        // catch block.
                        Control triggerControl = (Control)ctrlTable[GetValidControlName(ctAction.ctrl_id)];
                        string triggerType = triggerControl.GetType().FullName;
                        // Here any non-null Tag is treated as an existing action list. A Tag
                        // holding something other than an ArrayList fails the cast below and ends
                        // in the catch block.
                        if (triggerControl.Tag == null)
                        {
                            ArrayList newActions = new ArrayList();
                            newActions.Add(newAction);

                            if (triggerType == "System.Windows.Controls.Button")
                            {
                                Actions2Button(newActions, (Button)triggerControl);
                            }
                            else if (triggerType == "System.Windows.Controls.TextBox")
                            {
                                Actions2Control_OnEnter(newActions, (TextBox)triggerControl);
                            }
                            else if (triggerType == "System.Windows.Controls.ComboBox")
                            {
                                Actions2ComboBox(newActions, (ComboBox)triggerControl);
                            }
                            else
                            {
                                LoggerFactory.Logger.LogMessage("Unsupported event trigger:" + triggerType, LogCategory.Error);
                                return false;
                            }
                        }
                        else//enhance for one widget with multipe ctrl_ids
                        {
                            ArrayList tmpActions = (ArrayList)triggerControl.Tag;
                            tmpActions.Add(newAction);
                            triggerControl.Tag = tmpActions;
                        }

                    }
                    catch (Exception ex)
                    {
                        LoggerFactory.Logger.LogMessage("Fail to create action:" + ex.Message, LogCategory.Error);
                        return false;
                    }
                }
            }
            this.UpdateLayout();
            return bRC;
        }
        //-------------------------------------------------------------------------------------
        private string GetValidControlName(string name)
        {
            // Null and empty ids are returned unchanged rather than cleaned, so every control
            // described without an id gets that same value as its name.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // Each character that is not a word character or underscore becomes one underscore, so
            // "tx.rate-1" becomes "tx_rate_1". Distinct ids can therefore map to one name: "a-b"
            // and "a.b" both become "a_b".
            string validName = Regex.Replace(name, @"[^\w_]", "_");

            return validName;
        }

        /// <summary>
        /// Wraps each item of a checked list in a CheckBox for the combo box that shows the list.
        /// </summary>
        private static ArrayList GetCheckBoxItems(QRCTCheckedListBox checkedList)
        {
            ArrayList items = new ArrayList();
            foreach (CFtmCheckedListItem listitem in checkedList.Items)
            {
                CheckBox l_cb = new CheckBox();
                l_cb.IsChecked = listitem.itemChecked;
                l_cb.Content = listitem.itemName;
                // The item value is stored in the CheckBox's Tag, while Content shows the item
                // name and IsChecked holds the initial state.
                l_cb.Tag = listitem.itemValue;

                items.Add(l_cb);
            }
            return items;
        }

        //-------------------------------------------------------------------------------------
        private void InitializeComponent()
        { 
            this.Background = new SolidColorBrush(Colors.White);
            this.Foreground = new SolidColorBrush(Colors.Black);
            this.Name = "CustomTestApi";
        }
    }
}
