using System.IO;
using System.Xml.Serialization;
using RALNOZA.QRCT.CustomXML.Legacy;
using Xunit;

namespace CustomXML.Tests
{
    // The page panel and its test API controls are WPF and do not run under Mono; the page
    // definition is read here the way CustomXMLPageManager.processAPIFile reads it.
    public class PageDefinitionTests
    {
        const string Page =
@"<QRCTCustomAPIPage MenuItemName='RF' WindowTitle='Tx power'>
  <APIs>
    <QMSLFuncAPI apiTitle='Set Tx' AttachDirection='ATTACH_RIGHT'>
      <controls>
        <TextBox CtrlID='txtPower' X='10' Y='20' Label='Power' Text='15' />
        <ComboBox CtrlID='cmbBand' Label='Band'>
          <Items><CFtmComboItem displayMember='B1' valueMember='1' /><CFtmComboItem displayMember='B3' valueMember='3' /></Items>
        </ComboBox>
        <GroupBox CtrlID='grp' Text='Result'><Controls><Label CtrlID='lblOut' /></Controls></GroupBox>
      </controls>
      <QMSLFuncAction QMSLFuncName='QLIB_FTM_SET_TX_POWER' CtrlID='btnSet'>
        <inputs><ControlInput CtrlID='txtPower' size='FTM_SHORT' /><DataInput data='7' size='FTM_UCHAR' /></inputs>
        <outputs><ControlOutput CtrlID='lblOut' size='FTM_INT' /></outputs>
      </QMSLFuncAction>
    </QMSLFuncAPI>
    <SendSyncAPI apiTitle='Raw' AttachDirection='ATTACH_TOP'>
      <SendSyncAction CtrlID='btnRaw' packetLength='8' msTimeOut='500'>
        <outputs><BitsCtrlOutput CtrlID='lblBits' byteOffset='2' bitOffset='3' bitsLength='4' /></outputs>
      </SendSyncAction>
    </SendSyncAPI>
  </APIs>
</QRCTCustomAPIPage>";

        static QRCTCustomAPIPage Read(string xml)
        {
            return (QRCTCustomAPIPage)new XmlSerializer(typeof(QRCTCustomAPIPage)).Deserialize(new StringReader(xml.Replace('\'', '"')));
        }

        [Fact]
        public void PageDefinitionGivesItsApisControlsAndActions()
        {
            QRCTCustomAPIPage page = Read(Page);

            Assert.Equal("Tx power", page.pageTitle);
            var test = Assert.IsType<QRCTCustomTestAPI>(page.APIs[0]);
            Assert.Equal(QRCTCUSTOMAPIPOSITION.ATTACH_RIGHT, test.AttachDirection);
            Assert.Equal("15", Assert.IsType<QRCTTextBox>(test.controls[0]).Text);
            Assert.Equal(new[] { "B1", "B3" }, System.Array.ConvertAll(Assert.IsType<QRCTComboBox>(test.controls[1]).Items, i => i.displayMember));
            Assert.IsType<QRCTLabel>(Assert.IsType<QRCTGroupBox>(test.controls[2]).Controls[0]);

            CustomXMLAction action = test.actions[0];
            Assert.Equal("QLIB_FTM_SET_TX_POWER", action.TestApiName);
            Assert.Equal("txtPower", Assert.IsType<QRCTAPICtrlInput>(action.inputs[0]).ctrl_id);
            Assert.Equal("7", Assert.IsType<QRCTAPIDataInput>(action.inputs[1]).data);
            Assert.Equal(FTMDATASIZE.FTM_INT, action.outputs[0].size);

            var sendSync = Assert.IsType<QRCTSendSyncAPI>(page.APIs[1]);
            var bits = Assert.IsType<QRCTAPIStreamBitsOut>(sendSync.actions[0].outputs[0]);
            Assert.Equal(new short[] { 2, 3, 4 }, new[] { bits.byteOffset, bits.bitOffset, bits.bitsLength });
            Assert.Equal(500u, sendSync.actions[0].msTimeOut);
        }

        [Fact]
        public void UnknownSizeNameIsRefused()
        {
            Assert.Throws<System.InvalidOperationException>(() => Read(Page.Replace("FTM_SHORT", "FTM_HALF")));
        }
    }
}
