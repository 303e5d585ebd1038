using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// A dialog that edits the public fields and properties its subclass declares, one row each:
    /// a check box for a flag, a list for an enum, a text box for a number (hex where the field
    /// says so) or text. OK writes the rows back; a number that does not parse keeps its value.
    /// Lists and arrays are passed through untouched.
    /// </summary>
    public class OptionsForm : Form
    {
        private readonly List<KeyValuePair<MemberInfo, Control>> rows = new List<KeyValuePair<MemberInfo, Control>>();
        private readonly HashSet<string> hexMembers;

        public OptionsForm(string title, params string[] hexMembers)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            this.hexMembers = new HashSet<string>(hexMembers);
            Load += (s, e) => BuildRows();
        }

        private IEnumerable<MemberInfo> EditedMembers()
        {
            foreach (MemberInfo member in GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Type type = MemberType(member);
                if (type != null && (type == typeof(bool) || type == typeof(string) || type.IsEnum || type.IsPrimitive))
                    yield return member;
            }
        }

        private static Type MemberType(MemberInfo member)
        {
            if (member is FieldInfo) return ((FieldInfo)member).FieldType;
            PropertyInfo property = member as PropertyInfo;
            return property != null && property.CanRead && property.CanWrite ? property.PropertyType : null;
        }

        private object GetValue(MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).GetValue(this) : ((PropertyInfo)member).GetValue(this, null);
        }

        private void SetValue(MemberInfo member, object value)
        {
            if (member is FieldInfo) ((FieldInfo)member).SetValue(this, value);
            else ((PropertyInfo)member).SetValue(this, value, null);
        }

        private void BuildRows()
        {
            int top = 12;
            foreach (MemberInfo member in EditedMembers())
            {
                Type type = MemberType(member);
                object value = GetValue(member);
                Control control;
                if (type == typeof(bool))
                    control = new CheckBox { Checked = (bool)value };
                else if (type.IsEnum)
                {
                    ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                    foreach (object item in Enum.GetValues(type)) comboBox.Items.Add(item);
                    comboBox.SelectedItem = value;
                    control = comboBox;
                }
                else
                    control = new TextBox { Width = 220, Text = hexMembers.Contains(member.Name) ? String.Format("{0:X}", value) : Convert.ToString(value, CultureInfo.InvariantCulture) };
                Controls.Add(new Label { Text = member.Name, AutoSize = true, Location = new Point(12, top + 3) });
                control.Location = new Point(200, top);
                Controls.Add(control);
                rows.Add(new KeyValuePair<MemberInfo, Control>(member, control));
                top += 28;
            }
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, top + 8) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(320, top + 8) };
            okButton.Click += (s, e) => WriteBack();
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(440, top + 44);
        }

        private void WriteBack()
        {
            foreach (KeyValuePair<MemberInfo, Control> row in rows)
            {
                Type type = MemberType(row.Key);
                if (row.Value is CheckBox)
                    SetValue(row.Key, ((CheckBox)row.Value).Checked);
                else if (row.Value is ComboBox)
                {
                    if (((ComboBox)row.Value).SelectedItem != null)
                        SetValue(row.Key, ((ComboBox)row.Value).SelectedItem);
                }
                else if (type == typeof(string))
                    SetValue(row.Key, row.Value.Text);
                else
                {
                    try
                    {
                        object value = hexMembers.Contains(row.Key.Name)
                            ? Convert.ChangeType(UInt64.Parse(row.Value.Text, NumberStyles.HexNumber), type)
                            : Convert.ChangeType(row.Value.Text, type, CultureInfo.InvariantCulture);
                        SetValue(row.Key, value);
                    }
                    catch (Exception)
                    {
                        // A number that does not parse keeps the value the dialog opened with.
                    }
                }
            }
        }
    }
}
