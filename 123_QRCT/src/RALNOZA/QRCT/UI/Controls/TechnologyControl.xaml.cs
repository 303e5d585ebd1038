using System.Collections.Generic;
using System.Windows.Controls;

namespace RALNOZA.QRCT.UI.Controls
{
    /// <summary>
    /// Interaction logic for TechnologyControl.xaml
    /// </summary>
    public partial class TechnologyControl : UserControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpanded
        {
            // This reads and writes through to the expander, so it is only valid after
            // InitializeComponent has run.
            get
            {
                return expTechExpander.IsExpanded;
            }
            set
            {
                expTechExpander.IsExpanded = value;
            }
        }

        /// <summary>
        /// Contains a list of QRCT controls added to this Technology
        /// </summary>
        public List<PaletteQRCTControl> QRCTControlList { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TechnologyControl"/> class.
        /// </summary>
        /// <param name="technologyName">Name of the technology.</param>
        public TechnologyControl(string technologyName)
        {
            // InitializeComponent runs inside InitializeClassMembers, before QRCTControlList
            // exists.
            InitializeClassMembers(technologyName);
        }

        /// <summary>
        /// Adds the QRCT palette control to this technology.
        /// </summary>
        /// <param name="newPaletteQRCTControl">The new palette QRCT control.</param>
        /// <returns>true if the QRCT control was added to this technology, false otherwise.</returns>
        public bool AddQRCTPaletteControl(PaletteQRCTControl newPaletteQRCTControl)
        {
            // Adding a control twice is rejected by reference, so the list and the panel children
            // stay in step.
            bool controlAdded = false;

            // If the control hasn't been added to this technology, add it
            if (!QRCTControlList.Contains(newPaletteQRCTControl))
            {
                // The list and the visual children are updated together; removing from only one of
                // them breaks the duplicate check.
                this.QRCTControlList.Add(newPaletteQRCTControl);
                pnlTechExpander.Children.Add(newPaletteQRCTControl);
                controlAdded = true;
            }

            return controlAdded;
        }

        /// <summary>
        /// Initializes the class members of this control.
        /// </summary>
        /// <param name="technologyName">Name of the technology.</param>
        private void InitializeClassMembers(string technologyName)
        {
            //Initialize any XAML components that are defined
            InitializeComponent();

            //Initailize the QRCT control list
            QRCTControlList = new List<PaletteQRCTControl>();

            //Set the name of the control
            expTechExpander.Header = technologyName;
        }
    }
}
