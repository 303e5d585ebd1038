/*
 * Declares a wizard contract with a header text and four bool-returning steps: initialize, move to
 * the next page, move to the previous page, and apply values.
 */
using System.Windows.Forms;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM
{
    public interface IWizard
    {
        #region Properties

        string HeaderText
        {
            get;
        }

        #endregion

        #region Methods

        bool InitializeWizard();

        bool MoveToNextPage();

        bool MoveToPreviousPage();

        bool ApplyValues();

        #endregion
    }
}
