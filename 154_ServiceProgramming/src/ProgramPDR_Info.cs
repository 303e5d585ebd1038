/*
 * Provides phone provisioning steps that read and write the MDN, the IMSI parts, NAI profile
 * records, NAI shared secrets, a profile enable flag and the active NAI profile. Each step is a
 * public method returning bool, and its inputs and outputs are the attributed properties. A host
 * sets the inputs, calls one method, then reads the outputs and the result. Every method first
 * checks that the shared phone object is connected, then calls the phone with UnLockSPC and, for
 * most steps, NAI_Index. A non-empty error string returned by reference counts as failure and is
 * copied into ErrorMsg. The NAI_Info record built in the constructor lives across calls: ReadNAI
 * fills it, and WriteNAI overwrites its fields before sending it back.
 */
using System;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Timers;

namespace ServiceProgramming
{
    /// <summary>
    /// The TestList string of each parameter attribute below names the public methods of this class
    /// that the parameter belongs to, as comma-separated method names, for example DirectoryNum
    /// lists only WriteMDN.
    /// </summary>
    [QTMTestClass]
    class ProgramPDR_Info
    {
        #region Local Members
        /// <summary>
        /// Taken from PhoneWrapper.phone in the constructor; every public method checks
        /// IsPhoneConnected on it before anything else, and every device read or write here goes
        /// through it.
        /// </summary>
        Phone phoneConnect;
        /// <summary>
        /// Used only by WriteIMSI, to turn the zero-padded IMSI string into the byte array that the
        /// phone write takes.
        /// </summary>
        Utilities util;
        /// <summary>
        /// Profile record kept for the life of the instance: ReadNAI passes it by reference for the
        /// phone to fill, and WriteNAI overwrites its fields from the _IN properties before sending
        /// it, so any field WriteNAI does not assign keeps what the last read left in it.
        /// </summary>
        NAI_Info naiInfo;
         

        string unlockSpc;
        /// <summary>
        /// Passed as the unlock code on every phone call made in this class, including the two
        /// active-profile calls that take no profile index.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "ReadIMSI,WriteIMSI,ReadMDN,WriteMDN,ReadNAI,WriteNAI,EnableNAIProfile,ReadNAIProfileEnable,ReadNAIPassword,WriteNAIPassword,ReadNAIActiveProfile,WriteNAIActiveProfile",
        Description = "SPC used to unlock phone",
        DefaultValue = "000000",
        NumberOfElements = 1)]        
        public string UnLockSPC
        {
			get
			{
				return unlockSpc;
			}
            set
            {
                unlockSpc = value;
            }
		}


        int naiIndex;
        /// <summary>
        /// Selects the profile or slot addressed by the MDN, IMSI, enable, password and NAI calls;
        /// the two active-profile methods pass no index to the phone and use this value only in
        /// their log text.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "EnableNAIProfile,ReadIMSI,WriteIMSI,ReadMDN,WriteMDN,ReadNAI,WriteNAI,ReadNAIPassword,WriteNAIPassword",
        Description = "Index of NAI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public int NAI_Index
        {
			get
			{
				return naiIndex;
			}
            set
            {
                naiIndex = value;
            }
		}


        string dirNum;
        /// <summary>
        /// Number sent by WriteMDN; when Default_Format is true, WriteMDN replaces whatever was
        /// supplied here with a derived number, so the supplied value has no effect in that mode.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteMDN",
        Description = "Directory Number",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string DirectoryNum
        {
			get
			{
				return dirNum;
			}
            set
            {
                dirNum = value;
            }
		}


        bool default_Format;
        /// <summary>
        /// Chooses, inside WriteMDN, between writing DirectoryNum as given and building a
        /// ten-character number from six zeros plus the last four decimal digits of the pseudo ESN.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteMDN",
        Description = "Flag whether MDN is fixed or follows Default format(e.g. Default is 000000xxxx where last four digits are from ESN)",
        DefaultValue = "False",
        NumberOfElements = 1)]        
        public bool Default_Format
        {
			get
			{
				return default_Format;
			}
            set
            {
                default_Format = value;
            }
		}


        string dirNumOut;
        /// <summary>
        /// Filled by ReadMDN from the phone; WriteMDN sets it to the number it actually wrote, or
        /// to an empty string when the write fails or throws.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "WriteMDN,ReadMDN",
        Description = "Directory Number",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string DirectoryNumOut
        {
			get
			{
				return dirNumOut;
			}
            set
            {
                dirNumOut = value;
            }
		}


        string pcsDirNumOut;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadMDN",
        Description = "PCS Directory Number",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string PCS_DirectoryNumberOut
        {
			get
			{
				return pcsDirNumOut;
			}
            set
            {
                pcsDirNumOut = value;
            }
		}


        string dpESN;
        /// <summary>
        /// Written only by WriteMDN in Default_Format mode, where it holds the decimal text of the
        /// pseudo ESN; any failure in WriteMDN resets it to an empty string, whichever mode was
        /// used.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "WriteMDN",
        Description = "PsuedoESN in Decimal",
        DefaultValue = "0",
        NumberOfElements = 1)]        
        public string PseudoESNDecimal
        {
			get
			{
				return dpESN;
			}
            set
            {
                dpESN = value;
            }
		}


        int naiActiveProfile_in;
        /// <summary>
        /// Profile number sent by WriteNAIActiveProfile, which reads it through the backing field
        /// rather than this property.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAIActiveProfile",
        Description = "NAI Profile to set as active",
        DefaultValue = "0",
        NumberOfElements = 1)]        
        public int NAIActiveProfile_IN
        {
			get
			{
				return naiActiveProfile_in;
			}
            set
            {
                naiActiveProfile_in = value;
            }
		}


        int naiActiveProfile;
        /// <summary>
        /// Set by ReadNAIActiveProfile only after a successful read; it becomes -9999 when the read
        /// throws and keeps its previous value when the phone reports an error string.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAIActiveProfile",
        Description = "The active NAI Profile",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public int NAIActiveProfile
        {
			get
			{
				return naiActiveProfile;
			}
            set
            {
                naiActiveProfile = value;
            }
		}


        string nai_name_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "NAI Profile Name",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_NAME_IN
        {
			get
			{
				return nai_name_in;
			}
            set
            {
                nai_name_in = value;
            }
		}


        bool naiActive_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "flag to set NAI Profile as active profile",
        DefaultValue = "false",
        NumberOfElements = 1)]        
        public bool NAIActive_IN
        {
			get
			{
				return naiActive_in;
			}
            set
            {
                naiActive_in = value;
            }
		}

        bool naiProfileEnabled_in;
        /// <summary>
        /// Used by EnableNAIProfile as the flag to write, and by WriteNAI as the enabled field of
        /// the profile record.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "EnableNAIProfile, WriteNAI",
        Description = "NAI Profile Enable Flag",
        DefaultValue = "false",
        NumberOfElements = 1)]        
        public bool NAIProfileEnabled_IN
        {
			get
			{
				return naiProfileEnabled_in;
			}
            set
            {
                naiProfileEnabled_in = value;
            }
		}


        bool usePrefix;
        /// <summary>
        /// Only copied into naiInfo.usePrefix by WriteNAI; this class does no joining of prefix and
        /// domain itself, the phone write receives both pieces separately.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "Define wheter to use prefix or just NAI DOMAIN IN exclusively",
        DefaultValue = "false",
        NumberOfElements = 1)]        
        public bool UseNAIPrefix
        {
			get
			{
				return usePrefix;
			}
            set
            {
                usePrefix = value;
            }
		}

        bool useTetheredPrefix;
        [QTMParameter(
            IOType = ParameterIOType.Input,
            TestList = "WriteNAI",
            Description = "Define wheter to use prefix or just NAI TETHERED DOMAIN IN exclusively",
            DefaultValue = "false",
            NumberOfElements = 1)]
        public bool UseNAITetheredPrefix
        {
            get
            {
                return useTetheredPrefix;
            }
            set
            {
                useTetheredPrefix = value;
            }
        }


        string nai_domain_prefix_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "NAI domain prefix.  Will prepend string domain input param before @",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_DOMAIN_PREFIX_IN
        {
			get
			{
				return nai_domain_prefix_in;
			}
            set
            {
                nai_domain_prefix_in = value;
            }
		}

        /// <summary>
        /// Copied into naiInfo by WriteNAI through the backing field directly, together with the
        /// tethered domain and the UseNAITetheredPrefix flag.
        /// </summary>
        string nai_tethered_domain_prefix_in;
        [QTMParameter(
            IOType = ParameterIOType.Input,
            TestList = "WriteNAI",
            Description = "NAI Tethered domain prefix.  Will prepend string domain input param before @",
            DefaultValue = "",
            NumberOfElements = 1)]
        public string NAI_TETHERED_DOMAIN_PREFIX_IN
        {
            get
            {
                return nai_tethered_domain_prefix_in;
            }
            set
            {
                nai_tethered_domain_prefix_in = value;
            }
        }

        string nai_domain_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "NAI domain.  Will prepend with PREFIX input param",
        DefaultValue = " @hcm.carrier.example",
        NumberOfElements = 1)]        
        public string NAI_DOMAIN_IN
        {
			get
			{
				return nai_domain_in;
			}
            set
            {
                nai_domain_in = value;
            }
		}

        string nai_tethered_domain_in;
        [QTMParameter(
           IOType = ParameterIOType.Input,
           TestList = "WriteNAI",
           Description = "NAI Tethered domain.  Will prepend with PREFIX input param",
           DefaultValue = " @hcm.carrier.example",
           NumberOfElements = 1)]
        public string NAI_TETHERED_DOMAIN_IN
        {
            get
            {
                return nai_tethered_domain_in;
            }
            set
            {
                nai_tethered_domain_in = value;
            }
        }



        bool mn_ha_spi_enable_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool MN_HA_SPI_ENABLE_IN
        {
			get
			{
				return mn_ha_spi_enable_in;
			}
            set
            {
                mn_ha_spi_enable_in = value;
            }
		}


        string mn_ha_spi_in;
        /// <summary>
        /// Hexadecimal text: WriteNAI parses it in base 16 into a signed 16-bit value, so "1F4"
        /// becomes 500 and "FFFF" becomes -1, while a null string becomes 0.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MN_HA_SPI_IN
        {
			get
			{
				return mn_ha_spi_in;
			}
            set
            {
                mn_ha_spi_in = value;
            }
		}


        bool mn_aaa_spi_enable_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool MN_AAA_SPI_ENABLE_IN
        {
			get
			{
				return mn_aaa_spi_enable_in;
			}
            set
            {
                mn_aaa_spi_enable_in = value;
            }
		}


        string mn_aaa_spi_in;
        /// <summary>
        /// Parsed the same way as MN_HA_SPI_IN, as base-16 text into a signed 16-bit value inside
        /// WriteNAI.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MN_AAA_SPI_IN
        {
			get
			{
				return mn_aaa_spi_in;
			}
            set
            {
                mn_aaa_spi_in = value;
            }
		}


        string nai_ha_password_in;
        /// <summary>
        /// Sent together with NAI_AAA_Password_IN in one WriteNAIPassword call for the profile at
        /// NAI_Index.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAIPassword",
        Description = "NAI Password (MN_HA_Shared Secret)",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_HA_Password_IN
        {
			get
			{
				return nai_ha_password_in;
			}
            set
            {
                nai_ha_password_in = value;
            }
		}


        string nai_aaa_password_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAIPassword",
        Description = "NAI Password (MN_AAA_Shared Secret)",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_AAA_Password_IN
        {
			get
			{
				return nai_aaa_password_in;
			}
            set
            {
                nai_aaa_password_in = value;
            }
		}


        bool rev_tunnel_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool REV_TUNNEL_PREFFERED_IN
        {
			get
			{
				return rev_tunnel_in;
			}
            set
            {
                rev_tunnel_in = value;
            }
		}


        string home_addr_in;
        /// <summary>
        /// Passed to the phone as text inside the profile record; no address parsing or checking
        /// happens in this class.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "Mobile IP Address",
        DefaultValue = "0.0.0.0",
        NumberOfElements = 1)]        
        public string HOME_ADDR_IN
        {
			get
			{
				return home_addr_in;
			}
            set
            {
                home_addr_in = value;
            }
		}


        string primary_ha_addr_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "Primary HA Address",
        DefaultValue = "255.255.255.255",
        NumberOfElements = 1)]        
        public string PRIMARY_HA_ADDR_IN
        {
			get
			{
				return primary_ha_addr_in;
			}
            set
            {
                primary_ha_addr_in = value;
            }
		}


        string secondary_ha_addr_in;
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteNAI",
        Description = "Secondary HA Address",
        DefaultValue = "255.255.255.255",
        NumberOfElements = 1)]        
        public string SECONDARY_HA_ADDR_IN
        {
			get
			{
				return secondary_ha_addr_in;
			}
            set
            {
                secondary_ha_addr_in = value;
            }
		}


        string nai_name_out;
        /// <summary>
        /// Like the other ReadNAI outputs, copied from naiInfo after a successful read and reset to
        /// an empty string, false, null or -9999 when the read fails.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "NAI Profile Name",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_NAME
        {
			get
			{
				return nai_name_out;
			}
            set
            {
                nai_name_out = value;
            }
		}


        bool naiActive;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "Flag stating whether the NAI Profile is the active one",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool NAIActive
        {
			get
			{
				return naiActive;
			}
            set
            {
                naiActive = value;
            }
		}

        bool naiProfileEnabled;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAIProfileEnable,ReadNAI",
        Description = "NAI Profile Enable Flag",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool NAIProfileEnabled
        {
			get
			{
				return naiProfileEnabled;
			}
            set
            {
                naiProfileEnabled = value;
            }
		}




        int nai_length_out;
        /// <summary>
        /// Output of ReadNAI, -9999 after a failed read; WriteNAI also copies its current value
        /// into naiInfo.length, so a write sends whatever value this property holds at that moment.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "NAI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public int NAI_LENGTH
        {
			get
			{
				return nai_length_out;
			}
            set
            {
                nai_length_out = value;
            }
		}


        string nai_domain_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "NAI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_DOMAIN
        {
			get
			{
				return nai_domain_out;
			}
            set
            {
                nai_domain_out = value;
            }
		}


        bool mn_ha_spi_enable_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool MN_HA_SPI_ENABLE
        {
			get
			{
				return mn_ha_spi_enable_out;
			}
            set
            {
                mn_ha_spi_enable_out = value;
            }
		}


        string mn_ha_spi_out;
        /// <summary>
        /// Lowercase base-16 text made by ReadNAI from naiInfo.mn_ha_spi, for example 500 becomes
        /// "1f4", which is the form WriteNAI parses back from MN_HA_SPI_IN.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MN_HA_SPI
        {
			get
			{
				return mn_ha_spi_out;
			}
            set
            {
                mn_ha_spi_out = value;
            }
		}


        bool mn_aaa_spi_enable_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool MN_AAA_SPI_ENABLE
        {
			get
			{
				return mn_aaa_spi_enable_out;
			}
            set
            {
                mn_aaa_spi_enable_out = value;
            }
		}


        string mn_aaa_spi_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MN_AAA_SPI
        {
			get
			{
				return mn_aaa_spi_out;
			}
            set
            {
                mn_aaa_spi_out = value;
            }
		}


        string nai_ha_password_out;
        /// <summary>
        /// Set by ReadNAIPassword on success; a phone-reported error clears both this and
        /// NAI_AAA_Password to empty strings.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAIPassword",
        Description = "NAI Password (MN_HA_Shared Secret)",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_HA_Password
        {
			get
			{
				return nai_ha_password_out;
			}
            set
            {
                nai_ha_password_out = value;
            }
		}


        string nai_aaa_password_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAIPassword",
        Description = "NAI Password (MN_AAA_Shared Secret)",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string NAI_AAA_Password
        {
			get
			{
				return nai_aaa_password_out;
			}
            set
            {
                nai_aaa_password_out = value;
            }
		}


        bool rev_tunnel_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public bool REV_TUNNEL_PREFFERED
        {
			get
			{
				return rev_tunnel_out;
			}
            set
            {
                rev_tunnel_out = value;
            }
		}


        string home_addr_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "Home Address",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string HOME_ADDR
        {
			get
			{
				return home_addr_out;
			}
            set
            {
                home_addr_out = value;
            }
		}


        string primary_ha_addr_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "Primary HA Address",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string PRIMARY_HA_ADDR
        {
			get
			{
				return primary_ha_addr_out;
			}
            set
            {
                primary_ha_addr_out = value;
            }
		}


        string secondary_ha_addr_out;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadNAI",
        Description = "Secondary HA Address",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string SECONDARY_HA_ADDR
        {
			get
			{
				return secondary_ha_addr_out;
			}
            set
            {
                secondary_ha_addr_out = value;
            }
		}

        
        string imsi;
        /// <summary>
        /// Input to WriteIMSI, which stores the zero-padded form back into this property, so after
        /// a call that gets past padding it holds at least fifteen characters.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Input,
        TestList = "WriteIMSI",
        Description = "IMSI to write to phone",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string IMSI
        {
			get
			{
				return imsi;
			}
            set
            {
                imsi = value;
            }
		}


        string imsi_len;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "Length of IMSI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string IMSI_Length
        {
			get
			{
				return imsi_len;
			}
            set
            {
                imsi_len = value;
            }
		}


        string mcc;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "Country Code from MSID",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MCC
        {
			get
			{
				return mcc;
			}
            set
            {
                mcc = value;
            }
		}


        string eleven_twelve;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "11_12",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string ELEVEN_TWELVE
        {
			get
			{
				return eleven_twelve;
			}
            set
            {
                eleven_twelve = value;
            }
		}


        string imsi_s;
        /// <summary>
        /// Built by both IMSI methods by joining MIN2 and MIN1, rather than returned by the phone
        /// as a single value.
        /// </summary>
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "IMSI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string IMSI_S
        {
			get
			{
				return imsi_s;
			}
            set
            {
                imsi_s = value;
            }
		}


        string min1;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "Last 7 digits of IMSI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MIN1
        {
			get
			{
				return min1;
			}
            set
            {
                min1 = value;
            }
		}


        string min2;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "Area code of IMSI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string MIN2
        {
			get
			{
				return min2;
			}
            set
            {
                min2 = value;
            }
		}


        string accol;
        [QTMParameter(
        IOType = ParameterIOType.Output,
        TestList = "ReadIMSI,WriteIMSI",
        Description = "Last Digit of IMSI",
        DefaultValue = "",
        NumberOfElements = 1)]        
        public string ACCOL
        {
			get
			{
				return accol;
			}
            set
            {
                accol = value;
            }
		}
 

        string errMsg;
        /// <summary>
        /// Holds the error string from the most recent phone call; a non-empty value is what makes
        /// each method return false, and it is left untouched when the connection check fails or
        /// the phone call itself throws.
        /// </summary>
        [QTMParameter(
           IOType = ParameterIOType.Output,
           TestList = "ReadNAI,WriteNAI,ReadNAIActiveProfile,WriteNAIActiveProfile",
           UnitOfMeasure = "")]
        public string ErrorMsg
        {
            get
            {
                return errMsg;
            }
            set
            {
                errMsg = value;
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Reads PhoneWrapper.phone once, so the wrapper has to hold the phone before an instance
        /// is built; util and naiInfo are created here and reused by every later call on this
        /// instance.
        /// </summary>
        public ProgramPDR_Info()
        {
            phoneConnect = PhoneWrapper.phone;
            util = new Utilities();
            naiInfo = new NAI_Info();
         
        }
        #endregion
        #region Public Methods
        #region MDN Methods

        /// <summary>
        /// Reads the directory number and the PCS directory number for NAI_Index in one phone call.
        /// The outputs are assigned before the error check, so when the phone reports an error they
        /// hold whatever the call left in dn and pcs; only an exception clears them to empty
        /// strings.
        /// </summary>
        public bool ReadMDN()
        {
            string dn = null, pcs = null, err;

            err = "";
            // Checked before the try block, so a disconnected phone returns false with ErrorMsg
            // and every output left as it was.
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.ReadMDN(NAI_Index, UnLockSPC, ref dn, ref pcs, ref err);
                DirectoryNumOut = dn;
                PCS_DirectoryNumberOut = pcs;
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error reading MDN: " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception exception)
            {
                DirectoryNumOut = ""; PCS_DirectoryNumberOut = "";
                DebugMessage.Write("Error", "Excpetion reading MDN: " + exception.Message, TraceLevel.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes DirectoryNum to the phone at NAI_Index, first replacing it with a number derived
        /// from the pseudo ESN when Default_Format is true. On success DirectoryNumOut echoes the
        /// number written; on any failure DirectoryNumOut and PseudoESNDecimal are both cleared.
        /// </summary>
        public bool WriteMDN()
        {

            string err = "";
            bool result = true;
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            try
            {
                // In this mode the supplied DirectoryNum is discarded and rebuilt from the pseudo
                // ESN read just below.
                if (Default_Format == true)
                {
                    string psuedoESN = "";
                    int lengthOfpESN = 0;
                    Int64 placeValue = 0;
                    Int64 placeValueTotal = 0;
                    Int64 endResult = 0;

                    // A separate ProgramPseudoESN instance reads the pseudo ESN; its PseudoESN
                    // string is then treated as hexadecimal text, one digit per character.
                    ProgramPseudoESN programESN = new ProgramPseudoESN();

                    programESN.ReadPseudoESN();

                    lengthOfpESN = programESN.PseudoESN.Length;
                    int[] pESN = new int[lengthOfpESN];


                    //convert hex digits into int and nothing else
                    for (int i = 0; i < lengthOfpESN; i++)
                    {
                        // Each character is parsed on its own as a single hex digit, so "1A"
                        // yields 1 and 10; a character that is not a hex digit throws and ends in
                        // the catch block, clearing the outputs.
                        pESN[i] = int.Parse(programESN.PseudoESN[i].ToString(), NumberStyles.HexNumber);
                    }

                    // Walks the digits from the rightmost, with count1 as the power of 16, and
                    // sums digit times 16 to that power. For "8000001A": 8 times 16^7 is
                    // 2147483648, plus 1 times 16, plus 10, giving 2147483674.
                    for (int OuterLoopCount = (lengthOfpESN - 1), count1 = 0; OuterLoopCount >= 0; OuterLoopCount--, count1++)
                    {
                        placeValue = System.Convert.ToInt64(Math.Pow(16, count1));
                        placeValueTotal = System.Convert.ToInt64(pESN[OuterLoopCount]) * placeValue;
                        endResult = endResult + placeValueTotal;
                    }

                    // Decimal text of the sum, "2147483674" in the example, is also published as
                    // PseudoESNDecimal before the number is built.
                    psuedoESN = endResult.ToString();
                    this.PseudoESNDecimal = psuedoESN;

                    // The number is six zeros followed by the last four decimal digits,
                    // "0000003674" in the example. A sum below 1000 has fewer than four digits, so
                    // the start index is negative and indexing throws into the catch block; an
                    // empty pseudo ESN sums to 0 and fails the same way.
                    DirectoryNum = "000000";
                    for (int i = psuedoESN.Length - 4; i < psuedoESN.Length; i++)
                    {
                        DirectoryNum += psuedoESN[i];
                    }
                }

                // Sends either the supplied DirectoryNum or the one derived above; DirectoryNumOut
                // only takes this value once the phone returns an empty error string.
                phoneConnect.WriteMDN(this.NAI_Index, this.UnLockSPC, this.DirectoryNum, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing MDN: " + ErrorMsg, TraceLevel.Error);
                    DirectoryNumOut = "";
                    PseudoESNDecimal = "";
                    return false;
                }
                else DirectoryNumOut = DirectoryNum;
            }
            catch (Exception exception)
            {
                DebugMessage.Write("Error", "Exception writing MDN: " + exception.Message, TraceLevel.Error);
                DirectoryNumOut = "";
                PseudoESNDecimal = "";
                return false;
            }
            return result;
        }
        #endregion

        #region IMSI Methods
        /// <summary>
        /// Reads the IMSI parts for NAI_Index and stores each in its own output. As in ReadMDN, the
        /// outputs are set before the error check, so only an exception clears them.
        /// </summary>
        public bool ReadIMSI()
        {
            string err;                                     //errmsg
            err = "";
            string mcc_s = ""; string eleven_twelve_s = ""; string min1_s = ""; string min2_s = ""; string accolc_s = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            try
            {
                phoneConnect.ReadPDR_IMSI(NAI_Index, UnLockSPC, ref mcc_s, ref eleven_twelve_s, ref min1_s, ref min2_s, ref accolc_s, ref err);
                MCC = mcc_s;
                ELEVEN_TWELVE = eleven_twelve_s;
                MIN1 = min1_s;
                MIN2 = min2_s;
                // MIN2 goes first and MIN1 second, so MIN2 "555" and MIN1 "1234567" give
                // "5551234567".
                IMSI_S = MIN2 + MIN1;
                ACCOL = accolc_s;
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing MSID " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception writing MSID" , TraceLevel.Error);
                MCC = ""; ELEVEN_TWELVE = ""; MIN1 = ""; MIN2 = ""; ACCOL = ""; IMSI_S = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Left-pads IMSI with zeros to fifteen characters, converts it to bytes with Utilities and
        /// writes it at NAI_Index. The phone call returns the resulting parts, which fill the same
        /// outputs as ReadIMSI and are cleared if anything throws.
        /// </summary>
        public bool WriteIMSI()
        {
            bool result = true;
            string err = null;                              //errmsg
            string mcc_s = ""; string eleven_twelve_s = ""; string min1_s = ""; string min2_s = ""; string accolc_s = "";

            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }

            try
            {
                // A fourteen-character IMSI such as "31001234567890" gains one leading zero and
                // becomes "031001234567890"; one of fifteen or more characters is left as is. A
                // null IMSI throws here and the method returns false with the outputs cleared.
                if (IMSI.Length < 15)
                {
                    string beg_pad = "";
                    for (int i = 0; i < (15 - IMSI.Length); i++)
                    {
                        beg_pad = beg_pad + "0";
                    }
                    IMSI = beg_pad + IMSI;

                }
                byte[] imsi_b = new byte[IMSI.Length];
                // The length passed is that of the padded string, so the conversion covers every
                // character including the added zeros.
                imsi_b = util.ConvertStringToByteArray(IMSI, IMSI.Length);

                phoneConnect.WritePDR_IMSI(NAI_Index, imsi_b, UnLockSPC, ref mcc_s, ref eleven_twelve_s, ref min1_s, ref min2_s, ref accolc_s, ref err);
                MCC = mcc_s;
                ELEVEN_TWELVE = eleven_twelve_s;
                MIN1 = min1_s;
                MIN2 = min2_s;
                IMSI_S = MIN2 + MIN1;
                ACCOL = accolc_s;
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing MSID: " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception exception)
            {
                DebugMessage.Write("Error", "Exception writing MSID" + exception.Message, TraceLevel.Error);
                MCC = ""; ELEVEN_TWELVE = ""; MIN1 = ""; MIN2 = ""; ACCOL = ""; IMSI_S = "";
                return false;
            }
            return result;
        }

        #endregion
        #region NAI Profile Enable Methods

        /// <summary>
        /// Reads the enable flag of the profile at NAI_Index. NAIProfileEnabled is assigned only
        /// after the try block, so a failed read leaves it holding its previous value.
        /// </summary>
        public bool ReadNAIProfileEnable()
        {
            bool enableFlag = false; string err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.ReadNAIEnable(NAI_Index, UnLockSPC, ref enableFlag, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error reading NAI Profile index " + NAI_Index.ToString() + ": " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Reading NAI Profile Enable", TraceLevel.Error);
                NAIProfileEnabled_IN = false;
                return false;
            }
            NAIProfileEnabled = enableFlag;
            return true;
        }

        /// <summary>
        /// Writes the value held in naiProfileEnabled_in as the enable flag of the profile at
        /// NAI_Index; no other part of the profile is sent.
        /// </summary>
        public bool EnableNAIProfile()
        {
            string err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.WriteNAIEnable(NAI_Index, UnLockSPC, naiProfileEnabled_in, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing NAI Profile index " + NAI_Index.ToString() + "; " +ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Enabling NAI Profile " + naiIndex.ToString(), TraceLevel.Error);
                return false;
            }
            return true;
        }
        #endregion
        #region Active NAI Methods

        /// <summary>
        /// Asks the phone which profile is active; this call takes no index. An exception sets
        /// NAIActiveProfile to -9999, while an error string from the phone leaves it unchanged.
        /// </summary>
        public bool ReadNAIActiveProfile()
        {
            int activepro = 0;
            string err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.ReadActiveNAIProfile(UnLockSPC, ref activepro, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error reading Active NAI Profile index " + NAI_Index.ToString() + ": " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Reading Active NAI Profile", TraceLevel.Error);
                NAIActiveProfile = -9999;
                return false;
            }

            NAIActiveProfile = activepro;
            return true;
        }

        /// <summary>
        /// Sends naiActiveProfile_in as the profile to make active; as with the read, no profile
        /// index is passed to the phone.
        /// </summary>
        public bool WriteNAIActiveProfile()
        {
            string err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.WriteActiveNAIProfile(UnLockSPC, naiActiveProfile_in, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing Active NAI Profile index " + NAI_Index.ToString() + "; " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Activating NAI Profile " + naiIndex.ToString(), TraceLevel.Error);
                return false;
            }
            return true;
        }
        #endregion
        #region NAI Password Methods

        /// <summary>
        /// Reads both shared secrets of the profile at NAI_Index in one call and assigns them only
        /// on success; a phone-reported error clears both password outputs.
        /// </summary>
        public bool ReadNAIPassword()
        {
            String HAPass = null, AAAPass = null, err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.ReadNAIPassword(NAI_Index, UnLockSPC, ref HAPass, ref AAAPass, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error reading NAI Password at index " + NAI_Index.ToString() + ": " + ErrorMsg, TraceLevel.Error);
                    NAI_HA_Password = "";
                    NAI_AAA_Password = "";
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Reading NAI Password", TraceLevel.Error);
                NAI_AAA_Password = "";
                return false;
            }

            NAI_AAA_Password = AAAPass;
            NAI_HA_Password = HAPass;
            return true;
        }

        /// <summary>
        /// Writes both shared secrets for the profile at NAI_Index in a single call, so this method
        /// cannot change one secret without also sending the other.
        /// </summary>
        public bool WriteNAIPassword()
        {
            string err;
            err = "";
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                phoneConnect.WriteNAIPassword(NAI_Index, UnLockSPC, NAI_HA_Password_IN, NAI_AAA_Password_IN, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", "Error writing NAI Password at index " + NAI_Index.ToString() + ": " + ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception writing NAI password at index " + naiIndex.ToString(), TraceLevel.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region NAI Methods
        /// <summary>
        /// Fills the shared naiInfo from the phone for NAI_Index and copies its fields into the
        /// outputs. Both failure paths reset the outputs to the same fixed values: NAI_LENGTH
        /// becomes -9999, the flags false, and the text outputs null except NAI_NAME, which becomes
        /// an empty string.
        /// </summary>
        public bool ReadNAI()
        {
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            string err = "";
            try
            {
                // naiInfo is passed by reference, so the phone call may fill it in place or
                // replace it; either way the outputs below are read from it after the call.
                phoneConnect.ReadPDR_NAI_Info(this.NAI_Index, this.UnLockSPC, ref naiInfo, ref err);
                ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", ErrorMsg, TraceLevel.Error);
                    this.NAI_NAME = "";
                    this.NAIActive = false;
                    this.NAIProfileEnabled_IN = false;
                    this.NAI_LENGTH = -9999;
                    this.NAI_DOMAIN = null;
                    this.MN_HA_SPI_ENABLE = false;
                    this.MN_HA_SPI = null;
                    this.MN_AAA_SPI_ENABLE = false;
                    this.MN_AAA_SPI = null;
                    this.REV_TUNNEL_PREFFERED = false;
                    this.HOME_ADDR = null;
                    this.PRIMARY_HA_ADDR = null;
                    this.SECONDARY_HA_ADDR = null;
                    return false;
                }
            }
            catch (Exception exception)
            {
                DebugMessage.Write("Error", "Exception Reading NAI: " + exception.Message, TraceLevel.Error);
                this.NAI_NAME = "";
                this.NAIActive = false;
                this.NAIProfileEnabled_IN = false;
                this.NAI_LENGTH = -9999;
                this.NAI_DOMAIN = null;
                this.MN_HA_SPI_ENABLE = false;
                this.MN_HA_SPI = null;
                this.MN_AAA_SPI_ENABLE = false;
                this.MN_AAA_SPI = null;
                this.REV_TUNNEL_PREFFERED = false;
                this.HOME_ADDR = null;
                this.PRIMARY_HA_ADDR = null;
                this.SECONDARY_HA_ADDR = null;
                return false;
            }
            this.NAI_NAME = naiInfo.name;
            this.NAIActive = naiInfo.active;
            this.NAIProfileEnabled = naiInfo.enabled;
            this.NAI_LENGTH = naiInfo.length;
            this.NAI_DOMAIN = naiInfo.nai_domain;
            this.MN_HA_SPI_ENABLE = naiInfo.mn_ha_spi_enable;
            // The SPI values are published as lowercase base-16 text, the same form that WriteNAI
            // parses back with base 16.
            this.MN_HA_SPI = Convert.ToString(naiInfo.mn_ha_spi,16);
            this.MN_AAA_SPI_ENABLE = naiInfo.mn_aaa_spi_enable;
            this.MN_AAA_SPI = Convert.ToString(naiInfo.mn_aaa_spi,16);
            this.REV_TUNNEL_PREFFERED = naiInfo.rev_tunnel_enable;
            this.HOME_ADDR = naiInfo.home_addr;
            this.PRIMARY_HA_ADDR = naiInfo.primary_ha_addr;
            this.SECONDARY_HA_ADDR = naiInfo.secondary_ha_addr;
            return true;
        }

        /// <summary>
        /// Copies the _IN properties into the shared naiInfo and writes it at NAI_Index in one
        /// call. Fields are assigned one by one before the call, so an exception part way through,
        /// such as a bad SPI string, leaves naiInfo partly overwritten and nothing sent to the
        /// phone.
        /// </summary>
        public bool WriteNAI()
        {
            string err = "";
            bool result = true;
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            try
            {
                naiInfo.name = this.NAI_NAME_IN;
                naiInfo.active = this.NAIActive_IN;
                naiInfo.enabled = this.NAIProfileEnabled_IN;
                naiInfo.usePrefix = this.UseNAIPrefix;
                naiInfo.useTetheredPrefix = this.UseNAITetheredPrefix;
                // The length comes from NAI_LENGTH, the value ReadNAI last set, or -9999 after a
                // failed read, since no input parameter carries a length.
                naiInfo.length = this.NAI_LENGTH;
                naiInfo.nai_domain_prefix = this.NAI_DOMAIN_PREFIX_IN;
                naiInfo.nai_tethered_domain_prefix =  this.nai_tethered_domain_prefix_in;
                naiInfo.nai_domain = this.NAI_DOMAIN_IN;
                // nai_tethered_domain holds the tethered domain input.
                naiInfo.nai_tethered_domain = this.NAI_TETHERED_DOMAIN_IN;
                naiInfo.mn_ha_spi_enable = this.MN_HA_SPI_ENABLE_IN;
                // Base-16 parse into a signed 16-bit value: "1F4" gives 500 and "FFFF" gives -1. A
                // value above FFFF overflows and a non-hex character fails to parse; both end in
                // the catch block before anything is written.
                naiInfo.mn_ha_spi = Convert.ToInt16(this.MN_HA_SPI_IN, 16);
                naiInfo.mn_aaa_spi_enable = this.MN_AAA_SPI_ENABLE_IN;
                naiInfo.mn_aaa_spi = Convert.ToInt16(this.MN_AAA_SPI_IN,16);
                naiInfo.rev_tunnel_enable = this.REV_TUNNEL_PREFFERED_IN;
                naiInfo.home_addr = this.HOME_ADDR_IN;
                naiInfo.primary_ha_addr = this.PRIMARY_HA_ADDR_IN;
                naiInfo.secondary_ha_addr = this.SECONDARY_HA_ADDR_IN;

                // naiInfo goes to the phone without ref here, unlike in ReadNAI, and ErrorMsg then
                // decides success exactly as in the other methods.
                phoneConnect.WritePDR_NAI_Info(this.NAI_Index, this.UnLockSPC, naiInfo, ref err);
                this.ErrorMsg = err;
                if (ErrorMsg != "")
                {
                    DebugMessage.Write("Error", ErrorMsg, TraceLevel.Error);
                    return false;
                }
            }
            catch (Exception exception)
            {
                DebugMessage.Write("Error", "Exception writing NAI: " + exception.Message, TraceLevel.Error);
                return false;
            }
            return result;
        }
        #endregion
        #endregion
    }
}
