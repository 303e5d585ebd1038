/*
 * A WPF user control that shows one custom page. The constructors set placeholder technology and
 * display names, and generateTestAPIs then replaces the display name with the page title. It also
 * adds a CustomTestApi control to the child container named panel for each test or send-sync API.
 * CustomXMLPageManager writes the public displayName and technology fields directly, and the
 * DisplayName and Technology properties read them. No messages are handled, since
 * OnMessageRecieved returns false.
 */
using System;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Markup;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public partial class CustomXMLPanel : UserControl, ICustomXMLControl, IQRCTControlEx<UserControl>
    {
        public string displayName;
        public string technology;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath"></param>
        public CustomXMLPanel(string filePath) : this()
        {
            // Chains to the parameterless constructor first, so InitializeComponent and the
            // default names run before the path is stored.
            FilePath = filePath;
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public CustomXMLPanel()
        {
            InitializeComponent();
            technology = "CustomXMLMain";
            displayName = "CustomXML";
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }

        }

        public string Technology
        {
            get
            {
                return technology;
            }

        }

        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.Ctrl_CustomControls;
            }
        }

        public UserControl Control
        {
            get
            {
                return this;
            }
        }

        public string FilePath { get; private set; }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; } = null;

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Matches each API by its full type name, so only exact QRCTCustomTestAPI and
        /// QRCTSendSyncAPI instances add controls and any other entry is skipped. Returns false at
        /// the first API whose construction throws, keeping the controls already added; otherwise
        /// returns true, including for a page with no APIs.
        /// </summary>
        public bool generateTestAPIs(QRCTCustomAPIPage pageStruct)
        {
            // A null or empty WindowTitle falls back to "CustomAPI".
            if (pageStruct.pageTitle != null && pageStruct.pageTitle.Length > 0)
            {
                this.displayName = pageStruct.pageTitle;
            }
            else
            {
                this.displayName = "CustomAPI";
            }

            if (pageStruct.APIs != null && pageStruct.APIs.GetLength(0) > 0)
            {
                QRCTCustomAPI[] customAPIs = pageStruct.APIs;
                foreach (QRCTCustomAPI api in customAPIs)
                {
                    try
                    {
                        string type = api.GetType().FullName;

                        if (type == "RALNOZA.QRCT.CustomXML.Legacy.QRCTCustomTestAPI")
                        {
                            CustomTestApi testApi = new CustomTestApi((QRCTCustomTestAPI)api);
                            this.panel.Children.Add(testApi);
                        }
                        else if (type == "RALNOZA.QRCT.CustomXML.Legacy.QRCTSendSyncAPI")
                        {
                            CustomTestApi sendSyncApi = new CustomTestApi((QRCTSendSyncAPI)api);
                            if (!(sendSyncApi is null))
                            {
                                this.panel.Children.Add(sendSyncApi);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
