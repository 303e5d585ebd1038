using System;
namespace SELSATRO.Framework
{
    /// <summary>
    /// These are Telnet option codes and command bytes defined by the Telnet protocol standard. The
    /// values are fixed by that standard and must not be renumbered.
    /// </summary>
    public enum TelnetProtocol : byte 
    { 
        BinaryTransmission           = 0,    //Binary Transmission  
        Echo                         = 1,    //Echo 
        SuppressGoAhead              = 3,    //Suppress Go Ahead 

        TerminalType                 = 0x18, //Terminal Type 
        NegotiateAboutWindowSize     = 0x1f, //Negotiate About Window Size 
        TerminalSpeed                = 0x20, //Terminal Speed 
        DisplayLocation              = 0x23, //Display Location 
        AuthenticationOption         = 0x25, //Authentication Option 
        NewEnvironmentOption         = 0x27, //New - Environment Option 
        /// <summary>
        /// This is listed out of numeric order. Its value, 0x24, sits between DisplayLocation and
        /// AuthenticationOption.
        /// </summary>
        Environment                  = 0x24, //Environment Option 

        /// <summary>
        /// WILL, WONT, DO and DONT each come after IAC and are followed by an option byte, for
        /// example IAC DO Echo is 255 253 1.
        /// </summary>
        WILL                         = 251,  //Expresses the desire to begin performing, or confirmation that you are now performing, the indicated option.
        WONT                         = 252,  //Demands that the other party  stop performing, or confirmation that you are no longer performing, the  indicated option.
        DO                           = 253,  //Indicates the request that the other party perform, or confirmation that you are expecting the other party to perform, the indicated option.
        DONT                         = 254,  //Indicates the demand that the other party stop performing, or confirmation that you are no longer expecting the other party to perform, the indicated option.
        IAC                          = 255   //Indicates that what follows is part of Telnet Command Option.They are sent to designate a specific request of either side, or a reply.The first byte of each command is IAC (which has a decimal value of 255)
    }
}
