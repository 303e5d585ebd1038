/*
 * Names the result codes of a download response, with zero meaning success and each nonzero code a
 * distinct failure.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum TlvDownloadResponseErrorCodeEnum
    {
        /// <summary>
        /// Success is zero; codes 1 through 23 each name a separate failure.
        /// </summary>
        Success                         = 0,
        Length_Error                    = 1,
        Version_Error                   = 2,
        Signature_Error                 = 3,
        No_Memory_Error                 = 4,
        NVM_Tag_Error                   = 5,
        NVM_Length_Error                = 6,
        BT_Mode_Error                   = 7,
        Unknown_Error                   = 8,
        Type_Error                      = 9,
        Image_Type_Error                = 10,
        CRC_Error                       = 11,
        ID_Error                        = 12,
        Wrong_Ver_Error                 = 13,
        Small_Ver_Error                 = 14,
        Region_Error                    = 15,
        No_Patch_Error                  = 16,
        Wrong_Anti_Rolback_Error        = 17,
        OTP_WR_Error                    = 18,
        Invalid_Patch_PER_OTP_Error     = 19,
        Invalid_Patch_Header_Error      = 20,
        Invalid_RSA_Key_Error           = 21,
        Invalid_RSA_Signature_Error     = 22,
        Invalid_Serial_Number_Error     = 23,

        /// <summary>
        /// Left unnumbered, so C# assigns it 24, one past the last explicit code, which places it
        /// after every valid code.
        /// </summary>
        InvalidTlvDownloadResponseErrorCodeValue
    };
};
