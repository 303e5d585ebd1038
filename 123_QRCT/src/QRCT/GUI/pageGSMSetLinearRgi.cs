/*
 * Builds the Set Linear RGI page: AddAction creates a mode-select action carrying modeID and a
 * QLIB_FTM_GSM_SET_LINEAR_RGI action fed from the slot, RGI index and mod type controls. It
 * registers those controls in ctrlTable and gives each a Tag value, then attaches both actions,
 * mode-select first, to one button before loadDefaultValues runs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using QMSL;

namespace QRCT.GUI
{
	/// <summary> 
	/// Summary description for pageGSM_SetLinearRgi.
	/// </summary>
	public partial class pageGSMSetLinearRgi : genericTestApi
	{
        public pageGSMSetLinearRgi()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        /// <summary>
        /// The constructor only lays out controls; registration, combo binding and action wiring
        /// all happen here.
        /// </summary>
        public void AddAction(QMSL_FTM_MODE_ID modeID)
        {
            ftmValueData input = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            // The first action sends modeID as an unsigned int through QLIB_FTM_SET_MODE_ID.
            ftmAction activeMode = new ftmAction(this);
            activeMode.addInput(input);
            activeMode.apiTestName = "QLIB_FTM_SET_MODE_ID";

            testApiTitle = "Set Linear RGI";
            //init controls.
            ctrlTable.Add(txtSlotNum.Name, txtSlotNum);
            ctrlTable.Add(txtRgiIndex.Name, txtRgiIndex);
            ctrlTable.Add(cboModType.Name, cboModType);
           
            //bind mode
            ArrayList modesList = new ArrayList();
            // Each pair couples a display label with a number: EDGE 0, GSM 1.
            modesList.Add(new CFtmDataPair("EDGE", 0));            
            modesList.Add(new CFtmDataPair("GSM", 1));
            ComboDataBind(cboModType, modesList);

            txtSlotNum.Tag = "0";
            txtRgiIndex.Tag = "0";            
            // The mode combo's Tag is the number 1, matching GSM, while the text boxes hold
            // strings.
            cboModType.Tag = 1;

            txtSlotNum.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
            txtRgiIndex.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            ftmAction newAction = new ftmAction(this);
            newAction.apiTestName = "QLIB_FTM_GSM_SET_LINEAR_RGI";
            newAction.testBriefDesp = "Forces the transmitter to use the specified RF gain index";
            // Inputs are added in the order slot, RGI index, mod type, with sizes ushort, ushort,
            // uchar.
            ftmCtrlData a0 = new ftmCtrlData(txtSlotNum, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData a1 = new ftmCtrlData(txtRgiIndex, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData a2 = new ftmCtrlData(cboModType, FTMDATASIZE.FTM_UCHAR);
            newAction.addInput(a0);
            newAction.addInput(a1);
            newAction.addInput(a2);
            
            ArrayList actionList = new ArrayList();
            actionList.Add(activeMode);
            actionList.Add(newAction);
            Actions2Button(actionList, bnSetLinearRgi);
            loadDefaultValues();

        }
    }
}
