/*
 * Holds the settings, action flags and result values of an Rx measurement, each tagged with an
 * Order number from 0 to 53 and, for most, a PropertyType number. All action flags and most
 * settings are plain auto-properties. The result strings and the three debug lists raise
 * PropertyChanged through NotifyPropertyChanged when they are given a different value, so bound
 * views refresh. ClearMeasVal blanks the results to "---" and sets the IQ and debug collections to
 * null. Init allocates those collections as empty lists, so it has to run after a clear before
 * anything appends to them.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure
{
  internal class RxMeasureProperties : INotifyPropertyChanged
  {
    /// <summary>
    /// Backing fields for the notifying result properties below. Each stays null until its setter
    /// or ClearMeasVal runs, so a bound view sees null, not "---", before the first clear.
    /// </summary>
    private string measuredRxAgc;
    private string measuredLnaGainState;
    private string measuredEstimatedSensitivity;
    private string measuredCtoN;
    private string receiverGainControlType;
    private string measuredPeakFrequency;
    private string numberOfIqSamples;
    private string iqDataFormat;
    private string samplingFrequency;
    private string measuredNoToneEstimatedSensitivity;
    private string numAverages;
    private string rxAGCMin;
    private string rxAGCMax;
    private string rxAGCStdDev;
    private string ctonMin;
    private string ctonMax;
    private string ctonStdDev;
    private string sensitivityMin;
    private string sensitivityMax;
    private string sensitivityStddev;
    private string noToneSensitivityMin;
    private string noToneSensitivityMax;
    private string noToneSensitivityStdDev;
    private string inputCWToneFreq;
    private string rxFrequencyError;

    /// <summary>
    /// Has Order 0 and no PropertyType. Like every bool here it is an auto-property, so setting it
    /// raises no PropertyChanged.
    /// </summary>
    [Order(0)]
    public bool SelectCarrier {get; set;}

    [Order(1), PropertyType(1)]
    public QComboBoxViewModel RxCarrier { get; set; }

    [Order(2), PropertyType(2)]
    public string RfmDevice { get; set; }

    [Order(3), PropertyType(3)]
    public string ExpectedRxAgc { get; set; }

    /// <summary>
    /// Each action flag shares its PropertyType with the result it pairs with, such as 4 here and
    /// on MeasuredRxAgc, or 10 on both estimated-sensitivity members. The frequency-error trio
    /// instead uses the separate numbers 40, 41 and 42.
    /// </summary>
    [Order(4), PropertyType(4)]
    public bool ActionMeasureRxAgc { get; set; }

    [Order(5), PropertyType(5)]
    public bool ActionMeasureLnaGainState { get; set; }

    [Order(6), PropertyType(10)]
    public bool ActionMeasureEstimatedSensitivity { get; set; }

    [Order(7), PropertyType(11)]
    public bool ActionMeasureCtoN { get; set; }

    [Order(8), PropertyType(12)]
    public bool ActionMeasurePeakFrequency { get; set; }

    /// <summary>
    /// PropertyType 13 is not reused. The IQ result strings below use 14, 15 and 16, and
    /// RxIqSetPerCarrier has no PropertyType at all.
    /// </summary>
    [Order(9), PropertyType(13)]
    public bool ActionFetchRawIqSamples { get; set; }

    [Order(10), PropertyType(19)]
    public bool ActionMeasureNoToneEstimatedSensitivity { get; set; }

    /// <summary>
    /// SpurNum notifies on change and is reset to "---" by ClearMeasVal. The neighbouring
    /// SpurFreqOffset and SpurLevel are plain auto-properties that keep their values.
    /// </summary>
    private string spurNum;
    [Order(11), PropertyType(20)]
    public string SpurNum
    {
      get { return spurNum; }
      set
      {
        if (spurNum != value)
        {
          spurNum = value;
          NotifyPropertyChanged("SpurNum");
        }
      }
    }

    [Order(12), PropertyType(21)]
    public string SpurFreqOffset { get; set; }

    [Order(13), PropertyType(22)]
    public string SpurLevel { get; set; }

    /// <summary>
    /// RxSlot through OverrideLNAGainState are plain strings with no change notification, so a
    /// bound view is not told when code sets them.
    /// </summary>
    [Order(14), PropertyType(8)]
    public string RxSlot { get; set; }

    [Order(15), PropertyType(9)]
    public string NumBursts { get; set; }

    [Order(16), PropertyType(17)]
    public string OverrideLNAGainState { get; set; }

    /// <summary>
    /// Uses the pattern shared by all string setters here: it compares by value and raises
    /// PropertyChanged only on a real change. For example, setting "---" twice in a row raises a
    /// single event.
    /// </summary>
    [Order(17), PropertyType(4)]
    public string MeasuredRxAgc
    {
      get { return this.measuredRxAgc; }
      set
      {
        if (this.measuredRxAgc != value)
        {
          this.measuredRxAgc = value;
          NotifyPropertyChanged("MeasuredRxAgc");
        }
      }
    }

    [Order(18), PropertyType(5)]
    public string MeasuredLnaGainState
    {
      get { return this.measuredLnaGainState; }
      set
      {
        if (this.measuredLnaGainState != value)
        {
          this.measuredLnaGainState = value;
          NotifyPropertyChanged("MeasuredLnaGainState");
        }
      }
    }

    [Order(19), PropertyType(10)]
    public string MeasuredEstimatedSensitivity
    {
      get { return this.measuredEstimatedSensitivity; }
      set
      {
        if (this.measuredEstimatedSensitivity != value)
        {
          this.measuredEstimatedSensitivity = value;
          NotifyPropertyChanged("MeasuredEstimatedSensitivity");
        }
      }
    }

    [Order(20), PropertyType(11)]
    public string MeasuredCtoN
    {
      get { return this.measuredCtoN; }
      set
      {
        if (this.measuredCtoN != value)
        {
          this.measuredCtoN = value;
          NotifyPropertyChanged("MeasuredCtoN");
        }
      }
    }

    /// <summary>
    /// PropertyType 18 is shared with no action flag, yet ClearMeasVal resets this property
    /// together with the measured values.
    /// </summary>
    [Order(21), PropertyType(18)]
    public string ReceiverGainControlType
    {
      get { return this.receiverGainControlType; }
      set
      {
        if (this.receiverGainControlType != value)
        {
          this.receiverGainControlType = value;
          NotifyPropertyChanged("ReceiverGainControlType");
        }
      }
    }

    [Order(22), PropertyType(12)]
    public string MeasuredPeakFrequency
    {
      get { return this.measuredPeakFrequency; }
      set
      {
        if (this.measuredPeakFrequency != value)
        {
          this.measuredPeakFrequency = value;
          NotifyPropertyChanged("MeasuredPeakFrequency");
        }
      }
    }

    [Order(23), PropertyType(19)]
    public string MeasuredNoToneEstimatedSensitivity
    {
      get { return this.measuredNoToneEstimatedSensitivity; }
      set
      {
        if (this.measuredNoToneEstimatedSensitivity != value)
        {
          this.measuredNoToneEstimatedSensitivity = value;
          NotifyPropertyChanged("MeasuredNoToneEstimatedSensitivity");
        }
      }
    }

    [Order(24), PropertyType(14)]
    public string NumberOfIqSamples
    {
      get { return this.numberOfIqSamples; }
      set
      {
        if (this.numberOfIqSamples != value)
        {
          this.numberOfIqSamples = value;
          NotifyPropertyChanged("NumberOfIqSamples");
        }
      }
    }

    [Order(25), PropertyType(15)]
    public string IqDataFormat
    {
      get { return this.iqDataFormat; }
      set
      {
        if (this.iqDataFormat != value)
        {
          this.iqDataFormat = value;
          NotifyPropertyChanged("IqDataFormat");
        }
      }
    }

    [Order(26), PropertyType(16)]
    public string SamplingFrequency
    {
      get { return this.samplingFrequency; }
      set
      {
        if (this.samplingFrequency != value)
        {
          this.samplingFrequency = value;
          NotifyPropertyChanged("SamplingFrequency");
        }
      }
    }
    /// <summary>
    /// Has Order 27, no PropertyType and no notification. ClearMeasVal sets it to null and Init to
    /// an empty list, so readers must allow for both.
    /// </summary>
    [Order(27)]
    public List<IQSet> RxIqSetPerCarrier { get; set; }

    /// <summary>
    /// Notifies on change, but unlike the min, max and std-dev strings after it, ClearMeasVal
    /// leaves it untouched.
    /// </summary>
    [Order(28), PropertyType(26)]
    public string NumAverages
    {
      get { return this.numAverages; }
      set
      {
        if (this.numAverages != value)
        {
          this.numAverages = value;
          NotifyPropertyChanged("NumAverages");
        }
      }
    }

    /// <summary>
    /// From here to NoToneSensitivityStdDev, Order and PropertyType both climb by one per property,
    /// from 29/27 up to 40/38. ClearMeasVal resets all twelve.
    /// </summary>
    [Order(29), PropertyType(27)]
    public string RXAGCMin
    {
      get { return this.rxAGCMin; }
      set
      {
        if (this.rxAGCMin != value)
        {
          this.rxAGCMin = value;
          NotifyPropertyChanged("RXAGCMin");
        }
      }
    }

    [Order(30), PropertyType(28)]
    public string RXAGCMax
    {
      get { return this.rxAGCMax; }
      set
      {
        if (this.rxAGCMax != value)
        {
          this.rxAGCMax = value;
          NotifyPropertyChanged("RXAGCMax");
        }
      }
    }

    [Order(31), PropertyType(29)]
    public string RXAGCStdDev
    {
      get { return this.rxAGCStdDev; }
      set
      {
        if (this.rxAGCStdDev != value)
        {
          this.rxAGCStdDev = value;
          NotifyPropertyChanged("RXAGCStdDev");
        }
      }
    }

    [Order(32), PropertyType(30)]
    public string CTONMin
    {
      get { return this.ctonMin; }
      set
      {
        if (this.ctonMin != value)
        {
          this.ctonMin = value;
          NotifyPropertyChanged("CTONMin");
        }
      }
    }

    [Order(33), PropertyType(31)]
    public string CTONMax
    {
      get { return this.ctonMax; }
      set
      {
        if (this.ctonMax != value)
        {
          this.ctonMax = value;
          NotifyPropertyChanged("CTONMax");
        }
      }
    }

    [Order(34), PropertyType(32)]
    public string CTONStdDev
    {
      get { return this.ctonStdDev; }
      set
      {
        if (this.ctonStdDev != value)
        {
          this.ctonStdDev = value;
          NotifyPropertyChanged("CTONStdDev");
        }
      }
    }

    [Order(35), PropertyType(33)]
    public string SensitivityMin
    {
      get { return this.sensitivityMin; }
      set
      {
        if (this.sensitivityMin != value)
        {
          this.sensitivityMin = value;
          NotifyPropertyChanged("SensitivityMin");
        }
      }
    }

    [Order(36), PropertyType(34)]
    public string SensitivityMax
    {
      get { return this.sensitivityMax; }
      set
      {
        if (this.sensitivityMax != value)
        {
          this.sensitivityMax = value;
          NotifyPropertyChanged("SensitivityMax");
        }
      }
    }

    [Order(37), PropertyType(35)]
    public string SensitivityStddev
    {
      get { return this.sensitivityStddev; }
      set
      {
        if (this.sensitivityStddev != value)
        {
          this.sensitivityStddev = value;
          NotifyPropertyChanged("SensitivityStddev");
        }
      }
    }

    [Order(38), PropertyType(36)]
    public string NoToneSensitivityMin
    {
      get { return this.noToneSensitivityMin; }
      set
      {
        if (this.noToneSensitivityMin != value)
        {
          this.noToneSensitivityMin = value;
          NotifyPropertyChanged("NoToneSensitivityMin");
        }
      }
    }

    [Order(39), PropertyType(37)]
    public string NoToneSensitivityMax
    {
      get { return this.noToneSensitivityMax; }
      set
      {
        if (this.noToneSensitivityMax != value)
        {
          this.noToneSensitivityMax = value;
          NotifyPropertyChanged("NoToneSensitivityMax");
        }
      }
    }

    [Order(40), PropertyType(38)]
    public string NoToneSensitivityStdDev
    {
      get { return this.noToneSensitivityStdDev; }
      set
      {
        if (this.noToneSensitivityStdDev != value)
        {
          this.noToneSensitivityStdDev = value;
          NotifyPropertyChanged("NoToneSensitivityStdDev");
        }
      }
    }

    /// <summary>
    /// PropertyType jumps from 38 to 40 here. This flag is a plain auto-property like the other
    /// actions.
    /// </summary>
    [Order(41), PropertyType(40)]
    public bool ActionMeasureRXFrequencyError { get; set; }

    /// <summary>
    /// Notifies on change but is not reset by ClearMeasVal, whereas RXFrequencyError below is.
    /// </summary>
    [Order(42), PropertyType(41)]
    public string InputCWToneFreq
    {
      get { return this.inputCWToneFreq; }
      set
      {
        if (this.inputCWToneFreq != value)
        {
          this.inputCWToneFreq = value;
          NotifyPropertyChanged("InputCWToneFreq");
        }
      }
    }

    [Order(43), PropertyType(42)]
    public string RXFrequencyError
    {
      get { return this.rxFrequencyError; }
      set
      {
        if (this.rxFrequencyError != value)
        {
          this.rxFrequencyError = value;
          NotifyPropertyChanged("RXFrequencyError");
        }
      }
    }

    [Order(44), PropertyType(43)]
    public bool ActionApplyFrequencyCorrectionToTXPLL { get; set; }

    /// <summary>
    /// Uses the same change check with the operands swapped. ClearMeasVal does not reset this
    /// value.
    /// </summary>
    private string numOfCaptures;
    [Order(45), PropertyType(44)]
    public string NumOfCaptures
    {
      get { return this.numOfCaptures; }
      set
      {
        if (value != this.numOfCaptures)
        {
          this.numOfCaptures = value;
          NotifyPropertyChanged("NumOfCaptures");
        }
      }
    }
    /// <summary>
    /// All three start null. Init replaces them with empty lists and ClearMeasVal sets them back to
    /// null, both by writing the fields directly, so no DebugInfo event fires from either.
    /// </summary>
    private List<string> debugInfo = null;
    private List<string> debugInfo1 = null;
    private List<string> debugInfo2 = null;
    /// <summary>
    /// The != here compares list references. Adding lines to the current list raises nothing, and
    /// only assigning a different list instance notifies, even one with equal contents.
    /// </summary>
    [Order(46), PropertyType(45)]
    public List<string> DebugInfo
    {
      get { return debugInfo; }
      set
      {
        if (debugInfo != value)
        {
          debugInfo = value;
          this.NotifyPropertyChanged("DebugInfo");
        }
      }
    }
    [Order(47), PropertyType(46)]
    public List<string> DebugInfo1
    {
      get { return debugInfo1; }
      set
      {
        if (debugInfo1 != value)
        {
          debugInfo1 = value;
          this.NotifyPropertyChanged("DebugInfo1");
        }
      }
    }
    [Order(48), PropertyType(47)]
    public List<string> DebugInfo2
    {
      get { return debugInfo2; }
      set
      {
        if (debugInfo2 != value)
        {
          debugInfo2 = value;
          this.NotifyPropertyChanged("DebugInfo2");
        }
      }
    }
    /// <summary>
    /// Orders 49 to 53 are plain auto-properties with PropertyType 48, then 53 to 56. None of them
    /// notify, and ClearMeasVal resets none of them.
    /// </summary>
    [Order(49), PropertyType(48)]
    public string SubTechnology { get; set; }
    [Order(50), PropertyType(53)]
    public string NumOfCWTones { get; set; }
    [Order(51), PropertyType(54)]
    public bool ActionMeasureMultiTonesEstimatedSensitivity { get; set; }
    [Order(52), PropertyType(55)]
    public bool ActionMeasureMultiTonesPeakFrequency { get; set; }
    [Order(53), PropertyType(56)]
    public bool ActionMeasureMultiTonesCtoN { get; set; }

    /// <summary>
    /// Resets results to the "---" placeholder through the setters, so each property that actually
    /// changes raises one PropertyChanged. Calling it twice raises nothing the second time.
    /// RxIqSetPerCarrier and the debug lists become null without an event. Action flags, RxCarrier,
    /// NumAverages, InputCWToneFreq, NumOfCaptures and the other plain settings keep their values.
    /// </summary>
    public void ClearMeasVal()
    {
      this.MeasuredRxAgc = "---";
      this.MeasuredLnaGainState = "---";
      this.MeasuredEstimatedSensitivity = "---";
      this.MeasuredCtoN = "---";
      this.ReceiverGainControlType = "---";
      this.MeasuredPeakFrequency = "---";
      this.NumberOfIqSamples = "---";
      this.IqDataFormat = "---";
      this.SamplingFrequency = "---";
      // The list is nulled, not emptied. Call Init again before any code appends to this list or
      // to the debug lists, or Add will throw a NullReferenceException.
      this.RxIqSetPerCarrier = null;
      this.MeasuredNoToneEstimatedSensitivity = "---";
      this.SpurNum = "---";

      this.RXAGCMin = "---";
      this.RXAGCMax = "---";
      this.RXAGCStdDev = "---";
      this.CTONMin = "---";
      this.CTONMax = "---";
      this.CTONStdDev = "---";
      this.SensitivityMin = "---";
      this.SensitivityMax = "---";
      this.SensitivityStddev = "---";
      this.NoToneSensitivityMin = "---"; 
      this.NoToneSensitivityMax = "---";
      this.NoToneSensitivityStdDev = "---";
      // These direct field writes skip the DebugInfo setters. A view bound to DebugInfo keeps
      // showing the old list until something assigns through the property.
      this.debugInfo = null;
      this.debugInfo1 = null;
      this.debugInfo2 = null;
      this.RXFrequencyError = "---";
    }

    /// <summary>
    /// Creates fresh empty lists for the three debug fields and the IQ set list, leaving every
    /// string untouched. None of these assignments raises PropertyChanged: the debug fields are
    /// written directly, and RxIqSetPerCarrier does not notify.
    /// </summary>
    public void Init()
    {
      debugInfo = new List<string>();
      debugInfo1 = new List<string>();
      debugInfo2 = new List<string>();
      RxIqSetPerCarrier = new List<IQSet>();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the given name, or does nothing when no handler is attached. The
    /// names passed in are string literals, so renaming a property means changing its literal too.
    /// </summary>
    private void NotifyPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
