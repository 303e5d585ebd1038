/*
 * Builds a test page from a QRCTCustomAPIPage description. It sets the page title and menu name,
 * turns each API description into a control, and files that control into the left, right, top or
 * bottom collection inherited from genericPage. It then calls CreatePanes to lay those collections
 * out. The describing constructor runs generation before InitializeComponent and throws if
 * generation reports failure.
 */
namespace QRCT.GUI
{
    using System;
    using System.Windows.Forms;

    public class CustomTestPage : genericPage
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds menuName when it is non-null and non-empty, otherwise the page Title.
        /// </summary>
        public string MenuItemName;

        public CustomTestPage(QRCTCustomAPIPage pageStruct)
        {
            // A false result becomes an exception, so this constructor never returns a page whose
            // generation failed; the designer's Name and Size are applied only after generation
            // succeeds.
            if (!this.generateTestAPIs(pageStruct))
                throw new Exception("Fail to generate custom APIs");
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }
        /// <summary>
        /// Used where no description is given, so no API controls or panes are generated.
        /// </summary>
        public CustomTestPage()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns true when APIs is null or empty, after CreatePanes runs with no new controls.
        /// The first exception while building a control makes it return false at once, leaving
        /// already added controls in their collections and skipping CreatePanes.
        /// </summary>
        public bool generateTestAPIs(QRCTCustomAPIPage pageStruct)
        {
            this.Title = pageStruct.pageTitle;
            if (pageStruct.menuName != null && pageStruct.menuName.Length > 0)
                this.MenuItemName = pageStruct.menuName;
            else
                this.MenuItemName = this.Title;
            if (pageStruct.APIs != null && pageStruct.APIs.GetLength(0) > 0)
            {
                foreach (QRCTCustomAPI qrctAPI in pageStruct.APIs)
                {
                    try
                    {
                        // Matching is on the exact runtime type name, so an item of any other
                        // type, including a subclass of a listed type, adds nothing and raises no
                        // error.
                        string nextType = qrctAPI.GetType().FullName;
                        if (nextType == "QRCT.GUI.QRCTCustomTestAPI")
                        {
                            QRCTCustomTestAPI tmp = (QRCTCustomTestAPI)qrctAPI;
                            CustomTestApi api1 = new CustomTestApi(tmp);
                            if (api1 != null)
                            {
                                // Any AttachDirection other than left, right or top lands in the
                                // bottom collection.
                                if (tmp.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_LEFT)
                                    this.leftCtls.Add(api1);
                                else if (tmp.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_RIGHT)
                                    this.rightCtls.Add(api1);
                                else if (tmp.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_TOP)
                                    this.topCtls.Add(api1);
                                else
                                    this.bottomCtls.Add(api1);
                            }


                        }
                        else if (nextType == "QRCT.GUI.QRCTFtmLogAPI")
                        {
                            QRCTFtmLogAPI qrct_logAPI = (QRCTFtmLogAPI)qrctAPI;
                            ftmLogApi ftm_api = new ftmLogApi();
                            ftm_api.initLogPacket(qrct_logAPI);
                            // FTM log controls always go to the left collection; this branch reads
                            // no attach direction.
                            this.leftCtls.Add(ftm_api);
                        }
                        else if (nextType == "QRCT.GUI.QRCTSendSyncAPI")
                        {
                            QRCTSendSyncAPI qrct_sendSyncAPI = (QRCTSendSyncAPI)qrctAPI;
                            CustomTestApi api = new CustomTestApi(qrct_sendSyncAPI);
                            if (api != null)
                            {
                                // Same placement rule as the custom test branch, with bottom as
                                // the fallback.
                                if (qrct_sendSyncAPI.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_LEFT)
                                    this.leftCtls.Add(api);
                                else if (qrct_sendSyncAPI.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_RIGHT)
                                    this.rightCtls.Add(api);
                                else if (qrct_sendSyncAPI.AttachDirection == QRCTCUSTOMAPIPOSITION.ATTACH_TOP)
                                    this.topCtls.Add(api);
                                else
                                    this.bottomCtls.Add(api);
                            }


                        }
                        else if (nextType == "QRCT.GUI.QRCTStatusLogAPI")
                        {
                            QRCTStatusLogAPI qrct_logAPI = (QRCTStatusLogAPI)qrctAPI;
                            statusLogApi log_api = new statusLogApi();
                            log_api.initStatusLog(qrct_logAPI);
                            // Status log controls are also always placed on the left.
                            this.leftCtls.Add(log_api);
                        }

                    }
                    catch (Exception)
                    {
                        // The failure ends the whole loop, so items after the failing one are
                        // never processed.
                        return false;
                    }
                }
            }
            // Create Panes to hold the controls.
            this.CreatePanes();

            return true;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always runs so the base control releases its own resources on both paths.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CustomTestPage
            // 
            this.Name = "CustomTestPage";
            this.Size = new System.Drawing.Size(552, 312);

        }
        #endregion
    }

}
