/*
 * Builds the CDMA2000 RF page by filling the base genericPage's basic view and its left, right,
 * bottom and top control lists with sub-pages. Each sub-page is bound through AddActions to a mode
 * ID and a label prefix. Transmit pages go left, primary receive pages go right with "PRx - ", and
 * diversity receive pages go at the bottom with "DRx - ". Mode and chain setup pages go on top.
 * CreateCtls fills every list and then calls CreatePanes once all lists are complete, and only
 * after that does the constructor apply the font, size and title.
 */
using QMSL;
using QCAT.UI.Extension;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QRCT.GUI
{
    public class frameCDMA1x : genericPage
    {
        /// <summary>
        /// Sets a bold italic underlined 15.75-point font, the highlight colour and a 750 by 500
        /// size for the frame; the constructor calls this after the controls and panes are already
        /// built.
        /// </summary>
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Name = "frameCDMA1x";
            this.Size = new System.Drawing.Size(750, 500);
        }

        public frameCDMA1x()
        {
            // Order matters: CreateCtls and its CreatePanes call finish before InitializeComponent
            // sets the frame's font and size, and Title is assigned last.
            CreateCtls();
            InitializeComponent();
            Title = "CDMA2000 RF";
        }

        /// <summary>
        /// Every sub-page follows the same pattern: construct it, call AddActions with a mode and
        /// prefix, then add it to one pane list, so a new page needs all three steps before
        /// CreatePanes runs.
        /// </summary>
        private void CreateCtls()
        {
            //
            // Basic View
            //
            basicView = new basicViewCDMA();

            //
            // Left Pane
            //
            pageSetTxAGC pageSetTxPDM = new pageSetTxAGC();
            // An empty prefix leaves the transmit page labels unprefixed, while the receive pages
            // below carry a chain prefix.
            pageSetTxPDM.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pageSetTxPDM);

            // Open/Close the Tx chain
            pageSetTxOnOff pageSetTxOnOff = new pageSetTxOnOff();
            pageSetTxOnOff.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pageSetTxOnOff);

            // Tx Waveform
            pageCDMATxWaveform pageSetTxWaveform = new pageCDMATxWaveform();
            pageSetTxWaveform.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pageSetTxWaveform);

            // Set Power Amp. Range
            pageSetTxPARange pagePABins = new pageSetTxPARange();
            pagePABins.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pagePABins);

            // Tx sweep graph
            pageTxSweep pageTxSweep = new pageTxSweep();
            pageTxSweep.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pageTxSweep);

            // Set HDET thresholds
            pageSetTxHDETTrack pageSetTxHDETTrack = new pageSetTxHDETTrack();
            pageSetTxHDETTrack.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            leftCtls.Add(pageSetTxHDETTrack);

            //
            // Right Pane - Primary
            //
            pageSetRxLNARange pageSetRxLNA = new pageSetRxLNARange();
            // All six right-pane pages use CDMA_PRIMARY with "PRx - ", and the bottom pane repeats
            // the same six page types for the diversity chain.
            pageSetRxLNA.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageSetRxLNA);

            // Get Carrier RSSI from PRx chain.
            pageGetRxAGC pageGetRxRSSI = new pageGetRxAGC();
            pageGetRxRSSI.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageGetRxRSSI);

            // Get C/N and I0 from Primary Rx chain
            pageGetRxCtoN pageGetRxCtoN = new pageGetRxCtoN();
            pageGetRxCtoN.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageGetRxCtoN);

            // Get IM2 for Primary Rx chain
            pageGetRxIM2 pageGetRxIM2 = new pageGetRxIM2();
            pageGetRxIM2.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageGetRxIM2);

            // Set/Get DVGA Offset
            pageCDMARxDVGAOffset pageCDMARxDVGAOffsetPrx = new pageCDMARxDVGAOffset();
            pageCDMARxDVGAOffsetPrx.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageCDMARxDVGAOffsetPrx);

            // Set/Get LNA Offset
            pageCDMARxLNAOffset pageCDMARxLNAOffsetPrx = new pageCDMARxLNAOffset();
            pageCDMARxLNAOffsetPrx.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            rightCtls.Add(pageCDMARxLNAOffsetPrx);


            //
            // Bottom Pane - Secondary
            //
            // Set Rx LNA for Secondary chain
            pageSetRxLNARange pageSetRxLNA1 = new pageSetRxLNARange();
            // These are separate instances from the right pane's pages, bound to CDMA_SECONDARY
            // with "DRx - " so their labels can be told apart from the primary ones.
            pageSetRxLNA1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageSetRxLNA1);

            // Get Carrier RSSI from Diversity Rx chain
            pageGetRxAGC pageGetRxRSSI1 = new pageGetRxAGC();
            pageGetRxRSSI1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageGetRxRSSI1);

            // Get C/N and I0 from Diversity Rx chain
            pageGetRxCtoN pageGetRxCtoN1 = new pageGetRxCtoN();
            pageGetRxCtoN1.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageGetRxCtoN1);

            // Get IM2 for Diversity Rx chain
            pageGetRxIM2 pageGetRxIM21 = new pageGetRxIM2();
            pageGetRxIM21.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageGetRxIM21);

            // Set/Get DVGA Offset for Diversity Rx
            pageCDMARxDVGAOffset pageCDMARxDVGAOffsetDrx = new pageCDMARxDVGAOffset();
            pageCDMARxDVGAOffsetDrx.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageCDMARxDVGAOffsetDrx);

            // Set/Get LNA Offset for Diversity Rx
            pageCDMARxLNAOffset pageCDMARxLNAOffsetDrx = new pageCDMARxLNAOffset();
            pageCDMARxLNAOffsetDrx.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            bottomCtls.Add(pageCDMARxLNAOffsetDrx);

            //
            // Top Pane
            //
            pageCDMARFFreq pageCDMARFFreq = new pageCDMARFFreq();
            // The top pane mixes modes: the frequency, RF mode, ADC and block pages use
            // CDMA_PRIMARY, while the diversity mode and secondary chain pages use CDMA_SECONDARY.
            pageCDMARFFreq.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            topCtls.Add(pageCDMARFFreq);

            pageCDMARFMode pageCDMARFMode = new pageCDMARFMode();
            // This is the only top page with "PRx - ", pairing it with the "DRx - " diversity mode
            // page added below.
            pageCDMARFMode.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "PRx - ");
            topCtls.Add(pageCDMARFMode);

            pageADCCtrl pageADCCtrl = new pageADCCtrl();
            pageADCCtrl.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            topCtls.Add(pageADCCtrl);

            // Block calibration
            pageCDMASetBlock pageCDMASetBlock = new pageCDMASetBlock();
            pageCDMASetBlock.AddActions(QMSL_FTM_MODE_ID.CDMA_PRIMARY, "");
            topCtls.Add(pageCDMASetBlock);

            // Set diversity chain mode
            pageCDMAScndRFMode pageCDMAScndRFMode = new pageCDMAScndRFMode();
            pageCDMAScndRFMode.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "DRx - ");
            topCtls.Add(pageCDMAScndRFMode);

            // Select the Secondary chain
            pageCDMASetScndChain pageCDMASetScndChain = new pageCDMASetScndChain();
            // Uses CDMA_SECONDARY but no prefix, unlike the diversity mode page just above.
            pageCDMASetScndChain.AddActions(QMSL_FTM_MODE_ID.CDMA_SECONDARY, "");
            topCtls.Add(pageCDMASetScndChain);

            // Diversity switch control (set/get Rx Antenna)
            pageCDMASelectRxAntenna pageCDMASelectRxAntenna = new pageCDMASelectRxAntenna();
            // This AddActions overload takes no mode or prefix, and this is the last page added
            // before CreatePanes lays out the filled lists.
            pageCDMASelectRxAntenna.AddActions();
            topCtls.Add(pageCDMASelectRxAntenna);

            // Create auto size pane
            CreatePanes();
        }
    }
}
