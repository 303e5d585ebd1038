/*
 * Lets a user view and edit a QSEQ configuration stored as XML. LoadConfigFile reads the file into
 * one QSEQConfig object, prepares it, and binds the first product's band arrays to the grids: one
 * grid per single-carrier technology and one per LTE carrier-aggregation downlink/uplink
 * combination. The button and checkbox handlers change flags on those same objects in place, then
 * rebind or refresh the affected grid so it shows the new values. Save writes the whole object
 * back out as indented XML. Every handler that edits bands reads m_configObj.Products[0], so a
 * configuration must be loaded before any of them runs.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Logs;
using QSEQ_Config_Schema;
using Input = System.Windows.Input;


namespace QSEQ_View_Component
{
    /// <summary> 
    /// Interaction logic for QSEQ_Config_Control.xaml 
    /// </summary> 

    public partial class QSEQ_Config_Control : UserControl
    {
        /// <summary>
        /// The one configuration that every grid and handler works on. It stays null until a load
        /// deserializes a file. All later edits change this object in place, and Save serializes it
        /// as it stands.
        /// </summary>
        private QSEQConfig m_configObj;
        /// <summary>
        /// Path that SaveToFile writes to. It is assigned when LoadConfigFile reaches its end, and
        /// cleared when OpenFile sees LoadConfigFile throw. SaveAsToFile leaves it unchanged.
        /// </summary>
        private String m_currentFileName = "";
        /// <summary>
        /// Filled from the two combo boxes at the start of each InsertBand call and compared there
        /// against technology names and band numbers.
        /// </summary>
        public string newTech;
        public string newBand;
        /// <summary>
        /// Each of these holds the checked state of the checkbox that last raised the matching
        /// handler. lte_checkbox_bool is written by both LTE_ModifyAttribute and
        /// LTE_CA_ModifyAttribute, so it reflects whichever of the two ran last.
        /// </summary>
        public bool lte_checkbox_bool, cdma_checkbox_bool, wcdma_checkbox_bool, tdscdma_checkbox_bool, gsm_checkbox_bool;

        /// <summary>
        /// InitializeComponent must run first because it creates the grids, combos and menu that
        /// the rest of the class uses through their generated fields.
        /// </summary>
        public QSEQ_Config_Control()
        {
            InitializeComponent();
            MyMenu.Visibility = Visibility.Hidden; //Hides the File>Open/Save menu

        }

        /// <summary>
        /// Key presses routed to this handler leave the configuration and grids unchanged.
        /// </summary>
        private void Config_KeyDown(object sender, Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Reads and prepares the configuration in four steps: deserialize the file, call the
        /// schema's preparation methods (SetProduct, SetBands, SetCAInfo, SetTech), unbind the old
        /// data from every grid, and bind the new arrays. The file name is stored last, so
        /// SaveToFile targets this file only when the whole sequence has finished.
        /// </summary>
        public void LoadConfigFile(String fileName)
        {
            try
            {
                // The serializer is built for QSEQConfig, so the file's root element and structure
                // must match that schema type for deserialization to succeed.
                XmlSerializer lcSerializer = new XmlSerializer(typeof(QSEQConfig));
                using (FileStream lcFile = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    XmlReader lcReader = XmlReader.Create(lcFile);
                    // The using block closes the file as soon as deserialization finishes, before
                    // any grid is touched. If deserialization throws, the assignment never happens
                    // and m_configObj keeps its previous value.
                    m_configObj = (QSEQConfig)lcSerializer.Deserialize(lcReader);
                }
            }
            catch (Exception lcException)
            {
                LoggerFactory.Logger.LogMessage("Error: " + lcException.Message, LogCategory.Error);
                return;
            }
            // Deserialization errors are caught and logged above and end the load, leaving the
            // previous configuration and file name as they were.
            if (m_configObj == null)
            {
                // A null result ends the load at this point too, logged as information rather than
                // as an error, before any grid is changed.
                LoggerFactory.Logger.LogMessage("File Load Unsuccessful", LogCategory.Info);
                return;                
            }

            // Assumes Products holds at least one entry. Only the first product is prepared and
            // shown here, and every later handler also uses index 0.
            m_configObj.Products[0].SetProduct();

            //Clearing previous items in datagrids
            techgrid.CommitEdit();
            techgrid.Items.Refresh();
            // Unbinding every band grid first means a technology missing from the new file leaves
            // its grid empty. Otherwise the grid would keep showing bands from the previous file.
            ltebandgrid.ItemsSource = null;
            ltebandgrid.CommitEdit();
            ltebandgrid.Items.Refresh();
            cdmabandgrid.ItemsSource = null;
            cdmabandgrid.CommitEdit();
            cdmabandgrid.Items.Refresh();
            wcdmabandgrid.ItemsSource = null;
            wcdmabandgrid.CommitEdit();
            wcdmabandgrid.Items.Refresh();
            gsmbandgrid.ItemsSource = null;
            gsmbandgrid.CommitEdit();
            gsmbandgrid.Items.Refresh();
            tdscdmabandgrid.ItemsSource = null;
            tdscdmabandgrid.CommitEdit();
            tdscdmabandgrid.Items.Refresh();
            // The six carrier-aggregation grids are unbound without CommitEdit, so they start
            // empty and are filled only by matching entries in the loop below.
            grid2DL1UL.ItemsSource = null;
            grid3DL1UL.ItemsSource = null;
            grid4DL1UL.ItemsSource = null;
            grid5DL1UL.ItemsSource = null;
            grid2DL2UL.ItemsSource = null;
            grid3DL2UL.ItemsSource = null;

            //Loading items into datagrids
            techgrid.ItemsSource = m_configObj.Products;
            
            // Each single-carrier entry gets SetBands before its band array is bound. The entry's
            // name then picks the grid.
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                m_configObj.Products[0].SingleCarrier[j].SetBands();
                // Names are matched with ordinal, case-sensitive string equality. An entry named
                // "lte" or "NR" is prepared but bound to no grid. If two entries share a name, the
                // later one's bands replace the earlier binding.
                if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                {
                    ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                } else if(m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                {
                    cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                } else if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                {
                    wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                } else if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                {
                    gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                } else if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                {
                    tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
            }
            
            // SetCAInfo is called once for the whole configuration before the per-entry loop reads
            // DL_Carriers and UL_Carriers.
            m_configObj.SetCAInfo();
            // Each aggregation entry is matched on its pair of downlink and uplink carrier counts.
            // For example, DL_Carriers 4 with UL_Carriers 1 calls SetTech("4/1") and fills
            // grid4DL1UL. A pair outside the six handled here, such as 4 and 2, gets neither a
            // SetTech call nor a grid.
            for (int j = 0; j < m_configObj.Products[0].LTECarrierAggregation.Length; j++)
            {
                // The string passed to SetTech is the downlink/uplink pair written as "DL/UL",
                // built from the same two counts that were tested.
                if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("2/1");
                    grid2DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
                
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("3/1");
                    grid3DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 4 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("4/1");
                    grid4DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 5 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("5/1");
                    grid5DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("2/2");
                    grid2DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
                
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].SetTech("3/2");
                    grid3DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                }
            }
            // Reached only when every step above finished, so the stored name always belongs to
            // the configuration now in m_configObj.
            m_currentFileName = fileName;

        }

        /// <summary>
        /// Lets the user pick a configuration file and loads it. Cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void OpenFile(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xrfver";
            openFileDialog.Filter = "QSEQ Configuration files (*.xrfver)|*.xrfver";

            // ShowDialog returns a nullable bool. Both false (cancelled) and null fail the
            // comparison with true, so only a confirmed choice loads.
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                try
                {
                    LoadConfigFile(openFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // If the load throws, the stored name is cleared first, so SaveToFile will
                    // refuse to write until another file loads. The exception then propagates to
                    // the caller.
                    m_currentFileName = "";
                    throw ex;
                }
                m_currentFileName = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Writes the current m_configObj to fileName. It creates the file or replaces an existing
        /// one. Failures are logged and not rethrown, so callers get no signal that the save
        /// failed.
        /// </summary>
        public void Save(String fileName)
        {
            try
            {
                // Indented output keeps the saved XML readable and easy to compare line by line.
                XmlWriterSettings writerSettings = new XmlWriterSettings {Indent = true};
                XmlSerializer lcSerializer = new XmlSerializer(typeof (QSEQConfig));

                // Disposing the writer at the end of the using block flushes and closes the file.
                // The success message is therefore logged only after the content is fully written.
                using (XmlWriter lcWriter = XmlWriter.Create(fileName, writerSettings))
                {
                    lcSerializer.Serialize(lcWriter, m_configObj);
                }
                    
                LoggerFactory.Logger.LogMessage("File Saved successfully at: " + fileName, LogCategory.Info);
                
            }
            catch (Exception ex)
            {
                // Covers errors from creating the file and from serializing, including a null
                // m_configObj. In every case the error is only logged.
                LoggerFactory.Logger.LogMessage("Error: " + ex.Message, LogCategory.Error);
            }
        }


        /// <summary>
        /// Saves back to the file that was last loaded. When no load has completed,
        /// m_currentFileName is still empty and the request is logged instead of written.
        /// </summary>
        public void SaveToFile(object sender, RoutedEventArgs e)
        {
            if (m_currentFileName != "")
                Save(m_currentFileName);
            else
                LoggerFactory.Logger.LogMessage("Cannot save unopened file", LogCategory.Info);
        }

        /// <summary>
        /// Writes to a path the user chooses but leaves m_currentFileName as it was. A later
        /// SaveToFile still writes to the originally loaded file, not to this new path.
        /// </summary>
        public void SaveAsToFile(object sender, RoutedEventArgs e)
        {
            SaveFileDialog SaveFileDialog = new SaveFileDialog();
            SaveFileDialog.DefaultExt = ".xrfver";
            SaveFileDialog.Filter = "xrfver files (*.xrfver)|*.xrfver";
            bool?result = SaveFileDialog.ShowDialog();
            
            if (result == true)
            {
                Save(SaveFileDialog.FileName);
            }
        }
                
        /// <summary>
        /// Shuts down the whole WPF application that hosts this control, not just this view.
        /// </summary>
        private void ExitApplication(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Adds the band typed in the combos to the first product. It adds the band to a matching
        /// technology unless that technology already has it, or creates a new technology entry when
        /// no name matches. Afterwards it rebinds every technology grid.
        /// </summary>
        private void InsertBand(object sender, RoutedEventArgs e)
        {
            //Get band to insert from UI//
            newTech = AddTech_Combo.Text;
            newBand = AddBand_Combo.Text;
            //If not all info is filled in, do not add and return//
            if (newTech == "" || newBand == "")
                return;

            // Technology names are compared case-sensitively with the combo text. Trace with
            // SingleCarrier [LTE, GSM], technology "LTE", band "7": at j=0 the name matches, the
            // band scan runs, and the outer loop ends at the following break.
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                if (m_configObj.Products[0].SingleCarrier[j].name == newTech)
                {
                    // Walks the matched technology's bands. A band number equal to the new one
                    // stops the scan, so duplicates are never added.
                    for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                    {
                        if (m_configObj.Products[0].SingleCarrier[j].Band[i].number == newBand)
                            break;
                        // Addition happens only at the last index. With bands "1","3" and new band
                        // "7": i=0 no match and not last; i=1 no match and last, so AddBandToList
                        // runs once.
                        if (m_configObj.Products[0].SingleCarrier[j].Band[i].number != newBand && i + 1 == m_configObj.Products[0].SingleCarrier[j].Band.Length)
                        {
                            m_configObj.Products[0].SingleCarrier[j].AddBandToList(newTech, newBand);
                            break;
                        }
                    }
                    // After a matching technology is handled the outer scan stops, whether or not
                    // a band was added. This is why the "no match" branch below is never reached
                    // for a known technology.
                    break;
                }
                // This branch runs only at the last entry when that entry's name also differs.
                // Trace with [LTE, GSM] and technology "CDMA": j=0 differs but is not last; j=1
                // differs and is last, so AddTechToList("CDMA", band) runs.
                if (m_configObj.Products[0].SingleCarrier[j].name != newTech && j + 1 == m_configObj.Products[0].SingleCarrier.Length)
                {
                    if (m_configObj.Products[0] == null)
                        LoggerFactory.Logger.LogMessage("m_configObj is null", LogCategory.Info);
                    // The new technology is created together with its first band, in a single
                    // call.
                    m_configObj.Products[0].AddTechToList(newTech, newBand);
                    break;
                }
            }
            // Rebinds each named technology's grid to the Band array its entry now holds. This
            // also gives a newly added CDMA, WCDMA, GSM, TDSCDMA or LTE entry its grid.
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                {
                    ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                {
                    cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                {
                    wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                {
                    gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                {
                    tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                }
            }
        }

        /// <summary>
        /// Turns on every carrier-aggregation entry of the first product along with each of its
        /// bands. It then rebinds and refreshes the grid for each entry's downlink/uplink pair.
        /// </summary>
        private void EnableCABands(object sender, RoutedEventArgs e)
        {
            for (int j = 0; j < m_configObj.Products[0].LTECarrierAggregation.Length; j++)
            {
                // The entry's own flag and each band's flag are set together, so an entry and its
                // rows always agree after this runs.
                m_configObj.Products[0].LTECarrierAggregation[j].enabled = true;

                for (int k = 0; k < m_configObj.Products[0].LTECarrierAggregation[j].Bands.Length; k++)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].Bands[k].enabled = true;
                }

                // The grid is chosen by the same six pairs used at load. An entry with any other
                // pair still has its flags changed in the data and saved, but no grid shows it.
                if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid2DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    // Setting ItemsSource to the same array reference does not reload the rows.
                    // Items.Refresh forces the grid to re-read the changed enabled values.
                    grid2DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid3DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid3DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 4 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid4DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid4DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 5 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid5DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid5DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    grid2DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid2DL2UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    grid3DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid3DL2UL.Items.Refresh();
                }
            }
            
        }
        
        /// <summary>
        /// Turns off every carrier-aggregation entry of the first product and each of its bands,
        /// then refreshes the matching grids the same way EnableCABands does.
        /// </summary>
        private void DisableCABands(object sender, RoutedEventArgs e)
        {
            for (int j = 0; j < m_configObj.Products[0].LTECarrierAggregation.Length; j++)
            {
                m_configObj.Products[0].LTECarrierAggregation[j].enabled = false;

                for (int k = 0; k < m_configObj.Products[0].LTECarrierAggregation[j].Bands.Length; k++)
                {
                    m_configObj.Products[0].LTECarrierAggregation[j].Bands[k].enabled = false;
                }

                if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid2DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid2DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid3DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid3DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 4 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid4DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid4DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 5 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 1)
                {
                    grid5DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid5DL1UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 2 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    grid2DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid2DL2UL.Items.Refresh();
                }
                else if (m_configObj.Products[0].LTECarrierAggregation[j].DL_Carriers == 3 && m_configObj.Products[0].LTECarrierAggregation[j].UL_Carriers == 2)
                {
                    grid3DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[j].Bands;
                    grid3DL2UL.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Enables every single-carrier technology of the first product and all of its bands. It
        /// then rebinds and refreshes the grid for each named technology.
        /// </summary>
        private void EnableBands(object sender, RoutedEventArgs e)
        {
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                for (int k = 0; k < m_configObj.Products[0].SingleCarrier[j].Band.Length; k++)
                {
                    m_configObj.Products[0].SingleCarrier[j].Band[k].enabled = true;
                }
            }

            // A second pass handles the grids. By then every flag has been changed, so each grid
            // refresh shows final values.
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                {
                    ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    // Refresh is needed because the rebound array is usually the same object that
                    // is already bound, which would not trigger a reload by itself.
                    ltebandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                {
                    cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    cdmabandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                {
                    wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    wcdmabandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                {
                    gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    gsmbandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                {
                    tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    tdscdmabandgrid.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Disables every single-carrier technology of the first product and all of its bands, then
        /// rebinds and refreshes each technology grid as EnableBands does.
        /// </summary>
        private void DisableBands(object sender, RoutedEventArgs e)
        {
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                m_configObj.Products[0].SingleCarrier[j].enabled = false;
                for (int k = 0; k < m_configObj.Products[0].SingleCarrier[j].Band.Length; k++)
                {
                    m_configObj.Products[0].SingleCarrier[j].Band[k].enabled = false;
                }
            }
            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                {
                    ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    ltebandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                {
                    cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    cdmabandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                {
                    wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    wcdmabandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                {
                    gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    gsmbandgrid.Items.Refresh();
                }
                else if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                {
                    tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    tdscdmabandgrid.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Copies the sender checkbox's state to one field of every GSM band. The checkbox name
        /// picks the field: GSMenable for enabled, GSMRX0, GSMRX1 or GSMTX0. A checkbox with any
        /// other name changes no data, but the grid is still rebound and refreshed.
        /// </summary>
        private void GSM_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            // Commits any cell edit still open in the grid, so the pending value reaches the band
            // object before the loop below overwrites fields.
            gsmbandgrid.CommitEdit();

            // Must be wired only to CheckBox controls. Any other sender makes chkBox null, and
            // reading it on the next line throws.
            CheckBox chkBox = sender as CheckBox;
            // IsChecked.Value throws when IsChecked is null, so the checkbox must not be in the
            // three-state indeterminate state.
            gsm_checkbox_bool = chkBox.IsChecked.Value;

            // Unchecking clears the chosen field on each band. For GSMenable it clears only each
            // band's flag and leaves the technology's own enabled flag unchanged.
            if (gsm_checkbox_bool == false)
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            // The name is matched exactly for each band in turn. One checkbox
                            // therefore sets the same field to the same value on every GSM band.
                            if (chkBox.Name == "GSMenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = false;
                            } 
                            else if (chkBox.Name == "GSMRX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = false;
                            }
                            else if (chkBox.Name == "GSMRX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = false;
                            }
                            else if (chkBox.Name == "GSMTX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = false;
                            }
                        }
                        // The grid is rebound and refreshed once per GSM entry, after all of that
                        // entry's bands have changed.
                        gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        gsmbandgrid.CommitEdit();
                        // WPF refuses Items.Refresh while a row edit or new-row transaction is
                        // still open. The catch logs this instead of letting the checkbox click
                        // crash the view.
                        try
                        {
                            gsmbandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
            else
            {
                // Checking sets the chosen field to true on every GSM band. Unlike the unchecked
                // path, GSMenable here also sets the technology's own enabled flag.
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "GSM")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "GSMenable")
                            {
                                // The technology flag is set once for each band, which has the
                                // same effect as setting it once.
                                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = true;
                            }
                            else if (chkBox.Name == "GSMRX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = true;
                            }
                            else if (chkBox.Name == "GSMRX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = true;
                            }
                            else if (chkBox.Name == "GSMTX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = true;
                            }
                        }
                        gsmbandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        gsmbandgrid.CommitEdit();
                        try
                        {
                            gsmbandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same checkbox-to-field mapping as the GSM handler to every TDSCDMA band.
        /// Names are TDSCDMAenable, TDSCDMARX0, TDSCDMARX1 and TDSCDMATX0, and the same rules hold
        /// for the technology flag and the grid refresh.
        /// </summary>
        private void TDSCDMA_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            tdscdmabandgrid.CommitEdit();

            CheckBox chkBox = sender as CheckBox;
            tdscdma_checkbox_bool = chkBox.IsChecked.Value;

            if (tdscdma_checkbox_bool == false)
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "TDSCDMAenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = false;
                            }
                            else if (chkBox.Name == "TDSCDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = false;
                            }
                            else if (chkBox.Name == "TDSCDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = false;
                            }
                            else if (chkBox.Name == "TDSCDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = false;
                            }
                        }
                        tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        tdscdmabandgrid.CommitEdit();
                        try
                        {
                            tdscdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "TDSCDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "TDSCDMAenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = true;
                            }
                            else if (chkBox.Name == "TDSCDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = true;
                            }
                            else if (chkBox.Name == "TDSCDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = true;
                            }
                            else if (chkBox.Name == "TDSCDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = true;
                            }
                        }
                        tdscdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        tdscdmabandgrid.CommitEdit();
                        try
                        {
                            tdscdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the sender text box's text into PowerClass on every LTE band. The text is stored
        /// as typed, with no parsing. Because the handler runs on selection changes, it can write
        /// the same value many times while the user edits.
        /// </summary>
        private void LTEPow_Text_SelectionChanged(object sender, RoutedEventArgs e)
        {
            ltebandgrid.CommitEdit();

            // Must be wired to a TextBox. Another sender type makes txtBox null, and the name
            // check below then throws.
            TextBox txtBox = sender as TextBox;

            for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
            {
                if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                {
                    for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                    {
                        // Only a text box named exactly LTEPow_Text changes data. Any other name
                        // still causes the LTE grid to be rebound and refreshed.
                        if (txtBox.Name == "LTEPow_Text")
                        {
                            m_configObj.Products[0].SingleCarrier[j].Band[i].PowerClass = txtBox.Text;
                        }
                    }
                    ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                    ltebandgrid.CommitEdit();
                    ltebandgrid.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Toggles the enabled flags of one carrier-aggregation entry, chosen by parsing downlink
        /// and uplink carrier counts from the sender checkbox's name. It then rebinds that entry's
        /// grid and refreshes all six aggregation grids.
        /// </summary>
        private void LTE_CA_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            int num_DL = 0;
            int num_UL = 0;

            // All six grids are committed because the handler does not yet know which grid's entry
            // the checkbox refers to.
            grid2DL1UL.CommitEdit();
            grid3DL1UL.CommitEdit();
            grid4DL1UL.CommitEdit();
            grid5DL1UL.CommitEdit();
            grid2DL2UL.CommitEdit();
            grid3DL2UL.CommitEdit();

            CheckBox chkBox = sender as CheckBox;
            // The same IsChecked.Value rules as the single-carrier handlers apply: the sender must
            // be a CheckBox and must not be indeterminate.
            lte_checkbox_bool = chkBox.IsChecked.Value;
            
            //Get DL Carriers and UL Carriers for which checkbox//
            if (chkBox.Name.Contains("D2") == true)
                num_DL = 2;
            else if (chkBox.Name.Contains("D3") == true)
                num_DL = 3;
            else if (chkBox.Name.Contains("D4") == true)
                num_DL = 4;
            else if (chkBox.Name.Contains("D5") == true)
                num_DL = 5;
            
            // Markers are found by substring search. A name containing "D3" and "U1" gives num_DL
            // 3 and num_UL 1. If a name contains both "U1" and "U2", the second test overrides and
            // the result is 2. A name with no marker leaves a count at 0.
            if (chkBox.Name.Contains("U1") == true)
                num_UL = 1;
            if (chkBox.Name.Contains("U2") == true)
                num_UL = 2;
            else if (chkBox.Name.Contains("U3") == true)
                num_UL = 3;

            // Every entry whose pair equals the parsed pair is updated, so duplicate pairs in the
            // file are all changed.
            for(int i = 0; i < m_configObj.Products[0].LTECarrierAggregation.Length; i++)
            {
                if (m_configObj.Products[0].LTECarrierAggregation[i].DL_Carriers == num_DL && m_configObj.Products[0].LTECarrierAggregation[i].UL_Carriers == num_UL)
                {
                    for (int j = 0; j < m_configObj.Products[0].LTECarrierAggregation[i].Bands.Length; j++)
                    {
                        // Only names containing "enable" change flags. Other names matching an
                        // entry just trigger the rebind and refresh. Unchecking clears each band's
                        // flag but leaves the entry's own flag unchanged.
                        if (chkBox.Name.Contains("enable") == true)
                        {
                            if (lte_checkbox_bool == false)
                            {
                                m_configObj.Products[0].LTECarrierAggregation[i].Bands[j].enabled = false;
                            }
                            else
                            {
                                m_configObj.Products[0].LTECarrierAggregation[i].enabled = true;
                                m_configObj.Products[0].LTECarrierAggregation[i].Bands[j].enabled = true;
                            }
                        }
                    }
                    
                    // A grid is bound for the six handled pairs. A parsed pair such as 2 and 3 can
                    // still change data, but no grid is rebound for it.
                    if (num_DL == 2 && num_UL == 1)
                    {
                        grid2DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    if (num_DL == 3 && num_UL == 1)
                    {
                        grid3DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    if (num_DL == 4 && num_UL == 1)
                    {
                        grid4DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    if (num_DL == 5 && num_UL == 1)
                    {
                        grid5DL1UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    if (num_DL == 2 && num_UL == 2)
                    {
                        grid2DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    if (num_DL == 3 && num_UL == 2)
                    {
                        grid3DL2UL.ItemsSource = m_configObj.Products[0].LTECarrierAggregation[i].Bands;
                    }
                    
                    // Every aggregation grid is committed and refreshed after each matched entry,
                    // not just the rebound grid. A refresh rejected because an edit is still open
                    // is logged rather than thrown.
                    grid2DL1UL.CommitEdit();
                    grid3DL1UL.CommitEdit();
                    grid4DL1UL.CommitEdit();
                    grid5DL1UL.CommitEdit();
                    grid2DL2UL.CommitEdit();
                    grid3DL2UL.CommitEdit();
                    try
                    {
                        grid2DL1UL.Items.Refresh();
                        grid3DL1UL.Items.Refresh();
                        grid4DL1UL.Items.Refresh();
                        grid5DL1UL.Items.Refresh();
                        grid2DL2UL.Items.Refresh();
                        grid3DL2UL.Items.Refresh();
                    }
                    catch
                    {
                        LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the sender checkbox's state to one field of every LTE band. Besides the enable,
        /// RX0, RX1 and TX0 fields found in other technologies, it also handles HORXD and LTECATM1.
        /// Unknown names still rebind and refresh the grid.
        /// </summary>
        private void LTE_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            ltebandgrid.CommitEdit();

            CheckBox chkBox = sender as CheckBox;
            lte_checkbox_bool = chkBox.IsChecked.Value;

            if(lte_checkbox_bool == false)
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            // The enable checkbox here is named in lower case, lteenable. The
                            // field checkboxes carry a _Combo suffix, and all of these are
                            // compared exactly.
                            if (chkBox.Name == "lteenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = false;
                            }
                            
                            else if (chkBox.Name == "LTERX0_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = false;
                            }
                            else if (chkBox.Name == "LTERX1_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = false;
                            }
                            else if (chkBox.Name == "LTEHORXD_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].HORXD = false;
                            }
                            else if (chkBox.Name == "LTETX0_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = false;
                            }
                            else if (chkBox.Name == "LTEM1_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].LTECATM1 = false;
                            }
                        }
                        // Rebinding and refreshing happen once per LTE entry. As with the other
                        // handlers, a refresh rejected while an edit is open is logged.
                        ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        ltebandgrid.CommitEdit();
                        try
                        {
                            ltebandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "LTE")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "lteenable")
                            {
                                // Only the checked lteenable path sets the technology's own
                                // enabled flag. Unchecking clears the band flags alone.
                                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = true;
                            } else if (chkBox.Name == "LTERX0_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = true;
                            }
                            else if (chkBox.Name == "LTERX1_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = true;
                            }
                            else if (chkBox.Name == "LTEHORXD_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].HORXD = true;
                            }
                            else if (chkBox.Name == "LTETX0_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = true;
                            }
                            else if (chkBox.Name == "LTEM1_Combo")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].LTECATM1 = true;
                            }
                        }
                        ltebandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        ltebandgrid.CommitEdit();
                        try
                        {
                            ltebandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies the same checkbox-to-field mapping as the GSM handler to every WCDMA band. Names
        /// are WCDMAenable, WCDMARX0, WCDMARX1 and WCDMATX0. Only checking WCDMAenable also sets
        /// the technology flag.
        /// </summary>
        private void WCDMA_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            wcdmabandgrid.CommitEdit();

            CheckBox chkBox = sender as CheckBox;
            wcdma_checkbox_bool = chkBox.IsChecked.Value;

            if (wcdma_checkbox_bool == false)
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "WCDMAenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = false;
                            }
                            else if (chkBox.Name == "WCDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = false;
                            }
                            else if (chkBox.Name == "WCDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = false;
                            }
                            else if (chkBox.Name == "WCDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = false;
                            }
                        }
                        wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        wcdmabandgrid.CommitEdit();
                        try
                        {
                            wcdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "WCDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "WCDMAenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = true;
                            } else if (chkBox.Name == "WCDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = true;
                            }
                            else if (chkBox.Name == "WCDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = true;
                            }
                            else if (chkBox.Name == "WCDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = true;
                            }
                        }
                        wcdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        wcdmabandgrid.CommitEdit();
                        try
                        {
                            wcdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Applies the same checkbox-to-field mapping as the GSM handler to every CDMA band. The
        /// checked cdmaenable path also sets the technology flag, and the grid refresh is guarded
        /// the same way.
        /// </summary>
        private void CDMA_ModifyAttribute(object sender, RoutedEventArgs e)
        {
            cdmabandgrid.CommitEdit();

            CheckBox chkBox = sender as CheckBox;
            cdma_checkbox_bool = chkBox.IsChecked.Value;

            if (cdma_checkbox_bool == false)
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            // The enable checkbox for CDMA is named in lower case, cdmaenable,
                            // while its field checkboxes use upper-case CDMA prefixes. Both forms
                            // must match exactly.
                            if (chkBox.Name == "cdmaenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = false;
                            }
                            else if (chkBox.Name == "CDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = false;
                            }
                            else if (chkBox.Name == "CDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = false;
                            }
                            else if (chkBox.Name == "CDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = false;
                            }
                        }
                        cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        cdmabandgrid.CommitEdit();
                        try
                        {
                            cdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < m_configObj.Products[0].SingleCarrier.Length; j++)
                {
                    if (m_configObj.Products[0].SingleCarrier[j].name == "CDMA")
                    {
                        for (int i = 0; i < m_configObj.Products[0].SingleCarrier[j].Band.Length; i++)
                        {
                            if (chkBox.Name == "cdmaenable")
                            {
                                m_configObj.Products[0].SingleCarrier[j].enabled = true;
                                m_configObj.Products[0].SingleCarrier[j].Band[i].enabled = true;
                            } else if (chkBox.Name == "CDMARX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX0 = true;
                            }
                            else if (chkBox.Name == "CDMARX1")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].RX1 = true;
                            }
                            else if (chkBox.Name == "CDMATX0")
                            {
                                m_configObj.Products[0].SingleCarrier[j].Band[i].TX0 = true;
                            }
                        }
                        cdmabandgrid.ItemsSource = m_configObj.Products[0].SingleCarrier[j].Band;
                        cdmabandgrid.CommitEdit();
                        try
                        {
                            cdmabandgrid.Items.Refresh();
                        }
                        catch
                        {
                            LoggerFactory.Logger.LogMessage("Not Updated", LogCategory.Info);
                        }
                    }
                }
            }
        }

    }
}
