/*
 * Builds a WinForms editor for one packet by reflecting over the packet's nested UserFieldsWrapper
 * type and the object its UserFields property returns. Each property becomes a row holding a label
 * and one of three entry controls: a drop-down for small enums, a plain text box, or a read-only
 * text box with an Edit button for enum collections. List properties become group boxes with one
 * indexed row per item. Edits go either through reflected Get{name}As/Set{name}As methods or
 * through the packet Info field list as hex strings, and each write is followed by
 * UpdateFieldInfoFromPacket. A map from cleaned names back to original parameter names ties rows
 * to fields, and all rows are rebuilt when an edit changes the number of fields the packet lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Drawing;

namespace SELSATRO.Framework
{
    public class PacketEditorUserControl : UserControlBase
    {
        /// <summary>
        /// CreateComboBox returns null for an enum with more names than this, so the field falls
        /// back to a text box; excluded names still count toward the limit.
        /// </summary>
        private const int MAX_ITEMS_IN_DROP_DOWN = 10;

        private const int DEFAULT_WIDTH = 425;
        private const int DEFAULT_HEIGHT = 30;

        private const int ROW_WIDTH = 425;
        private const int ROW_HEIGHT = 30;

        /// <summary>
        /// Vertical gap added below every row, both in AddControl and when a subfield group box
        /// sums its height.
        /// </summary>
        private const int BUFFER_HEIGHT = 10;

        private const int BUTTON_WIDTH = 50;
        private const int COMBOBOX_WIDTH = 180;

        /// <summary>
        /// Rough pixel width per character for the drop-down list: a longest shown name of 20
        /// characters gives a 120-pixel list.
        /// </summary>
        private const int COMBOBOX_DROPDOWN_APPROX_WIDTH_PER_CHAR = 6;

        /// <summary>
        /// GetMethodInfo formats these with a cleaned name and matches any method whose name starts
        /// with the result, ignoring case, so "Mode" matches a method named like
        /// "GetModeAsSomething".
        /// </summary>
        private const string GET_METHOD_PREFIX_FORMAT = "Get{0}As";
        private const string SET_METHOD_PREFIX_FORMAT = "Set{0}As";

        /// <summary>
        /// Percent column widths: two columns for a label with one entry control, three for label,
        /// text box and Edit button.
        /// </summary>
        private int[] TWO_COLUMN_TABLE_WIDTHS = new[] { 50, 50 },
                      THREE_COLUMN_TABLE_WIDTHS = new[] { 50, 25, 25 };

        /// <summary>
        /// Enum names that contain either string, ignoring case, are kept out of drop-downs, and a
        /// current value containing one is replaced in CreateComboBox.
        /// </summary>
        private string[] EXCLUDED_ENUM_STRINGS = new[] { "Invalid", "Reserved" };

        /// <summary>
        /// userFieldsType's properties decide which rows exist; userFields is the instance whose
        /// values those rows show and edit.
        /// </summary>
        private Type packetType, userFieldsType;
        private object userFields;
        private List<Label> labelList = new List<Label>();
        private List<TextBox> textBoxList = new List<TextBox>();
        private List<Button> buttonList = new List<Button>();
        private List<ComboBox> comboBoxList = new List<ComboBox>();

        /// <summary>
        /// numberOfFields sums the row counts stored in each added control's Tag;
        /// numberOfSkippedFields counts Info entries whose name is in the ignore list. Their sum is
        /// compared with the field count after each text edit.
        /// </summary>
        private int numberOfFields, numberOfSkippedFields;
        /// <summary>
        /// Keys are cleaned names without spaces, with "[index]" kept for list items; values are
        /// the exact ParameterName strings from Info. The map is rebuilt on every load, and a later
        /// duplicate key overwrites an earlier one.
        /// </summary>
        private Dictionary<string, string> CleanNameToOriginalNameMap = new Dictionary<string, string>();

        /// <summary>
        /// Holds original parameter names, not cleaned ones.
        /// </summary>
        private List<string> ignoreList;
        /// <summary>
        /// Keyed by cleaned parameter name; an entry changes a row's label suffix and how its text
        /// box converts to and from hex.
        /// </summary>
        private Dictionary<string, AdditionalParameterInfo> parameterNameToAdditionalInfoMap = new Dictionary<string, AdditionalParameterInfo>();

        private PacketBase packet;
        public PacketBase Packet { get { return this.packet; } }

        private System.ComponentModel.IContainer components;
        private ErrorProvider fieldErrorProvider;
        private ToolTip fieldToolTip;
        private GroupBox groupbox;
        private FlowLayoutPanel columnFlowLayoutPanel;

        /// <summary>
        /// Stored in the Tag of every generated control so the shared event handlers know which
        /// field and which owning object to edit. Index is -1 for top-level fields and the list
        /// position for subfield rows; ParentType is null when no owner is given.
        /// </summary>
        private class ParameterInfo
        {
            public string CleanParameterName;
            public Type ParentType;
            public object ParentObj;
            public Type EnumType;
            public Type EnumCollectionType;
            public int Index;

            public ParameterInfo(string cleanParameterName, object parentObj, Type enumType = null, Type enumCollectionType = null, int index = -1)
            {
                this.CleanParameterName = cleanParameterName;
                this.EnumType = enumType;
                this.EnumCollectionType = enumCollectionType;
                this.ParentObj = parentObj;
                this.ParentType = parentObj != null ? parentObj.GetType() : null;
                this.Index = index;
            }
        }

        /// <summary>
        /// When a cleaned name has an entry, its text box shows ConvertHexToValue of the field's
        /// hex, typed text passes through ConvertValueToHex before being stored, and the label
        /// shows Units. Both delegates are called directly, so both must be set for any mapped
        /// name.
        /// </summary>
        public class AdditionalParameterInfo
        {
            public string Units;
            public ValueToHex ConvertValueToHex;
            public HexToValue ConvertHexToValue;

            public AdditionalParameterInfo(string units = "")
            {
                this.Units = units;
            }
        }

        public delegate string ValueToHex(string value);
        public delegate string HexToValue(string hex);

        /// <summary>
        /// InitializeComponent runs first so the group box and flow panel exist. The ignore list
        /// and packet are set before LoadPacketFields, which reads both. The packet type is
        /// expected to have a nested UserFieldsWrapper type and a UserFields property, both looked
        /// up by reflection.
        /// </summary>
        public PacketEditorUserControl(PacketBase packet, string[] ignoreFields = null, Dictionary<string, AdditionalParameterInfo> parameterNameToAdditionalInfoMap = null)
        {
            this.InitializeComponent();

            this.packet = packet;

            this.ignoreList = new List<string>();
            if (ignoreFields != null)
            {
                this.ignoreList.AddRange(ignoreFields);
            }

            if (parameterNameToAdditionalInfoMap != null)
            {
                this.parameterNameToAdditionalInfoMap = parameterNameToAdditionalInfoMap;
            }

            this.groupbox.Text = packet.Info.Name;

            packetType = packet.GetType();
            userFieldsType = packetType.GetNestedType("UserFieldsWrapper");
            // The UserFields value is read once here, so rebuilt rows keep editing this same
            // object.
            userFields = packetType.GetProperty("UserFields").GetValue(packet, null);

            this.LoadPacketFields();
        }

        #region Events

        /// <summary>
        /// Writes the chosen enum value through the owner's Set{name}As method. The control's Name
        /// holds the cleaned parameter name, and the Tag supplies the enum type and owning object.
        /// An empty selection or a name that does not parse ends the handler without a write.
        /// </summary>
        private void comboBox_SelectChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null) { return; }
            if (comboBox.Tag == null || !(comboBox.Tag is ParameterInfo)) { return; }

            string cleanParameterName = comboBox.Name;

            ParameterInfo parameterInfo = (ParameterInfo)comboBox.Tag;
            if (parameterInfo.EnumType == null) { return; }

            Type enumType = parameterInfo.EnumType;
            string newEnumValue = Convert.ToString(comboBox.SelectedItem);
            // Reverses the display form from CreateComboBox: the item "Low Power" becomes the enum
            // name "Low_Power" again.
            newEnumValue = newEnumValue.Replace(' ', '_');
            if (string.IsNullOrWhiteSpace(newEnumValue)) { return; }

            Object newEnumValueObj = null;
            try
            {
                newEnumValueObj = Enum.Parse(enumType, newEnumValue);
                if (newEnumValueObj == null) { return; }
            }
            catch (Exception) { return; }

            // The setter is looked up on the object that owns the field, which for list rows is
            // the item itself rather than userFields.
            MethodInfo setMethodInfo = this.GetMethodInfo(SET_METHOD_PREFIX_FORMAT, cleanParameterName, parameterInfo.ParentType);
            if (setMethodInfo != null)
            {
                setMethodInfo.Invoke(parameterInfo.ParentObj, new object[] { newEnumValueObj });
            }

            // Refreshes the Info field list so text boxes and later lookups see the value the
            // setter wrote.
            this.packet.Info.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Opens a modal dialog listing every property of the enum collection type as a check box.
        /// A box starts checked when the current value of its property unboxes to int 1. On OK each
        /// enum-typed property is set to 1 or 0 from its box and the collection is passed back to
        /// the setter. The field list and the matching read-only text box are refreshed afterwards.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (!(sender is Button)) { return; }
            
            Button button = (Button)sender;
            if (button.Tag == null || !(button.Tag is ParameterInfo)) { return; }
            
            ParameterInfo parameterInfo = (ParameterInfo)button.Tag;
            string name = parameterInfo.CleanParameterName;
            Type enumCollectionType = parameterInfo.EnumCollectionType;
            if (enumCollectionType == null) { return; }

            Form form = new Form();
            form.Width = 400;
            form.Height = 300;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            // The title uses the original parameter name with spaces kept, looked up with the
            // row's index so list items resolve.
            form.Text = "Select " + this.CleanUpName(this.GetOriginalName(parameterInfo.CleanParameterName, parameterInfo.Index), true, false);
            form.ShowIcon = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;

            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;
            panel.MinimumSize = new Size(400, 200);
            panel.AutoScroll = true;
            panel.Padding = new Padding(10);

            var collection = Activator.CreateInstance(enumCollectionType);

            MethodInfo getMethodInfo = this.GetMethodInfo(GET_METHOD_PREFIX_FORMAT, name, parameterInfo.ParentType);

            collection = getMethodInfo.Invoke(parameterInfo.ParentObj, new object[] { });

            var properties = enumCollectionType.GetProperties();
            List<CheckBox> checkBoxes = new List<CheckBox>();
            
            foreach (PropertyInfo propInfo in properties)
            {
                CheckBox checkBox = new CheckBox();
                checkBox.Text = this.CleanUpName(propInfo.Name, true, false);
                checkBox.Width = 250;
                checkBox.Dock = DockStyle.Top;

                if (collection != null)
                {
                    // Property values must unbox to int; 1 counts as selected and every other
                    // value as cleared.
                    int enumValue = (int)propInfo.GetValue(collection, null);
                    checkBox.Checked = enumValue == 1 ? true : false;
                }

                checkBoxes.Add(checkBox);
                panel.Controls.Add(checkBox);
                // Each docked box is brought to the front, so later boxes dock below earlier ones
                // and the list stays in property order from top to bottom.
                checkBox.BringToFront();
            }

            FlowLayoutPanel fPanel = new FlowLayoutPanel();
            fPanel.FlowDirection = FlowDirection.LeftToRight;
            fPanel.Dock = DockStyle.Top;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            fPanel.Controls.Add(okButton);
            fPanel.Controls.Add(cancelButton);

            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;

            form.Controls.Add(panel);
            // The same bring-to-front ordering keeps the button bar docked below the check box
            // panel.
            panel.BringToFront();

            form.Controls.Add(fPanel);
            fPanel.BringToFront();

            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                // boxIndex advances for non-enum properties too, keeping each check box paired
                // with the property it was built from.
                int boxIndex = 0;
                foreach (PropertyInfo propInfo in properties)
                {
                    Type type = propInfo.PropertyType;
                    if (type.IsEnum)
                    {
                        propInfo.SetValue(collection, Enum.ToObject(type, checkBoxes[boxIndex].Checked ? 1 : 0), null);
                    }
                    boxIndex++;
                }
                
                MethodInfo setMethodInfo = this.GetMethodInfo(SET_METHOD_PREFIX_FORMAT, name, parameterInfo.ParentType);
                setMethodInfo.Invoke(parameterInfo.ParentObj, new object[] { collection });
            }

            // Runs on Cancel as well as OK, so the text box below is refreshed either way.
            this.packet.Info.UpdateFieldInfoFromPacket();

            // Matches on both name and index, because rows for different list items share the same
            // cleaned name.
            TextBox tBox = this.textBoxList.FirstOrDefault(x => x.Name == name && ((ParameterInfo)x.Tag).Index == parameterInfo.Index);
            if (tBox != null)
            {
                PacketFieldInfo fieldInfo = this.GetPacketFieldInfo(name, parameterInfo.Index);
                if (fieldInfo != null)
                {
                    tBox.Text = this.GetTextBoxText(name, fieldInfo);
                }
            }
        }

        /// <summary>
        /// Runs on every change to a text box and writes the text straight into the packet. Mapped
        /// names go through ConvertValueToHex first, then SetField handles decimal entry modes and
        /// the write. Any exception from parsing or conversion puts its message on the error icon
        /// beside the box, and a successful write clears the icon.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (!(sender is TextBox)) { return; }

            TextBox textBox = (TextBox)sender;
            if (textBox.Tag == null || !(textBox.Tag is ParameterInfo)) { return; }
            
            try
            {
                if (textBox.Tag != null && textBox.Tag is ParameterInfo)
                {
                    ParameterInfo parameterInfo = (ParameterInfo)textBox.Tag;
                    string fieldValue = textBox.Text;
                    if (this.parameterNameToAdditionalInfoMap.ContainsKey(parameterInfo.CleanParameterName))
                    {
                        fieldValue = this.parameterNameToAdditionalInfoMap[parameterInfo.CleanParameterName].ConvertValueToHex(fieldValue);
                    }

                    string originalName = this.GetOriginalName(parameterInfo.CleanParameterName, parameterInfo.Index);
                    SetField(originalName, fieldValue);
                }
                else { return; }

                // After a write, the listed field count may no longer equal shown rows plus
                // skipped fields, for example 6 rows and 1 skipped against 8 fields. In that case
                // every row is rebuilt from the packet.
                if (this.numberOfFields + this.numberOfSkippedFields != this.packet.Info.FieldInfoList.Count)
                {
                    this.LoadPacketFields();
                }

                this.fieldErrorProvider.SetError(textBox, "");
            }
            catch (Exception ex)
            {
                this.fieldErrorProvider.SetError(textBox, "Invalid Value: " + ex.Message);
            }
            return;
        }

        #endregion

        #region Fill Information

        /// <summary>
        /// Clears all rows, rebuilds the name map, then walks UserFieldsWrapper properties in
        /// reflection order. A property is hidden only when its name is a map key whose original
        /// name is in the ignore list, so names must equal cleaned names for ignoring to apply.
        /// List&lt;&gt; properties expand into one group box per item, tagged with the item's
        /// position.
        /// </summary>
        private void LoadPacketFields()
        {
            this.ClearAllControls();
            this.InitCleanNameToOriginalNameMap();

            var properties = userFieldsType.GetProperties();

            foreach (PropertyInfo propertyInfo in properties)
            {
                if (!this.CleanNameToOriginalNameMap.ContainsKey(propertyInfo.Name) ||
                    !this.ignoreList.Contains(this.CleanNameToOriginalNameMap[propertyInfo.Name]))
                {
                    if (propertyInfo.PropertyType.IsGenericType
                        && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        object var = propertyInfo.GetValue(userFields, null);
                        IEnumerable enumerable = var as IEnumerable;
                        int index = 0;
                        foreach (object item in enumerable)
                        {
                            this.AddControl(CreateGroupBoxForSubfield(item, index));
                            index++;
                        }
                    }
                    else
                    {
                        this.AddControl(this.CreateControlForField(propertyInfo, userFields));
                    }
                }
            }

            // Fixes the minimum size to the totals AddControl accumulated, so the control cannot
            // shrink below its rows.
            this.MinimumSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Height and width go back to their defaults because AddControl only ever adds to them.
        /// </summary>
        private void ClearAllControls()
        {
            this.columnFlowLayoutPanel.Controls.Clear();
            this.labelList.Clear();
            this.textBoxList.Clear();
            this.buttonList.Clear();
            this.comboBoxList.Clear();
            this.CleanNameToOriginalNameMap.Clear();
            this.numberOfFields = 0;
            this.numberOfSkippedFields = 0;
            this.Height = DEFAULT_HEIGHT;
            this.Width = DEFAULT_WIDTH;
        }

        /// <summary>
        /// Also recounts ignored fields, which textBox_TextChanged needs for its field count
        /// comparison.
        /// </summary>
        private void InitCleanNameToOriginalNameMap()
        {
            if (this.packet == null) { return; }

            foreach (PacketFieldInfo fieldInfo in this.packet.Info.FieldInfoList)
            {
                string cleanName = this.CleanUpName(fieldInfo.ParameterName, false, false);
                // List item fields only resolve when their cleaned name carries the index, e.g.
                // "Sub_Value[2]" cleans to "SubValue[2]", the key GetOriginalName builds for
                // ("Value", 2) only if the names line up.
                this.CleanNameToOriginalNameMap[cleanName] = fieldInfo.ParameterName;

                if (this.ignoreList.Contains(fieldInfo.ParameterName))
                {
                    this.numberOfSkippedFields++;
                }
            }
        }

        /// <summary>
        /// Every added control's Tag must be an int row count: 1 for a single row, the number of
        /// rows for a subfield group box. Height grows by the control height plus the buffer; width
        /// grows to the widest control.
        /// </summary>
        private void AddControl(Control control)
        {
            if (control == null) { return; }
            columnFlowLayoutPanel.Controls.Add(control);
            this.Height += (control.Height + BUFFER_HEIGHT);
            this.Width = this.Width > control.Width ? this.Width : control.Width;
            this.numberOfFields += (int)control.Tag;
        }
        
        /// <summary>
        /// Chooses the entry control from the getter's return type name. A name ending in
        /// "EnumCollection" gets a read-only text box and an Edit button. A name ending in "Enum"
        /// gets a drop-down when CreateComboBox allows one. Anything else, including a field with
        /// no getter, gets an editable text box. Returns one table row, or null when no owner
        /// object is given.
        /// </summary>
        private Control CreateControlForField(PropertyInfo propertyInfo, object parentObj, int index = -1)
        {
            if (parentObj == null) { return null; }
            Type type = parentObj.GetType();

            string cleanParameterName = propertyInfo.Name;

            // List of controls to add to table layout
            List<Control> controls = new List<Control>();

            // See if get method is enum or enum collection
            MethodInfo methodInfo = this.GetMethodInfo(GET_METHOD_PREFIX_FORMAT, cleanParameterName, type);
            Type enumType = null, enumCollectionType = null;
            if (methodInfo != null)
            {
                if (methodInfo.ReturnType.Name.EndsWith("EnumCollection"))
                {
                    enumCollectionType = methodInfo.ReturnType;
                }
                else if (methodInfo.ReturnType.Name.EndsWith("Enum"))
                {
                    enumType = methodInfo.ReturnType;
                }
            }

            ComboBox cBox = null;
            TextBox tBox = null;
            Button editButton = null;

            // Create corresponding controls
            // If enum then try to create a combo box
            if (enumType != null)
            {
                cBox = CreateComboBox(cleanParameterName, parentObj, index, enumType);
            }
            // Otherwise, define data fields and/or field editing methods
            if (cBox == null)
            {
                tBox = CreateTextBox(cleanParameterName, parentObj, index);
                if (enumCollectionType != null)
                {
                    editButton = CreateEditButton(cleanParameterName, parentObj, enumCollectionType);
                    ((ParameterInfo)editButton.Tag).Index = index;
                }
            }

            // A type hint is only added to the label for free-text rows, e.g. "Length (hex)";
            // drop-downs and Edit rows show no hint.
            bool appendEntryMsg = (cBox == null && editButton == null) ? true : false;

            Label label = CreateLabel(cleanParameterName, parentObj, index, appendEntryMsg);
            if (label != null) { controls.Add(label); }

            if (cBox != null) { controls.Add(cBox); }

            // Set up the row with the format <FieldName> [entry mechanism] OR [entry mechanism] if needed
            if (tBox != null) { controls.Add(tBox); }

            if (editButton != null)
            {
                controls.Add(editButton);
                // With an Edit button the text box only displays; values change through the
                // dialog, which rewrites this box's text afterwards.
                tBox.ReadOnly = true;
            }
            
            TableLayoutPanel tableLayoutPanel = null;
            // Two controls means label plus drop-down or text box; three means label, text box and
            // Edit button.
            if (controls.Count == 2)
            {
                tableLayoutPanel = this.CreateTableLayoutPanel(TWO_COLUMN_TABLE_WIDTHS, controls);
            }
            else
            {
                tableLayoutPanel = this.CreateTableLayoutPanel(THREE_COLUMN_TABLE_WIDTHS, controls);
            }
            if (tableLayoutPanel != null)
            {
                // Read by AddControl as the number of fields this row stands for.
                tableLayoutPanel.Tag = 1; // 1 field created
            }
            return tableLayoutPanel;
        }

        /// <summary>
        /// Places controls left to right in list order in a single 20-pixel row, which ROW_HEIGHT
        /// minus 10 gives, inside a 30-pixel panel.
        /// </summary>
        private TableLayoutPanel CreateTableLayoutPanel(int[] columnWidthPercentages, List<Control> controls)
        {
            int numColumns = columnWidthPercentages.Length;

            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.ColumnCount = numColumns;
            tableLayoutPanel.RowCount = 1;

            foreach (int percentage in columnWidthPercentages)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, percentage));
            }
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT - 10));
            tableLayoutPanel.Width = ROW_WIDTH;
            tableLayoutPanel.Height = ROW_HEIGHT;

            int curCol = 0;
            foreach (Control c in controls)
            {
                tableLayoutPanel.Controls.Add(c, curCol, 0);
                curCol++;
            }
            return tableLayoutPanel;
        }

        /// <summary>
        /// The label shows the original name with spaces, keeping only letters and spaces. The hint
        /// order is the mapped Units first, then unsigned decimal, then signed decimal, and hex
        /// otherwise, including when no field info is found.
        /// </summary>
        private Label CreateLabel(string cleanParameterName, object parentObj, int index, bool appendDataEntry)
        {
            PacketFieldInfo fieldInfo = this.GetPacketFieldInfo(cleanParameterName, index);
            Label label = new Label();
            label.Text = this.CleanUpName(this.GetOriginalName(cleanParameterName, index), true, true);
            if (appendDataEntry)
            {
                if (this.parameterNameToAdditionalInfoMap.ContainsKey(cleanParameterName))
                {
                    label.Text += string.Format(" ({0})", this.parameterNameToAdditionalInfoMap[cleanParameterName].Units);
                }
                else if (fieldInfo != null && fieldInfo.DataEntryMode == DataEntryMode.DecimalInteger)
                {
                    label.Text += " (unsigned decimal)";
                }
                else if (fieldInfo != null && fieldInfo.DataEntryMode == DataEntryMode.DecimalSignedInteger)
                {
                    label.Text += " (signed decimal)";
                }
                else
                {
                    label.Text += " (hex)";
                }
            }
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.Tag = new ParameterInfo(cleanParameterName, parentObj);
            labelList.Add(label);
            return label;
        }

        /// <summary>
        /// Returns null, which makes the caller fall back to a text box, when the enum has more
        /// than 10 names or the field uses a decimal entry mode. Items are enum names with
        /// underscores shown as spaces, minus the excluded ones. The initial selection is the
        /// getter's value, or the first enum name when there is no getter.
        /// </summary>
        private ComboBox CreateComboBox(string cleanParameterName, object parentObj, int index, Type enumType)
        {
            if (enumType == null || parentObj == null) { return null; }

            string[] enumNames = Enum.GetNames(enumType);
            if (enumNames.Length > MAX_ITEMS_IN_DROP_DOWN) { return null; }

            PacketFieldInfo fieldInfo = this.GetPacketFieldInfo(cleanParameterName, index);
            if (fieldInfo != null && (fieldInfo.DataEntryMode == DataEntryMode.DecimalInteger
                || fieldInfo.DataEntryMode == DataEntryMode.DecimalSignedInteger))
            {
                return null;
            }

            Type type = parentObj.GetType();
            MethodInfo getMethodInfo = this.GetMethodInfo(GET_METHOD_PREFIX_FORMAT, cleanParameterName, type);
            MethodInfo setMethodInfo = this.GetMethodInfo(SET_METHOD_PREFIX_FORMAT, cleanParameterName, type);

            // Get all of the enum values
            ComboBox comboBox = new ComboBox();
            comboBox.Name = cleanParameterName;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Tag = new ParameterInfo(cleanParameterName, parentObj, enumType);
            comboBox.SelectedValueChanged += new EventHandler(this.comboBox_SelectChanged);
            comboBox.Width = COMBOBOX_WIDTH;
            int maxWidth = 0;
            foreach (string enumValue in enumNames)
            {
                // Don't put invalid/reserved in the combobox because the user isn't supposed to set them
                if (!this.EXCLUDED_ENUM_STRINGS.Any((string enumStr) => enumValue.ToUpper().Contains(enumStr.ToUpper())))
                {
                    comboBox.Items.Add(enumValue.Replace('_', ' '));
                    maxWidth = enumValue.Length > maxWidth ? enumValue.Length : maxWidth;
                }
            }
            // Sized from the longest kept name: 15 characters gives a 90-pixel drop-down list.
            comboBox.DropDownWidth = maxWidth * COMBOBOX_DROPDOWN_APPROX_WIDTH_PER_CHAR;

            // Get the corresponding value and set it in the dropdown
            string currentEnumValue = enumNames[0];
            if (getMethodInfo != null)
            {
                currentEnumValue = Convert.ToString(getMethodInfo.Invoke(parentObj, new Object[] { }));
            }

            // If the value is invalid/reserved, default to the first value and update respective value in packet
            if (this.EXCLUDED_ENUM_STRINGS.Any((string enumStr) => currentEnumValue.ToUpper().Contains(enumStr.ToUpper())))
            {
                currentEnumValue = enumNames[0];
                Object enumObj = null;
                try { enumObj = Enum.Parse(enumType, currentEnumValue); }
                catch (Exception) { }

                if (enumObj != null)
                {
                    if (setMethodInfo != null)
                    {
                        setMethodInfo.Invoke(parentObj, new Object[] { enumObj });
                    }
                    this.packet.Info.UpdateFieldInfoFromPacket();
                }
            }
            
            // Selection is made by display text, so the value is converted the same way the items
            // were.
            comboBox.SelectedItem = currentEnumValue.Replace('_', ' ');
            this.comboBoxList.Add(comboBox);
            return comboBox;
        }

        /// <summary>
        /// Name and text are filled only when a matching field exists. Text is set before
        /// TextChanged is hooked up, so filling the box does not write back to the packet.
        /// </summary>
        private TextBox CreateTextBox(string cleanParameterName, object parentObj, int index)
        {
            TextBox textBox = new TextBox();
            PacketFieldInfo fieldInfo = this.GetPacketFieldInfo(cleanParameterName, index);

            if (fieldInfo != null)
            {
                textBox.Name = cleanParameterName;
                textBox.Text = this.GetTextBoxText(cleanParameterName, fieldInfo);
            }
            textBox.Width = 100;
            textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            textBox.Anchor = AnchorStyles.Left;
            textBox.Tag = new ParameterInfo(cleanParameterName, parentObj, index: index);
            textBoxList.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// The field's value as its text box shows it: in the parameter's own units, as decimal
        /// for the decimal entry modes, else as hex.
        /// </summary>
        private string GetTextBoxText(string cleanParameterName, PacketFieldInfo fieldInfo)
        {
            if (this.parameterNameToAdditionalInfoMap.ContainsKey(cleanParameterName))
            {
                return this.parameterNameToAdditionalInfoMap[cleanParameterName].ConvertHexToValue(fieldInfo.Value);
            }
            else if (fieldInfo.DataEntryMode == DataEntryMode.DecimalInteger)
            {
                // For example a DecimalInteger field holding "1F" shows as "31".
                return this.ConvertHexStringToUnsignedDecimal(fieldInfo.Value, fieldInfo.Length);
            }
            else if (fieldInfo.DataEntryMode == DataEntryMode.DecimalSignedInteger)
            {
                return this.ConvertHexStringToSignedDecimal(fieldInfo.Value, fieldInfo.Length);
            }
            return fieldInfo.Value;
        }

        /// <summary>
        /// The Tag carries the collection type that editButton_Click needs; the caller then sets
        /// the row index on it.
        /// </summary>
        private Button CreateEditButton(string cleanParameterName, object parentObj, Type enumCollectionType)
        {
            if (enumCollectionType == null) { return null; }

            Button button = new Button();
            button.Name = cleanParameterName;
            button.Text = "Edit";
            button.Tag = new ParameterInfo(cleanParameterName, parentObj, enumCollectionType: enumCollectionType);
            button.Click += new EventHandler(this.editButton_Click);
            button.Anchor = AnchorStyles.Left;
            button.AutoSize = true;
            buttonList.Add(button);
            return button;
        }

        /// <summary>
        /// Builds one boxed set of rows for a single list item. The title is the item type name
        /// with "SubField" replaced by a space, plus the index, e.g. "Gain  [2]" for a type named
        /// GainSubField. Properties are skipped when any ignored name, once cleaned, equals the
        /// property name ignoring case, which is looser than the exact top-level check. Height
        /// starts at 30 and grows per row; the Tag holds the row count for AddControl.
        /// </summary>
        private GroupBox CreateGroupBoxForSubfield(Object parentObj, int index)
        {
            if (parentObj == null) { return null; }
            Type type = parentObj.GetType();

            GroupBox groupBox = new GroupBox();
            groupBox.Text = string.Format("{0} [{1}]", parentObj.GetType().Name.Replace("SubField", " "), index);
            groupBox.Dock = DockStyle.Top;

            FlowLayoutPanel subPanel = new FlowLayoutPanel();
            subPanel.FlowDirection = FlowDirection.TopDown;
            subPanel.WrapContents = false;
            subPanel.Dock = DockStyle.Fill;

            int curHeight = 30;
            int count = 0;
            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                if (!this.ignoreList.Any((string parameterName) => string.Equals(this.CleanUpName(parameterName, false, false), propertyInfo.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    // The item's index is passed down, so every lookup for these rows uses the
                    // "Name[index]" key.
                    Control control = CreateControlForField(propertyInfo, parentObj, index);
                    curHeight += (control.Height + BUFFER_HEIGHT);
                    subPanel.Controls.Add(control);
                    count++;
                }
            }

            groupBox.Controls.Add(subPanel);
            groupBox.Height = curHeight;
            groupBox.Tag = (int)count;
            return groupBox;
        }

        #endregion

        #region Misc Helpers

        private PacketFieldInfo GetPacketFieldInfo(string cleanedParameterName, int index = -1)
        {
            string originalParameterName = GetOriginalName(cleanedParameterName, index);
            // Matches the original name exactly; an unmapped name finds no field.
            PacketFieldInfo fieldInfo = this.packet.Info.FieldInfoList.FirstOrDefault(x => x.ParameterName == originalParameterName);
            return fieldInfo;
        }

        /// <summary>
        /// Matches on cleaned name only, so for list items it returns the first box with that name
        /// whatever its index.
        /// </summary>
        private TextBox GetTextbox(string fieldName)
        {
            foreach (TextBox textBox in this.textBoxList)
            {
                if (textBox.Name == fieldName)
                {
                    return textBox;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first public method in GetMethods order whose name starts with the formatted
        /// prefix, ignoring case; overloads or longer names with the same start are not told apart.
        /// Returns null when nothing matches.
        /// </summary>
        private MethodInfo GetMethodInfo(string methodPrefixFormat, string cleanedUpParameterName, Type parentType)
        {
            string methodPrefix = string.Format(methodPrefixFormat, cleanedUpParameterName);
            MethodInfo methodInfo = parentType.GetMethods().FirstOrDefault(method => method.Name.ToLower().StartsWith(methodPrefix.ToLower()));
            return methodInfo;
        }

        /// <summary>
        /// Writes to the first field whose ParameterName matches exactly. Decimal entry modes are
        /// converted to hex first; other modes pass the text through unchanged. The field list is
        /// refreshed from the packet afterwards whether or not a field matched.
        /// </summary>
        private void SetField(string parameterName, string fieldValue)
        {
            PacketInfoBase packetInfo = this.packet.Info;
            for (int i = 0; i < packetInfo.FieldInfoList.Count; i++)
            {
                // Check if field names match.
                if (packetInfo.FieldInfoList[i].ParameterName == parameterName)
                {
                    string hexString = fieldValue;
                    if (packetInfo.FieldInfoList[i].DataEntryMode == DataEntryMode.DecimalInteger)
                    {
                        hexString = this.ConvertUnsignedDecimalToHexString(fieldValue, packetInfo.FieldInfoList[i].Length);
                    }
                    else if (packetInfo.FieldInfoList[i].DataEntryMode == DataEntryMode.DecimalSignedInteger)
                    {
                        hexString = this.ConvertSignedDecimalToHexString(fieldValue, packetInfo.FieldInfoList[i].Length);
                    }
                    packetInfo.UpdatePacketFromFieldInfo(i, hexString);
                    break;
                }
            }

            packetInfo.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Parses the text as an unsigned 64-bit number and writes it as unpadded uppercase hex:
        /// "255" becomes "FF". A negative or non-numeric value throws, and the text box handler
        /// shows that error.
        /// </summary>
        private string ConvertUnsignedDecimalToHexString(string decimalString, int length)
        {
            ulong val = Convert.ToUInt64(decimalString);

            string retVal = val.ToString("X");
            return retVal;
        }

        /// <summary>
        /// The expected width rounds the bit length up to whole bytes: 12 bits give 4 hex
        /// characters. Negative values format as 16 hex characters, so -1 gives "FFFFFFFFFFFFFFFF",
        /// which is trimmed to "FFFF" because 1 is within 2 to the 11th. Positive values that fit
        /// are never longer than expected, so they are left alone.
        /// </summary>
        private string ConvertSignedDecimalToHexString(string decimalString, int length)
        {            
            long val = Convert.ToInt64(decimalString);
            int numHexCharSExpected = (int)(Math.Ceiling(length / 8.0) * 2);
            string retVal = val.ToString("X");
            if (retVal.Length > numHexCharSExpected && Math.Abs((float)val) <= Math.Pow(2, length-1))
            {
                retVal = retVal.Substring(retVal.Length - numHexCharSExpected);
            }
            return retVal;
        }

        private string ConvertHexStringToUnsignedDecimal(string hexString, int length)
        {
            ulong val = Convert.ToUInt64(hexString, 16);
            string retVal = val.ToString();
            return retVal;
        }

        private string ConvertHexStringToSignedDecimal(string hexString, int length)
        {
            // The top bit of the field length is the sign bit and is extended to 64 bits, so
            // "FF" with length 8 reads as -1. A string longer than 16 characters throws.
            long val = Convert.ToInt64(hexString, 16);
            // For example "FFF" with length 12 has bit 11 set, so ORing in -1 shifted left 12
            // gives -1. Lengths of 64 or more are skipped because the parse already treats the top
            // bit as the sign.
            if (length > 0 && length < 64 && ((val >> (length - 1)) & 1) == 1)
            {
                val |= -1L << length;
            }

            string retVal = val.ToString();
            return retVal;
        }

        /// <summary>
        /// For example ("Value", 2) looks up the key "Value[2]", while index -1 looks up the bare
        /// name.
        /// </summary>
        private string GetOriginalName(string cleanParameterName, int index = -1)
        {
            string key = this.AppendIndexToParameterName(cleanParameterName, index);
            if (!this.CleanNameToOriginalNameMap.ContainsKey(key))
            {
                return string.Empty;
            }
            return this.CleanNameToOriginalNameMap[key];
        }

        private string AppendIndexToParameterName(string cleanParameterName, int index = -1)
        {
            string returnValue = cleanParameterName;
            if (index != -1)
            {
                returnValue = string.Format("{0}[{1}]", cleanParameterName, index);
            }
            return returnValue;
        }

        /// <summary>
        /// Turns underscores and hyphens into spaces and splits into words. The first word is
        /// lowercased with its first character uppercased; later words are kept as they are. Words
        /// are joined with or without spaces, and letters and spaces alone are kept when
        /// skipSpecialChars is set. For example "tx_Power-Level" becomes "TxPowerLevel", or "Tx
        /// Power Level" with spaces left in. A name with no words gives an empty result.
        /// </summary>
        private string CleanUpName(string name, bool leaveSpaces = false, bool skipSpecialChars = false)
        {
            string cleanedName = "";

            name = name.Replace("_", " ");
            name = name.Replace("-", " ");

            string[] splitName = name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            bool first = true;
            foreach (string substring in splitName)
            {
                string word = substring;
                if (first)
                {
                    word = word.ToLower();
                    // Drops the lowercased first character and inserts the uppercase form of the
                    // original first character.
                    word = word.Remove(0, 1);
                    word = word.Insert(0, char.ToUpper(substring[0]) + "");
                }
                cleanedName += word;
                if (leaveSpaces) { cleanedName += " "; }
            }

            cleanedName = cleanedName.Trim();

            if (skipSpecialChars)
            {
                string newString = "";
                foreach (char c in cleanedName)
                {
                    if (char.IsLetter(c) || c == ' ')
                    {
                        newString += c;
                    }
                }
                return newString;
            }
            else
            {
                return cleanedName;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container, which owns the error provider and the tool tip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed frame: a group box filling the control, titled with the packet name in
        /// the constructor, holding a top-down, non-wrapping flow panel that receives every row.
        /// The error provider is attached to this control so text box errors show beside their
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fieldErrorProvider = new ErrorProvider(this.components);
            this.fieldToolTip = new ToolTip(this.components);
            this.groupbox = new GroupBox();
            this.columnFlowLayoutPanel = new FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.fieldErrorProvider)).BeginInit();
            this.groupbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldErrorProvider
            // 
            this.fieldErrorProvider.ContainerControl = this;
            // 
            // groupbox
            // 
            this.groupbox.Controls.Add(this.columnFlowLayoutPanel);
            this.groupbox.Dock = DockStyle.Fill;
            this.groupbox.Location = new Point(0, 10);
            this.groupbox.Margin = new Padding(20);
            this.groupbox.Name = "groupbox";
            this.groupbox.Size = new Size(350, 290);
            this.groupbox.TabIndex = 0;
            this.groupbox.TabStop = false;
            this.groupbox.Text = "groupBox1";
            // 
            // columnFlowLayoutPanel
            // 
            this.columnFlowLayoutPanel.Dock = DockStyle.Fill;
            this.columnFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.columnFlowLayoutPanel.Location = new Point(3, 16);
            this.columnFlowLayoutPanel.Name = "columnFlowLayoutPanel";
            this.columnFlowLayoutPanel.Size = new Size(344, 271);
            this.columnFlowLayoutPanel.TabIndex = 0;
            this.columnFlowLayoutPanel.WrapContents = false;
            // 
            // PacketEditorUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.groupbox);
            this.Margin = new Padding(20);
            this.Name = "PacketEditorUserControl";
            this.Padding = new Padding(0, 10, 0, 0);
            this.Size = new Size(350, 300);
            ((System.ComponentModel.ISupportInitialize)(this.fieldErrorProvider)).EndInit();
            this.groupbox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
