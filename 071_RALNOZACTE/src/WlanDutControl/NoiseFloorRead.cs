/*
 * Selects between legacy and post-processed noise floor reading, valued zero and one.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public enum NoiseFloorRead
    {
        Legacy = 0,
        Post_process = 1
    }
}
