using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System.Collections;
using System.Windows.Data; 
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Static helpers that build the Q-prefixed controls and add or remove them in a Grid.
    /// </summary>
    public class ControlFactory
    {

        #region Control Factory
        public enum ControlColor
        { Dark, Light };
        public enum ControlSize
        { Regular, Short };

        #region TextBlock
        /// <summary>
        /// Creates a QTextBlock loaded with provided parameter values.
        /// </summary>
        /// <param name="defaultText">The default text value of the control.</param>
        /// <param name="reqColor">The color of text. Defaults to dark color.</param>
        /// <param name="bindingSource">The source of binding for the property of the control. </param>
        /// <param name="Padding">The left padding of the control.</param>
        /// <param name="vertAlign">The vertical alignment of the control. Defaults to center.</param>
        /// <param name="horzAlign">The horizontal alignment of the control. Defaults to left.</param>
        public static QTextBlock GetQTextBlock(string defaultText, ControlColor reqColor = ControlColor.Dark, Binding bindingSource = null, double Padding = 0, VerticalAlignment vertAlign = VerticalAlignment.Center, HorizontalAlignment horzAlign = HorizontalAlignment.Left)
        {
   
            // Only Left and Right of the margin change. Top and Bottom keep the control's default,
            // and Right is always 5.
            QTextBlock qTextBlock = new QTextBlock();
            Thickness thk = qTextBlock.Margin;
            thk.Left = Padding;
            thk.Right = 5;
            qTextBlock.Margin = thk;
            qTextBlock.VerticalAlignment = vertAlign;
            qTextBlock.HorizontalAlignment = horzAlign;  

            // A binding takes precedence. defaultText is used only when no binding is given.
            if (bindingSource != null)
            {
                qTextBlock.SetBinding(TextBlock.TextProperty, bindingSource);
            }
            else
            {
                qTextBlock.Text = defaultText;
            }
            
            return qTextBlock;
        }

        #endregion TextBlock

        
        #region TextBox        
        /// <summary>
        /// Creates a QTextBox loaded with provided parameter values.
        /// </summary>
        /// <param name="defaultText">The default text value of the control. Defaults to empty string.</param>
        /// <param name="bindingSource">The source of binding for the property of the control. </param>
        /// <param name="Padding">The left and right padding of the control.</param>
        /// <param name="reqSize">The size of the control, Defaults to "Regular". </param>
        public static QTextBox GetQTextBox(string defaultText = "", Binding bindingSource = null, double Padding = 0, ControlSize reqSize = ControlSize.Regular)
        {
            QTextBox qTextBox = null;
            
            // Short selects the small variant, which is still returned as a QTextBox.
            if (reqSize.Equals(ControlSize.Short))
            {                
                qTextBox = new QTextBoxSmall();
            }
            else
            {
                qTextBox = new QTextBox();
            }

            // Padding within 0.001 of zero leaves the default margin untouched. Any other value,
            // negative included, replaces both Left and Right.
            if (Math.Abs(Padding) > .001)
            {
                Thickness thk = qTextBox.Margin;
                thk.Left = Padding;
                thk.Right = Padding;
                qTextBox.Margin = thk;
            }
          
            qTextBox.AllowDrop = false;
            
            // As in GetQTextBlock, the binding wins over defaultText.
            if (bindingSource != null)
            {
                qTextBox.SetBinding(TextBox.TextProperty, bindingSource);
            }
            else
            {
                qTextBox.Text = defaultText;
            }
            return qTextBox;
        }

        #endregion TextBox

        #region Button
        /// <summary>
        /// Creates a QButton loaded with provided parameter values.
        /// </summary>
        /// <param name="content">The content of the button.</param>
        /// <param name="reqColor">The color of the button. Defaults to "Dark".</param>
        /// <param name="reqSize">The size of control. Defaults to "Regular".</param>
        public static QButton GetQButton(object content, ControlColor reqColor = ControlColor.Dark, ControlSize reqSize = ControlSize.Regular)
        {
            QButton qButton = null;
            // Short selects QButtonSmall; any other size gives a regular QButton.
            if (reqSize.Equals(ControlSize.Short))
            {
                qButton = new QButtonSmall();                
            }
            else
            {
                qButton = new QButton();            
            }

            qButton.Content = content;
            return qButton;

        }
        #endregion Button

        #region ComboBox
        /// <summary>
        /// Creates a QComboBox loaded with provided parameter values.
        /// </summary>
        /// <param name="choices">The list of items to be populated for selection.</param>
        /// <param name="selectedObject">The default item to be displayed as selected object.</param>
        /// <param name="reqSize">The size of control. Defaults to "Regular".</param>
        public static QComboBox GetQComboBox(List<object> choices = null, object selectedObject = null, ControlSize reqSize = ControlSize.Regular)
        {
            QComboBox qComboBox = null;
            
            if (reqSize.Equals(ControlSize.Short))
            {                
                qComboBox = new QComboBoxSmall();                
            }
            else
            {      
                qComboBox = new QComboBox();        
            }

            // Null choices leave the list empty.
            if (choices != null)
            {
                foreach (object q in choices)
                {
                    qComboBox.Items.Add(q);
                }
            }

            if (selectedObject != null)
            {
                // IndexOf compares with Equals. A selectedObject that is not among the choices
                // gives -1, which leaves nothing selected.
                qComboBox.SelectedIndex = qComboBox.Items.IndexOf(selectedObject);
            }


            return qComboBox;
        }


        /// <summary>
        /// Creates a QComboBox loaded with provided parameter values.
        /// </summary>
        /// <param name="qComboBoxViewModel">QComboBoxViewModel instance that provides items for list and selected item</param>
        /// <returns>Instance of created QComboBox</returns>
        public static QComboBox GetQComboBox(QComboBoxViewModel qComboBoxViewModel)
        {
            // This overload always builds the regular size. A null view model returns an empty,
            // unbound combo box.
            QComboBox qComboBox = new QComboBox();
            if (qComboBoxViewModel != null)
            {
                qComboBox.DataContext = qComboBoxViewModel;
                qComboBox.ItemsSource = qComboBoxViewModel.QComboBoxItems;
                // Items must expose DisplayMember and ValueMember properties. The selected value
                // is bound to the view model's ValueSelected.
                qComboBox.DisplayMemberPath = "DisplayMember";
                qComboBox.SelectedValuePath = "ValueMember";
                Binding bind = new Binding("ValueSelected") { Source = qComboBoxViewModel };
                qComboBox.SetBinding(QComboBox.SelectedValueProperty, bind);
            }
            return qComboBox;
        }

        public static void ComboDataBind(System.Windows.Controls.ComboBox cbo, ArrayList dArray)
        {
            // Binds a copy of dArray, so later changes to dArray do not reach the combo box. A
            // null dArray throws ArgumentNullException. Items need lowercase valueMember and
            // displayMember properties, unlike the view-model overload.
            ArrayList data = new ArrayList(dArray);
            cbo.SelectedValuePath = "valueMember";
            cbo.DisplayMemberPath = "displayMember";
            cbo.ItemsSource = data;
        }

        #endregion ComboBox

        #region CheckBox
        /// <summary>
        /// Creates a QCheckBox loaded with provided parameter values.
        /// </summary>
        /// <param name="reqColor">The color of the check box, defaults to "Dark".</param>
        /// <param name="isChecked">The value to determine if the check box is in checked state. Defaults to false.</param>
        /// <param name="bindingSource">The instance of the class to be bound.</param>
        /// <param name="vertAlign">The vertical alignment of the control. Defaults to center.</param>
        /// <param name="horzAlign">The horizontal alignment of the control. Defaults to left.</param>
        public static QCheckBox GetQCheckBox(ControlColor reqColor = ControlColor.Dark,
            
            bool isChecked = false,
            Binding bindingSource = null,
            VerticalAlignment vertAlign = VerticalAlignment.Center,
            HorizontalAlignment horzAlign = HorizontalAlignment.Left)
        {
            QCheckBox qCheckBox = new QCheckBox();
            qCheckBox.VerticalAlignment = vertAlign;
            qCheckBox.HorizontalAlignment = horzAlign;

            if (bindingSource != null)
            {
                qCheckBox.SetBinding(QCheckBox.IsCheckedProperty, bindingSource);
            }
            // With a binding, only a true isChecked is written, and it reaches the bound source.
            // The default false is not written, so the source keeps its value.
            if (bindingSource == null || isChecked)
            {
                qCheckBox.IsChecked = isChecked;
            }

            return qCheckBox;
        }
        
        #endregion CheckBox

        #region RadioButton

        /// <summary>
        /// Creates a QRadioButton loaded with provided parameter values.
        /// </summary>
        /// <param name="groupName">The group name of the radio button, all the radio button instances to be grouped must have same group name.
        /// Defaults to empty string.
        /// </param>
        /// <param name="reqColor">The color of the radio button, Defaults to "Dark". </param>
        /// <param name="isChecked">The value to determine if the radio button is in checked state. Defaults to false.</param>
        /// <param name="bindingSource">The instance of the class to be bound.</param>
        /// <param name="vertAlign">The vertical alignment of the control. Defaults to center.</param>
        /// <param name="horzAlign">The horizontal alignment of the control. Defaults to left.</param>
        public static QRadioButton GetQRadioButton(string groupName = "",
            ControlColor reqColor = ControlColor.Dark,
            bool isChecked = false,
            Binding bindingSource = null,
            VerticalAlignment vertAlign = VerticalAlignment.Center,
            HorizontalAlignment horzAlign = HorizontalAlignment.Left)
        {
            QRadioButton qRadionButton = new QRadioButton();
            qRadionButton.VerticalAlignment = vertAlign;
            qRadionButton.HorizontalAlignment = horzAlign;
            // Radio buttons with the same GroupName are mutually exclusive. With an empty name,
            // WPF groups them by their shared parent instead.
            qRadionButton.GroupName = groupName;
            if (bindingSource != null)
            {
                qRadionButton.SetBinding(QRadioButton.IsCheckedProperty, bindingSource);
            }
            // With a binding, only a true isChecked is written, and it reaches the bound source.
            // The default false is not written, so the source keeps its value.
            if (bindingSource == null || isChecked)
            {
                qRadionButton.IsChecked = isChecked;
            }

            return qRadionButton;

        }

        #endregion RadioButton

        #region Grid operation
        /// <summary>
        /// Adds the control to a Grid instace at specified row and column index.
        /// </summary>
        /// <param name="control">The instance of user control to be added to the grid.</param>
        /// <param name="baseGrid">The grid to which the control is to be added.</param>
        /// <param name="gridRowIndex">The row index where the control is to be added.</param>
        /// <param name="gridColumnIndex">The column index where the control is to be added.</param>
        public static bool AddControlInGrid(UIElement control, Grid baseGrid, int gridRowIndex, int gridColumnIndex)
        {
            bool isControlAdded = false;
            // Only the upper bounds are checked. A grid with no RowDefinitions or
            // ColumnDefinitions reports a count of 0, so nothing is added even though WPF lays it
            // out as a single cell. In that case the method returns false.
            if ((gridRowIndex < baseGrid.RowDefinitions.Count)
                && (gridColumnIndex < baseGrid.ColumnDefinitions.Count))
            {
                Grid.SetRow(control, gridRowIndex);
                Grid.SetColumn(control, gridColumnIndex);
                baseGrid.Children.Add(control);
                isControlAdded = true;
            }

            return isControlAdded;
        }

        /// <summary>
        /// Gets the user control from a Grid instace at specified row and column index.
        /// </summary>
        /// <param name="grid">The grid from which the control is to be retrieved.</param>
        /// <param name="row">The row index where the control is present.</param>
        /// <param name="column">The column index where the control is present.</param>
        /// <returns>User control instance</returns>
        public static UIElement GetControlFromGrid(Grid grid, int row, int column)
        {
            UIElement retControl = null;
            // Returns the first child in Children order whose Grid.Row and Grid.Column equal the
            // cell. A child that spans into the cell from another start cell is not found. Null
            // when none match.
            foreach (UIElement control in grid.Children)
            {
                if ((Grid.GetRow(control) == row) &&
                    (Grid.GetColumn(control) == column))
                {
                    retControl = control;
                    break;
                }
            }
            return retControl;
        }

        /// <summary>
        /// Removes rows from Grid instance.
        /// </summary>
        /// <param name="grid">The grid from which the row(s) is to be retrieved.</param>
        /// <param name="startRowIndex">The row index from where the row(s) is to be removed.</param>
        /// <param name="endRowIndex">The row index upto which the row(s) is to be removed.</param>
        public static void RemoveRowsInGrid(Grid grid, int startRowIndex, int endRowIndex)
        {           
            // The range is inclusive. Nothing happens unless start <= end < row count.
            if((startRowIndex <= endRowIndex) && (endRowIndex < grid.RowDefinitions.Count))
            {
                // Rows are removed from end down to start so the lower indices stay valid. For
                // example, removing rows 2..3 of 5 removes index 3, then index 2. Going upward
                // would remove 2 and then the row that was 4.
                for (int iRow = endRowIndex; iRow >= startRowIndex; iRow--)
                {
                    grid.RowDefinitions.RemoveAt(iRow);
                    // Children are scanned backwards so RemoveAt does not skip the next element.
                    // Only children whose Grid.Row is iRow are removed, and children in later rows
                    // move up by one row.
                    for (int index = grid.Children.Count - 1; index >= 0; index--)
                    {
                        int childRow = Grid.GetRow(grid.Children[index]);
                        if (childRow == iRow)
                        {
                            grid.Children.RemoveAt(index);
                        }
                        else if (childRow > iRow)
                        {
                            Grid.SetRow(grid.Children[index], childRow - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes column from Grid instance.
        /// </summary>
        /// <param name="grid">The grid from which the column(s) is to be retrieved.</param>
        /// <param name="startColumnIndex">The column index from where the column(s) is to be removed.</param>
        /// <param name="endColumnIndex">The column index upto which the column(s) is to be removed.</param>
        public static void RemoveColumnsInGrid(Grid grid, int startColumnIndex, int endColumnIndex)
        {
            // Same rules as RemoveRowsInGrid, applied to columns and Grid.Column.
            if ((startColumnIndex <= endColumnIndex) && (endColumnIndex < grid.ColumnDefinitions.Count))
            {
                for (int iColumn = endColumnIndex; iColumn >= startColumnIndex; iColumn--)
                {
                    grid.ColumnDefinitions.RemoveAt(iColumn);
                    for (int index = grid.Children.Count - 1; index >= 0; index--)
                    {
                        int childColumn = Grid.GetColumn(grid.Children[index]);
                        if (childColumn == iColumn)
                        {
                            grid.Children.RemoveAt(index);
                        }
                        else if (childColumn > iColumn)
                        {
                            Grid.SetColumn(grid.Children[index], childColumn - 1);
                        }
                    }
                }
            }
        }
        #endregion Grid operation

        #endregion Control Factory
    }
}
