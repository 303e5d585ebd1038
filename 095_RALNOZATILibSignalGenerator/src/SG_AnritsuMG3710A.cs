/*
 * Reuses all of SG_AnritsuMG3700A's behaviour and adds only a modulation-type setter, which the
 * base version rejects by throwing.
 */
using System;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_AnritsuMG3710A : SG_AnritsuMG3700A, ISignalGenerator_arb
    {
        const string Header = "SG_AnritsuMG3710A: ";

        private void checkForErrors()
        {
        }

        #region ISignalGenerator Members

        /// <summary>
        /// The new modifier hides the base method rather than overriding it, so a call through a
        /// SG_AnritsuMG3700A reference still reaches the throwing base version. Only NONE is
        /// handled, by sending OUTP:MOD OFF.
        /// </summary>
        public new void SetModulationType(SGModulationType modulation)
        {
            try
            {
                switch (modulation)
                {
                    case (SGModulationType.NONE):
                        WriteString("OUTP:MOD OFF");
                        break;
                    default:
                        throw new Exception("NONE is the only modulation implemented.\n");
                }
                checkForErrors();
            }
            catch (Exception ex)
            {
                ex.Source += " SetModulationType";
                throw ex;
            }
        }

        #endregion
    }
}
