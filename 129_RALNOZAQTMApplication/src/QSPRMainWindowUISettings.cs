/*
 * Holds the window position and the grid row and column sizes, so that a WPF main window layout
 * can be saved and restored. QSPRMainWindowUISettings groups one window settings object and three
 * grid settings objects, each created up front so that none starts null. Save methods copy values
 * out of live controls, and Load methods push the stored values back, so a grid must be saved
 * before Load has anything to apply. Grid sizes are kept as strings made by GridLengthConverter,
 * which keeps star and auto sizes intact.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    public class QSPRMainWindowUISettings
    {
        public WPFMainWindowSettings MainWindowSettings
        {
            get { return mainWindowSettings; }
            set { mainWindowSettings = value; }
        }

        public WPFGridSettings MainGridSetting
        {
            get { return mainGridSetting; }
            set { mainGridSetting = value; }
        }

        public WPFGridSettings TestPluginGridSettings
        {
            get { return testPluginGridSettings; }
            set { testPluginGridSettings = value; }
        }

        public WPFGridSettings DebugPluginGridSettings
        {
            get { return debugPluginGridSettings; }
            set { debugPluginGridSettings = value; }
        }

        private WPFMainWindowSettings mainWindowSettings = new WPFMainWindowSettings();
        private WPFGridSettings mainGridSetting = new WPFGridSettings();
        private WPFGridSettings testPluginGridSettings = new WPFGridSettings();
        private WPFGridSettings debugPluginGridSettings = new WPFGridSettings();
    }

    public class WPFMainWindowSettings
    {
        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public WindowState WinState
        {
            get { return winState; }
            set { winState = value; }
        }

        /// <summary>
        /// Does nothing while the window is minimized, so the last normal or maximized bounds and
        /// state are kept; otherwise a restore would bring the window back minimized.
        /// </summary>
        public void SaveSettings(Window window)
        {
            if (window.WindowState != WindowState.Minimized)
            {
                top = window.Top;
                left = window.Left;
                width = window.Width;
                height = window.Height;
                winState = window.WindowState;
            }
        }

        /// <summary>
        /// Clamps a negative Top or Left to 0 before applying it, so a stored Left of -8 becomes 0.
        /// The size is set before the position, and WindowState last. An object that was never
        /// saved applies 0 for the width and height and Normal for the state.
        /// </summary>
        public void LoadSettings(Window window)
        {
            if (top < 0)
                top = 0;

            if (left < 0)
                left = 0;

            window.Height = height;
            window.Width = width;
            window.Left = left;
            window.Top = top;
            window.WindowState = winState;
        }

        private double top;
        private double left;
        private double width;
        private double height;
        private WindowState winState;
    }

    [Serializable]
    public class WPFGridSettings
    {
        public List<GridRowDefinitionSettings> RowDefinitionSettings
        {
            get { return rowDefinitionSettings; }
            set { rowDefinitionSettings = value; }
        }

        public List<GridColumnDefinitionSettings> ColumnDefinitionSettings
        {
            get { return columnDefinitionSettings; }
            set { columnDefinitionSettings = value; }
        }

        /// <summary>
        /// Clears both lists first, so each save replaces the previous snapshot instead of adding
        /// to it. Each GridLength is stored as converter text: a 2* row becomes "2*" and a
        /// 150-pixel column becomes "150".
        /// </summary>
        public void SaveGridSettings(Grid wpfGrid)
        {
            rowDefinitionSettings.Clear();
            columnDefinitionSettings.Clear();

            GridLengthConverter gridLengthConv = new GridLengthConverter();

            for (int i = 0; i < wpfGrid.RowDefinitions.Count; i++)
            {
                rowDefinitionSettings.Add(new GridRowDefinitionSettings() { Height = gridLengthConv.ConvertToString(wpfGrid.RowDefinitions[i].Height) });
            }

            for (int i = 0; i < wpfGrid.ColumnDefinitions.Count; i++)
            {
                columnDefinitionSettings.Add(new GridColumnDefinitionSettings() { Width = gridLengthConv.ConvertToString(wpfGrid.ColumnDefinitions[i].Width) });
            }
        }

        /// <summary>
        /// Applies the stored sizes by index, so the grid must have at least as many rows and
        /// columns as were saved. If there are more saved entries than definitions, the indexer
        /// throws ArgumentOutOfRangeException. Extra definitions in the grid keep their current
        /// sizes.
        /// </summary>
        public void LoadGridSettings(Grid wpfGrid)
        {
            GridLengthConverter gridLengthConv = new GridLengthConverter();
            
            for (int i = 0; i < rowDefinitionSettings.Count; i++)
            {
                wpfGrid.RowDefinitions[i].Height = (GridLength)gridLengthConv.ConvertFromString(rowDefinitionSettings[i].Height);
            }

            for (int i = 0; i < columnDefinitionSettings.Count; i++)
            {
                wpfGrid.ColumnDefinitions[i].Width = (GridLength)gridLengthConv.ConvertFromString(columnDefinitionSettings[i].Width);
            }
        }

        public void ClearDefinitionSettings()
        {
            rowDefinitionSettings.Clear();
            columnDefinitionSettings.Clear();
        }

        private List<GridRowDefinitionSettings> rowDefinitionSettings = new List<GridRowDefinitionSettings>();
        private List<GridColumnDefinitionSettings> columnDefinitionSettings = new List<GridColumnDefinitionSettings>();        
    }

    [Serializable]
    public class GridRowDefinitionSettings
    {
        public string Height
        {
            get { return height; }
            set { height = value; }
        }

        private string height;
    }

    [Serializable]
    public class GridColumnDefinitionSettings
    {
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        private string width;
    }
}
