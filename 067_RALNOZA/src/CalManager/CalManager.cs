/*
 * Runs RF path loss calibration and serves stored loss data for named paths. PerformCAL and
 * AssignPathLoss do their setup on the caller's thread: they load the cal data file, archive a
 * copy of it, and read the sweep limits and the path definition. A background thread then runs the
 * sweep and fills two frequency-keyed sorted lists. When the sweep ends, the thread merges those
 * lists with the path's old points, writes the path back to the cal file and reports through
 * CalDone. The getters reload the cal data file or the path definition file on each call and
 * search the path list by name. Nearly all state, from sweep limits to instrument handles, lives
 * in instance fields that the setters fill before PerformCAL and that the sweep thread reads while
 * it runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Collections;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.SpectrumAnalyzer;
using System.Windows.Forms;

namespace RALNOZA.CalManager
{   
	#region CalManager
	   /// <summary>
	   ///  This Library support interact with Calibration System.
	   ///		 1. Support onli one Instrument
	   ///		 2. Support only one method per step size in CalFile,   { path Name + Step Size} as key.
	   /// </summary>	
	public class CalManager
	{
		//private variance
		private const string pmType = "PM";
		/// <summary>
		/// Together with pmType, compared exactly against the path's CalInstrumentType to choose
		/// the power meter sweep or the spectrum analyzer sweep; any other value ends the run with
		/// an error.
		/// </summary>
		private const string saType = "SA";
		/// <summary>
		/// Tolerance in dB added to the path's MaxVerifyDelta before a difference counts as too
		/// large: with a MaxVerifyDelta of 0.5 a delta of 0.55 passes and one of 0.6 warns or
		/// fails.
		/// </summary>
		private const double deltaResolution = 0.1;
		/// <summary>
		/// Milliseconds the sweep sleeps after tuning to each frequency and before reading the
		/// meter or analyzer.
		/// </summary>
		private int timeDelayInReading = 150;
		/// <summary>
		/// When true, a new sweep whose start, stop or step differs from the path's stored data is
		/// merged with the old points without raising CheckStepSizeDiff.
		/// </summary>
		private bool ignoreStepSizeDataMerge = true;
		/// <summary>
		/// When true, InitInstruments and InitInstruments_SA reset the signal generator and then
		/// wait two seconds before the sweep starts.
		/// </summary>
		private bool resetSG = true;
		
		#region Events
		public delegate void CompleteCalDoneEventHandler(string message);
		public delegate void DebugMSGEventHandler(string message);
		public delegate bool StepSizeDiffEventHandler();

		/// <summary>
		/// Raised by mergeCalDataFile on a sweep mismatch; returning true keeps the old points the
		/// new sweep did not measure, and false drops them.
		/// </summary>
		public event StepSizeDiffEventHandler CheckStepSizeDiff;
		/// <summary>
		/// Receives the path name and one line per frequency with the loss and its delta from the
		/// stored value; it is raised from the sweep thread.
		/// </summary>
		public event DebugMSGEventHandler PrintMessageEvent;
		/// <summary>
		/// Raised from the sweep thread with "Calibration Done" or "Error: " plus the message;
		/// after a PM or SA sweep it is raised a second time if turning off RF output failed.
		/// </summary>
		public event CompleteCalDoneEventHandler CalDone;
		#endregion
		//private variance
		#region Enumerations
		#endregion
		#region Constants
		
		#endregion
		#region Public Properties
		public int TimeDelayInReading   //give control to the Client to set the timedelay in taking the reading when doing calibration.
		{
			get { return timeDelayInReading; }
            set { timeDelayInReading = value; }

		}

		public bool IgnoreStepSizeDataMerge
		{
			get { return ignoreStepSizeDataMerge; }
			set { ignoreStepSizeDataMerge = value; }

		}
		
		public bool ResetSG
		{
			 get { return resetSG; }
			 set { resetSG = value; }
		}

			
		/// <summary>
		/// Path to calibrate or look up. GetLossValue overwrites it with its pathInfo argument, and
		/// the sweep saves its results under this name and matches old points by it.
		/// </summary>
		public String PathName
		{
			get { return pathName; }
			set {pathName = value; }			
		}

		/// <summary>
		/// Polled once per frequency by the sweep thread, which throws "Test aborted" when it is
		/// true. The sweep clears it just before its loop, so a value set before that point has no
		/// effect.
		/// </summary>
		public bool AbortMessage
		{
			get { return abortMessage; }
			set { abortMessage = value; }
		}

		public double AdditionalLoss
		{
			get { return additionalLoss; }
			set { additionalLoss = value; }
		}

		/// <summary>
		/// When true and the cal file exists, the sweep discards every path loaded from the file,
		/// so the saved file holds only the path just measured.
		/// </summary>
		public bool CleanDataFile
		{
			get { return cleanDataFile; }
			set { cleanDataFile = value; }
		}


		/// <summary>
		/// When true, stored points of this path that the new sweep did not cover are dropped
		/// during the merge instead of kept, and the merge's delta check is skipped; the sweep and
		/// the merge can overwrite it.
		/// </summary>
		public bool ClearPathFromFile
		{
			get { return clearPathFromFile; }
			set { clearPathFromFile = value; }
		}
	

	
		// PathID
		public int PathID
		{
			// Written as the ID of the path entry the sweep saves; GetLossValue also matches a
			// path whose ID text equals its argument.
			get {return pathID;}
			set {pathID = value;}
		}

		/// <summary>
		/// The value "StartStopStep" makes setBcInfo read the sweep from SSSFreq; any other value
		/// names an element of BandClassListFile that holds StartFreq, StopFreq and StepSize.
		/// </summary>
		public string BandClass
		{
			 get { return bandClass;}
			 set { bandClass = value;}
		}

		public string BandClassListFile
		{
			 get { return bandClassListFile;}
			 set { bandClassListFile = value;}
		}	

		/// <summary>
		/// Start, stop and step in MHz separated by semicolons, such as "800;850;20"; parsed only
		/// when BandClass is "StartStopStep".
		/// </summary>
		public string SSSFreq
		{
			 get { return sssFreq;}
			 set { sssFreq = value;}
		}	
		
		/// <summary>
		/// XML cal data file that GetLossValue and the other lookups reload on every call and that
		/// the sweep archives, merges into and rewrites.
		/// </summary>
		public string CalFileName		
		{
			 get { return calFileName;}
			 set { calFileName = value;}
		}
		
		public string InstrumentConfigFile		
		{
			 get { return instrumentConfigFile;}
			 set { instrumentConfigFile = value;}

		}

		#region PathDefFileName
		public string PathDefFileName		
		{
			get { return pathDefFileName ;}
			set { pathDefFileName = value;}
		}
		#endregion
		
		#region writeLossData
		/// <summary>
		/// When false, the sweep still merges its points into the in-memory path list but does not
		/// save the cal file.
		/// </summary>
		public bool WriteLossData
		{
			 get { return writeLossData;}
			 set { writeLossData = value; }
		}
		#endregion

		#region verifyData
		/// <summary>
		/// Turns on both per-point checks during a sweep, the delta against stored loss and the
		/// min/max range. After a sweep it is false if the operator let any warning pass, which
		/// also turns off the merge's delta check.
		/// </summary>
		public bool VerifyData		
		{
			get { return verifyData ;}
			set { verifyData = value;}
		}

		/// <summary>
		/// Per-sweep copy of VerifyData for the delta check; it is cleared once the operator
		/// accepts a delta warning, and only from then on does the range check run.
		/// </summary>
		private bool VerifyDataDelta
		{
			 get { return verifyDataDelta ;}
			 set { verifyDataDelta = value;}
		}

		/// <summary>
		/// Per-sweep copy of VerifyData for the min/max check, which runs only while
		/// VerifyDataDelta is false; cleared once the operator accepts a range warning.
		/// </summary>
		private bool VerifyDataIsInRange
		{
			 get { return verifyDataIsInRange ;}
			 set { verifyDataIsInRange = value;}
		}
		#endregion	
		
		#region InstructionStringArray
		/// <summary>
		/// Filled from the matched path's instruction list by setPathDefinitionInfo; null until a
		/// path definition has been read.
		/// </summary>
		public string[] InstructionStringArray		
		{
			 get { return instructionStringArray;}
			 set { instructionStringArray = value;}
		}
		#endregion

		#endregion
		#region Methods
		
		/// <summary>
		/// Passes InstrumentConfigFile to ResourceManager. Like most public methods here, it
		/// rethrows a failure after prefixing its message into Source.
		/// </summary>
		public void InitInstrumentConfigFile()
		{
			try
			{
				ResourceManager.ConfigFileName = InstrumentConfigFile;
				return;
			}
			catch (Exception eInit)
			{
				eInit.Source = "Failed to Initialize Instruement Config File" + eInit.Message;
				throw eInit;
			}
		}
		
		/// <summary>
		/// Fetches the instrument by resource ID, keeps it in pMeter and runs its calibration. An
		/// instrument that is not an IPowerMeter makes the as-cast yield null, and the method then
		/// throws.
		/// </summary>
		public void CalPowerMeter(string powerMeterResourceID)
		{
			try
			{
				IInstrument myPM = ResourceManager.GetAnInstrument(powerMeterResourceID, this);
				pMeter = myPM as IPowerMeter;
				if(pMeter != null)
				{
					pMeter.CalMeter();
				}
				else
				{
					throw new Exception("Fail to get power meter:"+powerMeterResourceID);
				}
			}
			catch(Exception eCalPowerMeter)
			{
				eCalPowerMeter.Source = "CalPowerMeter() " + eCalPowerMeter.Message;
				throw eCalPowerMeter;			 
			}
		}

		/// <summary>
		/// Records pathLoss at every sweep frequency without touching any instrument. Loading and
		/// archiving the cal file and parsing the band class happen on the caller's thread. The
		/// path definition is not reread, so cal-cable, limit and max-delta fields keep what an
		/// earlier setPathDefinitionInfo left (zero or null if none).
		/// </summary>
		public void AssignPathLoss(double pathLoss)
		{
			try
			{
				setupPerformCAL(false);
				// Read by doAssignLoss as the loss for every frequency; it is set before the
				// thread starts.
				assignLossValue = pathLoss;
				startCalibration = new Thread(new ThreadStart(doAssignLoss));
				// A background thread does not keep the process alive if the application exits
				// mid-sweep.
				startCalibration.IsBackground = true;
				startCalibration.Start();			 
			}
			catch(Exception eAssignLoss)
			{
				eAssignLoss.Source = "Error: AssignPathLoss() " + eAssignLoss.Message;
				throw eAssignLoss;
			}
		}

		/// <summary>
		/// Reads the files and the path and sweep settings synchronously, so setup errors throw
		/// here. It then returns at once while doCalType measures on a background thread; results
		/// arrive through PrintMessageEvent and CalDone.
		/// </summary>
		public void PerformCAL()
		{			
			try
			{	     
				setupPerformCAL(true);
				startCal();  
			}
			catch(Exception eStartCal)
			{
				eStartCal.Source = "Error: PerformCAL() " + eStartCal.Message;
				throw eStartCal;
			}
		}
		
		/// <summary>
		/// Reading the path definition for PathName also loads its resource IDs, limits and
		/// instrument type into the fields the sweep uses, then the path's instruction strings are
		/// returned.
		/// </summary>
		public string[] GetNumOfInstructions()
		{
			try
			{
				setPathDefinitionInfo();
				return instructionStringArray;
			}
			catch(Exception eNumInstruction)
			{
				eNumInstruction.Source = "GetNumOfInstructions() " + eNumInstruction.Message;
				throw eNumInstruction;
			}
		}
		
	    
		// Get Loss Data
		public double GetLossValue(string pathInfo,double freqToFind,out double deltaError)
		{
			// Returns the loss in dB of pathInfo at freqToFind, taken from a fresh load of the cal
			// file, with the path's additional loss added and the sum rounded to two decimals. The
			// path matches by name ignoring case, or by ID text. An exact frequency gives its
			// stored loss and a deltaError of 0. A frequency between points is linearly
			// interpolated, and deltaError is the distance to the nearer point. A frequency
			// outside the stored range or an unknown path throws, while an empty path list returns
			// 0.
			double lossValue = 0;
			// path or aux Loss value
			double addLoss = 0;
			double deltaIs = 0;
			double endLossValue = 0;
			int j = 0;
			double preFreq = 0;
			double aftFreq = 0;
			double preLoss = 0;
			double aftLoss = 0;
			int tempI = 0;
			double returnValue = 0;

			try
			{ 
				//Set PathName
				PathName = pathInfo;

				// Sets calFileFoundFlag as a side effect, and the sweeps read that flag too.
				if (!System.IO.File.Exists(calFileName))
				{
					calFileFoundFlag = 0;
					throw new SystemException("CAL Data File Not Found");
				}
				else
				{
					calFileFoundFlag =1;
				}

				setupCalDataFile();
				for (int i = 0; i < lossFileClass.XmlPath.Count; i++)
				{

					//Check for Path ID First
					if (lossFileClass.XmlPath[i].NAME.ToUpper() == PathName.ToUpper() || lossFileClass.XmlPath[i].ID.ToString() == PathName)
					{
						// When the caller cleared addAdditionalLoss, the matched path's additional
						// loss is zeroed in this freshly loaded copy only, so the result is the
						// bare stored loss. The flag is then set again, so the next call includes
						// additional loss unless it is cleared first.
						if(!addAdditionalLoss)
						{
							lossFileClass.XmlPath[i].AdditionalLoss = 0;
							addAdditionalLoss = true;
						}
						addLoss = lossFileClass.XmlPath[i].AdditionalLoss;
                        j = lossFileClass.XmlPath[i].DList.Data.Count;
						// Only frequencies from the first to the last stored point are served. The
						// scan relies on ascending frequency order, which generateDataFile writes
						// from a sorted list.
						if (lossFileClass.XmlPath[i].DList.Data[0].Frequency <= freqToFind && lossFileClass.XmlPath[i].DList.Data[j-1].Frequency >= freqToFind)
						{
							preFreq = 0;
							preLoss = 0;
							aftFreq = 0;
							aftLoss = 0;

							for(tempI = 0; tempI < j;tempI ++)
							{
								// Each point below freqToFind becomes the lower neighbour, and the
								// first point above it becomes the upper one and ends the scan.
								// With 800 MHz at 2.0 dB, 900 MHz at 3.0 dB and freqToFind 820,
								// the loss is 2.2 dB and deltaError is 20, since 20 is less than
								// 80.
								if (lossFileClass.XmlPath[i].DList.Data[tempI].Frequency == freqToFind )
								{
									lossValue = lossFileClass.XmlPath[i].DList.Data[tempI].LossValue;
									deltaError = lossFileClass.XmlPath[i].DList.Data[tempI].Frequency - freqToFind;
									deltaIs = deltaError;
									break;
								}
								else if (lossFileClass.XmlPath[i].DList.Data[tempI].Frequency <= freqToFind)
								{
									preFreq = lossFileClass.XmlPath[i].DList.Data[tempI].Frequency;
									preLoss = lossFileClass.XmlPath[i].DList.Data[tempI].LossValue;
									deltaError = lossFileClass.XmlPath[i].DList.Data[tempI].Frequency - freqToFind;
									deltaIs = deltaError;
								}
								else if (lossFileClass.XmlPath[i].DList.Data[tempI].Frequency >= freqToFind)
								{
									aftFreq = lossFileClass.XmlPath[i].DList.Data[tempI].Frequency;
									aftLoss = lossFileClass.XmlPath[i].DList.Data[tempI].LossValue;
									if ((freqToFind - preFreq) >= (aftFreq - freqToFind))
									{
										deltaError = aftFreq - freqToFind;
									}
									else
									{
										deltaError = freqToFind - preFreq;
									}
									deltaIs = deltaError;
									// Setting tempI to j ends the inner loop after this pass, like
									// a break.
									tempI = j;
									lossValue = interPolate(preLoss, aftLoss, preFreq, aftFreq, freqToFind);
								}

							}
							// Setting i past the last index stops the outer search once the path
							// is served.
							i = lossFileClass.XmlPath.Count;
						}
						else
						{
							throw new SystemException("No Cal Data for " + freqToFind + " MHz for Pathname : " + pathName);
						}
					}
					else
					{
						// The not-found error is raised only when the last path has been checked
						// without a match.
						deltaError = 0;
						if (i == lossFileClass.XmlPath.Count - 1)
						{
							throw new SystemException("Path Name : " + pathName + " not found in CAL Data File");
						}
					}
				}

				// deltaIs holds the last deltaError set in the scan; the loss is rounded only
				// after the additional loss is added.
				deltaError = Math.Round(deltaIs,2);
				lossValue = lossValue + addLoss;
				returnValue = Math.Round(lossValue,2);
			}
			catch (Exception eGetLossValue)
			{
				eGetLossValue.Source = "Error: GetLossValue() : " + eGetLossValue.Message;
				throw eGetLossValue;   
			}
			return returnValue;
		}

		//Get Additional loss of path
		public double GetAdditionalLoss(string PathName)
		{
			// Returns the additional loss of the first path whose name matches exactly, case
			// included. No match throws, but an empty path list returns 0.
			try
			{
				bool foundFlag = true;
				setupCalDataFile();	
				for(int i=0;i<lossFileClass.XmlPath.Count;i++)
				{
					if(lossFileClass.XmlPath[i].NAME == PathName)
					{
						foundFlag = true;
						return lossFileClass.XmlPath[i].AdditionalLoss;
					}
					else
						foundFlag = false;
				}
				if(foundFlag == false)
				{
					throw new SystemException("Path not Found in cal Data File");
				}
				else
				{
					return 0;
				}
			}
			catch(Exception eGetAdditonalLoss)
			{
				eGetAdditonalLoss.Source = "GetAdditionalLoss() " + eGetAdditonalLoss.Message;
				throw eGetAdditonalLoss;

			}			
		}

		//Get auxiliaryPathCal Path Name
		public string GetAuxPathLossPathName(string PathName)
		{
			// Reads the path definition file anew; the last matching path wins because the loop
			// does not stop on a match, and no match throws.
			try
			{
				bool pathNotFound = false;
				string auxPathName = "";
				setupPathDefFile();
				for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
				{

					// This compares against the PathName parameter, not the field of the same name
					// that differs only in case.
					if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
					{
						pathNotFound = true;
						auxPathName = pathDefFile.DefPathList.XmlPath[i].AuxPathLossPath;								
					}			
				}
				if(!pathNotFound)
				{				
					throw new SystemException("Fail to find path:"+PathName);
				}
				return auxPathName;
			}
			catch(Exception eGetAuxPath)
			{
				eGetAuxPath.Source = "GetAuxPathLossPathName() " + eGetAuxPath.Message;
				throw eGetAuxPath;
			}
		}
		
		//Get Cal date for that path Name
		public string GetCalDate(string PathName)
		{
			// Returns CalDate of the first exact-name match in the reloaded cal file, or "NA" when
			// no path matches. TesterID, CalCablePathName and UseCalCable below follow the same
			// pattern, each with its own not-found value.
			try
			{
				setupCalDataFile();
				for(int i=0; i<lossFileClass.XmlPath.Count;i++)
				{

					if(lossFileClass.XmlPath[i].NAME == PathName)
					{				
						return lossFileClass.XmlPath[i].CalDate;								
					}			
				}				
				return "NA";
			}
			catch(Exception eGetCalDate)
			{
				eGetCalDate.Source = "GetCalDate() " + eGetCalDate.Message;
				throw eGetCalDate;
			}
		}
		
		// Get Operator who did the Cal
		public string TesterID(string PathName)
		{
			try
			{
				setupCalDataFile();
				for(int i=0; i<lossFileClass.XmlPath.Count;i++)
				{

					if(lossFileClass.XmlPath[i].NAME == PathName)
					{				
						return lossFileClass.XmlPath[i].TesterID;								
					}			
				}				
				return "NA";
			}
			catch(Exception eGetOperator)
			{
				eGetOperator.Source = "TesterID " + eGetOperator.Message;
				throw eGetOperator;
			}
		}

		//Get Sig Gen ID
		public string GetCalSigGenID(string PathName)
		{
			// A path's own SGResourceID overrides the global one only when present, and a null
			// value falls back to GlobalResourceID; the last matching path wins. GetCalPwrMeterID
			// and GetCalSpecAnID resolve their IDs the same way.
			try
			{
				string calSignalGeneratorID = "";
				setupPathDefFile();
				bool foundFlag = false;
				for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
				{

					if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
					{
						foundFlag = true;
						if(pathDefFile.DefPathList.XmlPath[i].SGResourceID == null)
						{
							calSignalGeneratorID = pathDefFile.GlobalResourceID.SGResourceID;
						}
						else
						{
							calSignalGeneratorID = pathDefFile.DefPathList.XmlPath[i].SGResourceID;
						}
					}
				}
				if(!foundFlag)
					throw new Exception("Fail to find path :"+PathName);
				return calSignalGeneratorID;
			}
			catch(Exception eGetSigGenID)
			{
				eGetSigGenID.Source = "GetCalSigGenID() " + eGetSigGenID.Message;
				throw eGetSigGenID;
			}
		}
		
		//Get Cal Sig Gen Lvl
		public double GetCalSigGenLvl(string PathName)
		{
			// Returns InitSigGenLevel, the level the sweep drives the generator at and subtracts
			// readings from. There is no try block here, so errors propagate with Source
			// unchanged.
			double calSigGenLevel = 0;
			setupPathDefFile();
			bool foundFlag = false;
			for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
			{

				if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
				{
					foundFlag = true;					
					calSigGenLevel = pathDefFile.DefPathList.XmlPath[i].InitSigGenLevel;
				}
			}			
			if(!foundFlag)
				throw new Exception("Fail to find path :"+PathName);							
			return calSigGenLevel;
		}

		//Get Cal power meter ID
		public string GetCalPwrMeterID(string PathName)
		{
			try
			{
				string calPwrMeterID = "";
				setupPathDefFile();
				bool foundFlag = false;
				for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
				{
					if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
					{
						foundFlag = true;
						if(pathDefFile.DefPathList.XmlPath[i].PMResourceID == null)
						{
							calPwrMeterID = pathDefFile.GlobalResourceID.PMResourceID;
						}
						else
						{
							calPwrMeterID = pathDefFile.DefPathList.XmlPath[i].PMResourceID;
						}
					}
				}
				if(!foundFlag)
					throw new Exception("Fail to find path :"+PathName);
				return calPwrMeterID;
			}
			catch(Exception eGetPwrMeterID)
			{
				eGetPwrMeterID.Source = "GetCalPwrMeterID() " + eGetPwrMeterID.Message;
				throw eGetPwrMeterID;
			}
		}
		
		//Get Cal Cable pathName for the path name
		public string CalCablePathName(string PathName)
		{
			try
			{
				setupCalDataFile();
				for(int i=0; i<lossFileClass.XmlPath.Count;i++)
				{

					if(lossFileClass.XmlPath[i].NAME == PathName)
					{				
						return lossFileClass.XmlPath[i].CalCablePathName;								
					}			
				}				
				return "NA";
			}
			catch(Exception eGetCalCablePath)
			{
				eGetCalCablePath.Source = "CalCablePathName() " + eGetCalCablePath.Message;
				throw eGetCalCablePath;
			}
		}

		//Get Use Cal Cable Flag for that path Name. If flag is true, it measures CalCable which is user defined. 
		public bool UseCalCable(string PathName)
		{
			try
			{
				setupCalDataFile();
				for(int i=0; i<lossFileClass.XmlPath.Count;i++)
				{

					if(lossFileClass.XmlPath[i].NAME == PathName)
					{				
						return lossFileClass.XmlPath[i].UseCalCable;								
					}			
				}				
				return false;
			}
			catch(Exception eGetCalCablePath)
			{
				eGetCalCablePath.Source = "UseCalCable() " + eGetCalCablePath.Message;
				throw eGetCalCablePath;
			}
		}
		
		/// <summary>
		/// Loads the cal file into the shared getLossClass and archives a copy. It then sets
		/// AdditionalLoss on the first exact-name match and saves the whole list back. The result
		/// is true whether or not a path matched; only a failure throws. GetLossValue adds this
		/// value to each loss it returns.
		/// </summary>
		public bool setAdditionalLoss(string pathName, double additionalLossValue)
		{
			try
			{
				setupPerformCalDataFile();
				makeCalFileCopy();
				for(int i=0;i<getLossClass.XmlPath.Count; i++)
				{
					if(getLossClass.XmlPath[i].NAME == pathName)
					{
						getLossClass.XmlPath[i].AdditionalLoss = additionalLossValue;
						if(cd == null)
						{
							cd = new CalData();
						}
						cd.saveCalData(calFileName,getLossClass,"QTA");
						break;
					}
				}					
			}
			catch(Exception eSetAdditonalLoss)
			{
				eSetAdditonalLoss.Source = "Failed to Set Additonal Loss " + eSetAdditonalLoss.Message;
				throw eSetAdditonalLoss;
			}
			return true;
		}		

		//Get SA ID
		public string GetCalSpecAnID(string PathName)
		{
			string calSpecAnID = "";
			setupPathDefFile();
			bool foundFlag = false;
			for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
			{
				if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
				{
					foundFlag = true;
                    if (pathDefFile.DefPathList.XmlPath[i].SAResourceID == null)
					{
						calSpecAnID = pathDefFile.GlobalResourceID.SAResourceID;
					}
					else
					{
						calSpecAnID = pathDefFile.DefPathList.XmlPath[i].SAResourceID;
					}
				}
			}
			if(!foundFlag)
				throw new Exception("Fail to find path :"+PathName);
			return calSpecAnID;
		}

		//Get instrument type
		public string GetCalInstrumentType(string PathName)
		{
			// Returns the CalInstrumentType that doCalType compares with "PM" and "SA"; the last
			// match wins.
			string materType = "";
			setupPathDefFile();
			bool foundPath = false;
			for(int i=0; i<pathDefFile.DefPathList.XmlPath.Count;i++)
			{
				if(pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
				{
					foundPath = true;					
					materType = pathDefFile.DefPathList.XmlPath[i].CalInstrumentType;
				}
			}			
			if(!foundPath)
				throw new Exception("Fail to find path :"+PathName);							
			return materType;
		}
		#endregion 
		
		#region Private Methods
		/// <summary>
		/// Fetches the generator and the power meter by the resource IDs setPathDefinitionInfo
		/// resolved. The as-casts leave a field null when the instrument is of another type.
		/// </summary>
		private void InitInstruments()
		{	 
			try
			{ 
				IInstrument mySG = ResourceManager.GetAnInstrument(sgResourceID,this);
				IInstrument myPM = ResourceManager.GetAnInstrument(pmResourceID,this);
				
				sigGen = mySG as ISignalGenerator;
				pMeter = myPM as IPowerMeter;
				
				if(ResetSG)
				{
					// The reset and its two-second wait come before doCalPMType sets the amplitude
					// and enables RF.
					sigGen.Reset();
					Thread.Sleep(2000);
				}
			
			}
			catch(Exception eInitI)
			{
				eInitI.Source = "InitInstruments() " + eInitI.Message;
				throw eInitI;
			
			}
		}      
		
		/// <summary>
		/// Replaces pathDefFile with a fresh parse of PathDefFileName on every call, so the next
		/// lookup sees edits to the file.
		/// </summary>
		private void setupPathDefFile()
		{
			try
			{
				PathDefRoot pdr = new PathDefRoot();
				pdr = pdr.InitializePathDefFile(pathDefFileName);
				pathDefFile = pdr;
			}
			catch(Exception ePathDef)
			{
				ePathDef.Source = "setupPathDefFile() " + ePathDef.Message;
				throw ePathDef;
			}
		}
		
		/// <summary>
		/// Shared setup of both entry points. When the cal file exists, a copy is archived first.
		/// The file is then loaded into getLossClass for the later merge, and with VerifyData a
		/// second copy also goes into previousCalFile. setBcInfo then fixes the sweep limits, and
		/// the path definition is read only when setupPathDef is true.
		/// </summary>
		private void setupPerformCAL(bool setupPathDef)
		{
			try
			{

				if (!System.IO.File.Exists(calFileName))
				{					
					calFileFoundFlag = 0;
				}
				else
				{				
					calFileFoundFlag = 1;							
					makeCalFileCopy();
					setupPerformCalDataFile();
					if (verifyData == true)
					{
						getPreviousCalFile();
					}
				}
				setBcInfo();

				if (setupPathDef)
				{
					setPathDefinitionInfo();
				}
			}
			catch(Exception ePreCal)
			{
				ePreCal.Source = "setupPerformCAL() " + ePreCal.Message;
				throw ePreCal;
			}
		}
		
		private void getPreviousCalFile()
		{
			if(cd == null)
			{
				cd = new CalData();
			}
			previousCalFile = cd.loadCalData(CalFileName,"QTA");
		}
		
		// Runs the calibration on the calibration thread.
		private void doCalType()
		{
			// Body of the calibration thread. Errors from either sweep, including a bad instrument
			// type, become the "Error: " message, since an exception escaping this thread would
			// have no caller to catch it.
			string calDoneMsg;
			string sigGenOffMsg = null;
			try
			{
				//If SG fails, still enter finally block to turn off SG RF output
				if(defInstrumentType == pmType)
				{					
					doCalPMType();
				}
				else if(defInstrumentType ==  saType)
				{					
					doCalSAType();
				}
				else
				{
					throw new SystemException("Invalid Cal Type in Path Definition File, Supported are \"PM\" OR \"SA\"");
				}

				calDoneMsg = "Calibration Done";
				
			}
			catch(Exception eCal)
			{
				calDoneMsg = "Error: " + eCal.Message;
			}
			finally
			{
				try
				{
					if(sigGen != null)
					{
						sigGen.EnableRFOutput(false);
					}
			}
			catch(Exception eSigGenInit)
			{
					// A failure to turn RF off is reported as a second CalDone message after the
					// result, not instead of it.
					sigGenOffMsg = "Error: " + eSigGenInit.Message;
				}
			}

			// CalDone is raised only once this thread is done with the instruments: a caller
			// waiting for it (StationCalTest) goes on to use the same instruments, and a command
			// sent here after CalDone would interleave with the caller's own queries.
			if(this.CalDone != null)
			{
				this.CalDone(calDoneMsg);
				if(sigGenOffMsg != null)
				{
					this.CalDone(sigGenOffMsg);
				}
			}
		}

		//assign path loss
		private void doAssignLoss()
		{
			// Sweeps the band like doCalPMType but records assignLossValue at each frequency
			// instead of a measurement. The delta and range checks, the merge and the save are the
			// same, while no instrument is used and no cal-cable loss is subtracted. The result or
			// the error goes to CalDone.
			try
			{
				PathList tList = new PathList();

				int count = 0;
				// Holds the path name for the merge and the save; the sweep's GetLossValue calls
				// write the same value into PathName, and it is written back below.
				string pathNameTemp = pathName;

				// sList maps each rounded frequency to its loss, and dList maps the same keys to
				// the delta from the stored loss. Both are rebuilt for every run and then read by
				// mergeCalDataFile and generateDataFile.
				sList = new SortedList();
				dList = new SortedList();

				VerifyDataDelta = this.VerifyData;
				VerifyDataIsInRange = this.VerifyData;

				//If we want to clean the data file, clear the loaded path list
				if (cleanDataFile == true)
				{
					// The loaded paths are discarded so that only this path gets saved, and
					// clearPathFromFile is reset since no old points remain to drop.
					if (System.IO.File.Exists(calFileName))
					{
						clearPathFromFile = false;
						getLossClass.XmlPath.Clear();
					}
				}
				
				printMSG = "Path Name : " + PathName;
				if (this.PrintMessageEvent != null)
				{
					this.PrintMessageEvent(printMSG);
				}
				
				// Clears any abort request left from an earlier run, so only a request made during
				// the loop stops this one.
				AbortMessage = false;

				// endFreq lets the loop take one step past stopFreq, and that step is clamped to
				// stopFreq, so the stop frequency is measured even when the step does not land on
				// it. With start 800, stop 850 and step 20, the points are 800, 820, 840 and 850.
				double endFreq = stopFreq + stepSize;

                // The second condition ends the loop once stopFreq is recorded and the next value
                // has passed it. Without it, rounding in the repeated additions could leave that
                // value just below endFreq and clamp it to stopFreq again, and a second
                // SortedList.Add of the same key throws.
                for (double Frequency = startFreq; Frequency < endFreq && !(Frequency > stopFreq && sList.ContainsKey(Math.Round(stopFreq, 2))); Frequency = Frequency + stepSize)
                {
					//Abort Calibration
					if (AbortMessage == true)
					{
						throw new SystemException("Test aborted");
					}

					if (Frequency > stopFreq)
					{
                        Frequency = stopFreq;
					}				

					double lossDelta = 0;
					double deltaError = 0;
					double oldLossValue;
					
					try
					{
						addAdditionalLoss = false;
                        // The flag is cleared so the old value is compared without its additional
                        // loss. A path with no stored data, or a frequency outside its range,
                        // makes the delta 0 instead of failing the sweep.
                        oldLossValue = GetLossValue(pathNameTemp, Frequency, out deltaError);
						lossDelta = Math.Round(assignLossValue,2) - oldLossValue;
					}
					catch (Exception)
					{
						lossDelta = 0;						
					}

                    printMSG = String.Format("Frequency : {0:0.00} MHz   Loss Value : {1:0.00} dB   Delta : {2:0.00}", Math.Round(Frequency, 2), Math.Round(assignLossValue, 2), Math.Round(lossDelta, 2));
					if (this.PrintMessageEvent != null)
					{
						PrintMessageEvent(printMSG);
					}

					lossDelta = Math.Abs(lossDelta);

					// Each warning box blocks this thread until answered, and answering No aborts
					// the sweep with an error. After the first accepted delta warning, deltas are
					// no longer checked and the range check takes over.
					if (VerifyDataDelta == true)
					{				
						if (lossDelta >= (defMaxVerifyDelta + deltaResolution))
						{
							string warningMessage = String.Format("Delta from previous Cal is greater than {0:0.00} dB", defMaxVerifyDelta);
							DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							if (result == DialogResult.No)
							{
								throw new SystemException(warningMessage + "\nCalibration aborted.");
							}
							VerifyDataDelta = false;
						}
					}
					else if (VerifyDataIsInRange == true)
					{
						if ((Math.Abs(assignLossValue) < defMinCalValue) || (Math.Abs(assignLossValue) > defMaxCalValue))
						{
							string warningMessage = String.Format("Cal Value is not within range ({0:0.00} dB and {1:0.00})", defMinCalValue, defMaxCalValue);
							DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
							if (result == DialogResult.No)
							{
								throw new SystemException(warningMessage + "\nCalibration aborted.");
							}
							VerifyDataIsInRange = false;
						}
					}
					
					// Keys are rounded to two decimals, the same precision at which
					// generateDataFile writes the points and the merge reads them back.
					sList.Add(Math.Round(Frequency, 2), Math.Round(assignLossValue, 2));
					dList.Add(Math.Round(Frequency, 2), Math.Round(lossDelta, 2));

					count++;
				}
				
				// A false result here, caused by an accepted warning, also turns off the delta
				// check in mergeCalDataFile.
				VerifyData = VerifyDataDelta && VerifyDataIsInRange;

				//Write to Path name
				pathName = pathNameTemp;
              
				// The merge must follow the sweep. It adds the path's unmeasured old points to
				// sList and dList and removes the old path entry, and generateDataFile then
				// replaces that entry.
				mergeCalDataFile();
				generateDataFile(tList);
				
				if(this.CalDone != null)
				{
					CalDone("Calibration Done");
				}				
			}
			catch(Exception eAssignLoss)
			{
				if(this.CalDone != null)
				{
					this.CalDone("Error: " + eAssignLoss.Message);
				}
			}
		}
		
		//Do calibration for ATN type path
		private bool doCalPMType()
		{
			// Power meter sweep run on the calibration thread. For each frequency it tunes the
			// generator and meter, waits timeDelayInReading, reads power and stores the path loss,
			// then merges and saves the path. Errors are rethrown to doCalType with this method
			// named in Source.
			try
			{			
				bool returnFlag = true;
				PathList tList = new PathList();
				InitInstruments();

				int count = 0;
				string pathNameTemp = pathName;

				sList = new SortedList();
				dList = new SortedList();
			
				VerifyDataDelta = this.VerifyData;
				VerifyDataIsInRange = this.VerifyData;

				//If we want to clean the data file, clear the loaded path list
				if (cleanDataFile == true)
				{
					if (System.IO.File.Exists(calFileName))
					{
						clearPathFromFile = false;
						getLossClass.XmlPath.Clear();
					}
				}
				
				// The generator is set once to the path's InitSigGenLevel, and every reading is
				// subtracted from this level.
				sigGen.SetAmplitude(defSigGenLevel);    	
				sigGen.EnableRFOutput(true);

				printMSG = "Path Name : " + PathName;
				if (this.PrintMessageEvent != null)
				{
					PrintMessageEvent(printMSG);
				}
				
				AbortMessage = false;

				double endFreq = stopFreq + stepSize;

                for (double Frequency = startFreq; Frequency < endFreq && !(Frequency > stopFreq && sList.ContainsKey(Math.Round(stopFreq, 2))); Frequency = Frequency + stepSize)
                {
					double measurePower = 0;
										
					//Abort Calibration
					if (AbortMessage == true)
					{
						throw new SystemException("Test aborted");
					}

					if (Frequency > stopFreq)
					{
                        Frequency = stopFreq;
					}				
					sigGen.SetFrequency(Frequency, SGFrequencyUnits.MHz);
					pMeter.SetFrequency(Frequency);  

					Thread.Sleep(timeDelayInReading);
					measurePower = pMeter.MeasurePower();
                    
					// Loss is the generator level minus the measured power: a 0 dBm level read
					// back as -3.2 dBm gives 3.2 dB.
					measurePower = defSigGenLevel - measurePower;
					
					double deltaError = 0;
                    double oldLossValue = 0;
					double lossDelta = 0;

					// When the path uses a cal cable and a cal file exists, the cable's stored
					// loss at this frequency is subtracted, so a 3.2 dB reading through a 1.1 dB
					// cable stores 2.1 dB. The cable path is never corrected by its own loss, and
					// a cable with no data at this frequency throws and ends the sweep.
					if (defUseCalCable == true && calFileFoundFlag == 1)
					{
						double calCableLoss = 0;
						double deltaErrorCable = 0;
						if (calFileFoundFlag == 1 && pathNameTemp != defCalCablePathName)
						{
							calCableLoss = GetLossValue(defCalCablePathName.ToString(), Frequency, out deltaErrorCable);
							measurePower = measurePower - calCableLoss;
						}
					}

					try
					{
						addAdditionalLoss = false;
                        oldLossValue = GetLossValue(pathNameTemp, Frequency, out deltaError);
						lossDelta = Math.Round(measurePower,2) - oldLossValue;
					}
					catch (Exception)
					{
						lossDelta = 0;						
					}

					printMSG = String.Format("Frequency : {0:0.00} MHz   Loss Value : {1:0.00} dB   Delta : {2:0.00}", Math.Round(Frequency,2),Math.Round(measurePower,2), Math.Round(lossDelta,2));
					if (this.PrintMessageEvent != null)
					{
						PrintMessageEvent(printMSG);
					}

					lossDelta = Math.Abs(lossDelta);

					if (VerifyDataDelta == true)
					{				
						if (lossDelta >= (defMaxVerifyDelta + deltaResolution))
						{
                            string warningMessage = String.Format("Delta from previous Cal is greater than {0:0.00} dB", defMaxVerifyDelta);
					DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					if(result == DialogResult.No)
					{
								throw new SystemException(warningMessage +"\nCalibration aborted.");
					}
							VerifyDataDelta = false;
						}
	                }
					else if (VerifyDataIsInRange == true)
					{
						// The range test uses the absolute loss, so -2 dB passes a 1 to 10 dB
						// range just like 2 dB.
						if ((Math.Abs(measurePower) < defMinCalValue) || (Math.Abs(measurePower) > defMaxCalValue))
						{
                            string warningMessage = String.Format("Cal Value is not within range ({0:0.00} dB and {1:0.00})", defMinCalValue, defMaxCalValue);
					DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					if(result == DialogResult.No)
					{
								throw new SystemException(warningMessage +"\nCalibration aborted.");
							}
							VerifyDataIsInRange = false;
						}
					}
				
					sList.Add(Math.Round(Frequency,2), Math.Round(measurePower,2));
					dList.Add(Math.Round(Frequency,2), Math.Round(lossDelta,2));
				    
					count++;
				}
				
				VerifyData = VerifyDataDelta && VerifyDataIsInRange;

				// RF is turned off here on success, while doCalType's finally block also covers
				// the error path.
				sigGen.EnableRFOutput(false);

				//Write to Path name
				pathName = pathNameTemp;
				
				mergeCalDataFile();
                generateDataFile(tList);
				
				return returnFlag;
			}
			catch(Exception eCalP)
			{
				eCalP.Source = "doCalPMType() " + eCalP.Message;
				throw eCalP;
			}
		}
		//Called by doCalPMType and doCalSAType.			
		private void mergeCalDataFile()
		{
			//Clean the whole data file
			if(cleanDataFile == true )
			{
				// Cleaning the file leaves nothing to merge, so the file is treated as absent and
				// getLossClass starts empty.
				calFileFoundFlag = 0;
			}

			if(calFileFoundFlag == 0)
			{				
				getLossClass = new PathList();				
			}
			else
			{
				for(int i=0; i<getLossClass.XmlPath.Count;i++)
				{
					if(getLossClass.XmlPath[i].NAME == PathName )
					{
						// The stored step comes from the first two points, so the path's data is
						// treated as evenly spaced. Stored points 800, 820 … 900 compared with a
						// new sweep from 800 to 900 by 20 differ in nothing, so no question is
						// asked.
						double stepSizeInFile = getLossClass.XmlPath[i].DList.Data[1].Frequency -
							getLossClass.XmlPath[i].DList.Data[0].Frequency;

						double firstFreqInFile = getLossClass.XmlPath[i].DList.Data[0].Frequency;

						int fileCount = getLossClass.XmlPath[i].DList.Data.Count;

						double lastFreqInFile = getLossClass.XmlPath[i].DList.Data[fileCount - 1].Frequency;

						if(clearPathFromFile == false || cleanDataFile == false)
						{
							// A change in step, start or stop decides whether the old points the
							// new sweep skipped survive. CheckStepSizeDiff answers when
							// IgnoreStepSizeDataMerge is false; otherwise those points are kept.
							if(stepSize != stepSizeInFile || startFreq != firstFreqInFile || stopFreq != lastFreqInFile)
							{
								bool userAction = true;
								if(!IgnoreStepSizeDataMerge)
								{	
									userAction = CheckStepSizeDiff();
									if(userAction)
									{
										clearPathFromFile = false;
									}
									else
									{
										clearPathFromFile = true;
									}
								}
								else
								{
									ClearPathFromFile = false;
								}
							}
						}

						// Old points missing from the new sweep are copied into sList and dList
						// unless clearPathFromFile is set. Old points the sweep did measure keep
						// the new value and are only compared with it.
						for(int j = 0; j < getLossClass.XmlPath[i].DList.Data.Count; j++)
						{
							// if old frequency does not exist in new measurement.
							if(!sList.ContainsKey(getLossClass.XmlPath[i].DList.Data[j].Frequency))
							{
								if(clearPathFromFile == false)
								{
									sList.Add(Math.Round(getLossClass.XmlPath[i].DList.Data[j].Frequency,2),Math.Round(getLossClass.XmlPath[i].DList.Data[j].LossValue, 2));
									dList.Add(Math.Round(getLossClass.XmlPath[i].DList.Data[j].Frequency,2),Math.Round(getLossClass.XmlPath[i].DList.Data[j].DeltaValue, 2));
								}
							}
							else
							{
								// get its index value within the sorted list object.
								int IndexValue = sList.IndexOfKey(getLossClass.XmlPath[i].DList.Data[j].Frequency);
								// The comparison throws when old and new loss differ by at least
								// MaxVerifyDelta plus deltaResolution, VerifyData is still true
								// and old points are being kept.
								double diffValue = (getLossClass.XmlPath[i].DList.Data[j].LossValue) - ((double.Parse(sList.GetByIndex(IndexValue).ToString())));
								diffValue = Math.Abs(diffValue);

								// if delta diff greater than specified value.
								if (diffValue >= (defMaxVerifyDelta + deltaResolution))
								{
									if(VerifyData == true && clearPathFromFile == false)
									{
										throw new SystemException("Delta from previous CAL for path name : " + pathName + "  at frequency : " + getLossClass.XmlPath[i].DList.Data[j].Frequency +
											" MHz is : " +  (Math.Round(diffValue,2)) + " dB, Max Delta allowed is  : " + defMaxVerifyDelta + " dB");
									}
								}
							}
						}

						// The old entry is removed because generateDataFile adds the merged one,
						// and setting i past Count stops the loop after the first match.
						getLossClass.XmlPath.RemoveAt(i);
						i = getLossClass.XmlPath.Count + 1;
					}
				}				
			}
		}
		
		/// <summary>
		/// Turns sList and dList into one path entry and puts it into getLossClass, at the front
		/// when the file existed and at the end otherwise, then saves the whole list when
		/// WriteLossData is set. SortedList keeps its keys ascending, so points are written in
		/// frequency order. Both lists hold the same keys, so their values line up by index.
		/// </summary>
		private void generateDataFile(PathList tList)
		{
			DataList DL = new DataList();
                    Path p = new Path();
			frequencyListArray = new double[sList.Count];
			lossListArray = new double[sList.Count];
			deltaListArray = new double[dList.Count];
			
			Data[] dataArray = new Data[sList.Count];
			
			for(int i=0; i<sList.Count; i++)
			{
				dataArray[i] = new Data();
			}                                   
			
			sList.Keys.CopyTo(frequencyListArray,0);
			sList.Values.CopyTo(lossListArray,0);
			dList.Values.CopyTo(deltaListArray,0);

			for(int i=0; i<sList.Count;i++)
			{
				dataArray[i].Frequency = frequencyListArray[i];
				dataArray[i].LossValue = lossListArray[i];
				dataArray[i].DeltaValue = deltaListArray[i];
			}
			
			DL.Data.AddRange(dataArray);
			p.DList = DL;
			// The entry takes PathName and PathID, resets AdditionalLoss to 0 and keeps the
			// cal-cable settings from the path definition. It is stamped with the machine name as
			// TesterID and with the current date and time.
			p.NAME = this.PathName;
			p.ID   = this.PathID;
			p.AdditionalLoss = 0;
			p.CalCablePathName = defCalCablePathName;
			p.UseCalCable = defUseCalCable;
			p.TesterID = System.Environment.MachineName;
			p.CalDate = System.DateTime.Today.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
			tList.XmlPath.Add(p);

			//create new cal data file
			if(calFileFoundFlag == 1)
			{
				getLossClass.XmlPath.Insert(0,tList.XmlPath[0]);
			}
			else
			{
				getLossClass.XmlPath.Add(p);
			}
        
			if (writeLossData)
			{
				if(cd ==null)
				{
					cd = new CalData();
				}
				// Type is set only when the file is being created.
				if(calFileFoundFlag == 0)
					cd.Type = CalData.CalDataType.QTACalData;
				cd.saveCalData(calFileName,getLossClass,"QTA");
			}
	
		}
		//Do calibration for spec an type path
		private bool doCalSAType()
		{
			// Same sweep as doCalPMType, but the reading comes from a spectrum analyzer. After
			// tuning the generator and waiting, it sets the reference level and center frequency,
			// takes a single sweep and reads the level of a PEAK marker.
			try
			{			
				bool returnFlag = true;
				PathList tList = new PathList();
				InitInstruments_SA();

				int count = 0;
				string pathNameTemp = pathName;

				sList = new SortedList();
				dList = new SortedList();
			
				VerifyDataDelta = this.VerifyData;
				VerifyDataIsInRange = this.VerifyData;

				//If we want to clean the data file, clear the loaded path list
				if (cleanDataFile == true)
				{
					if (System.IO.File.Exists(calFileName))
					{
						clearPathFromFile = false;
						getLossClass.XmlPath.Clear();
					}
				}
				
				sigGen.SetAmplitude(defSigGenLevel);    	
				sigGen.EnableRFOutput(true);

				printMSG = "Path Name : " + PathName;
				if (this.PrintMessageEvent != null)
				{
					PrintMessageEvent(printMSG);
				}
				
				AbortMessage = false;

				double endFreq = stopFreq + stepSize;

                for (double Frequency = startFreq; Frequency < endFreq && !(Frequency > stopFreq && sList.ContainsKey(Math.Round(stopFreq, 2))); Frequency = Frequency + stepSize)
                {
					double measurePower = 0;
					
					//Abort Calibration
					if (AbortMessage == true)
					{
						throw new SystemException("Test aborted");
					}

					if (Frequency > stopFreq)
					{
                        Frequency = stopFreq;
					}				
					sigGen.SetFrequency(Frequency, SGFrequencyUnits.MHz);
					Thread.Sleep(timeDelayInReading);

					//Setup Spec An
					pSA.SetRefLevel(defSigGenLevel-defMinCalValue);
					// The reference level just set is InitSigGenLevel minus the path's MinValue,
					// the strongest signal expected after the least loss: a 0 dBm level and a 1 dB
					// minimum give -1 dBm.
					pSA.SetCenterFreq(Frequency,SAFrequencyUnit.MHZ);
					pSA.SetSingleSweep();
					pSA.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, Frequency, SAFrequencyUnit.MHZ);
					measurePower = pSA.GetMarkerLevel();


					// As in doCalPMType, the loss is the generator level minus the marker reading.
					measurePower = defSigGenLevel - measurePower;			
					
					double deltaError = 0;					
                    double oldLossValue = 0;
					double lossDelta = 0;

					if (defUseCalCable == true && calFileFoundFlag == 1)
					{
						double calCableLoss = 0;
						double deltaErrorCable = 0;
						if (calFileFoundFlag == 1 && pathNameTemp != defCalCablePathName)
						{
							calCableLoss = GetLossValue(defCalCablePathName.ToString(), Frequency, out deltaErrorCable);
							measurePower = measurePower - calCableLoss;
						}
					}

					try
					{
						addAdditionalLoss = false;
                        oldLossValue = GetLossValue(pathNameTemp, Frequency, out deltaError);
						lossDelta = Math.Round(measurePower,2) - oldLossValue;
					}
					catch (Exception)
					{
						lossDelta = 0;						
					}

					printMSG = String.Format("Frequency : {0:0.00} MHz   Loss Value : {1:0.00} dB   Delta : {2:0.00}", Math.Round(Frequency,2),Math.Round(measurePower,2), Math.Round(lossDelta,2));
					if (this.PrintMessageEvent != null)
					{
						PrintMessageEvent(printMSG);
					}

					lossDelta = Math.Abs(lossDelta);

					if (VerifyDataDelta == true)
					{				
						if (lossDelta >= (defMaxVerifyDelta + deltaResolution))
						{
                            string warningMessage = String.Format("Delta from previous Cal is greater than {0:0.00} dB", defMaxVerifyDelta);
					DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					if(result == DialogResult.No)
					{
								throw new SystemException(warningMessage +"\nCalibration aborted.");
					}
							VerifyDataDelta = false;
						}
	                }
					else if (VerifyDataIsInRange == true)
					{
						if ((Math.Abs(measurePower) < defMinCalValue) || (Math.Abs(measurePower) > defMaxCalValue))
						{
                            string warningMessage = String.Format("Cal Value is not within range ({0:0.00} dB and {1:0.00})", defMinCalValue, defMaxCalValue);
					DialogResult result = MessageBox.Show(warningMessage + " \n\nContinue with calibration?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					if(result == DialogResult.No)
					{
								throw new SystemException(warningMessage +"\nCalibration aborted.");
							}
							VerifyDataIsInRange = false;
						}
					}
				
					sList.Add(Math.Round(Frequency,2), Math.Round(measurePower,2));
					dList.Add(Math.Round(Frequency,2), Math.Round(lossDelta,2));
				    
					count++;
				}
				
				VerifyData = VerifyDataDelta && VerifyDataIsInRange;

				sigGen.EnableRFOutput(false);

				//Write to Path name
				pathName = pathNameTemp;
				
				mergeCalDataFile();
                generateDataFile(tList);
				
				return returnFlag;
			}
			catch(Exception eCalP)
			{
				eCalP.Source = "doCalSAType() " + eCalP.Message;
				throw eCalP;
			}
		}

		/// <summary>
		/// Loads the path definition and copies the entry named PathName into the def fields,
		/// resource IDs and instruction array the sweeps use. Global resource IDs are taken first,
		/// and the path's own ID replaces each one that is present. A missing file, a missing path,
		/// or a UseCalCable text that Boolean.Parse rejects all throw, and each is tagged in Source
		/// as an invalid format.
		/// </summary>
		private void setPathDefinitionInfo()
		{
			try
			{
				if (!System.IO.File.Exists(PathDefFileName))
				{
					throw new SystemException("Path Definition File Not Found");
				}
				else
				{
					setupPathDefFile();

					if (pathDefFile.GlobalResourceID.SGResourceID != null)
					{
						sgResourceID = pathDefFile.GlobalResourceID.SGResourceID;
					}
					if (pathDefFile.GlobalResourceID.PMResourceID != null)
					{
						pmResourceID = pathDefFile.GlobalResourceID.PMResourceID;
					}
					if (pathDefFile.GlobalResourceID.SAResourceID!= null)
					{
						saResourceID = pathDefFile.GlobalResourceID.SAResourceID;
					}

					bool pathFoundFlag = false;
					for (int i = 0; i < pathDefFile.DefPathList.XmlPath.Count; i++)
					{
						if (pathDefFile.DefPathList.XmlPath[i].NAME == PathName)
						{
							defCalCablePathName = pathDefFile.DefPathList.XmlPath[i].CalCablePathName;
							defInstrumentType = pathDefFile.DefPathList.XmlPath[i].CalInstrumentType;
							defPathName = pathDefFile.DefPathList.XmlPath[i].NAME;
							defPathID = pathDefFile.DefPathList.XmlPath[i].ID;
							// Boolean.Parse accepts only "true" or "false", ignoring case and
							// surrounding white space; other text throws.
							defUseCalCable = Boolean.Parse(pathDefFile.DefPathList.XmlPath[i].UseCalCable);
							defMaxCalValue = pathDefFile.DefPathList.XmlPath[i].MaxValue;
							defMinCalValue = pathDefFile.DefPathList.XmlPath[i].MinValue;
							defMaxVerifyDelta = pathDefFile.DefPathList.XmlPath[i].MaxVerifyDelta;
							defSigGenLevel = pathDefFile.DefPathList.XmlPath[i].InitSigGenLevel;
							if (pathDefFile.DefPathList.XmlPath[i].SGResourceID == null)
							{
								sgResourceID = pathDefFile.GlobalResourceID.SGResourceID;
							}
							else
							{
								sgResourceID = pathDefFile.DefPathList.XmlPath[i].SGResourceID;
							}
							if (pathDefFile.DefPathList.XmlPath[i].PMResourceID == null)
							{
								pmResourceID = pathDefFile.GlobalResourceID.PMResourceID;
							}
							else
							{
								pmResourceID = pathDefFile.DefPathList.XmlPath[i].PMResourceID;
							}
							if (pathDefFile.DefPathList.XmlPath[i].SAResourceID == null)
							{
								saResourceID = pathDefFile.GlobalResourceID.SAResourceID;
							}
							else
							{
								saResourceID = pathDefFile.DefPathList.XmlPath[i].SAResourceID;
							}
							instructionStringArray = new string[pathDefFile.DefPathList.XmlPath[i].InstructionsList.DefInstructions.Length];
							instructionStringArray = pathDefFile.DefPathList.XmlPath[i].InstructionsList.DefInstructions;
							pathFoundFlag = true;
							break;
						}
					}
					if (!pathFoundFlag)
					{
						throw new SystemException("PathName not found in Path definition File");
					}
				}
			}
			catch (Exception ePathDef)
			{
				ePathDef.Source = "Error: setPathDefinitionInfo()Path Definition File Format not valid " + ePathDef.Message;
				throw ePathDef;
			}
		}
		
		/// <summary>
		/// Parses InstrumentConfigFile into calInsClass; failures name the file in Source.
		/// </summary>
		private void getCalInsInfo()
		{ 
			try
			{
				CalInstrumentFile ci = new CalInstrumentFile();
				ci = ci.InitializeCalInstrumentFile(InstrumentConfigFile);
				calInsClass = ci;
			}
			catch (Exception eCalInst)
			{
				eCalInst.Source = "Error: getCalInsInfo() Failed to Initialize Instrument Config File :" + instrumentConfigFile + " :" + eCalInst.Message;
				throw eCalInst;
			}
		}
		
		/// <summary>
		/// Loads the cal file as XML, which fails on a malformed file, and saves it in an Archive
		/// folder beside it, creating the folder if needed. The last four characters of the name
		/// are dropped before a time stamp is added, so C:\Cal\loss.xml becomes
		/// C:\Cal\Archive\loss_&lt;month&gt;_&lt;day&gt;_&lt;hour&gt;_&lt;minute&gt;_&lt;second&gt;.xml.
		/// Nothing happens when the file is absent.
		/// </summary>
		private void makeCalFileCopy()
		{
			//Check if Cal File Exists
			XmlDocument calData = new XmlDocument();
			// A null resolver keeps the load from fetching external resources such as a DTD.
			calData.XmlResolver = null;
						
			if (System.IO.File.Exists(calFileName))
			{	
				try
				{
					calData.Load(CalFileName);					
					
					string tempCalFileName = CalFileName;
					int newFileLength = tempCalFileName.Length;
					// Only the backslash separates directories here, so a name without one gives
					// an Archive folder relative to the working directory.
					string[] fileNameArray = calFileName.Split("\\".ToCharArray());
					string calFileNameString1 = "";
					for(int i=0;i < fileNameArray.Length - 1;i++)
					{
						calFileNameString1 = calFileNameString1 + fileNameArray[i] + "\\";
					}
					string calFileDirectory = calFileNameString1 + "Archive";
					if(!Directory.Exists(calFileDirectory))
					{
						Directory.CreateDirectory(calFileDirectory);
					}
					calFileNameString1 += "Archive\\";
					calFileNameString1 += fileNameArray[fileNameArray.Length - 1];					
					
					int calFileNameStringLen = calFileNameString1.Length;
					previousCalFileName = calFileNameString1.Substring(0,calFileNameStringLen - 4) + "_" + DateTime.Today.Month + "_" + DateTime.Today.Day + "_" + DateTime.Now.Hour + "_" +  DateTime.Now.Minute  + "_" + DateTime.Now.Second +  ".xml";
					calData.Save(previousCalFileName);
				}
				catch (SystemException eFileCopy)
				{
					eFileCopy.Source = "Error: makeCalFileCopy() Wrong Data File or Wrong Format File present, File Name : " + CalFileName + " : " + eFileCopy.Message;
					throw eFileCopy;
				}												
			}		
		}
		
		/// <summary>
		/// Straight-line interpolation between two points: with 2.0 dB at 800 MHz and 3.0 dB at 900
		/// MHz, 850 MHz gives 2.5 dB. GetLossValue passes an upper point strictly above the lower
		/// one.
		/// </summary>
		private double interPolate(double startLossValue, double stopLossValue, double startfreq, double stopFreq, double freqFind)
		{	
			try
			{       
				double returnValue = 0;
				returnValue = ((startLossValue - stopLossValue) / (startfreq - stopFreq)) * (freqFind - startfreq) + startLossValue;	

				return returnValue;
			}	
			catch (Exception eIP)
			{
				eIP.Source = "Error: interPolate()" + eIP.Message;
				throw eIP;
			}		
		}

		/// <summary>
		/// Reloads the cal file into lossFileClass for every lookup, so an in-memory change such as
		/// a zeroed additional loss lasts only until the next call.
		/// </summary>
		private void setupCalDataFile()
		{
			if(cd == null)
			{
				cd = new CalData();
			}
			lossFileClass = cd.loadCalData(CalFileName,"QTA");
		}

		/// <summary>
		/// Loads the cal file into getLossClass, the list the merge edits and generateDataFile
		/// saves. It is kept apart from lossFileClass so that lookups during a sweep do not replace
		/// it.
		/// </summary>
		private void setupPerformCalDataFile()
		{
			if(cd == null)
			{
				cd=new CalData();
			}
			getLossClass = cd.loadCalData(CalFileName,"QTA");
		}

		/// <summary>
		/// Sets startFreq, stopFreq and stepSize in MHz, either from SSSFreq or from the
		/// BandClassListFile element named by BandClass. Only the first element with that name is
		/// read, and a missing child leaves its field at the previous value. A start above stop or
		/// a zero step throws, while start equal to stop gives a one-point sweep.
		/// </summary>
		private void setBcInfo()
		{
			try
			{
				if (bandClass == "StartStopStep")
				{
					char[] splitArr = {';'};
					// double.Parse uses the current culture, so the decimal separator must match
					// it.
					string[] sssFreqArray = sssFreq.Split(splitArr);
					startFreq = double.Parse(sssFreqArray[0]);
					stopFreq = double.Parse(sssFreqArray[1]);
					stepSize = double.Parse(sssFreqArray[2]);
					if (startFreq > stopFreq || stepSize == 0)
					{
						throw new SystemException("Error: Format of SSSFREQ is not correct, Start(double) ; Stop(double) ; Step(int) or Start Frequency cannot be smaller than Stop Frequency or Step size is Zero");
					}
				}
				else
				{
					if (System.IO.File.Exists(bandClassListFile))
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(bandClassListFile);
						// GetElementsByTagName matches an element of that name anywhere in the
						// document, not only directly under the root.
						XmlNodeList nodeList = doc.GetElementsByTagName(bandClass);
						if (nodeList.Count == 0)
						{
							throw new SystemException("BandClass not present in BandClassListFile");
						}
						foreach (XmlNode x in nodeList[0].ChildNodes)
						{
							switch (x.Name)
							{
								case "StartFreq":
									startFreq = double.Parse(x.InnerText);
									break;
								case "StopFreq":
									stopFreq = double.Parse(x.InnerText);
									break;
								case "StepSize":
									stepSize = double.Parse(x.InnerText);
									break;
							}
						}
						if (startFreq > stopFreq || stepSize == 0)
						{
							throw new SystemException("Error:  Start(double) ; Stop(double) ; Step(int) or Start Frequency cannot be smaller than Stop Frequency or Step size is Zero");
						}
					}
					else
					{
						throw new SystemException("Error:BandClass List File Not Found: " + BandClassListFile);
					}
				}
			}
			catch (Exception eBandClass)
			{
				eBandClass.Source = "Error: setBcInfo()  Format of SSSFREQ is not correct " + eBandClass.Message;
				throw eBandClass;
			}
		}

		/// <summary>
		/// Starts doCalType on a new background thread and returns at once; startCalibration holds
		/// only the latest thread.
		/// </summary>
		private void startCal()
		{	
			try
			{
				startCalibration = new Thread(new ThreadStart(doCalType));				
				startCalibration.IsBackground = true;
				startCalibration.Start();
			}
			catch(Exception eStartCalThread)
			{
				eStartCalThread.Source = "Error: startCal() " + eStartCalThread.Message;
				throw eStartCalThread;
			}
		}

		//Init Instr for SA type path
		private void InitInstruments_SA()
		{	 
			// Counterpart of InitInstruments for analyzer paths: it fetches the generator and the
			// spectrum analyzer by their resolved IDs and resets the generator when ResetSG is
			// set.
			try
			{
				IInstrument mySG = ResourceManager.GetAnInstrument(sgResourceID,this);
				IInstrument mySA = ResourceManager.GetAnInstrument(saResourceID,this);
				
				sigGen = mySG as ISignalGenerator;
				pSA = mySA as ISpectrumAnalyzer;
				
				if(ResetSG)
				{
					sigGen.Reset();
					Thread.Sleep(2000);
				}
			
			}
			catch(Exception eInitA)
			{
				eInitA.Source = "InitInstruments_SA() " + eInitA.Message;
				throw eInitA;
			
			}
		}		
		#endregion
		
		#region Member variance
		
		/// <summary>
		/// Instrument handles set by the Init methods on the sweep thread and by CalPowerMeter;
		/// doCalType checks sigGen for null before turning RF off.
		/// </summary>
		private ISignalGenerator    sigGen;
		private IPowerMeter			pMeter;
		private ISpectrumAnalyzer	pSA;
		/// <summary>
		/// Working path list loaded by setupPerformCalDataFile, edited by the merge and saved by
		/// generateDataFile.
		/// </summary>
		private PathList			getLossClass;
		/// <summary>
		/// Lookup list reloaded by GetLossValue and the other cal-file getters on each call.
		/// </summary>
		private	PathList			lossFileClass;
		private PathList			previousCalFile;
		
		private	PathDefRoot			pathDefFile;

		private CalInstrumentFile	calInsClass;

		private string				previousCalFileName;
		/// <summary>
		/// 1 when the cal file existed at the last check, 0 otherwise. It decides whether the sweep
		/// subtracts cal-cable loss and whether the merge keeps old data.
		/// </summary>
		private int					calFileFoundFlag;
		/// <summary>
		/// Resource IDs resolved by setPathDefinitionInfo, where a path's own ID takes precedence
		/// over the global one.
		/// </summary>
		private string				pmResourceID;
		private string				sgResourceID;
		private string				saResourceID;
		private string				defPathName;

		/// <summary>
		/// Definition values of the current path; they stay zero or null until
		/// setPathDefinitionInfo runs.
		/// </summary>
		private int					defPathID;
		private bool				defUseCalCable;
		private string				defCalCablePathName;
		private double				defMaxCalValue;
		private double				defMinCalValue;
		/// <summary>
		/// Generator level used as the reference for every loss reading.
		/// </summary>
		private int					defSigGenLevel;
		private double				defMaxVerifyDelta;
		private string				defInstrumentType;

		private double[]			frequencyListArray;
		private double[]			lossListArray;
		private double[]			deltaListArray;

		/// <summary>
		/// Frequency-keyed lists of the current run, loss in sList and delta in dList, with keys
		/// rounded to two decimals.
		/// </summary>
		private SortedList			sList;
        private SortedList			dList;
		
		private string				printMSG;
		/// <summary>
		/// Sweep limits in MHz set by setBcInfo.
		/// </summary>
		private double				startFreq;
		private double				stopFreq;
		private double				stepSize;

		private string				pathName;		
		private double				additionalLoss;
		/// <summary>
		/// Starts true; the sweep clears it before each stored-value lookup, and GetLossValue sets
		/// it again once a path matches.
		/// </summary>
		private bool				addAdditionalLoss = true;

		private bool				cleanDataFile;
		private bool				clearPathFromFile;

		private string				bandClass;
		private int					pathID;
		private string				bandClassListFile;
		private string				sssFreq;

		private string				calFileName;

		private string				instrumentConfigFile;

		private string				pathDefFileName;

		private bool				writeLossData;

		private bool				verifyData;
		private bool				verifyDataDelta;
		private bool				verifyDataIsInRange;
		private double				assignLossValue;
		
		public CalData				cd;

		/// <summary>
		/// Latest calibration thread; an abort goes through AbortMessage, which the thread polls,
		/// not through this handle.
		/// </summary>
		private Thread				startCalibration;

		private bool				abortMessage;

		private string[]			instructionStringArray;
		#endregion  //Private Member Variance
	}	
	#endregion //CalManager 
}
