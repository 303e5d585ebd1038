/*
 * Defines the object model that XmlSerializer maps to and from a parameter XML node. The root,
 * Node_Name, carries a name attribute, three string settings, one optional NV_Generation_Params
 * block and a flat run of Sweep_Params elements, and each sweep may hold a Device_Selection and a
 * Waveform child. Each XML-mapped property keeps its value in a public backing field marked
 * XmlIgnore, so the field holds the data and the attribute on the property alone decides the XML
 * name. Sweep_Params pairs its string properties with ...Specified flags that drop empty values
 * from output. The other classes have no such flags, so their string elements are written even
 * when empty. Because of the brace layout, NV_Generation_Params and Sweep_Params are nested inside
 * Node_Name, and Device_Selection and Waveform are nested inside Sweep_Params.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Xml;
using System.Xml.XPath;

namespace ESCParamView
{
    /// <summary>
    /// Root of the mapping. [Serializable] matters only to runtime binary serialization;
    /// XmlSerializer ignores it and works from the public properties and their Xml attributes
    /// instead. Field initializers run before any XML is applied, so after a load every string the
    /// input did not mention is still "" and the object-valued members are still null.
    /// </summary>
    [Serializable]
    public class Node_Name
    {
         /// <summary>
         /// Kept public and parameterless because XmlSerializer can only create types that have
         /// such a constructor. It builds the instance this way first and then assigns each
         /// property it finds in the input.
         /// </summary>
         public Node_Name()
        {
        }
        
        #region Class_Member_Variables
        
        /// <summary>
        /// Written as an attribute on the node's own element rather than as a child element. A null
        /// value leaves the attribute out. The default "" writes name="", and when the attribute is
        /// absent on read, m_name stays "".
        /// </summary>
        [XmlAttribute("name")]
        public String name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// IsNullable = true means a null value is written as an empty RF_Mode element carrying
        /// xsi:nil="true" instead of being dropped. Reading that nil element back assigns null, so
        /// null survives a save-and-load cycle as null rather than turning into "".
        /// </summary>
        [XmlElement("RF_Mode", IsNullable = true)]
        public String rf_mode
        {
            get
            {
                return m_rf_mode;
            }

            set
            {
                m_rf_mode = value;
            }
        }

        /// <summary>
        /// Matching in both directions goes by the string En_Debug_Mode, not by the property name.
        /// Renaming the property does not change the file format. Changing the string means
        /// existing files' elements are skipped as unknown on load, and enable_debug_mode keeps its
        /// default "".
        /// </summary>
        [XmlElement("En_Debug_Mode", IsNullable = true)]
        public String enable_debug_mode
        {
            get
            {
                return m_enable_debug_mode;
            }

            set
            {
                m_enable_debug_mode = value;
            }
        }

        /// <summary>
        /// A pass-through to m_Bias_RGI_Zero_Seg. The text is never parsed here, so any content,
        /// numeric or not, is loaded and saved back unchanged.
        /// </summary>
        [XmlElement("Bias_RGI_Zero_Seg", IsNullable = true)]
        public String Bias_RGI_Zero_Seg
        {
            get
            {
                return m_Bias_RGI_Zero_Seg;
            }

            set
            {
                m_Bias_RGI_Zero_Seg = value;
            }
        }

        /// <summary>
        /// Single optional child block. While m_nv_generation_params is null, a save writes an
        /// NV_Generation_Params element marked xsi:nil="true". When the element is absent on read,
        /// the getter keeps returning null, so code reaching into its properties has to handle that
        /// case.
        /// </summary>
        [XmlElement("NV_Generation_Params", IsNullable = true)]
        public NV_Generation_Params nv_generation_params
        {
            get
            {
                // Returns the stored object itself. Edits made through the returned reference show
                // up in the next save without assigning it back.
                return m_nv_generation_params;
            }

            set
            {
                m_nv_generation_params = value;
            }
        }

        /// <summary>
        /// Because XmlElement sits on a List, each sweep is written as its own Sweep_Params element
        /// directly under the node, with no wrapper element, and input is read in the same flat
        /// form. A null list writes no Sweep_Params elements at all. Null entries inside the list
        /// are written as nil elements because IsNullable is set.
        /// </summary>
        [XmlElement("Sweep_Params", IsNullable = true)]
        public List<Sweep_Params> sweep_params
        {
            get
            {
                // Hands out the live list. Adding or removing sweeps through the returned
                // reference changes the node's data directly and does not go through the setter
                // below.
                return m_sweep_params;
            }

            set
            {
                // m_sweep_num counts assignments made through this setter, not sweeps in the list.
                // Assigning a list of three sweeps moves it from 0 to 1, and a later Add on that
                // list leaves it at 1.
                m_sweep_num++;
                m_sweep_params = value;
            }
        }
        
        #endregion Class_Member_Variables

        #region Class_Member_Lists
        /// <summary>
        /// The backing fields are public, and XmlSerializer writes public fields by default.
        /// XmlIgnore is what stops each value from appearing a second time under the field's own
        /// name next to its attributed property.
        /// </summary>
        [XmlIgnore]
        public List<Sweep_Params> m_sweep_params = null;
        /// <summary>
        /// Starts null rather than as an empty object. A Node_Name built in code therefore saves
        /// only a nil NV_Generation_Params element until an instance is assigned.
        /// </summary>
        [XmlIgnore]
        public NV_Generation_Params m_nv_generation_params = null;
        #endregion Class_Member_Lists

        #region Class_Member_Variables_Storage

        [XmlIgnore]
        public string[] m_node_name_comments = null;
        /// <summary>
        /// Starts at 0 and is changed only by the sweep_params setter. XmlIgnore keeps the counter
        /// out of the saved XML, so its value never carries over from a save into a later load.
        /// </summary>
        [XmlIgnore]
        public int m_sweep_num = 0;

        /// <summary>
        /// The string settings start as "" rather than null. A Node_Name saved without changes
        /// therefore writes empty En_Debug_Mode, Bias_RGI_Zero_Seg and RF_Mode elements rather than
        /// nil ones.
        /// </summary>
        [XmlIgnore]
        public String m_enable_debug_mode = "";
        [XmlIgnore]
        public String m_Bias_RGI_Zero_Seg = "";
        [XmlIgnore]
        public String m_rf_mode = "";
        [XmlIgnore]
        public String m_name = "";

        #endregion Class_Member_Variables_Storage

    
    /// <summary>
    /// Groups twelve NV generation settings under one NV_Generation_Params element, each stored as
    /// raw text. Nothing here parses, range-checks or converts a power, mode or flag value. Unlike
    /// Sweep_Params it has no Specified flags, so all twelve elements are written on every save
    /// whether empty or not.
    /// </summary>
    [Serializable]
    public class NV_Generation_Params
    {
         /// <summary>
         /// The empty body is enough because the field initializers already set every stored value
         /// to "". That is the state XmlSerializer starts from before it applies the elements it
         /// finds.
         /// </summary>
         public NV_Generation_Params()
        {
            
        }

        #region Class_Member_Variables

        /// <summary>
        /// Bound to the NV_Mode element. If that element is missing from the input, the setter is
        /// never called and m_nv_mode stays "". The next save then writes an empty NV_Mode element,
        /// so a load followed by a save can add elements the original file did not have.
        /// </summary>
        [XmlElement("NV_Mode", IsNullable = true)]
        public String nv_mode
        {
            get
            {
                return m_nv_mode;
            }

            set
            {
                m_nv_mode = value;
            }
        }

        /// <summary>
        /// Stored as text whatever it contains. An input of
        /// &lt;NV_Write_Action_Flag&gt;1&lt;/NV_Write_Action_Flag&gt; is held as the string "1" and
        /// written back exactly, with no conversion to bool or int.
        /// </summary>
        [XmlElement("NV_Write_Action_Flag", IsNullable = true)]
        public String nv_write_action_flag
        {
            get
            {
                return m_nv_write_action_flag;
            }

            set
            {
                m_nv_write_action_flag = value;
            }
        }

        /// <summary>
        /// An element marked xsi:nil="true" sets the field to null. Because IsNullable is set, that
        /// null is written back as a nil element rather than as an empty one.
        /// </summary>
        [XmlElement("NV_Logging_En_Flag", IsNullable = true)]
        public String nv_logging_en_flag
        {
            get
            {
                return m_nv_logging_en_flag;
            }

            set
            {
                m_nv_logging_en_flag = value;
            }
        }

        /// <summary>
        /// The max and min values are independent strings. Nothing here checks that Max_HDET_Pwr is
        /// at least Min_HDET_Pwr, so a file with max 10 and min 20 loads and saves unchanged.
        /// </summary>
        [XmlElement("Max_HDET_Pwr", IsNullable = true)]
        public String max_hdet_pwr
        {
            get
            {
                return m_max_hdet_pwr;
            }

            set
            {
                m_max_hdet_pwr = value;
            }
        }

        [XmlElement("Min_HDET_Pwr", IsNullable = true)]
        public String min_hdet_pwr
        {
            get
            {
                return m_min_hdet_pwr;
            }

            set
            {
                m_min_hdet_pwr = value;
            }
        }
            
        /// <summary>
        /// The LPM pair has its own element names and fields, separate from the pair above. Setting
        /// one pair never affects the other, and the XmlElement string, not the property name,
        /// decides which element fills which field.
        /// </summary>
        [XmlElement("Max_LPM_HDET_Pwr", IsNullable = true)]
        public String max_lpm_hdet_pwr
        {
            get
            {
                return m_max_lpm_hdet_pwr;
            }

            set
            {
                m_max_lpm_hdet_pwr = value;
            }
        }

        [XmlElement("Min_LPM_HDET_Pwr", IsNullable = true)]
        public String min_lpm_hdet_pwr
        {
            get
            {
                return m_min_lpm_hdet_pwr;
            }

            set
            {
                m_min_lpm_hdet_pwr = value;
            }
        }
        
        /// <summary>
        /// Start power is another standalone text value. It is not tied to the LPM min or max
        /// above, so it can lie outside that range without any effect here.
        /// </summary>
        [XmlElement("LPM_HDET_Start_Pwr", IsNullable = true)]
        public String lpm_hdet_start_pwr
        {
            get
            {
                return m_lpm_hdet_start_pwr;
            }

            set
            {
                m_lpm_hdet_start_pwr = value;
            }
        }

        [XmlElement("Min_HDET_Delta", IsNullable = true)]
        public String min_hdet_delta
        {
            get
            {
                return m_min_hdet_delta;
            }

            set
            {
                m_min_hdet_delta = value;
            }
        }

        [XmlElement("Dual_Carr_NV_Mode", IsNullable = true)]
        public String dual_carr_nv_mode
        {
            get
            {
                return m_dual_carr_nv_mode;
            }

            set
            {
                m_dual_carr_nv_mode = value;
            }
        }

        /// <summary>
        /// The spellings differ between Common_Cal_Source here and Common_CAL_Target below. XML
        /// names are case-sensitive, so a file containing Common_Cal_Target would not fill
        /// common_cal_target, and that property would stay at "".
        /// </summary>
        [XmlElement("Common_Cal_Source", IsNullable = true)]
        public String common_cal_source
        {
            get
            {
                return m_common_cal_source;
            }

            set
            {
                m_common_cal_source = value;
            }
        }

        [XmlElement("Common_CAL_Target", IsNullable = true)]
        public String common_cal_target
        {
            get
            {
                return m_common_cal_target;
            }

            set
            {
                m_common_cal_target = value;
            }
        }

        #endregion Class_Member_Variables

        #region Class_Member_Variables_Storage

        /// <summary>
        /// Writing these fields directly has the same effect as going through the properties,
        /// because the accessors in this class add no logic of their own.
        /// </summary>
        [XmlIgnore]
        public String m_nv_mode = "";
        [XmlIgnore]
        public String m_nv_write_action_flag = "";
        [XmlIgnore]
        public String m_nv_logging_en_flag = "";
        [XmlIgnore]
        public String m_max_hdet_pwr = "";
        [XmlIgnore]
        public String m_min_hdet_pwr = "";        
        [XmlIgnore]
        public String m_max_lpm_hdet_pwr = "";
        [XmlIgnore]
        public String m_min_lpm_hdet_pwr = "";
        [XmlIgnore]
        public String m_lpm_hdet_start_pwr = "";
        [XmlIgnore]
        public String m_min_hdet_delta = "";
        [XmlIgnore]
        public String m_dual_carr_nv_mode = "";
        [XmlIgnore]
        public String m_common_cal_source = "";
        [XmlIgnore]
        public String m_common_cal_target = "";

        #endregion Class_Member_Variables_Storage

  
    }
    
    /// <summary>
    /// Describes one sweep. It holds a long run of string settings grouped into general sweep, Rx,
    /// Tx, XPT, downlink aux port and XPT delay sections, plus two object children. String
    /// properties pair with ...Specified flags, so a saved sweep contains only the elements that
    /// hold non-empty text, which keeps files short when only one section is in use. No value is
    /// parsed; lists are kept as the exact text found in the file.
    /// </summary>
    [Serializable]
    public class Sweep_Params
    {
         /// <summary>
         /// Runs before any element is applied during a load. A sweep whose XML lists only
         /// Sweep_Type therefore keeps "" in every other string field and null in device_selection
         /// and waveform.
         /// </summary>
         public Sweep_Params()
        {
            
        }
        
        #region Class_Member_Variables

        /// <summary>
        /// Reading &lt;Sweep_Type&gt;3&lt;/Sweep_Type&gt; stores the string "3" in m_sweep_type.
        /// The companion flag below then reports true, and the value is written back on save.
        /// </summary>
        [XmlElement("Sweep_Type", IsNullable = true)]
        public String sweep_type
        {
            get
            {
                return m_sweep_type;
            }

            set
            {
                m_sweep_type = value;
            }
        }
        /// <summary>
        /// XmlSerializer consults a public bool named after the property plus Specified before
        /// writing that property, and skips the property when the bool is false. Here the flag is
        /// computed from the backing field, so both null and "" suppress the element. For example,
        /// after loading &lt;Sweep_Type/&gt;, m_sweep_type is "", the flag is false, and the
        /// element disappears on save. The empty setter takes the true that the serializer assigns
        /// when it reads the element and discards it, so the flag always follows the field.
        /// </summary>
        [XmlIgnore]
        public bool sweep_typeSpecified { get { return !String.IsNullOrEmpty(m_sweep_type); } set { } }

        /// <summary>
        /// Has no Specified companion, so a null m_device_selection is still written, as a
        /// Device_Selection element marked xsi:nil="true". A loaded sweep with no Device_Selection
        /// element leaves the field null.
        /// </summary>
        [XmlElement("Device_Selection", IsNullable = true)]
        public Device_Selection device_selection
        {
            get
            {
                return m_device_selection;
            }

            set
            {
                m_device_selection = value;
            }
        }

        [XmlElement("Ref_Channel", IsNullable = true)]
        public String ref_channel
        {
            get
            {
                return m_ref_channel;
            }

            set
            {
                m_ref_channel = value;
            }
        }
        [XmlIgnore]
        public bool ref_channelSpecified { get { return !String.IsNullOrEmpty(m_ref_channel); } set { } }

        /// <summary>
        /// Behaves like device_selection when null. On read, the serializer creates a Waveform
        /// through its parameterless constructor and fills whichever of its six string elements are
        /// present.
        /// </summary>
        [XmlElement("Waveform", IsNullable = true)]
        public Waveform waveform
        {
            get
            {
                return m_waveform;
            }

            set
            {
                m_waveform = value;
            }
        }

        /// <summary>
        /// List-valued settings such as PA_State_List, RGI_List and Bias_List are single strings.
        /// However the items are separated in the file, the whole text is stored and returned as
        /// one value, and nothing in this class splits it.
        /// </summary>
        [XmlElement("PA_State_List", IsNullable = true)]
        public String pa_state_list
        {
            get
            {
                return m_pa_state_list;
            }

            set
            {
                m_pa_state_list = value;
            }
        }
        /// <summary>
        /// For example, m_pa_state_list = "0,1,2" makes this true, and PA_State_List is written.
        /// Setting the field back to "" or null makes it false, and the element is left out of the
        /// next save.
        /// </summary>
        [XmlIgnore]
        public bool pa_state_listSpecified { get { return !String.IsNullOrEmpty(m_pa_state_list); } set { } }

        [XmlElement("RGI_List", IsNullable = true)]
        public String rgi_list
        {
            get
            {
                return m_rgi_list;
            }

            set
            {
                m_rgi_list = value;
            }
        }
        [XmlIgnore]
        public bool rgi_listSpecified { get { return !String.IsNullOrEmpty(m_rgi_list); } set { } }

        [XmlElement("Bias_List", IsNullable = true)]
        public String bias_list
        {
            get
            {
                return m_bias_list;
            }

            set
            {
                m_bias_list = value;
            }
        }
        [XmlIgnore]
        public bool bias_listSpecified { get { return !String.IsNullOrEmpty(m_bias_list); } set { } }

        [XmlElement("PA_Quiescent_Current", IsNullable = true)]
        public String pa_quiescent_current
        {
            get
            {
                return m_pa_quiescent_current;
            }

            set
            {
                m_pa_quiescent_current = value;
            }
        }
        [XmlIgnore]
        public bool pa_quiescent_currentSpecified { get { return !String.IsNullOrEmpty(m_pa_quiescent_current); } set { } }

        [XmlElement("IQ_Gain", IsNullable = true)]
        public String iq_gain
        {
            get
            {
                return m_iq_gain;
            }

            set
            {
                m_iq_gain = value;
            }
        }
        [XmlIgnore]
        public bool iq_gainSpecified { get { return !String.IsNullOrEmpty(m_iq_gain); } set { } }

        [XmlElement("Env_Scale", IsNullable = true)]
        public String env_scale
        {
            get
            {
                return m_env_scale;
            }

            set
            {
                m_env_scale = value;
            }
        }
        [XmlIgnore]
        public bool env_scaleSpecified{ get { return !String.IsNullOrEmpty(m_env_scale); } set { } }

        [XmlElement("HDET_Avgs", IsNullable = true)]
        public String hdet_avgs
        {
            get
            {
                return m_hdet_avgs;
            }

            set
            {
                m_hdet_avgs = value;
            }
        }
        [XmlIgnore]
        public bool hdet_avgsSpecified { get { return !String.IsNullOrEmpty(m_hdet_avgs); } set { } }

        [XmlElement("LPM_HDET_Avgs", IsNullable = true)]
        public String lpm_hdet_avgs
        {
            get
            {
                return m_lpm_hdet_avgs;
            }

            set
            {
                m_lpm_hdet_avgs = value;
            }
        }
        [XmlIgnore]
        public bool lpm_hdet_avgsSpecified { get { return !String.IsNullOrEmpty(m_lpm_hdet_avgs); } set { } }

        /// <summary>
        /// Segment_Length is distinct from Config_Segment_Length, Tuning_Segment_Length,
        /// Rx_Segment_Length, Tx_Segment_Length and the XPT segment lengths further down. Each has
        /// its own element and backing field, and setting one never changes another.
        /// </summary>
        [XmlElement("Segment_Length", IsNullable = true)]
        public String segment_length
        {
            get
            {
                return m_segment_length;
            }

            set
            {
                m_segment_length = value;
            }
        }
        [XmlIgnore]
        public bool segment_lengthSpecified { get { return !String.IsNullOrEmpty(m_segment_length); } set { } }

        /// <summary>
        /// Min_Start_Pwr, Max_Expected_Pwr and Lowest_End_Pwr are stored independently. Nothing
        /// here orders them or checks one against another.
        /// </summary>
        [XmlElement("Min_Start_Pwr", IsNullable = true)]
        public String min_start_pwr
        {
            get
            {
                return m_min_start_pwr;
            }

            set
            {
                m_min_start_pwr = value;
            }
        }
        [XmlIgnore]
        public bool min_start_pwrSpecified { get { return !String.IsNullOrEmpty(m_min_start_pwr); } set { } }

        [XmlElement("Max_Expected_Pwr", IsNullable = true)]
        public String max_expected_pwr
        {
            get
            {
                return m_max_expected_pwr;
            }

            set
            {
                m_max_expected_pwr = value;
            }
        }
        [XmlIgnore]
        public bool max_expected_pwrSpecified { get { return !String.IsNullOrEmpty(m_max_expected_pwr); } set { } }

        [XmlElement("Lowest_End_Pwr", IsNullable = true)]
        public String lowest_end_pwr
        {
            get
            {
                return m_lowest_end_pwr;
            }

            set
            {
                m_lowest_end_pwr = value;
            }
        }
        [XmlIgnore]
        public bool lowest_end_pwrSpecified { get { return !String.IsNullOrEmpty(m_lowest_end_pwr); } set { } }

        [XmlElement("Purpose_List", IsNullable = true)]
        public String purpose_list
        {
            get
            {
                return m_purpose_list;
            }

            set
            {
                m_purpose_list = value;
            }
        }
        [XmlIgnore]
        public bool purpose_listSpecified { get { return !String.IsNullOrEmpty(m_purpose_list); } set { } }

        /// <summary>
        /// Meas_Rx opens the Rx group: the channel, actions, PM and level lists and the Rx_C0
        /// through Rx_C3 limit pairs that follow. Every one of them is a separate text field with
        /// its own flag, so any subset can be present in a file.
        /// </summary>
        [XmlElement("Meas_Rx", IsNullable = true)]
        public String meas_rx
        {
            get
            {
                return m_meas_rx;
            }

            set
            {
                m_meas_rx = value;
            }
        }
        [XmlIgnore]
        public bool meas_rxSpecified { get { return !String.IsNullOrEmpty(m_meas_rx); } set { } }

        [XmlElement("Rx_Channel_List", IsNullable = true)]
        public String rx_channel_list
        {
            get
            {
                return m_rx_channel_list;
            }

            set
            {
                m_rx_channel_list = value;
            }
        }
        [XmlIgnore]
        public bool rx_channel_listSpecified { get { return !String.IsNullOrEmpty(m_rx_channel_list); } set { } }

        [XmlElement("Rx_Actions_List", IsNullable = true)]
        public String rx_actions_list
        {
            get
            {
                return m_rx_actions_list;
            }

            set
            {
                m_rx_actions_list = value;
            }
        }
        [XmlIgnore]
        public bool rx_actions_listSpecified { get { return !String.IsNullOrEmpty(m_rx_actions_list); } set { } }

        [XmlElement("Rx_PM_List", IsNullable = true)]
        public String rx_pm_list
        {
            get
            {
                return m_rx_pm_list;
            }

            set
            {
                m_rx_pm_list = value;
            }
        }
        [XmlIgnore]
        public bool rx_pm_listSpecified { get { return !String.IsNullOrEmpty(m_rx_pm_list); } set { } }

        [XmlElement("DL_Level_List", IsNullable = true)]
        public String dl_level_list
        {
            get
            {
                return m_dl_level_list;
            }

            set
            {
                m_dl_level_list = value;
            }
        }
        [XmlIgnore]
        public bool dl_level_listSpecified { get { return !String.IsNullOrEmpty(m_dl_level_list); } set { } }

        /// <summary>
        /// The backing field starts as String.Empty rather than "". That is the same empty string,
        /// so this flag behaves exactly like the others and starts out false.
        /// </summary>
        [XmlElement("Rx_C0_Max_Limits", IsNullable = true)]
        public String rx_c0_max_limits
        {
            get
            {
                return m_rx_c0_max_limits;
            }

            set
            {
                m_rx_c0_max_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c0_max_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c0_max_limits); } set { } }

        [XmlElement("Rx_C0_Min_Limits", IsNullable = true)]
        public String rx_c0_min_limits
        {
            get
            {
                return m_rx_c0_min_limits;
            }

            set
            {
                m_rx_c0_min_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c0_min_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c0_min_limits); } set { } }

        [XmlElement("Rx_C1_Max_Limits", IsNullable = true)]
        public String rx_c1_max_limits
        {
            get
            {
                return m_rx_c1_max_limits;
            }

            set
            {
                m_rx_c1_max_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c1_max_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c1_max_limits); } set { } }

        [XmlElement("Rx_C1_Min_Limits", IsNullable = true)]
        public String rx_c1_min_limits
        {
            get
            {
                return m_rx_c1_min_limits;
            }

            set
            {
                m_rx_c1_min_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c1_min_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c1_min_limits); } set { } }

        [XmlElement("Rx_C2_Max_Limits", IsNullable = true)]
        public String rx_c2_max_limits
        {
            get
            {
                return m_rx_c2_max_limits;
            }

            set
            {
                m_rx_c2_max_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c2_max_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c2_max_limits); } set { } }

        [XmlElement("Rx_C2_Min_Limits", IsNullable = true)]
        public String rx_c2_min_limits
        {
            get
            {
                return m_rx_c2_min_limits;
            }

            set
            {
                m_rx_c2_min_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c2_min_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c2_min_limits); } set { } }

        [XmlElement("Rx_C3_Max_Limits", IsNullable = true)]
        public String rx_c3_max_limits
        {
            get
            {
                return m_rx_c3_max_limits;
            }

            set
            {
                m_rx_c3_max_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c3_max_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c3_max_limits); } set { } }

        [XmlElement("Rx_C3_Min_Limits", IsNullable = true)]
        public String rx_c3_min_limits
        {
            get
            {
                return m_rx_c3_min_limits;
            }

            set
            {
                m_rx_c3_min_limits = value;
            }
        }
        [XmlIgnore]
        public bool rx_c3_min_limitsSpecified { get { return !String.IsNullOrEmpty(m_rx_c3_min_limits); } set { } }


        [XmlElement("Meas_Tx", IsNullable = true)]
        public String meas_tx
        {
            get
            {
                return m_meas_tx;
            }

            set
            {
                m_meas_tx = value;
            }
        }
        [XmlIgnore]
        public bool meas_txSpecified { get { return !String.IsNullOrEmpty(m_meas_tx); } set { } }

        /// <summary>
        /// The property and element are both named Measure_CA, while the backing field is
        /// m_measure_ca. XmlSerializer pairs a Specified flag by the property's name, which is why
        /// the flag is Measure_CASpecified, following the property's capitalisation rather than the
        /// field's.
        /// </summary>
        [XmlElement("Measure_CA", IsNullable = true)]
        public String Measure_CA
        {
            get
            {
                return m_measure_ca;
            }

            set
            {
                m_measure_ca = value;
            }
        }
        [XmlIgnore]
        public bool Measure_CASpecified { get { return !String.IsNullOrEmpty(m_measure_ca); } set { } }

        [XmlElement("Tx_Channel_List", IsNullable = true)]
        public String tx_channel_list
        {
            get
            {
                return m_tx_channel_list;
            }

            set
            {
                m_tx_channel_list = value;
            }
        }
        [XmlIgnore]
        public bool tx_channel_listSpecified { get { return !String.IsNullOrEmpty(m_tx_channel_list); } set { } }

        [XmlElement("RGI_Threshold_List", IsNullable = true)]
        public String rgi_threshold_list
        {
            get
            {
                return m_rgi_threshold_list;
            }

            set
            {
                m_rgi_threshold_list = value;
            }
        }
        [XmlIgnore]
        public bool rgi_threshold_listSpecified { get { return !String.IsNullOrEmpty(m_rgi_threshold_list); } set { } }

        [XmlElement("Use_RGI_Pwr_List", IsNullable = true)]
        public String use_rgi_pwr_list
        {
            get
            {
                return m_use_rgi_pwr_list;
            }

            set
            {
                m_use_rgi_pwr_list = value;
            }
        }
        [XmlIgnore]
        public bool use_rgi_pwr_listSpecified { get { return !String.IsNullOrEmpty(m_use_rgi_pwr_list); } set { } }

        [XmlElement("FreqComp_Pwr_List", IsNullable = true)]
        public String freqcomp_pwr_list
        {
            get
            {
                return m_freqcomp_pwr_list;
            }

            set
            {
                m_freqcomp_pwr_list = value;
            }
        }
        [XmlIgnore]
        public bool freqcomp_pwr_listSpecified { get { return !String.IsNullOrEmpty(m_freqcomp_pwr_list); } set { } }

        [XmlElement("APT_FreqComp_Offset_List", IsNullable = true)]
        public String apt_freqcomp_offset_list
        {
            get
            {
                return m_apt_freqcomp_offset_list;
            }

            set
            {
                m_apt_freqcomp_offset_list = value;
            }
        }
        [XmlIgnore]
        public bool apt_freqcomp_offset_listSpecified { get { return !String.IsNullOrEmpty(m_apt_freqcomp_offset_list); } set { } }

        [XmlElement("Max_FreqComp_Pwr", IsNullable = true)]
        public String max_freqcomp_pwr
        {
            get
            {
                return m_max_freqcomp_pwr;
            }

            set
            {
                m_max_freqcomp_pwr = value;
            }
        }
        [XmlIgnore]
        public bool max_freqcomp_pwrSpecified { get { return !String.IsNullOrEmpty(m_max_freqcomp_pwr); } set { } }

        [XmlElement("Min_FreqComp_Pwr", IsNullable = true)]
        public String min_freqcomp_pwr
        {
            get
            {
                return m_min_freqcomp_pwr;
            }

            set
            {
                m_min_freqcomp_pwr = value;
            }
        }
        [XmlIgnore]
        public bool min_freqcomp_pwrSpecified { get { return !String.IsNullOrEmpty(m_min_freqcomp_pwr); } set { } }

        [XmlElement("Config_Segment_Length", IsNullable = true)]
        public String config_segment_length
        {
            get
            {
                return m_config_segment_length;
            }

            set
            {
                m_config_segment_length = value;
            }
        }
         [XmlIgnore]
        public bool config_segment_lengthSpecified { get { return !String.IsNullOrEmpty(m_config_segment_length); } set { } }

        [XmlElement("Tuning_Segment_Length", IsNullable = true)]
        public String tuning_segment_length
        {
            get
            {
                return m_tuning_segment_length;
            }

            set
            {
                m_tuning_segment_length = value;
            }
        }
        [XmlIgnore]
        public bool tuning_segment_lengthSpecified { get { return !String.IsNullOrEmpty(m_tuning_segment_length); } set { } }


        /// <summary>
        /// The element name keeps the mixed-case dBm100 while the property is all lower case. Only
        /// the XmlElement string has to match the file.
        /// </summary>
        [XmlElement("Minimum_Delta_Power_dBm100", IsNullable = true)]
        public String minimum_delta_power_dbm100
        {
            get
            {
                return m_minimum_delta_power_dbm100;
            }

            set
            {
                m_minimum_delta_power_dbm100 = value;
            }
        }
        [XmlIgnore]
        public bool minimum_delta_power_dbm100Specified { get { return !String.IsNullOrEmpty(m_minimum_delta_power_dbm100); } set { } }


        /// <summary>
        /// Pre_Sweep_Computation, Post_Sweep_Computation, Compute_For_Sweep and Compute_From_Sweep
        /// are stored as text like everything else. Nothing in this class links one Sweep_Params
        /// object to another through them.
        /// </summary>
        [XmlElement("Pre_Sweep_Computation", IsNullable = true)]
        public String pre_sweep_computation
        {
            get
            {
                return m_pre_sweep_computation;
            }

            set
            {
                m_pre_sweep_computation = value;
            }
        }
        /// <summary>
        /// Assigning true to this flag has no effect because its setter is empty. To force the
        /// element into the output, put non-empty text into pre_sweep_computation instead.
        /// </summary>
        [XmlIgnore]
        public bool pre_sweep_computationSpecified { get { return !String.IsNullOrEmpty(m_pre_sweep_computation); } set { } }

        [XmlElement("Post_Sweep_Computation", IsNullable = true)]
        public String post_sweep_computation
        {
            get
            {
                return m_post_sweep_computation;
            }

            set
            {
                m_post_sweep_computation = value;
            }
        }
        [XmlIgnore]
        public bool post_sweep_computationSpecified { get { return !String.IsNullOrEmpty(m_post_sweep_computation); } set { } }

        [XmlElement("Compute_For_Sweep", IsNullable = true)]
        public String compute_for_sweep
        {
            get
            {
                return m_compute_for_sweep;
            }

            set
            {
                m_compute_for_sweep = value;
            }
        }
        [XmlIgnore]
        public bool compute_for_sweepSpecified { get { return !String.IsNullOrEmpty(m_compute_for_sweep); } set { } }

        [XmlElement("Compute_From_Sweep", IsNullable = true)]
        public String compute_from_sweep
        {
            get
            {
                return m_compute_from_sweep;
            }

            set
            {
                m_compute_from_sweep = value;
            }
        }
         [XmlIgnore]
        public bool compute_from_sweepSpecified { get { return !String.IsNullOrEmpty(m_compute_from_sweep); } set { } }

        [XmlElement("Enable_Sweep_Mode", IsNullable = true)]
        public String enable_sweep_mode
        {
            get
            {
                return m_enable_sweep_mode;
            }

            set
            {
                m_enable_sweep_mode = value;
            }
        }
         /// <summary>
         /// Whitespace counts as content. A value of " " is not null or empty, so this flag is true
         /// and Enable_Sweep_Mode is written with that single space.
         /// </summary>
         [XmlIgnore]
        public bool enable_sweep_modeSpecified { get { return !String.IsNullOrEmpty(m_enable_sweep_mode); } set { } }

        [XmlElement("Measure_DC", IsNullable = true)]
        public String measure_dc
        {
            get
            {
                return m_measure_dc;
            }

            set
            {
                m_measure_dc = value;
            }
        }
        [XmlIgnore]
        public bool measure_dcSpecified { get { return !String.IsNullOrEmpty(m_measure_dc); } set { } }

        /// <summary>
        /// The element name Use_PilotOnlyWaveform has no underscores between Pilot, Only and
        /// Waveform. A file spelling it Use_Pilot_Only_Waveform would have that element skipped as
        /// unknown, leaving the field at "".
        /// </summary>
        [XmlElement("Use_PilotOnlyWaveform", IsNullable = true)]
        public String use_pilot_only_waveform
        {
            get
            {
                return m_use_pilot_only_waveform;
            }
            set
            {
                m_use_pilot_only_waveform = value;
            }
        }
        [XmlIgnore]
        public bool use_pilot_only_waveformSpecified { get { return !String.IsNullOrEmpty(m_use_pilot_only_waveform); } set { } }
        
      /***************************************
       * XPT SWEEP PARAMETERS
       * *************************************/
        [XmlElement("XPT_Swp1_Channel_List", IsNullable = true)]
        public String XPT_Swp1_Channel_List
        {
            get
            {
                return m_XPT_Swp1_Channel_List;
            }

            set
            {
                m_XPT_Swp1_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_Channel_List); } set { } }

        /// <summary>
        /// The XPT fields cover three numbered sweeps and a frequency-compensation set, each field
        /// with its own flag and backing field. A sweep that fills only the Swp1 fields writes only
        /// those elements, and the Swp2, Swp3 and Fcomp fields stay out of the output.
        /// </summary>
        [XmlElement("XPT_Swp1_PA_State", IsNullable = true)]
        public String XPT_Swp1_PA_State
        {
            get
            {
                return m_XPT_Swp1_PA_State;
            }

            set
            {
                m_XPT_Swp1_PA_State = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_PA_StateSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_PA_State); } set { } }

        [XmlElement("XPT_Swp1_RGI_List", IsNullable = true)]
        public String XPT_Swp1_RGI_List
        {
            get
            {
                return m_XPT_Swp1_RGI_List;
            }

            set
            {
                m_XPT_Swp1_RGI_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_RGI_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_RGI_List); } set { } }

        [XmlElement("XPT_Swp1_Bias_List", IsNullable = true)]
        public String XPT_Swp1_Bias_List
        {
            get
            {
                return m_XPT_Swp1_Bias_List;
            }

            set
            {
                m_XPT_Swp1_Bias_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_Bias_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_Bias_List); } set { } }

        [XmlElement("XPT_Swp1_IQ_Gain", IsNullable = true)]
        public String XPT_Swp1_IQ_Gain
        {
            get
            {
                return m_XPT_Swp1_IQ_Gain;
            }
            set
            {
                m_XPT_Swp1_IQ_Gain = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_IQ_GainSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_IQ_Gain); } set { } }

        [XmlElement("XPT_Swp1_Env_Scale", IsNullable = true)]
        public String XPT_Swp1_Env_Scale
        {
            get
            {
                return m_XPT_Swp1_Env_Scale;
            }

            set
            {
                m_XPT_Swp1_Env_Scale = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_Env_ScaleSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_Env_Scale); } set { } }

        [XmlElement("XPT_Swp1_Num_IQ_Samples", IsNullable = true)]
        public String XPT_Swp1_Num_IQ_Samples
        {
            get
            {
                return m_XPT_Swp1_Num_IQ_Samples;
            }

            set
            {
                m_XPT_Swp1_Num_IQ_Samples = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_Num_IQ_SamplesSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_Num_IQ_Samples); } set { } }

        [XmlElement("XPT_Swp1_Cap_Segment_Length", IsNullable = true)]
        public String XPT_Swp1_Cap_Segment_Length
        {
            get
            {
                return m_XPT_Swp1_Cap_Segment_Length;
            }

            set
            {
                m_XPT_Swp1_Cap_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_Cap_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_Cap_Segment_Length); } set { } }

        /// <summary>
        /// The three RGI_Delta fields read as a group within Swp1 but are not tied together in
        /// code. Filling one does not make the others appear in the output, and no count of entries
        /// is compared across them.
        /// </summary>
        [XmlElement("XPT_Swp1_RGI_Delta_RGI_List", IsNullable = true)]
        public String XPT_Swp1_RGI_Delta_RGI_List
        {
            get
            {
                return m_XPT_Swp1_RGI_Delta_RGI_List;
            }

            set
            {
                m_XPT_Swp1_RGI_Delta_RGI_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_RGI_Delta_RGI_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_RGI_Delta_RGI_List); } set { } }

        [XmlElement("XPT_Swp1_RGI_Delta_Bias", IsNullable = true)]
        public String XPT_Swp1_RGI_Delta_Bias
        {
            get
            {
                return m_XPT_Swp1_RGI_Delta_Bias;
            }

            set
            {
                m_XPT_Swp1_RGI_Delta_Bias = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_RGI_Delta_BiasSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_RGI_Delta_Bias); } set { } }

        [XmlElement("XPT_Swp1_RGI_Delta_Segment_Length", IsNullable = true)]
        public String XPT_Swp1_RGI_Delta_Segment_Length
        {
            get
            {
                return m_XPT_Swp1_RGI_Delta_Segment_Length;
            }

            set
            {
                m_XPT_Swp1_RGI_Delta_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp1_RGI_Delta_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp1_RGI_Delta_Segment_Length); } set { } }

        [XmlElement("XPT_Swp2_Channel_List", IsNullable = true)]
        public String XPT_Swp2_Channel_List
        {
            get
            {
                return m_XPT_Swp2_Channel_List;
            }

            set
            {
                m_XPT_Swp2_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_Channel_List); } set { } }

        /// <summary>
        /// Swp2 keeps separate EPT and ET PA state elements. Both are plain strings, and either one
        /// can be present in a file without the other.
        /// </summary>
        [XmlElement("XPT_Swp2_EPT_PA_State", IsNullable = true)]
        public String XPT_Swp2_EPT_PA_State
        {
            get
            {
                return m_XPT_Swp2_EPT_PA_State;
            }

            set
            {
                m_XPT_Swp2_EPT_PA_State = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_EPT_PA_StateSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_EPT_PA_State); } set { } }

        [XmlElement("XPT_Swp2_ET_PA_State", IsNullable = true)]
        public String XPT_Swp2_ET_PA_State
        {
            get
            {
                return m_XPT_Swp2_ET_PA_State;
            }

            set
            {
                m_XPT_Swp2_ET_PA_State = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_ET_PA_StateSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_ET_PA_State); } set { } }

        /// <summary>
        /// This element name starts with ET_ rather than XPT_, unlike its neighbours, and the
        /// backing field m_ET_Swp2_Meas_Pwr_List uses the same prefix. Searching for XPT_Swp2 alone
        /// will miss it.
        /// </summary>
        [XmlElement("ET_Swp2_Meas_Pwr_List", IsNullable = true)]
        public String ET_Swp2_Meas_Pwr_List
        {
            get
            {
                return m_ET_Swp2_Meas_Pwr_List;
            }
            set
            {
                m_ET_Swp2_Meas_Pwr_List = value;
            }
        }
        [XmlIgnore]
        public bool ET_Swp2_Meas_Pwr_ListSpecified { get { return !String.IsNullOrEmpty(m_ET_Swp2_Meas_Pwr_List); } set { } }

        [XmlElement("XPT_Swp2_Num_IQ_Samples", IsNullable = true)]
        public String XPT_Swp2_Num_IQ_Samples
        {
            get
            {
                return m_XPT_Swp2_Num_IQ_Samples;
            }

            set
            {
                m_XPT_Swp2_Num_IQ_Samples = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_Num_IQ_SamplesSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_Num_IQ_Samples); } set { } }

        [XmlElement("XPT_Swp2_Cap_Segment_Length", IsNullable = true)]
        public String XPT_Swp2_Cap_Segment_Length
        {
            get
            {
                return m_XPT_Swp2_Cap_Segment_Length;
            }

            set
            {
                m_XPT_Swp2_Cap_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_Cap_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_Cap_Segment_Length); } set { } }

        [XmlElement("XPT_Swp2_MLine_Calc_Segment_Length", IsNullable = true)]
        public String XPT_Swp2_MLine_Calc_Segment_Length
        {
            get
            {
                return m_XPT_Swp2_MLine_Calc_Segment_Length;
            }

            set
            {
                m_XPT_Swp2_MLine_Calc_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_MLine_Calc_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_MLine_Calc_Segment_Length); } set { } }

        [XmlElement("XPT_Swp2_IQ_Processing_Segment_Length", IsNullable = true)]
        public String XPT_Swp2_IQ_Processing_Segment_Length
        {
            get
            {
                return m_XPT_Swp2_IQ_Processing_Segment_Length;
            }

            set
            {
                m_XPT_Swp2_IQ_Processing_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_IQ_Processing_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_IQ_Processing_Segment_Length); } set { } }

        [XmlElement("XPT_Swp2_MLine_Bias_Option", IsNullable = true)]
        public String XPT_Swp2_MLine_Bias_Option
        {
            get
            {
                return m_XPT_Swp2_MLine_Bias_Option;
            }

            set
            {
                m_XPT_Swp2_MLine_Bias_Option = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_MLine_Bias_OptionSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_MLine_Bias_Option); } set { } }

        [XmlElement("XPT_Swp2_Enable_Mline_Debug_Info", IsNullable = true)]
        public String XPT_Swp2_Enable_Mline_Debug_Info
        {
            get
            {
                return m_XPT_Swp2_Enable_Mline_Debug_Info;
            }

            set
            {
                m_XPT_Swp2_Enable_Mline_Debug_Info = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp2_Enable_Mline_Debug_InfoSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp2_Enable_Mline_Debug_Info); } set { } }

        [XmlElement("XPT_Swp3_Channel_List", IsNullable = true)]
        public String XPT_Swp3_Channel_List
        {
            get
            {
                return m_XPT_Swp3_Channel_List;
            }

            set
            {
                m_XPT_Swp3_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp3_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp3_Channel_List); } set { } }

        [XmlElement("ET_Swp3_Meas_Pwr_List", IsNullable = true)]
        public String ET_Swp3_Meas_Pwr_List
        {
            get
            {
                return m_ET_Swp3_Meas_Pwr_List;
            }
            set
            {
                m_ET_Swp3_Meas_Pwr_List = value;
            }
        }
        [XmlIgnore]
        public bool ET_Swp3_Meas_Pwr_ListSpecified { get { return !String.IsNullOrEmpty(m_ET_Swp3_Meas_Pwr_List); } set { } }

        /// <summary>
        /// The Swp3 deviation bounds keep the dBm100 suffix in the element, property and field
        /// names alike. As with the other min and max pairs, nothing here checks that min is below
        /// max.
        /// </summary>
        [XmlElement("XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100", IsNullable = true)]
        public String XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100
        {
            get
            {
                return m_XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100;
            }

            set
            {
                m_XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100 = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100Specified { get { return !String.IsNullOrEmpty(m_XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100); } set { } }

        [XmlElement("XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100", IsNullable = true)]
        public String XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100
        {
            get
            {
                return m_XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100;
            }

            set
            {
                m_XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100 = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100Specified { get { return !String.IsNullOrEmpty(m_XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100); } set { } }

        [XmlElement("XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100", IsNullable = true)]
        public String XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100
        {
            get
            {
                return m_XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100;
            }

            set
            {
                m_XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100 = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100Specified { get { return !String.IsNullOrEmpty(m_XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100); } set { } }

        [XmlElement("XPT_Swp3_Segment_Length", IsNullable = true)]
        public String XPT_Swp3_Segment_Length
        {
            get
            {
                return m_XPT_Swp3_Segment_Length;
            }

            set
            {
                m_XPT_Swp3_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Swp3_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Swp3_Segment_Length); } set { } }

        [XmlElement("XPT_Fcomp_Ref_Channel_List", IsNullable = true)]
        public String XPT_Fcomp_Ref_Channel_List
        {
            get
            {
                return m_XPT_Fcomp_Ref_Channel_List;
            }

            set
            {
                m_XPT_Fcomp_Ref_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Fcomp_Ref_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Fcomp_Ref_Channel_List); } set { } }

        [XmlElement("XPT_Upper_Bound_Channel_List", IsNullable = true)]
        public String XPT_Upper_Bound_Channel_List
        {
            get
            {
                return m_XPT_Upper_Bound_Channel_List;
            }

            set
            {
                m_XPT_Upper_Bound_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Upper_Bound_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Upper_Bound_Channel_List); } set { } }

        [XmlElement("ET_Fcomp_Meas_Pwr_List", IsNullable = true)]
        public String ET_Fcomp_Meas_Pwr_List
        {
            get
            {
                return m_ET_Fcomp_Meas_Pwr_List;
            }
            set
            {
                m_ET_Fcomp_Meas_Pwr_List = value;
            }
        }
        [XmlIgnore]
        public bool ET_Fcomp_Meas_Pwr_ListSpecified { get { return !String.IsNullOrEmpty(m_ET_Fcomp_Meas_Pwr_List); } set { } }

        [XmlElement("XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100", IsNullable = true)]
        public String XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100
        {
            get
            {
                return m_XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100;
            }

            set
            {
                m_XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100 = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100Specified { get { return !String.IsNullOrEmpty(m_XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100); } set { } }

        [XmlElement("XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100", IsNullable = true)]
        public String XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100
        {
            get
            {
                return m_XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100;
            }

            set
            {
                m_XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100 = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100Specified { get { return !String.IsNullOrEmpty(m_XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100); } set { } }
        
        
      /***************************************
       * Downlink Aux Port Sweep Params
       * **************************************/
        [XmlElement("Enable_Downlink_Aux_Port", IsNullable = true)]
        public String Enable_Downlink_Aux_Port
        {
            get
            {
                return m_Enable_Downlink_Aux_Port;
            }

            set
            {
                m_Enable_Downlink_Aux_Port = value;
            }
        }
        [XmlIgnore]
        public bool Enable_Downlink_Aux_PortSpecified { get { return !String.IsNullOrEmpty(m_Enable_Downlink_Aux_Port); } set { } }

        [XmlElement("Rx_Segment_Length", IsNullable = true)]
        public String Rx_Segment_Length
        {
            get
            {
                return m_Rx_Segment_Length;
            }

            set
            {
                m_Rx_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool Rx_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_Rx_Segment_Length); } set { } }

        [XmlElement("Tx_Segment_Length", IsNullable = true)]
        public String Tx_Segment_Length
        {
            get
            {
                return m_Tx_Segment_Length;
            }

            set
            {
                m_Tx_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool Tx_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_Tx_Segment_Length); } set { } }

        /// <summary>
        /// Do_FBGain_Cal and the FBGain_Cal lists after it are independent strings. Putting any
        /// text in Do_FBGain_Cal does not fill or require the lists, and each list is written only
        /// when it is non-empty.
        /// </summary>
        [XmlElement("Do_FBGain_Cal", IsNullable = true)]
        public String Do_FBGain_Cal
        {
            get
            {
                return m_Do_FBGain_Cal;
            }

            set
            {
                m_Do_FBGain_Cal = value;
            }
        }
        [XmlIgnore]
        public bool Do_FBGain_CalSpecified { get { return !String.IsNullOrEmpty(m_Do_FBGain_Cal); } set { } }

        [XmlElement("FBGain_Cal_XPTMode_List", IsNullable = true)]
        public String FBGain_Cal_XPTMode_List
        {
            get
            {
                return m_FBGain_Cal_XPTMode_List;
            }

            set
            {
                m_FBGain_Cal_XPTMode_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_XPTMode_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_XPTMode_List); } set { } }

        [XmlElement("FBGain_Cal_Gain_State_List", IsNullable = true)]
        public String FBGain_Cal_Gain_State_List
        {
            get
            {
                return m_FBGain_Cal_Gain_State_List;
            }

            set
            {
                m_FBGain_Cal_Gain_State_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_Gain_State_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_Gain_State_List); } set { } }

        [XmlElement("FBGain_Cal_UBias_List", IsNullable = true)]
        public String FBGain_Cal_UBias_List
        {
            get
            {
                return m_FBGain_Cal_UBias_List;
            }

            set
            {
                m_FBGain_Cal_UBias_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_UBias_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_UBias_List); } set { } }

        [XmlElement("FBGain_Cal_RxScale_List", IsNullable = true)]
        public String FBGain_Cal_RxScale_List
        {
            get
            {
                return m_FBGain_Cal_RxScale_List;
            }

            set
            {
                m_FBGain_Cal_RxScale_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_RxScale_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_RxScale_List); } set { } }

        [XmlElement("FBGain_Cal_GainComp_Val", IsNullable = true)]
        public String FBGain_Cal_GainComp_Val
        {
            get
            {
                return m_FBGain_Cal_GainComp_Val;
            }

            set
            {
                m_FBGain_Cal_GainComp_Val = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_GainComp_ValSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_GainComp_Val); } set { } }

        [XmlElement("Enable_FBGain_Cal_Debug_Mode", IsNullable = true)]
        public String Enable_FBGain_Cal_Debug_Mode
        {
            get
            {
                return m_Enable_FBGain_Cal_Debug_Mode;
            }

            set
            {
                m_Enable_FBGain_Cal_Debug_Mode = value;
            }
        }
        [XmlIgnore]
        public bool Enable_FBGain_Cal_Debug_ModeSpecified { get { return !String.IsNullOrEmpty(m_Enable_FBGain_Cal_Debug_Mode); } set { } }

        [XmlElement("FBGain_Cal_BW_List", IsNullable = true)]
        public String FBGain_Cal_BW_List
        {
            get
            {
                return m_FBGain_Cal_BW_List;
            }

            set
            {
                m_FBGain_Cal_BW_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_BW_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_BW_List); } set { } }

        [XmlElement("FBGain_Cal_StartRB_List", IsNullable = true)]
        public String FBGain_Cal_StartRB_List
        {
            get
            {
                return m_FBGain_Cal_StartRB_List;
            }

            set
            {
                m_FBGain_Cal_StartRB_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_StartRB_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_StartRB_List); } set { } }

        [XmlElement("FBGain_Cal_NumRB_List", IsNullable = true)]
        public String FBGain_Cal_NumRB_List
        {
            get
            {
                return m_FBGain_Cal_NumRB_List;
            }

            set
            {
                m_FBGain_Cal_NumRB_List = value;
            }
        }
        [XmlIgnore]
        public bool FBGain_Cal_NumRB_ListSpecified { get { return !String.IsNullOrEmpty(m_FBGain_Cal_NumRB_List); } set { } }
        
      /***************************************
       * XPT Delay Sweep Params
       * **************************************/        
        
        [XmlElement("XPT_Delay_Swp_Channel_List", IsNullable = true)]
        public String XPT_Delay_Swp_Channel_List
        {
            get
            {
                return m_XPT_Delay_Swp_Channel_List;
            }

            set
            {
                m_XPT_Delay_Swp_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Channel_List); } set { } }

        [XmlElement("XPT_Delay_Swp_Upper_Bound_Channel_List", IsNullable = true)]
        public String XPT_Delay_Swp_Upper_Bound_Channel_List
        {
            get
            {
                return m_XPT_Delay_Swp_Upper_Bound_Channel_List;
            }

            set
            {
                m_XPT_Delay_Swp_Upper_Bound_Channel_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Upper_Bound_Channel_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Upper_Bound_Channel_List); } set { } }

        /// <summary>
        /// The delay sweep's RB lists are separate from the Waveform child's Start_RB and
        /// Number_Of_RBs. Both sets can appear in one sweep, and nothing in these classes
        /// reconciles them.
        /// </summary>
        [XmlElement("XPT_Delay_Swp_Num_RB_List", IsNullable = true)]
        public String XPT_Delay_Swp_Num_RB_List
        {
            get
            {
                return m_XPT_Delay_Swp_Num_RB_List;
            }

            set
            {
                m_XPT_Delay_Swp_Num_RB_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Num_RB_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Num_RB_List); } set { } }

        [XmlElement("XPT_Delay_Swp_Start_RB_List", IsNullable = true)]
        public String XPT_Delay_Swp_Start_RB_List
        {
            get
            {
                return m_XPT_Delay_Swp_Start_RB_List;
            }

            set
            {
                m_XPT_Delay_Swp_Start_RB_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Start_RB_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Start_RB_List); } set { } }

        [XmlElement("XPT_Delay_Swp_BW_List", IsNullable = true)]
        public String XPT_Delay_Swp_BW_List
        {
            get
            {
                return m_XPT_Delay_Swp_BW_List;
            }

            set
            {
                m_XPT_Delay_Swp_BW_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_BW_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_BW_List); } set { } }

        /// <summary>
        /// The 5, 10 and 20 MHz offset lists are each their own element. Adding another bandwidth
        /// takes a new property, a new Specified flag and a new backing field, since nothing here
        /// is keyed by bandwidth.
        /// </summary>
        [XmlElement("XPT_Delay_Swp_5MHz_Offset_List", IsNullable = true)]
        public String XPT_Delay_Swp_5MHz_Offset_List
        {
            get
            {
                return m_XPT_Delay_Swp_5MHz_Offset_List;
            }

            set
            {
                m_XPT_Delay_Swp_5MHz_Offset_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_5MHz_Offset_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_5MHz_Offset_List); } set { } }

        [XmlElement("XPT_Delay_Swp_10MHz_Offset_List", IsNullable = true)]
        public String XPT_Delay_Swp_10MHz_Offset_List
        {
            get
            {
                return m_XPT_Delay_Swp_10MHz_Offset_List;
            }

            set
            {
                m_XPT_Delay_Swp_10MHz_Offset_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_10MHz_Offset_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_10MHz_Offset_List); } set { } }

        [XmlElement("XPT_Delay_Swp_20MHz_Offset_List", IsNullable = true)]
        public String XPT_Delay_Swp_20MHz_Offset_List
        {
            get
            {
                return m_XPT_Delay_Swp_20MHz_Offset_List;
            }

            set
            {
                m_XPT_Delay_Swp_20MHz_Offset_List = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_20MHz_Offset_ListSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_20MHz_Offset_List); } set { } }

        /// <summary>
        /// Separate from PA_State_List and the XPT Swp1 and Swp2 PA state fields. Each section
        /// reads and writes only its own field, so the same value has to be set in each section
        /// that needs it.
        /// </summary>
        [XmlElement("XPT_Delay_Swp_PA_State", IsNullable = true)]
        public String XPT_Delay_Swp_PA_State
        {
            get
            {
                return m_XPT_Delay_Swp_PA_State;
            }

            set
            {
                m_XPT_Delay_Swp_PA_State = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_PA_StateSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_PA_State); } set { } }

        [XmlElement("XPT_Delay_Swp_RGI_Fudge_From_MLine", IsNullable = true)]
        public String XPT_Delay_Swp_RGI_Fudge_From_MLine
        {
            get
            {
                return m_XPT_Delay_Swp_RGI_Fudge_From_MLine;
            }

            set
            {
                m_XPT_Delay_Swp_RGI_Fudge_From_MLine = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_RGI_Fudge_From_MLineSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_RGI_Fudge_From_MLine); } set { } }

        [XmlElement("XPT_Delay_Swp_Bias", IsNullable = true)]
        public String XPT_Delay_Swp_Bias
        {
            get
            {
                return m_XPT_Delay_Swp_Bias;
            }

            set
            {
                m_XPT_Delay_Swp_Bias = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_BiasSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Bias); } set { } }

        [XmlElement("XPT_Delay_Swp_IQ_Gain", IsNullable = true)]
        public String XPT_Delay_Swp_IQ_Gain
        {
            get
            {
                return m_XPT_Delay_Swp_IQ_Gain;
            }

            set
            {
                m_XPT_Delay_Swp_IQ_Gain = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_IQ_GainSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_IQ_Gain); } set { } }

        [XmlElement("XPT_Delay_Swp_Env_Scale", IsNullable = true)]
        public String XPT_Delay_Swp_Env_Scale
        {
            get
            {
                return m_XPT_Delay_Swp_Env_Scale;
            }

            set
            {
                m_XPT_Delay_Swp_Env_Scale = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Env_ScaleSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Env_Scale); } set { } }

       [XmlElement("XPT_Delay_Swp_PA_Quiescent_Current", IsNullable = true)]
        public String XPT_Delay_Swp_PA_Quiescent_Current
        {
            get
            {
                return m_XPT_Delay_Swp_PA_Quiescent_Current;
            }

            set
            {
                m_XPT_Delay_Swp_PA_Quiescent_Current = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_PA_Quiescent_CurrentSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_PA_Quiescent_Current); } set { } }

       [XmlElement("XPT_Delay_Swp_Num_IQ_Samples", IsNullable = true)]
        public String XPT_Delay_Swp_Num_IQ_Samples
        {
            get
            {
                return m_XPT_Delay_Swp_Num_IQ_Samples;
            }

            set
            {
                m_XPT_Delay_Swp_Num_IQ_Samples = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Num_IQ_SamplesSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Num_IQ_Samples); } set { } }

        [XmlElement("XPT_Delay_Swp_Cap_Segment_Length", IsNullable = true)]
        public String XPT_Delay_Swp_Cap_Segment_Length
        {
            get
            {
                return m_XPT_Delay_Swp_Cap_Segment_Length;
            }

            set
            {
                m_XPT_Delay_Swp_Cap_Segment_Length = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Cap_Segment_LengthSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Cap_Segment_Length); } set { } }

        /// <summary>
        /// The minimum and maximum delay values are stored as two unrelated strings. No check here
        /// keeps Del_Val_Min at or below Del_Val_Max.
        /// </summary>
        [XmlElement("XPT_Delay_Swp_Del_Val_Min", IsNullable = true)]
        public String XPT_Delay_Swp_Del_Val_Min
        {
            get
            {
                return m_XPT_Delay_Swp_Del_Val_Min;
            }

            set
            {
                m_XPT_Delay_Swp_Del_Val_Min = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Del_Val_MinSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Del_Val_Min); } set { } }

        [XmlElement("XPT_Delay_Swp_Del_Val_Max", IsNullable = true)]
        public String XPT_Delay_Swp_Del_Val_Max
        {
            get
            {
                return m_XPT_Delay_Swp_Del_Val_Max;
            }

            set
            {
                m_XPT_Delay_Swp_Del_Val_Max = value;
            }
        }
        [XmlIgnore]
        public bool XPT_Delay_Swp_Del_Val_MaxSpecified { get { return !String.IsNullOrEmpty(m_XPT_Delay_Swp_Del_Val_Max); } set { } }

        #endregion Class_Member_Variables
        
        #region Class_Member_Variables_Storage
        #region Sweep Params

        /// <summary>
        /// The string settings below start at "", which is exactly the state their Specified flags
        /// report as false. A newly constructed Sweep_Params therefore serializes as a Sweep_Params
        /// element whose only children are nil Device_Selection and Waveform elements.
        /// </summary>
        [XmlIgnore]
        public String m_sweep_type = "";
        [XmlIgnore]
        public String m_ref_channel = "";
        [XmlIgnore]
        public String m_pa_state_list = "";
        [XmlIgnore]
        public String m_bias_list = "";
        [XmlIgnore]
        public String m_rgi_list = "";
        [XmlIgnore]
        public String m_pa_quiescent_current = "";
        [XmlIgnore]
        public String m_iq_gain = "";
        [XmlIgnore]
        public String m_env_scale = "";
        [XmlIgnore]
        public String m_hdet_avgs = "";
        [XmlIgnore]
        public String m_lpm_hdet_avgs = "";
        [XmlIgnore]
        public String m_segment_length = "";
        [XmlIgnore]
        public String m_min_start_pwr = "";
        [XmlIgnore]
        public String m_max_expected_pwr = "";
        [XmlIgnore]
        public String m_lowest_end_pwr = "";
        [XmlIgnore]
        public String m_meas_tx = "";
        [XmlIgnore]
        public String m_measure_ca = "";
        [XmlIgnore]
        public String m_tx_channel_list = "";
        [XmlIgnore]
        public String m_rgi_threshold_list = "";
        [XmlIgnore]
        public String m_use_rgi_pwr_list = "";
        [XmlIgnore]
        public String m_freqcomp_pwr_list = "";
        [XmlIgnore]
        public String m_apt_freqcomp_offset_list = "";
        [XmlIgnore]
        public String m_max_freqcomp_pwr = "";
        [XmlIgnore]
        public String m_min_freqcomp_pwr = "";
        [XmlIgnore]
        public String m_purpose_list = "";
        [XmlIgnore]
        public String m_meas_rx = "";
        [XmlIgnore]
        public String m_rx_channel_list = "";
        [XmlIgnore]
        public String m_rx_actions_list = "";
        [XmlIgnore]
        public String m_rx_pm_list = "";
        [XmlIgnore]
        public String m_dl_level_list = "";
        [XmlIgnore]
        public String m_rx_c0_max_limits = String.Empty;
        [XmlIgnore]
        public String m_rx_c0_min_limits = "";
        [XmlIgnore]
        public String m_rx_c1_max_limits = "";
        [XmlIgnore]
        public String m_rx_c1_min_limits = "";
        [XmlIgnore]
        public String m_rx_c2_max_limits = "";
        [XmlIgnore]
        public String m_rx_c2_min_limits = "";
        [XmlIgnore]
        public String m_rx_c3_max_limits = "";
        [XmlIgnore]
        public String m_rx_c3_min_limits = "";
        /// <summary>
        /// Null until assigned or read from XML. The getter returns it as is, so callers reading
        /// master_device_id or the other Device_Selection values need a null check first.
        /// </summary>
        [XmlIgnore]
        public Device_Selection m_device_selection = null;
        [XmlIgnore]
        public Waveform m_waveform = null;
        [XmlIgnore]
        public String m_config_segment_length = "";
        [XmlIgnore]
        public String m_tuning_segment_length = "";
        [XmlIgnore]
        public String m_minimum_delta_power_dbm100 = "";
        [XmlIgnore]
        public String m_pre_sweep_computation = "";
        [XmlIgnore]
        public String m_post_sweep_computation = "";
        [XmlIgnore]
        public String m_compute_for_sweep = "";
        [XmlIgnore]
        public String m_compute_from_sweep = "";
        [XmlIgnore]
        public String m_enable_sweep_mode = "";
        [XmlIgnore]
        public String m_measure_dc = "";
        [XmlIgnore]
        public String m_use_pilot_only_waveform = "";

        /// <summary>
        /// Holds the element names of the two object-valued children, matching the XmlElement names
        /// on device_selection and waveform. XmlIgnore keeps the array itself out of the XML, and
        /// because the names are repeated here as literals, this array has to change by hand if
        /// either element name changes.
        /// </summary>
        [XmlIgnore]
        public String[] child_nodes = {"Device_Selection", "Waveform"};
        #endregion Sweep Params

        #region XPT Parameters        
        /// <summary>
        /// Backing fields for the XPT section. Each name is its property's name with an m_ prefix,
        /// and the Specified flags read these fields directly, so renaming a field means updating
        /// its property and its flag together.
        /// </summary>
        [XmlIgnore]
        public String m_XPT_Swp1_Channel_List = "";
        [XmlIgnore]
        public String m_XPT_Swp1_PA_State = "";
        [XmlIgnore]
        public String m_XPT_Swp1_RGI_List = "";
        [XmlIgnore]
        public String m_XPT_Swp1_Bias_List = "";
        [XmlIgnore]
        public String m_XPT_Swp1_IQ_Gain = "";
        [XmlIgnore]
        public String m_XPT_Swp1_Env_Scale = "";
        [XmlIgnore]
        public String m_XPT_Swp1_Num_IQ_Samples = "";
        [XmlIgnore]
        public String m_XPT_Swp1_Cap_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Swp1_RGI_Delta_RGI_List = "";
        [XmlIgnore]
        public String m_XPT_Swp1_RGI_Delta_Bias = "";
        [XmlIgnore]
        public String m_XPT_Swp1_RGI_Delta_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Swp2_Channel_List = "";
        [XmlIgnore]
        public String m_XPT_Swp2_EPT_PA_State = "";
        [XmlIgnore]
        public String m_XPT_Swp2_ET_PA_State = "";
        [XmlIgnore]
        public String m_ET_Swp2_Meas_Pwr_List = "";
        [XmlIgnore]
        public String m_XPT_Swp2_Num_IQ_Samples = "";
        [XmlIgnore]
        public String m_XPT_Swp2_Cap_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Swp2_MLine_Calc_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Swp2_IQ_Processing_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Swp2_MLine_Bias_Option = "";
        [XmlIgnore]
        public String m_XPT_Swp2_Enable_Mline_Debug_Info = "";
        [XmlIgnore]
        public String m_XPT_Swp3_Channel_List = "";
        [XmlIgnore]
        public String m_ET_Swp3_Meas_Pwr_List = "";
        [XmlIgnore]
        public String m_XPT_Swp3_Deviation_From_Exp_Power_Max_dBm100 = "";
        [XmlIgnore]
        public String m_XPT_Swp3_Deviation_From_Exp_Power_Min_dBm100 = "";
        [XmlIgnore]
        public String m_XPT_Swp3_Linearizer_Delta_Meas_Power_Min_dBm100 = "";
        [XmlIgnore]
        public String m_XPT_Swp3_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Fcomp_Ref_Channel_List = "";
        [XmlIgnore]
        public String m_XPT_Upper_Bound_Channel_List = "";
        [XmlIgnore]
        public String m_ET_Fcomp_Meas_Pwr_List = "";
        [XmlIgnore]
        public String m_XPT_Fcomp_Deviation_From_Exp_Power_Min_dBm100 = "";
        [XmlIgnore]
        public String m_XPT_Fcomp_Deviation_From_Exp_Power_Max_dBm100 = "";

        #endregion XPT_Params

        #region Down Link Aux Port Sweep
        /// <summary>
        /// Backing fields for the downlink aux port and FBGain settings. They default to "", so
        /// none of these elements appear in a saved sweep until a value is set.
        /// </summary>
        [XmlIgnore]
        public String m_Enable_Downlink_Aux_Port = "";
        [XmlIgnore]
        public String m_Rx_Segment_Length = "";
        [XmlIgnore]
        public String m_Tx_Segment_Length = "";
        [XmlIgnore]
        public String m_Do_FBGain_Cal = "";
        [XmlIgnore]
        public String m_FBGain_Cal_XPTMode_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_Gain_State_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_UBias_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_RxScale_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_GainComp_Val = "";
        [XmlIgnore]
        public String m_Enable_FBGain_Cal_Debug_Mode = "";
        [XmlIgnore]
        public String m_FBGain_Cal_BW_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_StartRB_List = "";
        [XmlIgnore]
        public String m_FBGain_Cal_NumRB_List = "";        
        #endregion Down Link Aux Port Sweep

        #region Down link Delay Sweep
        /// <summary>
        /// Backing fields for the XPT delay sweep. Like the rest of this region they are plain
        /// strings held directly on the sweep, unlike the nested Device_Selection and Waveform
        /// objects.
        /// </summary>
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Channel_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Upper_Bound_Channel_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Num_RB_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Start_RB_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_BW_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_5MHz_Offset_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_10MHz_Offset_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_20MHz_Offset_List = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_PA_State = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_RGI_Fudge_From_MLine = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Bias = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_IQ_Gain = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Env_Scale = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_PA_Quiescent_Current = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Num_IQ_Samples = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Cap_Segment_Length = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Del_Val_Min = "";
        [XmlIgnore]
        public String m_XPT_Delay_Swp_Del_Val_Max = "";
        #endregion Downlimk Delay Sweep

        #endregion Class_Member_Variables_Storage
        
        
        #region Function
        public Sweep_Params CreateNewSweep(ref TreeView tv_new_sp, Sweep_Params sp)
        {
            return sp;
        }

        /// <summary>
        /// Has five string elements, none with Specified flags, all defaulting to "". Once a
        /// Device_Selection object exists, every one of its elements is written on save, empty or
        /// not, which differs from how the sweep's own fields behave.
        /// </summary>
        [Serializable]
        public class Device_Selection
        {
             /// <summary>
             /// XmlSerializer calls this to create a Device_Selection whenever it reads a
             /// Device_Selection element that is not marked nil.
             /// </summary>
             public Device_Selection()
            {
                
            }
            
            #region Class_Member_Variables

            /// <summary>
            /// The master and slave IDs are stored as text and never compared. The same ID in both
            /// passes through unchanged.
            /// </summary>
            [XmlElement("Master_Device_ID", IsNullable = true)]
            public String master_device_id
            {
                get
                {
                    return m_master_device_id;
                }

                set
                {
                    m_master_device_id = value;
                }
            }

            [XmlElement("Slave_Device_ID", IsNullable = true)]
            public String slave_device_id
            {
                get
                {
                    return m_slave_device_id;
                }

                set
                {
                    m_slave_device_id = value;
                }
            }

            /// <summary>
            /// The map is held as one text value. Any structure inside it is not parsed or checked
            /// against the master or slave IDs here.
            /// </summary>
            [XmlElement("NV_Device_To_Chain_Map", IsNullable = true)]
            public String nv_device_to_chain_map
            {
                get
                {
                    return m_nv_device_to_chain_map;
                }

                set
                {
                    m_nv_device_to_chain_map = value;
                }
            }

            [XmlElement("Tx_Device_To_Calibrate", IsNullable = true)]
            public String tx_device_to_calibrate
            {
                get
                {
                    return m_tx_device_to_calibrate;
                }

                set
                {
                    m_tx_device_to_calibrate = value;
                }
            }

            [XmlElement("Rx_Device_To_Calibrate", IsNullable = true)]
            public String rx_device_to_calibrate
            {
                get
                {
                    return m_rx_device_to_calibrate;
                }

                set
                {
                    m_rx_device_to_calibrate = value;
                }
            }
            #endregion Class_Member_Variables

            #region Class_Member_Variables_Storage
            
            [XmlIgnore]
            public String m_master_device_id = "";
            [XmlIgnore]
            public String m_slave_device_id = "";
            [XmlIgnore]
            public String m_nv_device_to_chain_map = "";
            [XmlIgnore]
            public String m_tx_device_to_calibrate = "";
            [XmlIgnore]
            public String m_rx_device_to_calibrate = "";
            [XmlIgnore]
            public String m_sweep_num = "";

            #endregion Class_Member_Variables_Storage
        
        }

        /// <summary>
        /// Nested under Sweep_Params like Device_Selection. Its six string elements have no
        /// Specified flags, so a Waveform that is present always writes all six elements, with ""
        /// for any that were not set.
        /// </summary>
        [Serializable]
        public class Waveform
        {
             public Waveform()
            {
                
            }
            
            #region Class_Member_Variables

            [XmlElement("Waveform_Type", IsNullable = true)]
            public String waveform_type
            {
                get
                {
                    return m_waveform_type;
                }

                set
                {
                    m_waveform_type = value;
                }
            }

            /// <summary>
            /// Start_RB and Number_Of_RBs stay as text. Nothing here checks that the start plus the
            /// count fits within a bandwidth, so a start of 40 with 20 RBs is stored as given.
            /// </summary>
            [XmlElement("Start_RB", IsNullable = true)]
            public String start_rb
            {
                get
                {
                    return m_start_rb;
                }

                set
                {
                    m_start_rb = value;
                }
            }

            [XmlElement("Number_Of_RBs", IsNullable = true)]
            public String number_of_rbs
            {
                get
                {
                    return m_number_of_rbs;
                }

                set
                {
                    m_number_of_rbs = value;
                }
            }

            /// <summary>
            /// Tx and Rx bandwidths are independent elements. Leaving Rx_BW at "" still writes an
            /// empty Rx_BW element, because this class has no flag to suppress it.
            /// </summary>
            [XmlElement("Tx_BW", IsNullable = true)]
            public String tx_bw
            {
                get
                {
                    return m_tx_bw;
                }

                set
                {
                    m_tx_bw = value;
                }
            }
            
            [XmlElement("Rx_BW", IsNullable = true)]
            public String rx_bw
            {
                get
                {
                    return m_rx_bw;
                }

                set
                {
                    m_rx_bw = value;
                }
            }
            
            /// <summary>
            /// Separate from Waveform_Type. Both can be set at once, and neither value overrides or
            /// clears the other in this class.
            /// </summary>
            [XmlElement("EUL_Waveform_Type", IsNullable = true)]
            public String eul_waveform_type
            {
                get
                {
                    return m_eul_waveform_type;
                }

                set
                {
                    m_eul_waveform_type = value;
                }
            }
            #endregion Class_Member_Variables

            #region Class_Member_Variables_Storage
            
            [XmlIgnore]
            public String m_waveform_type = "";
            [XmlIgnore]
            public String m_start_rb = "";
            [XmlIgnore]
            public String m_number_of_rbs = "";
            [XmlIgnore]
            public String m_tx_bw = "";
            [XmlIgnore]
            public String m_rx_bw = "";
            [XmlIgnore]
            public String m_eul_waveform_type = "";
            [XmlIgnore]
            public String m_sweep_num = "";

            #endregion Class_Member_Variables_Storage
        
        }
        #endregion Function
    }
    }
}
