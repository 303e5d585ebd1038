/*
 * About dialog that acts as its own data context and whose handlers work on its named controls.
 * The copy handler is gated on the Subsystems property but reads the items held by the
 * SubsystemMaster control, formatting each one by reflection over its string properties.
 * DetailHidden is read only once, when the window loads, so it must be set before the window is
 * shown.
 */
namespace RALNOZA.WPF.Controls.CustomControls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows;

    public partial class QAboutWindow : QWindow
    {
        public QAboutWindow()
        {
            InitializeComponent();
            SubsystemName = "SUBSYSTEM NAME";
            SubsystemVersion = "VERSION";
            // Setting the window as its own DataContext lets XAML bindings read these
            // auto-properties, which raise no change notifications.
            this.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the window title.
        /// </summary>
        public string WindowTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        public string ImagePath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product decription.
        /// </summary>
        public string ProductDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the name of the subsystem
        /// </summary>
        public string SubsystemName
        {
            get;
            set; 
        }

        /// <summary>
        /// Gets and sets the version of the subsystem
        /// </summary>
        public string SubsystemVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the subsystem to display
        /// </summary>
        public IEnumerable<Object> Subsystems
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets whether or not to show the details section
        /// </summary>
        public bool DetailHidden
        {
            get;
            set;
        }

        /// <summary>
        /// Root: Ok button action
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog; WPF throws
            // InvalidOperationException if the window was opened with Show.
            DialogResult = true;
        }

        private void CopyInfo_Click(object sender, RoutedEventArgs e)
        {
            // With no Subsystems assigned, nothing is copied, even if the list control holds
            // items.
            if (Subsystems == null)
            {
                return;
            }

            StringBuilder bldr = new StringBuilder();

            bldr.Append(this.ProductDescrip.Text + "\r\n\r\n");

            foreach (var item in this.SubsystemMaster.Items)
            {
                Type itemType = item.GetType();

                // Every public non-indexed property whose value is a non-null string is written,
                // and all other values are skipped; the layout follows the order GetProperties
                // returns, which reflection does not guarantee.
                foreach (PropertyInfo pi in itemType.GetProperties())
                {
                    if (pi.GetIndexParameters().Length == 0)
                    {
                        var value = pi.GetValue(item, null);

                        if (value != null && value is string)
                        {
                            // Matching is by substring, so a property named SubsystemName also
                            // counts as a name. A Subsystem with Name "Core", Version "2.1" and
                            // Detail "ok", read in declaration order, yields
                            // "Core\t2.1\r\nok\r\n\r\n".
                            if (pi.Name.Contains("Name"))
                            {
                                bldr.Append(value + "\t");
                            }
                            else if (pi.Name.Contains("Version"))
                            {
                                bldr.Append(value + "\r\n");
                            }
                            else
                            {
                                bldr.Append(value + "\r\n\r\n");
                            }
                        }
                    }
                }
            }
            
            // Clipboard access throws ExternalException when another process holds the clipboard;
            // the exception is swallowed, so the copy silently does nothing.
            try
            {
                Clipboard.SetText(bldr.ToString());
            }
            catch (ExternalException)
            {
            }
        }

        private void QAboutWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The details are only ever hidden here; clearing DetailHidden after the load does not
            // show them again.
            if (this.DetailHidden)
            {
                this.DetailsTextBlock.Visibility = System.Windows.Visibility.Collapsed;
                this.DetailsTextBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Item shape the copy routine expects: Name is followed by a tab, Version by a line break
        /// and Detail by a blank line.
        /// </summary>
        public class Subsystem
        {
            public string Name
            {
                get;
                set;
            }

            public string Version
            {
                get;
                set;
            }

            public string Detail
            {
                get;
                set;
            }
        }
    }
}
