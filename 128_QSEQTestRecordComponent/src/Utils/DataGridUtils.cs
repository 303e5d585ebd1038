/*
 * Builds single-column WPF DataGrids in code: a narrow grid of delete buttons, a grid whose one
 * column picks a value from a combo box, and a grid whose one column edits text. Each builder
 * takes its styles and event handlers from the caller, wires the handlers onto the new grid before
 * any row exists, adds one column, and returns the grid without placing it anywhere, so the caller
 * decides where it is shown. Exceptions from any step are caught and thrown again, so on failure
 * no grid is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace QSEQTestRecordComponent.Utils
{
    public class DataGridUtils
    {
        /// <summary>
        /// Create remotion data grid
        /// </summary>
        public static DataGrid CreateRemotionDataGrid(Style style, Style rowStyle,
                                                      Style rowHeaderStyle, Style columnHeaderStyle,
                                                      Style cellStyle, Style buttonStyle, int length,
                                                      RoutedEventHandler routedEventHandler,
                                                      EventHandler<DataGridRowEventArgs> loadEvent)
        {
            DataGrid allocatedDataGrid;
            try
            {
                // The grid carries no real data here; an array of length empty strings only makes
                // it generate that many rows, so length 3 yields three rows with one delete button
                // each. Zero gives a grid with no rows, and a negative length makes
                // Enumerable.Repeat throw ArgumentOutOfRangeException.
                var valueSource = Enumerable.Repeat(string.Empty, length).ToArray();

                // The grid width of 23 is the same as the width given to its single column below.
                var dataGrid = new DataGrid
                {
                    Style = style,
                    RowStyle = rowStyle,
                    RowHeaderStyle = rowHeaderStyle,
                    CellStyle = cellStyle,
                    ItemsSource = valueSource,
                    Width = 23
                };

                // Subscribed before the grid is shown, so the handler sees every row as it is
                // generated, including the first ones.
                dataGrid.LoadingRow += loadEvent;

                var deleteItemDataGridColumn = new DataGridTemplateColumn
                {
                    HeaderStyle = columnHeaderStyle
                };

                // The cell content is described with FrameworkElementFactory: a Button factory
                // with an Image factory as its child becomes the template's visual tree, and each
                // row gets its own Button and Image built from this one description.
                var dataItemDataTemplate = new DataTemplate();

                var itemDataButtonFrameworkElementFactory = new FrameworkElementFactory(typeof(Button));

                itemDataButtonFrameworkElementFactory.SetValue(Button.StyleProperty, buttonStyle);

                var itemDataButtonImageFrameworkElementFactory = new FrameworkElementFactory(typeof(Image));

                var deleteImage = new BitmapImage();

                // UriSource and CacheOption must be set between BeginInit and EndInit; with OnLoad
                // the whole bitmap is read into memory when it loads, and this one BitmapImage is
                // the source for the Image in every row.
                deleteImage.BeginInit();

                deleteImage.UriSource = new Uri("pack://application:,,,/QSEQTestRecordComponent;component/images/delete_2a2b2c.png", UriKind.RelativeOrAbsolute);

                deleteImage.CacheOption = BitmapCacheOption.OnLoad;

                deleteImage.EndInit();

                itemDataButtonImageFrameworkElementFactory.SetValue(Image.SourceProperty, deleteImage);

                itemDataButtonFrameworkElementFactory.AppendChild(itemDataButtonImageFrameworkElementFactory);

                dataItemDataTemplate.VisualTree = itemDataButtonFrameworkElementFactory;

                deleteItemDataGridColumn.Width = 23;

                deleteItemDataGridColumn.CellTemplate = dataItemDataTemplate;

                // Adding the click handler to the factory attaches it to every Button the template
                // creates, so one handler serves all rows; it must happen before the template is
                // first applied, because the factory can no longer be changed once the template is
                // sealed.
                itemDataButtonFrameworkElementFactory.AddHandler(ButtonBase.ClickEvent, routedEventHandler);

                dataGrid.Columns.Add(deleteItemDataGridColumn);

                allocatedDataGrid = dataGrid;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return allocatedDataGrid;
        }

        /// <summary>
        /// Create combox box data grid
        /// </summary>
        public static DataGrid CreateComboBoxDataGrid(Style style, Style rowStyle,
                                                             Style columnHeaderStyle, Style cellStyle,
                                                             string dataGridName, string columnHeader,
                                                             Binding binding, List<String> dataGridItemSource,
                                                             List<String> comboBoxItemSource,
                                                             EventHandler<DataGridRowEventArgs> loadEvent,
                                                             EventHandler<DataGridCellEditEndingEventArgs> cellEditEndingEvent,
                                                             SelectedCellsChangedEventHandler selectedCellsChangedEvent,
                                                             MouseButtonEventHandler mouseRightButtonUpEvent,
                                                             KeyEventHandler processKeyDown)
        {
            DataGrid datagGrid;

            try
            {
                // Rows come from dataGridItemSource, while comboBoxItemSource only fills each
                // cell's drop-down; binding ties the selected choice to the row item. Unlike the
                // text grid, no row header style is applied here.
                datagGrid = new DataGrid
                {
                    Style = style,
                    RowStyle = rowStyle,
                    CellStyle = cellStyle,
                    ItemsSource = dataGridItemSource,
                    Name = dataGridName,
                };

                datagGrid.LoadingRow += loadEvent;

                // CellEditEnding is raised before an edit is committed, so its handler can still
                // cancel the edit through its event arguments.
                datagGrid.CellEditEnding += cellEditEndingEvent;

                // PreviewKeyDown tunnels, so processKeyDown sees each key before the grid and its
                // editing cell do and can mark it handled to stop the grid's own response.
                datagGrid.PreviewKeyDown += processKeyDown;

                datagGrid.SelectedCellsChanged += selectedCellsChangedEvent;

                // Add the data grid column
                var datagGridColumn = new DataGridComboBoxColumn()
                {
                    HeaderStyle = columnHeaderStyle,
                    Header = columnHeader,
                    ItemsSource = comboBoxItemSource,
                    SelectedItemBinding = binding,
                    Width = new DataGridLength(150)
                };

                // Add column to datagrid.
                datagGrid.Columns.Add(datagGridColumn);

                // Add the mouse right button up event for the data grid
                datagGrid.MouseRightButtonUp += mouseRightButtonUpEvent;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return datagGrid;
        }

        /// <summary>
        /// Craete text data grid
        /// </summary>
        public static DataGrid CreateTextDataGrid<T>(Style style, Style rowStyle,
                                                     Style columnHeaderStyle, Style rowHeaderStyle,
                                                     Style cellStyle, string dataGridName,
                                                     string columnHeader, Binding binding,
                                                     List<T> dataGridItemSource,
                                                     EventHandler<DataGridRowEventArgs> loadEvent,
                                                     EventHandler<DataGridCellEditEndingEventArgs> cellEditEndingEvent,
                                                     SelectedCellsChangedEventHandler selectedCellsChangedEvent,
                                                     MouseButtonEventHandler mouseRightButtonUpEvent,
                                                     KeyEventHandler processKeyDown)
        {
            DataGrid datagGrid;

            try
            {
                // The generic parameter is only the row item type: each T in the list becomes one
                // row, and binding selects the value of T that the text column shows and writes
                // back on commit.
                datagGrid = new DataGrid
                {
                    Style = style,
                    RowStyle = rowStyle,
                    RowHeaderStyle = rowHeaderStyle,
                    CellStyle = cellStyle,
                    ItemsSource = dataGridItemSource,
                    Name = dataGridName
                };

                datagGrid.LoadingRow += loadEvent;

                datagGrid.CellEditEnding += cellEditEndingEvent;

                datagGrid.PreviewKeyDown += processKeyDown;

                datagGrid.SelectedCellsChanged += selectedCellsChangedEvent;

                // Add the data grid column
                var textBoxDataGridColumn = new DataGridTextColumn()
                {
                    HeaderStyle = columnHeaderStyle,
                    Header = columnHeader,
                    Binding = binding,
                    Width = new DataGridLength(150)
                };

                // Add column to datagrid. 
                datagGrid.Columns.Add(textBoxDataGridColumn);

                // Add the mouse right button up event for the data grid
                datagGrid.MouseRightButtonUp += mouseRightButtonUpEvent;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return datagGrid;
        }
    }
}
