/*
 * Carries an Rx measurement result: two error strings, a count and list of long property values,
 * and raw IQ data given as per-blob byte counts plus one combined byte list. Order attributes
 * number the fields 1 to 8. Only the two error strings raise PropertyChanged, and only on a real
 * change. The counts are set separately from their lists.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RxMeasure
{
  internal class RxMeasureOut : INotifyPropertyChanged
  {
    private string errorCode;
    [Order(1)]
    public string ErrorCode
    {
      get { return errorCode; }
      set
      {
        // String != compares by value, so assigning an equal string raises no event.
        if (errorCode != value)
        {
          errorCode = value;
          this.NotifyPropertyChanged("ErrorCode");
        }
      }
    }

    private string errorCodeSpecific;
    [Order(2)]
    public string ErrorCodeSpecific
    {
      get { return errorCodeSpecific; }
      set
      {
        if (errorCodeSpecific != value)
        {
          errorCodeSpecific = value;
          this.NotifyPropertyChanged("ErrorCodeSpecific");
        }
      }
    }

    [Order(3)]
    public uint NumProperties { get; set; }
    [Order(4)]
    public List<long> Properties { get; set; }
    [Order(5)]
    public uint NumIqBlobs { get; set; }
    [Order(6)]
    public List<uint> BytesPerIqBlob { get; set; }
    [Order(7)]
    public uint TotalNumRawIqBytes { get; set; }
    [Order(8)]
    public List<byte> TotalRawIqData { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the given name, or does nothing when no handler is attached.
    /// </summary>
    private void NotifyPropertyChanged(String propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
