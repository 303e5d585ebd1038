/*
 * Registers the WLAN technology with the host application by exposing a fixed module ID, the
 * target operating systems it supports, the panels it contributes and a licence check.
 * GetQRCTControls builds a new list of panel descriptors on each call. Each descriptor pairs a
 * panel type with a tab name and a group label, and chip panels also carry the chip types they
 * apply to. The three GEN6_PTT panels are wrapped as plain QRCTControl entries with no chip list.
 * IsLicenced hands its check to AppUtilities and returns that result unchanged.
 */
using System.Collections.Generic;
using System.Windows.Controls;


using RALNOZA.QRCT.ModuleLib.Utilities;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.Technologies.WLAN.MANUAL_SELECT_CHIP;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.AUTO_DETECT_CHIP;
using RALNOZA.QRCT.Technologies.WLAN.LEGACY_CHIP;


namespace RALNOZA.QRCT.Technologies.WLAN
{
    /// <summary>
    /// Holds no fields, so every member builds its value when called and separate instances behave
    /// identically.
    /// </summary>
    public class WLAN : IModule
    {
        public string ModuleID
        {
            // Returns the same literal on every call, with no dependence on instance state.
            get { return "WLAN"; }
        }
        
        /// <summary>
        /// Lists four target types: ANDROID, LINUX, WINDOWS and WINDOWSMOBILE.
        /// </summary>
        public List<ApplicationConstants.QRCTTargetType> SupportedTargets
        {
            get
            {
                // A new list is allocated on each get, so a caller that adds or removes entries
                // changes only its own copy and later reads still see all four targets.
                return new List<ApplicationConstants.QRCTTargetType>() {
                    ApplicationConstants.QRCTTargetType.ANDROID,
                    ApplicationConstants.QRCTTargetType.LINUX,
                    ApplicationConstants.QRCTTargetType.WINDOWS,
                    ApplicationConstants.QRCTTargetType.WINDOWSMOBILE 
                    
                };
                
            }
            
        }

       /// <summary>
       /// Returns fifteen descriptors in the order written here. Tab names repeat across groups:
       /// "RX" appears under "LEGACY CHIP - WCN36XX", "AUTO DETECT CHIP", "LEGACY CHIP" and "MANUAL
       /// SELECT CHIP". A name alone therefore does not identify a panel. Within this list, each
       /// pair of tab name and group label is distinct.
       /// </summary>
       public IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls()
       {
           // Chip lists are written out separately for each panel instead of being shared. The
           // four "MANUAL SELECT CHIP" panels each list the same fourteen chip types, from QC9900
           // through QCA4020. The three "AUTO DETECT CHIP" panels each list WCN39XX, IPQ807X and
           // QC6390. The three "LEGACY CHIP" panels each list AR6003, AR6004 and AR6005. Adding or
           // removing a chip for a group therefore means editing every list in that group, or its
           // panels will disagree. The golden-bin panel sits under "COMMON" with the single
           // ALL_CHIPSETS entry. The WCN36XX entries carry no chip list at all.
           return new List<IQRCTControlEx<UserControl>>()
           {
               //Legacy chip - WCN36XX
                  //Load DUT
                 new QRCTControl<GEN6_PTT_Load>("Load DUT", "LEGACY CHIP - WCN36XX", ApplicationConstants.ControlType.DEFAULT),
                 //NV 
                 new QRCTControl<GEN6_PTT_NV>("NV", "LEGACY CHIP - WCN36XX", ApplicationConstants.ControlType.DEFAULT),
                 //RX
                 new QRCTControl<GEN6_PTT_RX>("RX", "LEGACY CHIP - WCN36XX", ApplicationConstants.ControlType.DEFAULT),
                 //TX
                 new QRCTControl<GEN6_PTT_TX>("TX", "LEGACY CHIP - WCN36XX", ApplicationConstants.ControlType.DEFAULT),

               
               //GOLDEN_BIN_GEN.cs
               
                   new QRCTChipPanel<GOLDEN_BIN_GEN>(
                     "GOLDEN BIN GEN.",
                     "COMMON",
                     ApplicationConstants.ControlType.DEFAULT,
                     new List<QRCTChipType>() {
                         QRCTChipType.ALL_CHIPSETS
                     }),
               

               //Auto detect chip
               //NV
                  new QRCTChipPanel<AUTO_DETECT_NV>(
                      "NV",
                     "AUTO DETECT CHIP",
                     ApplicationConstants.ControlType.DEFAULT,
                 new List<QRCTChipType>() {
                     QRCTWLANChipType.WCN39XX,
                     QRCTWLANChipType.IPQ807X,
                     QRCTWLANChipType.QC6390
                 }),
                   //RX 
                 new QRCTChipPanel<AUTO_DETECT_RX>(
                      "RX",
                     "AUTO DETECT CHIP",
                     ApplicationConstants.ControlType.DEFAULT,
                 new List<QRCTChipType>() {
                     QRCTWLANChipType.WCN39XX,
                     QRCTWLANChipType.IPQ807X,
                      QRCTWLANChipType.QC6390
                 }),
                 //TX
                 new QRCTChipPanel<AUTO_DETECT_TX>(
                      "TX",
                     "AUTO DETECT CHIP",
                     ApplicationConstants.ControlType.DEFAULT,
                 new List<QRCTChipType>() {
                     QRCTWLANChipType.WCN39XX,
                     QRCTWLANChipType.IPQ807X,
                     QRCTWLANChipType.QC6390
                 }),

               //Legacy chip
               //MAC/OTHER SETTINGS
                new QRCTChipPanel<LEGACY_INIT_MAC>(
                     "MAC/Other Settings",
                     "LEGACY CHIP",
                     ApplicationConstants.ControlType.DEFAULT,
                     new List<QRCTChipType>() {
                         QRCTWLANChipType.AR6003,
                          QRCTWLANChipType.AR6004,
                         QRCTWLANChipType.AR6005                   
                           
                     }),   
                //RX 
                    new QRCTChipPanel<LEGACY_RX>(
                     "RX",
                    "LEGACY CHIP",
                    ApplicationConstants.ControlType.DEFAULT,
                        new List<QRCTChipType>() {
                            QRCTWLANChipType.AR6003,
                         QRCTWLANChipType.AR6004,
                         QRCTWLANChipType.AR6005
                        }),
                //TX
                      new QRCTChipPanel<LEGACY_TX>(
                     "TX",
                   "LEGACY CHIP",
                   ApplicationConstants.ControlType.DEFAULT,
                       new List<QRCTChipType>() {
                           QRCTWLANChipType.AR6003,
                      QRCTWLANChipType.AR6004,
                     QRCTWLANChipType.AR6005
                       }),

            //MANUAL SELECT CHIP

            //MAC SELECT

               new QRCTChipPanel<MAC_ADDRESS>(
                   "MAC Settings",
                  "MANUAL SELECT CHIP",
                  ApplicationConstants.ControlType.DEFAULT,
                      new List<QRCTChipType>() {
                          QRCTWLANChipType.QC9900,
                     QRCTWLANChipType.QC6174 ,
                    QRCTWLANChipType.QC9800,
                    QRCTWLANChipType.QC9984,
                   QRCTWLANChipType.QC9886 ,
                    QRCTWLANChipType.IPQ4019,
                    QRCTWLANChipType.AR9561,
                    QRCTWLANChipType.AR9531,
                    QRCTWLANChipType.AR9551,
                    QRCTWLANChipType.AR6006 ,
                   QRCTWLANChipType.AR9300,
                    QRCTWLANChipType.AR9287,
                    QRCTWLANChipType.QCN5500,
                    QRCTWLANChipType.QCA4020
                      }),
            //CHIP SELECTION
           new QRCTChipPanel<MANUAL_SELECT>(
                "Chip Selection",
                "MANUAL SELECT CHIP",
                ApplicationConstants.ControlType.DEFAULT,
                            new List<QRCTChipType>() 
                            {
                                QRCTWLANChipType.QC9900,
                                QRCTWLANChipType.QC6174 ,
                                QRCTWLANChipType.QC9800,
                                QRCTWLANChipType.QC9984,
                                QRCTWLANChipType.QC9886 ,
                                QRCTWLANChipType.IPQ4019,
                                QRCTWLANChipType.AR9561,
                                QRCTWLANChipType.AR9531,
                                QRCTWLANChipType.AR9551,
                                QRCTWLANChipType.AR6006 ,
                                QRCTWLANChipType.AR9300,
                                QRCTWLANChipType.AR9287,
                                QRCTWLANChipType.QCN5500,
                                QRCTWLANChipType.QCA4020
                            }),

            //RX
            new QRCTChipPanel<MANUAL_SELECT_RX>(
                 "RX",
                "MANUAL SELECT CHIP",
                ApplicationConstants.ControlType.DEFAULT,
               new List<QRCTChipType>()
               {
                  QRCTWLANChipType.QC9900,
                  QRCTWLANChipType.QC6174 ,
                  QRCTWLANChipType.QC9800,
                  QRCTWLANChipType.QC9984,
                  QRCTWLANChipType.QC9886 ,
                  QRCTWLANChipType.IPQ4019,
                  QRCTWLANChipType.AR9561,
                  QRCTWLANChipType.AR9531,
                  QRCTWLANChipType.AR9551,
                  QRCTWLANChipType.AR6006 ,
                  QRCTWLANChipType.AR9300,
                  QRCTWLANChipType.AR9287,
                  QRCTWLANChipType.QCN5500,
                  QRCTWLANChipType.QCA4020
                }),
            //TX
             new QRCTChipPanel<MANUAL_SELECT_TX>(
                 "TX",
                "MANUAL SELECT CHIP",
                ApplicationConstants.ControlType.DEFAULT,
               new List<QRCTChipType>()
               {
                  QRCTWLANChipType.QC9900,
                  QRCTWLANChipType.QC6174 ,
                  QRCTWLANChipType.QC9800,
                  QRCTWLANChipType.QC9984,
                  QRCTWLANChipType.QC9886 ,
                  QRCTWLANChipType.IPQ4019,
                  QRCTWLANChipType.AR9561,
                  QRCTWLANChipType.AR9531,
                  QRCTWLANChipType.AR9551,
                  QRCTWLANChipType.AR6006 ,
                  QRCTWLANChipType.AR9300,
                  QRCTWLANChipType.AR9287,
                  QRCTWLANChipType.QCN5500,
                  QRCTWLANChipType.QCA4020
                }),


           };
       }
       /// <summary>
       /// The boolean result comes directly from AppUtilities.IsLicenced. errorMsg is passed by
       /// reference so that call can write message text back into the caller's variable.
       /// </summary>
       public bool IsLicenced(ref string errorMsg)
       {
           // Both string literals are passed unchanged and in this order; swapping or editing
           // either one changes which licence the utility checks.
           return AppUtilities.IsLicenced("6381abbb-9c8d-11ea-b002-06074a401742", "638f8bee-9c8d-11ea-b002-06074a401742", ref errorMsg);
       }
    }
}
