/*
 * Drives a single button that switches a tree NV item editor between a tree view and a grid view.
 * Each execution of Toggle flips a private two-value state, swaps the icon and tooltip to point at
 * the other view, and raises OnShowGrid or OnShowTree so the owner can swap the visible control;
 * the view model never changes the shown view itself.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Grid = RALNOZA.QRCT.ImageLibrary.Icons.Grid;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.Controls
{
    public class TreeGridToggleVM : ViewModelBase
    {
        enum State { Tree, Grid };
        /// <summary>
        /// Starts as Tree because Tree is the enum's first member, so the first toggle moves to
        /// Grid.
        /// </summary>
        State state;
        private RelayCommand toggle;
        /// <summary>
        /// The initial grid icon lacks the 30x30 size and padding that later icons get; the tooltip
        /// stays null until the first toggle.
        /// </summary>
        private UserControl qImageSource = new Grid();
        private string toolTip;

        public TreeGridToggleVM()
        { }

        public event EventHandler OnShowTree;
        public event EventHandler OnShowGrid;

        /// <summary>
        /// Created on first read and then reused, so every binding shares one command; no
        /// can-execute delegate is passed.
        /// </summary>
        public ICommand Toggle
        {
            get
            {
                if (toggle == null)
                {
                    toggle = new RelayCommand(
                        parameter =>
                        {
                            OnToggle();
                        }
                    );
                }
                return toggle;
            }
        }

        public UserControl QImageSource
        {
            get
            {
                return qImageSource;
            }

            set
            {
                qImageSource = value;
                OnPropertyChanged("QImageSource");
            }
        }

        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                OnPropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// Example: from the initial Tree state, one call sets Grid, shows the tree icon with
        /// tooltip "Show Tree" and raises OnShowGrid. A second call restores Tree, the grid icon
        /// and "Show Grid", and raises OnShowTree.
        /// </summary>
        void OnToggle()
        {
            if (state == State.Tree)
            {
                state = State.Grid;
                QImageSource = new OrganicTree()
                    {
                        Height = 30,
                        Width = 30,
                        Padding = new Thickness(2)
                    };
                ToolTip = "Show Tree";

                if(OnShowGrid != null)
                {
                    OnShowGrid(this, new EventArgs());
                }
            }
            else if (state == State.Grid)
            {
                state = State.Tree;
                QImageSource = new Grid()
                    {
                        Height = 30,
                        Width = 30,
                        Padding = new Thickness(2)
                    };
                ToolTip = "Show Grid";

                if(OnShowTree != null)
                {
                    OnShowTree(this, new EventArgs());
                }
            }
        }

    }
}
