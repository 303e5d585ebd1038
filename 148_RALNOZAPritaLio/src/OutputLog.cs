using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{

    /// <summary>
    /// runLogMessageCollection is used as an model for writing messages to the Run_log
    /// It is a FIFO collection with a limited number of entries 
    /// </summary>
    public class OutputLogCollection : ObservableCollection<OutputLog>
    {
        #region Fields 

        /// <value>Sets the number of tranformed data items to be displayed. Typical value is 2 </value>
        public int MaxItems { get; set; }

        /// <value>Used for display human readable name on the tab header</value>
        static int elementCounter = 1;

        #endregion

        #region Constructor

        /// <summary>
        /// The limit is 2 until a caller changes MaxItems.
        /// </summary>
        public OutputLogCollection()
            : base()
        {
            MaxItems = 2;
        }

        #endregion

        /// <summary>
        /// Adds the specified item into the collection if the collection is still below the limit
        /// else it removes the oldest item and adds a the given element 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void InsertItem(int index, OutputLog item)
        {
            //Ensure the number of items in the log is within the limit 
            if (this.Count == MaxItems)
            {
                this.RemoveAt(0);
                // Removing the first item shifts every later position down by one, so the insert
                // index must follow.
                index--;
            }

            // The counter is static, so numbering keeps growing across every collection instance
            // and never reuses a number.
            item.DisplayName = "Output " + elementCounter++;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// The add goes through the application dispatcher so the bound collection is only changed
        /// on the UI thread.
        /// </summary>
        public void StartNewLog()
        {
            //Add a new message 
            System.Windows.Application.Current.Dispatcher.Invoke(
              new Action<OutputLog>( base.Add ),
              new OutputLog()
            );

        }


        /// <summary>
        /// Messages go to the newest log only; they are silently dropped while no log exists.
        /// </summary>
        public void WriteLogMessageToCurrentLog( string message, bool newLine = true )
        {
           if( this.Count > 0 )
           {
             this[this.Count - 1].WriteLogMessage( message, newLine );
           }
        }
    }

    /// <summary>
    /// Used as an model for writing messages to the Run_log
    /// </summary>
    public class OutputLog : BindableObject, IDisposable
    {
        /// <value>Stores the RunLog message except for Header and data/run time and name. </value> >
        private StringBuilder outputStringBuilder = new StringBuilder();

        #region Public Methods 

        public void WriteLogMessage( string message, bool newLine = true )
        {
            // Null, empty or whitespace-only messages are ignored.
            if ( string.IsNullOrWhiteSpace( message ) )
            {
                return;
            }

            //If new line is required, format append the message with new line and date and time
            if (newLine)
            {
                // With newLine the text becomes "\n<now> >> message"; without it, it is appended
                // to the current line as is.
                message = string.Concat( "\n", DateTime.Now.ToString(), " >> ", message );
            }

            //Append the message to run log
            System.Windows.Application.Current.Dispatcher.Invoke(
                            new Action<string>( AddMessageToCollection ),
                            message );

            //Notify about the property change"
            OnPropertyChanged( "RunLogMessageCollection" ); 
        
        }
        #endregion 

        private void AddMessageToCollection( string message )
        {
            outputStringBuilder.Append( message );
        } 

        public string DisplayName { get; set; }
        public string RunLogMessageCollection
        {
            get
            {
                return outputStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Dispose only empties the text; the object can still be written to afterwards.
        /// </summary>
        public void Dispose()
        {
            outputStringBuilder.Length = 0; //Clear the buider
        }
    }


}
