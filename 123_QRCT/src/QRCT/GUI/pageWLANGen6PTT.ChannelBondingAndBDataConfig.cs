/*
 * Fills the channel-bonding combobox with label/value pairs that depend on the chip text in
 * cboWlanID, and keeps a list of picture boxes indexed by those values. On each selection the page
 * shows only the matching picture, then reloads the channel and rate lists. It also swaps two NV
 * file group boxes when the offline checkbox toggles, and sends an antenna-select FTM action built
 * from a radio button's Tag. The container, property and descriptor classes expose a list of
 * property objects to a property grid through ICustomTypeDescriptor, reading and writing each
 * object's currentValue directly.
 */
using QRCT.properties;
using QRCT.GUI;
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using ErrorMessages = System.Collections.Generic.Dictionary<string, string>;
namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
        #region Helper objects/methods for LUT-initialized comboboxes

        /// <summary>
        /// Encapsulates the mapping between legible combobox strings, 
        /// their target enumerations per chip vendor and their target enumerations per chip type
        /// </summary>
        private class RateEnumEntry
        {
            /// <summary>
            /// One table row: a mode, the text shown in a combobox, a bandwidth, one enum value per
            /// chip column, and the baseband type the row belongs to.
            /// </summary>
            public String mode;
            public String comboString;
            public int bandWidth;
            public int wcn131xEnum;
            public int wcn3660Enum;
            public int wcn3680Enum;
            public BaseBandSupportedType type;
            /// <summary>
            /// The argument order differs from the field order: the three chip enums come before
            /// bandwidth, and the combo string is last.
            /// </summary>
            public RateEnumEntry(string modeIn, int wcn131xEnumIn, int wcn3660EnumIn, int wcn3680EnumIn,
                int bandWidthIn, BaseBandSupportedType bbTypeIn, string comboStringIn)
            {
                mode = modeIn;
                comboString = comboStringIn;
                bandWidth = bandWidthIn;
                wcn131xEnum = wcn131xEnumIn;
                wcn3660Enum = wcn3660EnumIn;
                wcn3680Enum = wcn3680EnumIn;
                type = bbTypeIn;
            }
        }

        /// <summary>
        /// Stored in RateEnumEntry.type.
        /// </summary>
        private enum BaseBandSupportedType
        {
            Riva = 0,
            Pronto = 1,
            Both = 2
        }

        #endregion

        #region wcn3660 V3.0 nv control

        /// <summary>
        /// Each option's value is later used as an index into channelBondingPics, so every value
        /// must have a picture at that position.
        /// </summary>
        private void configureChannelBonding()
        {
            if (this.cboWlanID.Text == strWcn3660 || this.cboWlanID.Text == strWcn3620)
            {
                // Values here are 0, 1 and 3, not 0 to 2, so the list from UpdateCBpics must hold
                // all eleven pictures for value 3 to reach pbCb3.
                System.Collections.ArrayList cbOptions = new System.Collections.ArrayList();
                cbOptions.Add(new CFtmDataPair("None", 0));
                cbOptions.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                cbOptions.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                this.ComboDataBind(this.cboChannelBonding, cbOptions);
                this.UpdateCBpics();
                this.cboChannelBonding.Enabled = true;
            }
            else if (this.cboWlanID.Text == strWcn3680)
            {
                System.Collections.ArrayList cbOptions = new System.Collections.ArrayList();
                cbOptions.Add(new CFtmDataPair("None", 0));
                cbOptions.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                cbOptions.Add(new CFtmDataPair("40MHz BW Primary CENTERED", 2));
                cbOptions.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ CENTERED", 4));                
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ CENTERED 40/80MHZ CENTERED", 5));                
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ CENTERED", 6));                
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ LOW", 7));               
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ LOW", 8));
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ HIGH", 9));
                cbOptions.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ HIGH", 10));
                this.ComboDataBind(this.cboChannelBonding, cbOptions);
                // Builds the same eleven-entry list as UpdateCBpics, because values 0 to 10 are
                // all offered here.
                this.channelBondingPics = new System.Collections.ArrayList();

                this.channelBondingPics.Add(this.pbCb0);
                this.channelBondingPics.Add(this.pbCb1);
                this.channelBondingPics.Add(this.pbCb2);
                this.channelBondingPics.Add(this.pbCb3);
                this.channelBondingPics.Add(this.pbCb4);
                this.channelBondingPics.Add(this.pbCb5);
                this.channelBondingPics.Add(this.pbCb6);
                this.channelBondingPics.Add(this.pbCb7);
                this.channelBondingPics.Add(this.pbCb8);
                this.channelBondingPics.Add(this.pbCb9);
                this.channelBondingPics.Add(this.pbCb10);
                this.cboChannelBonding.Enabled = true;
            }
            else
            {
                // Other chips get only "None" (value 0) and a one-picture list, so index 0 is
                // still valid, and the combobox is disabled.
                System.Collections.ArrayList cbOptions = new System.Collections.ArrayList();
                cbOptions.Add(new CFtmDataPair("None", 0));
                this.ComboDataBind(this.cboChannelBonding, cbOptions);

                this.channelBondingPics = new System.Collections.ArrayList();
                this.channelBondingPics.Add(this.pbCb0);
                this.cboChannelBonding.Enabled = false;
            }
            // Starts every chip on "None"; when this changes the index, the handler below runs and
            // reloads the dependent lists.
            cboChannelBonding.SelectedIndex = 0;
        }

        /// <summary>
        /// Position i must hold pbCbi, because the selection handler indexes this list directly by
        /// the option's value.
        /// </summary>
        private void UpdateCBpics()
        {
            this.channelBondingPics = new System.Collections.ArrayList();

            this.channelBondingPics.Add(this.pbCb0);
            this.channelBondingPics.Add(this.pbCb1);
            this.channelBondingPics.Add(this.pbCb2);
            this.channelBondingPics.Add(this.pbCb3);
            this.channelBondingPics.Add(this.pbCb4);
            this.channelBondingPics.Add(this.pbCb5);
            this.channelBondingPics.Add(this.pbCb6);
            this.channelBondingPics.Add(this.pbCb7);
            this.channelBondingPics.Add(this.pbCb8);
            this.channelBondingPics.Add(this.pbCb9);
            this.channelBondingPics.Add(this.pbCb10);
        }

        /// <summary>
        /// Shows the picture for the selected value, hides the others, then refreshes the channel
        /// and rate comboboxes.
        /// </summary>
        private void cboChannelBonding_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //get value for the currently selected item, turn on the associated PictureBox object.
            int index = (int)((CFtmDataPair)cboChannelBonding.SelectedItem).valueMember;
            // A value outside 0 to 10 leaves the pictures unchanged, but the lists below are still
            // reloaded.
            if (index >= 0 && index <= 10)
            {
                // Covers a selection event raised before configureChannelBonding has built the
                // list.
                if (channelBondingPics == null)
                {
                    this.UpdateCBpics();
                }
                foreach (System.Windows.Forms.PictureBox pic in channelBondingPics) 
                { 
                    pic.Visible = false;
                }
                ((System.Windows.Forms.PictureBox)channelBondingPics[index]).Visible = true;
                // Picture 0 stays where it is. Any other picture is moved onto pbCb0's spot,
                // offset by groupBox2's position; for example, pbCb0.Top 20 inside groupBox2.Top
                // 200 gives Top 220.
                if (index > 0)
                {
                    ((System.Windows.Forms.PictureBox)channelBondingPics[index]).Top = pbCb0.Top + groupBox2.Top;
                    ((System.Windows.Forms.PictureBox)channelBondingPics[index]).Left = pbCb0.Left + groupBox2.Left;
                }
            }
            // Runs on every selection, so the channel and rate choices follow the bonding mode.
            loadChannelList();
            setRateComboBoxContents();
        }
        #endregion

        #region Functions used for both NVV3 and the previous implementation

        /// <summary>
        /// Shows one of the two NV file group boxes, chosen by the checkbox state.
        /// </summary>
        private void NVV3OfflineModeEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.CheckBox cbox = (System.Windows.Forms.CheckBox)sender;
            // When neither box is shown, toggling the checkbox changes nothing.
            if (gboxWcn3660NvFileControl.Visible || gboxWcn3660NvV3StandAloneFileControl.Visible) //if visible
            {
                //copy the nv file control box to the nvv3 box and torgle what's visible.
                if (cbox.Checked)
                {
                    //copy gboxWcn3660NvFileControl to gboxWcn3660NvV3StandAloneFileControl
                    CopyBounds(ref gboxWcn3660NvV3StandAloneFileControl, ref gboxWcn3660NvFileControl);
                    // Bounds are copied first so the standalone box takes the exact rectangle of
                    // the box it replaces.
                    gboxWcn3660NvV3StandAloneFileControl.Visible = true;
                    gboxWcn3660NvFileControl.Visible = false;
                }
                else
                {
                    // Unchecking does not copy bounds back; the normal box keeps its own position.
                    gboxWcn3660NvV3StandAloneFileControl.Visible = false;
                    gboxWcn3660NvFileControl.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gives dest the position and size of source; dest's parent control is left as it is.
        /// </summary>
        private void CopyBounds(ref System.Windows.Forms.GroupBox dest, ref System.Windows.Forms.GroupBox source)
        {
            dest.SetBounds(source.Bounds.X, source.Bounds.Y, source.Bounds.Width, source.Bounds.Height);
        }
        #endregion

        /// <summary>
        /// Fires for both the button being cleared and the one being set; only the set button sends
        /// an action, so each switch sends one command.
        /// </summary>
        private void rbAntenna_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                // Tag must be a string holding an unsigned number. A null or non-numeric Tag fails
                // TryParse and nothing is sent, while a non-string Tag makes the cast throw.
                if (uint.TryParse((string)((RadioButton)sender).Tag, out uint enumeration))
                {
                    ftmValueData selectedAntenna = new ftmValueData(enumeration, FTMDATASIZE.FTM_UINT);

                    ftmAction antennaSelect = new ftmAction(this);
                    antennaSelect.apiTestName = "QLIB_FTM_WLAN_WCN_ANTENNA_SELECT";
                    antennaSelect.testBriefDesp = "Antenna Select";
                    antennaSelect.addInput(selectedAntenna);

                    // executeActions takes a list, so the single action is wrapped in one.
                    ArrayList aList = new ArrayList();
                    aList.Add(antennaSelect);
                    executeActions(aList);
                }
            }
        }
    }

	// Property container class - represents a collection of custom property objects
    public class CommonBDataConfigContainer : System.Collections.CollectionBase, ICustomTypeDescriptor
	{
		/// <summary>
		/// Backing field for Name; the collection's entries come from Add, not from this.
		/// </summary>
		private string name;
		public string Name { get { return name; } set { name = value; } }
		#region CollectionBase implementation
		/// <summary>
		/// Accepts only CommonBDataConfigProperty, so the cast in the indexer holds for items added
		/// here.
		/// </summary>
		public void Add(CommonBDataConfigProperty value) { List.Add(value); }
		public CommonBDataConfigProperty this[int index] { get { return (CommonBDataConfigProperty)List[index]; } set { List[index] = value; } }
		#endregion

		#region ICustomTypeDescriptor explicit interface implementation
		/// <summary>
		/// Each of these passes noCustomTypeDesc true, so TypeDescriptor reflects on the class
		/// itself instead of calling back into this implementation.
		/// </summary>
		public String GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public String GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		/// <summary>
		/// Returns one descriptor per stored entry, in insertion order; an empty collection gives
		/// an empty result. The attributes are handed to each descriptor instead of being used to
		/// filter.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptor[] newProps = new PropertyDescriptor[this.Count];
			for (int i = 0; i < Count; i++)
			{
				CommonBDataConfigProperty prop = (CommonBDataConfigProperty)this[i];
				newProps[i] = new CommonBDataConfigPropertyDescriptor(ref prop, attributes);
			}
			return new PropertyDescriptorCollection(newProps);
		}
		/// <summary>
		/// Unlike the overload above, this returns the class's own reflected properties, not the
		/// stored entries.
		/// </summary>
		public PropertyDescriptorCollection GetProperties() { return TypeDescriptor.GetProperties(this, true); }
		/// <summary>
		/// The container owns every descriptor it hands out.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		#endregion
	}
	//Property object - Represents an Individual instance of a custom property
	public class CommonBDataConfigProperty
	{
		/// <summary>
		/// Used as the descriptor's Name; friendlyName is what the grid displays and groupName is
		/// its category.
		/// </summary>
		public string name;
		public string description;
		public string friendlyName;
		public string groupName;
		public System.Type type;
		public object defaultValue;
		/// <summary>
		/// Read and written by CommonBDataConfigPropertyDescriptor. For an enum type it may hold an
		/// int or a constant name.
		/// </summary>
		public object currentValue;
		public CommonBDataConfigProperty(string name, string description, string friendlyName, string groupName, System.Type type, object defaultValue, object currentValue)
		{
			this.name = name;
			this.friendlyName = friendlyName;
			this.defaultValue = defaultValue;
			this.description = description;
			this.type = type;
			this.currentValue = currentValue;
			this.groupName = groupName;
		}
	}
	//Property Descriptor - Describes and md the mechanics of a custom property
	public class CommonBDataConfigPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Refers to the same object stored in the container, so SetValue changes are visible
		/// through the container.
		/// </summary>
		private CommonBDataConfigProperty prop;
		public CommonBDataConfigPropertyDescriptor(ref CommonBDataConfigProperty p, Attribute[] attrs) : base(p.name, attrs) { prop = p; }
		/// <summary>
		/// Together with the empty ResetValue, this means the grid never offers a reset to
		/// defaultValue.
		/// </summary>
		public override bool CanResetValue(object component) { return false; }
		public override Type ComponentType { get { return null; } }
		/// <summary>
		/// Enum.Parse turns currentValue's text into the enum constant, ignoring case. A stored 1
		/// becomes "1" and then the constant with value 1; a stored name matches in any case. A
		/// null currentValue or an unknown name throws.
		/// </summary>
		public override object GetValue(object component)
		{
			// Dirty hack - the property grids will accept enum values, but not integers which represent an enum value
			// Replace int (enum value) with the actual enum constant that the property descriptor expects
			if (prop.type.IsEnum)
			{
				object enumVal = Enum.Parse(prop.type, prop.currentValue.ToString(), true);
				if (enumVal != null) return enumVal; else return 0;
			}
			else return prop.currentValue;
		}
		/// <summary>
		/// Description, display name and category come straight from the property object's fields.
		/// </summary>
		public override String Description { get { return prop.description; } }
		public override String DisplayName { get { return prop.friendlyName; } }
		public override String Category { get { return prop.groupName; } }

		/// <summary>
		/// Every entry can be edited in the grid.
		/// </summary>
		public override bool IsReadOnly { get { return false; } }
		public override Type PropertyType { get { return prop.type; } }
		public override void ResetValue(object component) { }
		/// <summary>
		/// Stores the grid's value unchanged; for an enum type this is the constant, which GetValue
		/// later re-parses from its name.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			prop.currentValue = value;
		}
		/// <summary>
		/// Tells the grid the value never differs from a default, so none is shown as modified.
		/// </summary>
		public override bool ShouldSerializeValue(object component) { return false; }
	}

}
