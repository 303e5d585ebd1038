/*
 * Collects a user's choice from a modal form that shows a message, an optional image and a
 * drop-down of preset values. The framework sets the input properties first.
 * MessageBoxWithInputAndImage then copies them onto a new MessageBoxWithInputAndOutputFrm and
 * blocks until the form closes. Afterwards it copies the form's selection and button text back
 * into the Comments and Result outputs. The dialog caption carries the current unit index.
 */
using System.IO;
using RALNOZA.QTMDotNetKernelInterface;
using System.Windows.Forms;
using RALNOZA.QTMToolKit.Tools;

namespace RALNOZA.QTMToolKit
{
    internal class MessageBoxWithInput
    {
        private string msgLabel;

        [QTMParameter(ParameterIOType.Input, DefaultValue = "Message " , TestList = "MessageBoxWithInputAndImage " ,Description = "Message text to display in the dialog. \"\\n\" and \"\\r\" are treated as new line characters.")]
        public string Message
        {
            get { return msgLabel; }
            set { msgLabel = value; }
        }

        private string okBtnLabel;

        [QTMParameter(ParameterIOType.Input, DefaultValue = "Ok ",TestList="MessageBoxWithInputAndImage ", Description = "Text for the OK Button ")]
        public string OKBtnLabel
        {
            get { return okBtnLabel; }
            set { okBtnLabel = value; }
        }

        private string cancelBtnLabel;

        /// <summary>
        /// This property has no getter, so the value lives only in cancelBtnLabel, which the test
        /// passes to the form directly.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, DefaultValue = "Cancel ",TestList="MessageBoxWithInputAndImage ", Description = "Text for Cancel Button ")]
        public string CancelBtnLabel
        {
            set
            {
                cancelBtnLabel = value;
            }
        }

        /// <summary>
        /// The values are kept as one ';'-separated string and handed to the form unsplit. As with
        /// the cancel label, the field is the only place the value can be read back.
        /// </summary>
        private string comboValues;
        [QTMParameter(ParameterIOType.Input, DefaultValue = "1;2;3 ",TestList="MessageBoxWithInputAndImage ", Description = "; separated values for the drop down box ")]
        public string ComboValues
        {
            set
            {
                comboValues = value;
            }
        }

        private string comments;
        [QTMParameter(ParameterIOType.Output, TestList = " MessageBoxWithInputAndImage", Description = " Selection from the drop down box")]
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// Result has no setter, so the test writes this field directly after the dialog closes.
        /// </summary>
        private string result;
        [QTMParameter(ParameterIOType.Output, TestList = " MessageBoxWithInputAndImage", Description = "Text of the ok/cancel button")]
        public string Result
        {
            get { return result; }
        }

        private string imageFile;
        [QTMParameter(ParameterIOType.Input, DefaultValue = " ", TestList = " MessageBoxWithInputAndImage", Description = "File name for the image to be displayed ", DisplayHint = DisplayHints.FILE, NumberOfElements = 1)]
        public string ImageFile
        {
            get { return imageFile; }
            set { imageFile = value; }
        }

        private int width;

        [QTMParameter(ParameterIOType.Input, DefaultValue = "760",TestList="MessageBoxWithInputAndImage ", Description = "The initial width of the dialog ")]
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        private int height;

        [QTMParameter(ParameterIOType.Input, DefaultValue = "350",TestList="MessageBoxWithInputAndImage ", Description = "The initial height of the dialog ")]
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        [QTMTest(Description = "Displays a MessageBox with text box for input and an image on the side", CanAddToTestPlan = true)]
        public bool MessageBoxWithInputAndImage()
        {
            MessageBoxWithInputAndOutputFrm mf = new MessageBoxWithInputAndOutputFrm();
            int idx = -1;
            // The caption carries the index reported by SerialNumber; for example, index 2 gives
            // "Display At 2".
            SerialNumber.GetCurrentUnitIndex(out idx);
            mf.Caption = "Display At " + idx.ToString();
            mf.Message = Message;
            mf.CancelBtnLabel = cancelBtnLabel;
            mf.OKBtnLabel = okBtnLabel;
            mf.ImageFile = ImageFile;
            mf.ComboValues = comboValues;
            // A zero or negative width or height leaves the form at its own size. The attribute
            // defaults of 760 by 350 apply when the plan supplies no value.
            if (width > 0) mf.Width = width;
            if (height > 0) mf.Height = height;
            // ShowDialog blocks this test step until the user closes the form, so the outputs
            // below are read only after a choice is made.
            mf.ShowDialog();
            this.Comments = mf.Comments;
            this.result = mf.result;
            // The test returns true however the form was closed; which button was pressed shows
            // only through Result.
            return true;
        }

    }
}
