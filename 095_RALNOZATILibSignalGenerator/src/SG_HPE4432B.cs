using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
	/// <summary>
	/// <para>Overview</para>
	/// <para>This class implements an instrument driver for the HP E4432b signal generator.  It derives from IEEE488Instrument to communicate with the HP E4432b.</para>
	/// <para>HP E4432 GPIB Users Guide available at: http://cp.literature.agilent.com/litweb/pdf/5968-0027.pdf</para>
	/// <para>List of commands available at the top level: http://cp.literature.agilent.com/litweb/pdf/5963-9271.pdf</para>
	/// </summary>
	public class SG_HPE4432B : IEEE488Instrument, ISignalGenerator_CDMA2k, ISignalGenerator_arb, ISignalGenerator_DMOD, ISignalGenerator
	{
		// Trace String Defines
		private const string Header = "SG_HPE4432B: ";

		// Private Types
		private SGAmplitudeUnits
			amplitudeUnits;
        private SGDMODMCarrierType DMODFormat;

        public DModFilterTypeOption DMODFilterType;

		#region constructor
        public SG_HPE4432B()
            : base()
        {
            // This sets the default unit that SetAmplitude checks against. GetAmplitude returns
            // the instrument's value as read and does not convert by this setting.
            this.AmplitudeUnits = SGAmplitudeUnits.DBM;
        }
	
		#endregion
	
		#region ISignalGenerator Members

		public SGAmplitudeUnits AmplitudeUnits
		{
			get
			{
				return amplitudeUnits;
			}
			set
			{
				amplitudeUnits = value;
			}
		}

		/// <summary>
		/// This is a fixed 3 GHz, which matches the upper limit checked in SetFrequency.
		/// </summary>
		public double MaxFreqRange
		{
			get
			{
                return 3e9;
			}
		}

		public double MinFreqRange
		{
			get
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
		}

		public void EnableRFOutput( bool onOff )
		{					
			try
			{
				if( onOff )
					WriteString( ":OUTP:STAT ON" );
				else
					WriteString( ":OUTP:STAT OFF" );		    
			}
			catch( System.Exception e )
			{
				e.Source = Header + "EnableRFOutput " + e.Source;
				// Rethrowing with "throw e" resets the stack trace to this frame. Only Source is
				// prefixed with the class and method name.
				throw e;
			}
		}

		public double GetAmplitude()
		{			
			double result;			
			try
			{
				WriteString( ":POW:LEV:IMM:AMPL?" );
				result = ReadDouble();

			}
			catch( System.Exception e )
			{
				e.Source = Header + "GetAmplitude " + e.Source;
				throw e;
			}
			return result;
		}

		public double GetFrequency( SGFrequencyUnits freqUnit )
		{			
			double retVal;
			try
			{
				string command;
				double result;

				command = string.Format( ":SOUR:FREQ?" );
				WriteString( command );
				result = ReadDouble();
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        retVal = result;
                        break;
                    case SGFrequencyUnits.KHz:
                        retVal = result / 1e3;
                        break;
                    case SGFrequencyUnits.MHz:
                        retVal = result / 1e6;
                        break;
                    case SGFrequencyUnits.GHz:
                        retVal = result / 1e9;
                        break;
				    default:
					    throw new System.ArgumentOutOfRangeException( "Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ" );
                }
			}
			catch( System.Exception e )
			{
				e.Source = Header + "GetFrequency " + e.Source;
				throw e;
			}
			return retVal;
		}

		public bool IsRFOutputEnabled()
		{			
			try
			{
				WriteString( ":OUTPut:STATe?" );
				// The state is true only when the reply is exactly 1. Any other integer is read as
				// off.
				int tmpVal = ReadInteger();

				if (tmpVal == 1)
					return true;
				else 
					return false;
			}
			catch( System.Exception e )
			{
				e.Source = Header + "IsRFOutputEnabled " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// The range check follows AmplitudeUnits, which defaults to DBM in the constructor. DBM
		/// accepts -136 to 20 and DBUV accepts -29 to 127, both inclusive.
		/// </summary>
		public void SetAmplitude( double level )
		{
			try
			{
				switch( this.AmplitudeUnits )
				{				
					case SGAmplitudeUnits.DBM:
						if ( level < -136 || level > 20 )
							throw new System.ArgumentOutOfRangeException("Level",level, "Range of Amplitude level is -136 ~ 20 dBm" );
					
						// The format "{0:.00}" rounds to two decimals and drops a leading zero, so
						// -0.5 is sent as "-.50DBM".
						WriteString( string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW:LEV:IMM:AMPL {0:.00}DBM", level ) );
						break;
					
					case SGAmplitudeUnits.DBUV:
						if ( level < -29 || level > 127 )
							throw new System.ArgumentOutOfRangeException("Level",level, "Range of Amplitude level is -29 ~ 127 dBuV");
					
						WriteString( string.Format(System.Globalization.CultureInfo.InvariantCulture, ":POW:LEV:IMM:AMPL {0:.00}DBUV", level ) );
						break;
					
					default:
						throw new System.Exception( "Unsupported amplitude units" );
				}
			}
			catch( System.Exception e )
			{
				e.Source = Header + "SetAmplitude " + e.Source;
				throw e;
			}
		}

		public void SetFrequency( double frequency, SGFrequencyUnits freqUnit )
		{						
			try
			{	
				string command;
				switch( freqUnit )
				{
					case SGFrequencyUnits.Hz:
						// The limits are 100 kHz to 3 GHz in every unit. For example, 0.1 MHz and
						// 100 KHZ are both the lower limit.
						if ( frequency < 100e3 || frequency > 3e9 )
							throw new System.ArgumentOutOfRangeException("Frequency",frequency, "Range of frequency is 100 KHZ ~ 3 GHZ");
						break;

					case SGFrequencyUnits.KHz:
						if ( frequency < 100 || frequency > 3000e3 )
							throw new System.ArgumentOutOfRangeException("Frequency",frequency, "Range of frequency is 100 KHZ ~ 3000000 KHZ");
						break;

					case SGFrequencyUnits.MHz:
						if ( frequency < 0.1 || frequency > 3000 )
							throw new System.ArgumentOutOfRangeException("Frequency",frequency, "Range of frequency is 0.1 MHZ ~ 3000 MHZ");
						break;

					case SGFrequencyUnits.GHz:
						if ( frequency < 0.0001 || frequency > 3 )
							throw new System.ArgumentOutOfRangeException("Frequency",frequency, "Range of frequency is 0.0001 GHZ ~ 3 GHZ");
						break;

					default:
						// The parameter name says "Frequency Unit", but the reported value is the
						// frequency, not the unit.
						throw new System.ArgumentOutOfRangeException( "Frequency Unit", frequency, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ" );
				}

				// The value is sent in the caller's unit using the enum name as the suffix, for
				// example "2400MHZ". The value uses invariant-culture formatting.
				command = string.Format( System.Globalization.CultureInfo.InvariantCulture, ":FREQuency:FIXed {0}{1}", frequency, freqUnit );
				WriteString( command );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "SetFrequency " + e.Source;
				throw e;
			}
		}

		public void EnableModulation( bool onOff )
		{
			try
			{
				if( onOff )
					WriteString( ":OUTP:MOD ON" );
				else
					WriteString( ":OUTP:MOD OFF" );		
			}
			catch( System.Exception e )
			{
				e.Source = Header + "EnableModulation " + e.Source;
				throw e;
			}
		}

		public void EnablePulseModulation( bool onOff )
		{
			try
			{
				if( onOff )
					WriteString( ":PULM:STAT ON" );
				else
					WriteString( ":PULM:STAT OFF" );		
			}
			catch( System.Exception e )
			{
				e.Source = Header + "EnablePulseModulation " + e.Source;
				throw e;
			}
		}

		public SGModulationType GetModulationType()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public bool IsModulationEnabled()
		{
			try
			{
				WriteString( ":OUTP:MOD:STAT?" );
				int tmpVal = ReadInteger();
				if (tmpVal == 1)
					return true;
				else 
					return false;
			}
			catch( System.Exception e )
			{
				e.Source = Header + "IsModulationEnabled " + e.Source;
				throw e;
			}
		}
		
		public void SetAMModulationParams( double rateKhz, double depth )
		{
			try
			{
				if ( rateKhz < 0.0001 || rateKhz > 50 )
					throw new System.ArgumentOutOfRangeException("RateKHz",rateKhz, "Range of rateKhz is 0.0001KHz ~ 50 KHz");

				if ( depth < 0 || depth > 100 )
					throw new System.ArgumentOutOfRangeException("Depth",depth, "Range of depth is 0 ~ 100 percentage");
				
				string command = string.Format( ":AM:INT:FREQ {0}KHZ", rateKhz );
				WriteString( command );
						
				command = string.Format( ":AM:DEPT {0}PCT", depth );
				WriteString( command );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "SetAMModulationParams " + e.Source;
				throw e;
			}
		}

		public void SetModulationType( SGModulationType modulation )
		{				
			try
			{
				switch ( modulation )
				{
					case SGModulationType.AM:
					case SGModulationType.FM:
					case SGModulationType.PM:
					case SGModulationType.USER_AM:
						// The enum name becomes the command node, for example ":SOURCE:AM:STATE
						// ON". Enum values not listed here send nothing.
						WriteString ( string.Format( ":SOURCE:{0}:STATE ON", modulation ) );
						break;
					
					case SGModulationType.NONE:
						// NONE turns off all modulation output instead of a single modulation
						// type.
						WriteString ( ":OUTP:MOD OFF");
						break;
				}
			}
			catch( System.Exception e )
			{
				e.Source = Header + "SetModulationType " + e.Source;
				throw e;
			}
		}

		public void LockAttenuator( bool locked )
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		#endregion
		#region ISignalGenerator_arb Members

		public double GetSampleRate( SGFrequencyUnits freqUnit )
		{			
			try
			{
				WriteString( ":SOURCE:RADIO:ARB:CLOCK:SRATE?" );
				double result = ReadDouble();
				double adj;
				switch( freqUnit )
				{
					case SGFrequencyUnits.Hz:
						adj = result;
						break;

					case SGFrequencyUnits.KHz:
						adj = result / 1e3;
						break;

					case SGFrequencyUnits.MHz:
						adj = result / 1e6;
						break;

					case SGFrequencyUnits.GHz:
						adj = result / 1e9;
						break;

					default:
						throw new System.ArgumentOutOfRangeException( "Frequency Unit",freqUnit, "Range of values are Hz/KHz/MHz/GHz" );
				}
				return adj;
			}
			catch( System.Exception e )
			{
				e.Source = Header + "GetSampleRate " + e.Source;
				throw e;
			}
		}

		public bool IsFileLoaded( string filename, String filesystem )
		{
			StringBuilder tmpStr;
			DateTime timeoutTime;
			string command;
			try
			{
				command = String.Format( "MMEM:CAT? \"{0}:\"", filesystem );
				WriteString( command );

				// Now loop through them to see if it is listed
				timeoutTime = DateTime.Now.AddSeconds( 2 );
				tmpStr = new StringBuilder( );
				// The loop waits for a literal backslash followed by 'n' (the C# string "\\n"),
				// not a newline character. If a reply never contains that pair, the loop ends only
				// when the 2 second timeout throws.
				while( ! tmpStr.ToString().EndsWith( "\\n" ) )
				{
					if( timeoutTime < DateTime.Now )
						throw new System.Exception( "Exceeded time out" );

					tmpStr.Append( ReadString() );
				}
				// The file name is upper-cased before the search, but the catalog text is compared
				// as returned. The match is a plain substring, so a name that is part of a longer
				// listed name also counts as loaded.
				return( tmpStr.ToString().Contains( filename.ToUpper() ) );
			}
			catch( System.Exception e )
			{
				// A new exception is thrown with only the message. The original type, stack trace
				// and Source are lost, unlike methods that set Source and rethrow.
				throw new System.Exception( "IsFileLoaded Failed: " + e.Message );
			}
		}

		public bool IsFileLoaded(string fileName)
		{
			try
			{
				WriteString( "MMEM:CAT? \"ARBI\"" );
				String inFile = ReadString();
				if( !inFile.Contains( fileName ) )
					return false;

				WriteString( "MMEM:CAT? \"ARBQ\"" );
				inFile = ReadString();
				if( !inFile.Contains( fileName ) )
					return false;

				return true;
			}
			catch( System.Exception e )
			{
				e.Source = Header + "IsFileLoaded " + e.Source;
				throw e;
			}
		}

		public void LoadWaveformToMemory( string fileName )
		{
			try
			{
				string command;
				int timeout = 180000;
				int sleepTime = 0;

				// Check to see if the file is already available on the volatile
				bool flashPresent = true;
				// This only checks the ARBI catalog. The Q side is never checked or copied by this
				// method.
				flashPresent = IsFileLoaded( fileName, "ARBI" );

				// If it is not already volatile, then load it from the nonvolatile
				if( !flashPresent )
				{
					// Check and see if it is present in nonvolatile memory
					flashPresent = IsFileLoaded( fileName, "NVARBI" );

					// If it is loaded load it
					if( flashPresent )
					{
						// Turn off the ARB so that we will be able to delete the files.
						SetARBOn( false );
                        
						// Clear the memory
						WriteString( ":MMEM:DEL:ARB" );

						// Do the copy command, this can potentially take a long time to do
						command = string.Format( ":MMEMORY:COPY \"NVARBI:{0}\", \"ARBI:{0}\"", fileName );
						WriteString( command );

						flashPresent = false;
						// The copy is polled every 20 s up to 180 s, so at most 9 sleeps, 180 s in
						// total. The last check happens just before the final sleep, so a copy
						// that finishes during that last sleep is still reported as a failure.
						while( ( sleepTime < timeout ) && ( !flashPresent ) )
						{
							// Check to see if the flash is present
							flashPresent = IsFileLoaded(fileName, "ARBI");

							if( flashPresent )
								break;

							// Sleep in case it is not loaded yet
							Thread.Sleep( 20000 );
							sleepTime += 20000;
						}

						if( !flashPresent )
							throw new System.Exception( "The file could not load" );
						
						// The status and error queue is cleared after a successful copy. An error
						// left from the copy would otherwise stay queued for later queries.
						WriteString( "*CLS" );
					}

					// If it is not in the NV memory the throw an error
					else
						throw new System.Exception( "The File doesnt exist in NVARBI" );
				}
			}
			catch( System.Exception e )
			{
				throw new System.Exception( "LoadWaveformToMemory Failed: " + e.Message );
			}			
		}

		public void SelectWaveformFromMemory( string fileName )
		{	
			try
			{
				string command;

				// Check to see if this fiel is already on the on board volatile memory
				bool fileLoaded = IsFileLoaded( fileName, "ARBI" );

				// If it is on board the go ahead and select it
				if( fileLoaded )
				{
					command = string.Format( ":SOURCE:RADIO:ARB:WAVEFORM \"ARBI:{0}\"", fileName );
					WriteString( command );
				}

				// Throw and error if the file isnt loaded
				else
					throw new System.Exception( "The file is not present in the volatile memory"  );
			}
			catch( System.Exception e )
			{
				throw new System.Exception( "SelectWaveformFromMemory Failed: " + e.Message );
			}
		}

		public void SetARBOn( bool onOff )
		{			
			try
			{
				string arbCmd, modCmd;
				if(onOff)
				{
					arbCmd = ":SOURCE:RADIO:ARB:STAT ON";
					modCmd = ":OUTPUT:MOD ON";
				}
				else
				{				
					arbCmd = ":SOURCE:RADIO:ARB:STAT OFF";
					modCmd = ":OUTPUT:MOD OFF";
				}				

				// The ARB state is sent before the modulation output state in both directions.
				// When turning off, the ARB stops before modulation output is turned off.
				WriteString( arbCmd );
				WriteString( modCmd );
			}
			catch( System.Exception e )
			{
				throw new System.Exception( "SetARBOn Failed: " + e.Message );
			}
		}

		public void SetSampleRate( double sampleRate, SGFrequencyUnits freqUnit )
		{			
			try
			{
				string command;
				switch( freqUnit )
				{
					case SGFrequencyUnits.Hz:
						if ( sampleRate < 1 || sampleRate > 40e6 )
							throw new System.ArgumentOutOfRangeException("Sample Rate",sampleRate, "Range of Sample Clock Frequency is 1 Hz ~ 40 MHz");
						break;
					
					case SGFrequencyUnits.KHz:
						if ( sampleRate < 0.001 || sampleRate > 40000 )
							throw new System.ArgumentOutOfRangeException("Sample Rate",sampleRate, "Range of Sample Clock Frequency is 0.001 KHz ~ 40 MHz");
						break;
					
					case SGFrequencyUnits.MHz:
						if ( sampleRate < 0.000001 || sampleRate > 40 )
							throw new System.ArgumentOutOfRangeException("Sample Rate",sampleRate, "Range of Sample Clock Frequency is 0.000001 MHz ~ 40 MHz");
						break;						
					
					case SGFrequencyUnits.GHz:
						if (sampleRate < 0.000000001 || sampleRate > 0.040)
							throw new System.ArgumentOutOfRangeException("Sample Rate",sampleRate, "Range of Sample Clock Frequency is 1 Hz ~ 40 MHz");
						break;

					default:
						throw new System.ArgumentOutOfRangeException( "Frequency Unit", freqUnit, "Range of values are Hz/KHz/MHz/GHz" );
				}
				
				// The unit enum name is sent after a space, for example "10 MHZ". The GHZ limits
				// also give 1 Hz to 40 MHz.
				command = string.Format("SOURCE:RADIO:ARB:CLOCK:SRATE {0} {1}", sampleRate, freqUnit );
				WriteString( command );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "SetSampleRate " + e.Source;
				throw e;
			}
		}

		public void SetWaveformScaling( double _scaleFactor )
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public void StartArb( string flashName, bool inNV )
		{
			try
			{
				string command;

				// If the file is in nonvolatile memory then copy it
				if ( inNV )
				{
					command = String.Format( "MMEM:COPY \"NVARBI:{0}\",\"ARBI:{1}\";", flashName, flashName );
					WriteString( command );

					command = string.Format( "MMEM:COPY \"NVARBQ:{0}\",\"ARBQ:{1}\";", flashName, flashName );
					WriteString( command );
				}
				
				// Select the waveform
				command = string.Format( "SOURCE:RADIO:ARB:WAVEFORM \"SEQ:{0}\"", flashName );			
				WriteString( command );

				// SetARBOn turns on both the ARB and modulation output, in that order.
				SetARBOn( true );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "StartArb " + e.Source;
				throw e;
			}
		}

		public void StopArb()
		{
			try
			{
				// This turns off the ARB, modulation and RF output in that order. It leaves RF
				// output off, which SetARBOn(false) does not do.
				WriteString( ":RAD:ARB OFF;" );
				WriteString( ":OUTP:MOD OFF;" );
				WriteString( ":OUTP OFF;" );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "StopArb " + e.Source;
				throw e;
			}
		}

		public void EnableHighCrestMode( bool enable )
		{
			try
			{
				string command = ":DM:EX:HIC ";
				command += enable ? "ON" : "OFF";
				WriteString( command );
			}
			catch( System.Exception e )
			{
				throw new System.Exception( "EnableHighCrestMode Failed: " + e.Message );
			}
		}
		#endregion

		#region ISignalGenerator_CDMA2k Members

		// Set One of the following command to enable right modulation format and/or current setup table of CDMA2000
		// 	Field 	Parameter 
		//	:FORWard EIGHT | FORM1 | FORM1MC1X_800 | FORM2 | FORM2MC1X_800 | FORM2MC3X_800 | FORM3 | FORM3MC3X_800 	Form 8 - Form 3 is defined in IS-2000 spec.
		//  2/2002: Added selections for MC1X and MC3X for Form 1-3 
		//	:REVerse EIGHT | EIGHT3TRAFFIC | EIGHTTRAFFIC | FORM1 | FORM1MC1X_800 | FORM2 | FORM2MC1X_800 | FORM2MC3X_800 | FORM2TRAFFIC | FORM3 | FORM3MC3X_800	
		public void CDMA2K_SetLinkType( LinkType linkType )
		{			
			try
			{
				string command = string.Format(":SOURCE:RADIO:CDMA2000:ARB:LINK {0}", linkType );
				WriteString( command );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetLinkType " + e.Source;
				throw e;
			}
		}

		// FOR FORWARDLINK SET RADIOCONFIG 1 TO 5
		// FOR REVERSELINK SET RADIOCONFIG TO 1
		public void CDMA2K_SetRadioConfig( int radioConfig )
		{			
			try
			{
				// Get if this is forward or reverse first
				string query = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
				WriteString( query );
				string type = ReadString();
                          
				// we need to write the data in this manner since the command strings can have double spaces in them that will be interpreted as multiple passes into the indexOf values
				if ( type.Contains("FORW") )
					query = String.Format( ":SOUR:RAD:CDMA2000:ARB:LINK:FORW:RCON {0}", radioConfig );
				else
					query = String.Format( ":SOUR:RAD:CDMA2000:ARB:LINK:REV:RCON {0}", radioConfig );

				// The radio configuration number is sent without range checking. The comment above
				// the method gives 1 to 5 for forward and 1 for reverse.
				WriteString( query );
			}
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetRadioConfig " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// 1/13/03: This feature has been replaced by the SMU powering the DCCH module directly.
		/// Command to set up Dedicated Contr ol Channel or Fundamental Channel for current Form of Forward CDMA2000 signal
//		Forward Form 1 MC1X/800 , Form 2 MC1X/800, and Form 1 MC3X/800 CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Forward Form 2 MC1X/800 , Form 3 MC1X/800 , Form 2 MC3X/800, and Form 3 MC3X/800CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource [,Offset, T]
		//Reverse Form1 MC1X/800  CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
		//Reverse Form 2 MC1X/800CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T[,RC]]
//		On Form 8:
//		Forward Form 1, RC 1-5 CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Forward Form 2, RC 1-5CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Reverse Form 1, RC 1&2CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Reverse Form 2, RC 1&2CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T[,RC]]
		/// </summary>
		public void CDMA2K_SetupDCCh( int dataRate, double relativePower, TxData txData )
		{					
			try
			{		
				string commandHeader = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
				WriteString( commandHeader );
				string linkType = ReadString();
                      
				commandHeader = ":SOUR:RAD:CDMA2000:ARB:LINK:";
				// The link type is read back from the instrument each time, so it must be set with
				// CDMA2K_SetLinkType first.
				if ( linkType.Contains("FORW") )
					commandHeader += "FORW:";
				else
					commandHeader += "REV:";

				string command;
				command = String.Format( "{0}SET:TABL:CHAN APP,DCONTROL,{1},{2},",
					commandHeader, dataRate, relativePower );
                                    
				// A TxData value not listed here leaves the command ending in a bare comma with no
				// data source.
				switch( txData )
				{
					case TxData.ZERO:
						command += "0";
						break;
					
					case TxData.ONE:
						command += "1";
						break;
					
					case TxData.RANDOM:
						command += "RAND";
						break;
					
					default:
						break;
				}
				WriteString( command );
			}
		
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetupDCCh " + e.Source;
				throw e;
			}                
		}
	
		/// <summary>
		/// 1/13/03: This feature has been replaced by the SMU powering the DCCH module directly.
		/// Command to set up Dedicated Contr ol Channel or Fundamental Channel for current Form of Forward CDMA2000 signal
//		Forward Form 1 MC1X/800 , Form 2 MC1X/800, and Form 1 MC3X/800 CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Forward Form 2 MC1X/800 , Form 3 MC1X/800 , Form 2 MC3X/800, and Form 3 MC3X/800CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource [,Offset, T]
		//Reverse Form1 MC1X/800  CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
		//Reverse Form 2 MC1X/800CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T[,RC]]
//		On Form 8:
//		Forward Form 1, RC 1-5 CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Forward Form 2, RC 1-5CDMA2000:ARB:FORWARD:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Reverse Form 1, RC 1&2CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		Reverse Form 2, RC 1&2CDMA2000:ARB:REVERSE:SET:TABLE:CHANNEL APP,[!DCCH|TRAFFIC],rate,relPower,DataSource[,Offset, T[,RC]]
		/// </summary>
		public void CDMA2K_SetupFCh( int dataRate, double relativePower, TxData txData )
		{
			try
			{		
				string commandHeader = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
				WriteString( commandHeader );
				string linkType = ReadString();
                      
				commandHeader = ":SOUR:RAD:CDMA2000:ARB:LINK:";
				if ( linkType.Contains("FORW") )
					commandHeader += "FORW:";
				else
					commandHeader += "REV:";

				string command;
				command = String.Format( "{0}SET:TABL:CHAN APP,TRAFFIC,{1},{2},",
					commandHeader, dataRate, relativePower );
                                    
				switch( txData )
				{
					case TxData.ZERO:
						command += "0";
						break;
					
					case TxData.ONE:
						command += "1";
						break;
					
					case TxData.RANDOM:
						command += "RAND";
						break;
					
					default:
						break;
				}
				WriteString( command );
			}
		
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetupFCh " + e.Source;
				throw e;
			}                
		}

//		To Setup Pilot Channel
//		With Data set to OFF, this command configures the SETUP mode of the Pilot channel of the Forward CDMA2000 transmissions. The rate of the Pilot channel is always 9600 bps.
//		Forward Forms  APP:FOR:SET S1PILOT
//		Forward Form 8 APP:FOR:SET PILOT
//		
//		APP:REVERSE:SET PILOT
//		Reverse Form 1 MC3X/800 FORMAT1MC3X_800 
//		Reverse Form 2 MC3X/800 FORMAT2MC3X_800
		public void CDMA2K_SetupPilot( double relativePower, TxData txData )
		{
			try
			{		
				string commandHeader = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
				WriteString( commandHeader );
				string linkType = ReadString();
                      
				commandHeader = ":SOUR:RAD:CDMA2000:ARB:LINK:";
				if ( linkType.Contains("FORW") )
					commandHeader += "FORWARD:SETUP";
				else
					commandHeader += "REVERSE:SETUP";
				
				// S1PILOT is sent for both forward and reverse, even though the comment above
				// lists PILOT for reverse and Form 8.
				string outGoingCommand = commandHeader + " S1PILOT";
				WriteString( outGoingCommand );

				// The pilot rate is fixed at 9600 bps. INIT is used here instead of APP, which the
				// other channel setups use.
				commandHeader = String.Format( "{0}:TABLE:CHANNEL INIT,PILOT,9600,{1},",
					commandHeader, relativePower );
                                    
				switch( txData )
				{
					case TxData.ZERO:
						commandHeader += "0";
						break;
					
					case TxData.ONE:
						commandHeader += "1";
						break;
					
					case TxData.RANDOM:
						commandHeader += "RAND";
						break;
					
					default:
						break;
				}
				WriteString( commandHeader );
			}
		
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetupPilot " + e.Source;
				throw e;
			}                
		}

		//Forward
		//Forward Form 1 MC1X/800, forward Form 2 MC1X/800__
		//Service Option SO9 using RC1
		//cdma2000:ARB:FORWARD:SETup:TABLE:CHANnel APP,[!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource [,Offset, T]
		//for RC1, rate = 9600100480019200384076801612816384
		//Service Options SO55, SO56
		//cdma2000:ARB:FORWARD:SET:TABL:CHAN APP,[!S1TRAFFIC|S2TRAFFIC],rate, relPower,DataSource [,Offset, T]
		//for RC1, rate = 9600
		//for RC2, rate = 14400
		//for RC3, rate = 9600|19200
		//for RC4, rate = 9600|38400
		//for RC5, rate = 9600|76801200
//		Forward Form 2 MC1X/800 , Form 3 MC1X/800 , Form 2 MC3X/800, and Form 3 MC3X/800
//		Service Option SO9 using RC3
//		CDMA2000:ARB:FORWARD:SET:TABLE:CHANnel APP,[!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource [,Offset, T]
//		for RC3, rate = 9600
//
//		Service Option SO55, SO56 using RC3, RC4 or RC5
//		CDMA2000:ARB:FORWARD:SET:TABL:CHAN APP,[!S1TRAFFIC|S2TRAFFIC],rate, relPower,DataSource [,Offset, T]
//		for RC3, rate = 9600
//		for RC4, rate = 9600
//		for RC5, rate = 9600|76801200
//
//		Form 8
//
//		The arbitrary filter can be enabled in case of Forward Link by following command
//		CDMA2000:ARB:FORWARD:STATE [ON|OFF|1|0] in Form 8
//		Reverse
//		Reverse Form 1 MC1X/800
//		Service Options SO9 or SO55 using RC1
//		cd280;APP:REVERSE:SET:TABLE:CHANNEL [!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource [,Offset, T]
//		for RC1, rate = 4800|9600
//
//		Service Option SO56
//		cd280;APP:REVERSE:SET:TABLE:CHANNEL [!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource
//		for RC1, rate = 4800|9600
//		Reverse Form 2 MC1X/800
//		Service Option SO9 using RC2
//		cd280;APP:REVERSE:SET:TABLE:CHANNEL [!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource [,Offset, T]
//		for RC2, rate = 14400
//		Service Options SO55 or SO56 using RC1 or RC2
//		cd280;APP:REVERSE:SET:TABLE:CHANNEL [!S1TRAFFIC|S2TRAFFIC], rate, relPower, DataSource [,Offset, T[,RC]]
//
//		for RC1, rate = 4800|9600
//		for RC2, rate = 7200|14400
//
//		Form 8
//
//		Form 1 RC1 and RC2
//		CDMA2000:ARB:REVERSE:DATA:SET:TABL:CHAN APP,[!S1TRAFFIC|S2TRAFFIC],rate,relPower,DataSource[,Offset, T]
//		for RC1, rate = 4800|9600
//		for RC2, rate = 7200|14400
//
//		Form 2 RC1 and RC2
//		CDMA2000:ARB:REVERSE:DATA:SET:TABL:CHAN APP,[!S1TRAFFIC|S2TRAFFIC],rate,relPower,DataSource[,Offset, T[,RC]]
//		for RC1, rate = 4800|9600
//		for RC2, rate = 7200|14400
		public void CDMA2K_SetupSCh( int dataRate, double relativePower, TxData txData, int s1OrS2 )
		{			
			try
			{		
				string commandHeader = ":SOURCE:RADIO:CDMA2000:ARB:LINK?";
				WriteString( commandHeader );
				string linkType = ReadString();
                      
				commandHeader = ":SOUR:RAD:CDMA2000:ARB:LINK:";
				if ( linkType.Contains("FORW") )
					commandHeader += "FORW:";
				else
					commandHeader += "REV:";

				commandHeader += "SET:TABL:CHAN APP,";
				// Any value other than 1 or 2 leaves out the channel name, so the rate takes its
				// place in the command.
				switch( s1OrS2 )
				{
					case 1:
						commandHeader += "S1TRAFFIC,";
						break;
				
					case 2:
						commandHeader += "S2TRAFFIC,";
						break;
			
					default:
						break;
				}

				string command;				
				command = String.Format( "{0}{1},{2},", commandHeader, dataRate, relativePower );

				switch( txData )
				{
					case TxData.ZERO:
						command += "0";
						break;
					
					case TxData.ONE:
						command += "1";
						break;
									
					case TxData.RANDOM:
						command += "RAND";
						break;
					
					default:
						break;
				}
				WriteString( command );
			}
		
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_SetupSCh " + e.Source;
				throw e;
			}        
		}

		public void CDMA2K_StateOnOff( bool onOff )	
		{			
			try
			{				
				if(onOff)
					WriteString(":SOURCE:RADIO:CDMA2000:ARB:STATE ON");
				else
					WriteString(":SOURCE:RADIO:CDMA2000:ARB:STATE OFF");
			}
			catch( System.Exception e )
			{
				e.Source = Header + "CDMA2K_StateOnOff " + e.Source;
				throw e;
			}
		}

		/// <summary>
		/// Enables or disables RF blanking on the ARB marker.
		/// </summary>
		public void EnableRFBlank( bool blank )
		{			
			try
			{				
				if( blank )
					WriteString( ":SOURCE:RADIO:ARB:MARKER:RFBLANK 1" );
				else
					WriteString( ":SOURCE:RADIO:ARB:MARKER:RFBLANK 0" );		
			}
			catch( System.Exception e )
			{
				e.Source = Header + "EnableRFBlank " + e.Source;
				throw e;
			}
		}

		public bool IsRFBlankEnabled()
		{
			try
			{				
				WriteString( ":SOURCE:RADIO:ARB:MARKER:RFBLANK?");
				int tmpVal = ReadInteger();

				if (tmpVal == 1)
					return true;
				else 
					return false;
			}			
			catch( System.Exception e )
			{
				e.Source = Header + "IsRFBlankEnabled " + e.Source;
				throw e;
			}
		}
		
		public bool IsCDMA2KOptionAvailable()
		{			
			try
			{
				WriteString(":DIAG:INFO:OPT?");
				string optInfo = ReadString();

				// The option list is checked for the substring "101", so any option string
				// containing those digits also counts as a match.
				if (optInfo.Contains("101"))
					return true;
				else 
					return false;
			}
			catch( System.Exception e )
			{
				e.Source = Header + "IsCDMA2KOptionAvailable " + e.Source;
				throw e;
			}
		}
        #endregion
        #region ISignalGenerator_DMOD members
        /// <summary>
        /// Turns digital modulation personality applet on or off
        /// </summary>
        /// <param name="onOff">Turn on or off</param>
        public void DMOD_EnableARB(bool onOff)
        {
            try
            {
                // The command is ":RAD:" plus the format name plus ON or OFF. It depends on
                // DMODFormat having been set by DMOD_SetDModFormatType first.
                WriteString( ":RAD:" + DMODFormat + (onOff ? " ON":" OFF"));
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_EnableARB " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// This sets the desired type to use, for now only the custom type is implemented
        /// </summary>
        /// <param name="type">Format should be set to SGDMODMCarrierType.CUSTOM</param>
        public void DMOD_SetDModFormatType(SGDMODMCarrierType type)
        {
            try
            {
                // Only CUSTOM is accepted. Any other type throws before DMODFormat changes, so the
                // earlier format stays in effect.
                if (type != SGDMODMCarrierType.CUSTOM)
                    throw new ArgumentException("Only Custom type implemented so far", "type");

                this.DMODFormat = type;
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetDModFormatType " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets up the radio type carrier for multicarrier
        /// </summary>
        /// <param name="type">Type should be SGDMODMCarrierType.MCW, MCQ, MC8, MC64</param>
        /// <param name="numCarriers">Number of carriers must be an integer from 2 to 64 </param>
        /// <param name="freqSpacing">Frequency spacing must be within 200kHz to 5MHz if Fixphase is false. 220kHz up to 5MHz if Fixphase is true.</param>
        /// <param name="fixedPhase">Not valid for mcw</param>
        public void DMOD_SetupMultiCarrier(SGDMODMCarrierType type, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetupMultiCarrier " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Must exist in the nonvolatile file system.
        /// </summary>
        public void DMOD_SetupCustomMultiCarrier(string carrierFileName, int numCarriers, double freqSpacing, bool fixedPhase)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetupCustomMultiCarrier " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// type: Sets external IQ filter type.
        ///		GAUSsian, GFS, and USER are only for the source PSK type. 
        ///		RCOSine, ECOSine, ERCosine, ENYQuist, and RECTangle can be selected only for PSK source. , 
        ///		User External FIR filterTo specify the file, use M_RAD_CUST_DATASym_ratendmod:MCARRIER:IQ:EFIL:USERThe data files must reside in non-volatile flash memory.
        /// </summary>
        public void DMOD_SetIQExternalFilter(DMODIQExtFilterTypeOption filter)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetIQExternalFilter " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the multicarrier iq external filter to auto mode
        /// </summary>
        public void DMOD_EnalbeIQExternalFilterAuto(bool onOff)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_EnalbeIQExternalFilterAuto " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets modulation type.
        /// </summary>
        public void DMOD_SetModulationType(DModModulationTypeOption type)
        {
            try
            {
                if (type == DModModulationTypeOption.DRM || type == DModModulationTypeOption.DVBT)
                    throw new ArgumentOutOfRangeException("type", type, "Unsupported modulation type");

                this.WriteString( ":RAD:" + this.DMODFormat + ":MOD " + type.ToString());
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetModulationType " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets modulation source filter.
        /// </summary>
        public void DMOD_SetDModFilter(DModFilterTypeOption filter, string userFIRFileName)
        {
            try{

                // The filter is checked against the format stored by DMOD_SetDModFormatType, not
                // passed in. Until that method runs, DMODFormat holds the enum's default value,
                // and every DMOD command built from it uses that value.
                switch (this.DMODFormat)
                {
                    case SGDMODMCarrierType.APCO25_LSM:
                    case SGDMODMCarrierType.CUSTOM:
                    case SGDMODMCarrierType.NADC:
                    case SGDMODMCarrierType.P25:
                    case SGDMODMCarrierType.APCO25_CQPSK_FDMA:
                    case SGDMODMCarrierType.APCO25_CQPSK_DIRMOD:
                        {
                            switch (filter)
                            {
                                case DModFilterTypeOption.RNYQuist:
                                case DModFilterTypeOption.NYQuist:
                                case DModFilterTypeOption.GAUSsian:
                                case DModFilterTypeOption.RECTangle:
                                    {
                                        this.WriteString(":RAD:" + DMODFormat.ToString() + ":FILTER " + filter.ToString());
                                        break;
                                    }
                                // USER sends the given FIR file name in quotes instead of the enum
                                // name. Filter values not listed here fall through and send
                                // nothing, with no error.
                                case DModFilterTypeOption.UserFIR:
                                    {
                                        // The file name is sent inside double quotes with no
                                        // escaping, so a name containing a quote character would
                                        // end the string early and the instrument would parse the
                                        // rest as further command text.
                                        this.WriteString(":RAD:" + DMODFormat.ToString() + ":FILTER \"" + userFIRFileName + "\"");
                                        break;
                                    }
                            }

                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException("DMODFormat", DMODFormat, "Modulation format not supported");
                }
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetDModFilter " + e.Source;
                throw e;
            }
        }

        private DModFilterTypeOption DMOD_GetDMODFilter()
        {
            try
            {
                WriteString(":RAD:" + DMODFormat + ":FILTER?");

                string filter = ReadString();
                filter = filter.ToUpper();

                // RNYQ must be tested before NYQ because "NYQ" is a substring of "RNYQ"; swapping
                // the order would report root-Nyquist as Nyquist. Any reply matching none of the
                // four names is taken as USER.
                if (filter.Contains("RNYQ"))
                    return DModFilterTypeOption.RNYQuist;
                else if (filter.Contains("NYQ"))
                    return DModFilterTypeOption.NYQuist;
                else if (filter.Contains("RECT"))
                    return DModFilterTypeOption.RECTangle;
                else if (filter.Contains("GAUS"))
                    return DModFilterTypeOption.GAUSsian;
                else
                    return DModFilterTypeOption.UserFIR;
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_GetDModFilter " + e.Source;
                throw e;
            } 
        }

        /// <summary>
        /// Sets modulation source filter parameters.
        /// </summary>
        /// <param name="alpha">Note: The gaussian alpha must be used with radio:custom:baseband:filter command to change the type to gaussian.  
        ///                     Rnyquist or nyquist alpha affect both type.
        /// </param>
        public void DMOD_SetDModFilterAlpha(double alpha)
        {
            try
            {
                if( alpha < 0 || alpha > 1 )
                    throw new ArgumentOutOfRangeException("alpha", alpha, "Alpha must be between 0 and 1");


                // The current filter is read back from the instrument, so alpha goes to BBT for
                // Gaussian and to ALPHA for the Nyquist types. For rectangle or user filters the
                // value is checked but never sent.
                DModFilterTypeOption curFilter = DMOD_GetDMODFilter();
                switch( curFilter )
                {
                    case DModFilterTypeOption.GAUSsian:
                        // The format "{0:.000}" drops the leading zero, so 0.35 is sent as ".350"
                        // and 1 as "1.000".
                        WriteString(":RAD:" + this.DMODFormat + ":BBT " + string.Format("{0:.000}", alpha));
                        break;

                    case DModFilterTypeOption.RNYQuist:
                    case DModFilterTypeOption.NYQuist:
                        WriteString(":RAD:" + DMODFormat + ":ALPHA " + string.Format("{0:.000}", alpha));
                        break;

                    case DModFilterTypeOption.RECTangle:
                    case DModFilterTypeOption.UserFIR:
                        break;
                }
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetDModFilterAlpha " + e.Source;
                throw e;
            } 
        }
        /// <summary>
        /// Sets modulation output attenuation to auto mode.
        /// </summary>
        public void DMOD_EnableIQModAttenAuto(bool onOff)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_EnableIQModAttenAuto " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets modulation output filter to auto mode.
        /// </summary>
        public void DMOD_EnableIQModFilterAuto(bool onOff)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_EnableIQModFilterAuto " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets modulation output filter.
        /// </summary>
        public void DMOD_SetIQModFilter(DMODIQModFilterTypeOption filter)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetIQModFilter " + e.Source;
                throw e;
            }
        }


        /// <summary>
        /// Sets sample clock frequency.  The min and max are with respect to the format and the chip rate.  
        /// 0.01 chips/Sampleclock  < chip rate < 4.1 chips/sampleclock
        /// </summary>
        public void DMOD_SetSampleClockRate(double rateMHz)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetSampleClockRate " + e.Source;
                throw e;
            }
        }


        /// <summary>
        /// Sets symbol rate.
        /// The sample rates, sample clock frequency, and symbol rates are interdependent and restricted by the following formula:
	    /// 0.01 chips/Sampleclock  < chip rate < 4.1 chips/sampleclock
	    /// Enter one of those parameter and the instrument automatically calculates the other parameters.  If you enter a symbol rate that can not be set, then the sample rate, sample clock freqeucny, and if necessary the IQ Bb gain is automatically modified to meet. 
        /// When using one of the multi-carrier formats this sets the symbol rate to the carrier information not the overal symbol rate of all the carriers.
        /// </summary>
        public void DMOD_SetSymbolRate(double rateMsps)
        {
            try
            {
                // Mega-symbols per second are converted to symbols per second. For example, 0.25
                // Msps is sent as 250000, and no range check is done here.
                WriteString(":RAD:" + DMODFormat + ":SRATE " + string.Format("{0}", rateMsps * 1e6));
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetSymbolRate " + e.Source;
                throw e;
            } 
        }

        /// <summary>
        /// Saves current setup to a settings file.
        /// </summary>
        public void DMOD_SaveDMODSetupToFile(string fileName)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SaveDMODSetupToFile " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Calls a custom DMOD format file that is loaded into instrument memory.
        /// </summary>
        public void DMOD_SetCustomDMODFormat(string fileName)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetCustomDMODFormat " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the trigger type.
        /// </summary>
        public void DMOD_SetTriggerType(DMODTriggerType type)
        {
            try
            {
                switch (type)
                {
                    case DMODTriggerType.BURST:
                    case DMODTriggerType.CONTinuous:
                        WriteString(":RAD:" + this.DMODFormat + ":REP " + type.ToString());
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("type", type, "Unsupported trigger type");
                }
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetTriggerType " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetContTriggerType(DMODContTriggerType type)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetContTriggerType " + e.Source;
                throw e;
            }
        }

        public void DMOD_SetGateTriggerPolarity(DMODGateTriggerPolarity type)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetGateTriggerPolarity " + e.Source;
                throw e;
            }
        }


        /// <summary>
        /// Sets the trigger source.
        /// </summary>
        public void DMOD_SetTriggerSource(DMODTriggerSource source)
        {
            try
            {
                switch (source)
                {
					case DMODTriggerSource.BUS:
                	case DMODTriggerSource.EXT:
                	case DMODTriggerSource.IMM:
						WriteString(":RAD:" + this.DMODFormat + ":TRIG " + source.ToString());
                		break;
              		default:
            			throw new ArgumentOutOfRangeException("source", source, "Unsupported trigger source");
      			}
			}
			catch (System.Exception e)
			{
				e.Source = Header + "DMOD_SetTriggerSource " + e.Source;
                throw e;
			}
		}

        public void DMOD_SetExtTriggerSource(DMODExtTriggerSource source)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetExtTriggerSource " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets external trigger 
        /// </summary>
        public void DMOD_SetExtTriggerDelay(bool onOff, double delay)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetExtTriggerDelay " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets the trigger polarity for the External Trigger Source.
        /// </summary>
        public void DMOD_SetExtTriggerSlope(DMODExtTriggerSlope slope)
        {
            try
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetExtTriggerSlope " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets frequency deviation for FSK.
        /// The deviation must be with the specified deviation to deviation range  for arb waveforms:
	    //  Frequency deviation (Arb) in Hz 	deviation (Arb) 	5 * 10E4 to 1.5 * 10E7 
		//  1.732 * (Rs + 103)  < deviation < (350.6 * Rs + 428)  where Rs = symbol rate in Hz  and 100kHz<=Rs<=500kHz
        /// </summary>
        public void DMOD_SetFSKDeviation(double deviation, SGFrequencyUnits units)
        {
            try
            {
                // The deviation and the unit enum name are joined with no space, for example
                // "10000KHZ". The value follows the current culture's number formatting.
                this.WriteString(":RAD:" + this.DMODFormat + ":MOD:FSK " + deviation + units);
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetFSKDeviation " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets phase deviation for MSK.
        /// </summary>
        /// <param name="degrees">Deviation in degrees</param>
        public void DMOD_SetMSKDeviation(double degrees)
        {
            try
            {
                this.WriteString(":RAD:" + this.DMODFormat + ":MOD:MSK " + degrees + "deg" );
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetFSKDeviation " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sets data source.
        /// </summary>
        public void DMOD_SetCustomData(DModDataType type, string filename, int fix4Pattern)
        {
            try
            {
                // For DLISt, the file name is sent first and then the ":DATA DLIST" type line also
                // goes out below. For FIX4, the 4-bit pattern is checked (0 to 15) and sent before
                // the type line. Every other type sends only the type line.
                if( type == DModDataType.DLISt )
                    this.WriteString( ":RAD:" + this.DMODFormat + ":DATA \"" + filename + "\"");

                else if( type == DModDataType.FIX4 )
                {
                    if (fix4Pattern < 0 || fix4Pattern > 15)
                        throw new ArgumentOutOfRangeException("fix4Pattern", fix4Pattern, "Must be between 0 and 15");

                    this.WriteString(":RAD:" + this.DMODFormat + ":DATA:FIX4 " + fix4Pattern);
                }

                // This line always runs last, after any file or pattern command above, so the
                // source type is selected once its parameters are in place.
                this.WriteString(":RAD:" + this.DMODFormat + ":DATA " + type.ToString());
            }
            catch (System.Exception e)
            {
                e.Source = Header + "DMOD_SetCustomData " + e.Source;
                throw e;
            }
        }

		#endregion

		public void SetIntoSGMode()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public void LoadWaveformToMemory(string package, string pattern)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public void SelectWaveformFromMemory(string package, string pattern)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		#region ISignalGenerator Members
		/// <summary>
		/// This explicit implementation forwards to the base instrument's Reset. It is reached only
		/// through an ISignalGenerator reference.
		/// </summary>
		void ISignalGenerator.Reset()
		{
			base.Reset();
		}

		/// <summary>
		/// The module number defaults to 1 when left out.
		/// </summary>
		public void SetVSGModuleNumber(int moduleNumber = 1)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		#endregion
	}
}
