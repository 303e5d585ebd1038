namespace RALNOZA.PritaLio.PritaLioInterface
{
    using System;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows;

    /// <summary>
    /// Class to define a collection of output log
    /// </summary>
    public class OutputLogCollection : ObservableCollection<OutputLog>
    {
        /// <summary>
        /// By default only the two newest logs are kept.
        /// </summary>
        private int maxItems = 2;        

        /// <summary>
        /// The counter is static, so numbering is shared by all collections and never restarts.
        /// </summary>
        private static int elementCounter = 1;

        /// <summary>
        /// Gets or sets maximum number of items which should be maintained 
        /// </summary>
        public int MaxItems
        {
            get { return this.maxItems; }
            set { this.maxItems = value; }
        }

        protected override void InsertItem(int index, OutputLog item)
        {
            // Only one item is removed per insert, so lowering MaxItems below Count does not trim
            // older logs. MaxItems must be at least 1, or RemoveAt(0) throws on an empty
            // collection.
            if(this.Count == MaxItems)
            {
                RemoveAt(0);
                // The removal shifts items left. Add passes index == Count: with MaxItems 2 and
                // Count 2, index 2 becomes 1, still the end. Inserting at 0 while full gives -1
                // and throws.
                index--;
            }

            item.DisplayName = "Output " + elementCounter++;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Function to get write a new log
        /// </summary>        
        public void StartNewLog()
        {
            Action<OutputLog> addOuptputLog = Add;
            // The collection is changed on the UI thread, as bound views require, and the caller
            // blocks until it is done. Application.Current must exist.
            Application.Current.Dispatcher.Invoke(addOuptputLog, new OutputLog());
        }

        /// <summary>
        /// Function to write a message to current log
        /// </summary>
        /// <param name="message"></param>
        public void WriteLogMessageToCurrentLog(string message, bool newLine = true)
        {
            // Messages written before the first StartNewLog are dropped.
            if(Count > 0)
            {
                this[this.Count - 1].WriteLogMessage(message, newLine);
            }
        }
    }

    /// <summary>
    /// Class to maintain a single log
    /// </summary>
    public class OutputLog : BindableObject, IDisposable
    {

        StringBuilder outputStringBuilder = new StringBuilder();

        /// <summary>
        /// Function to handle messages that should be written to output log
        /// </summary>
        /// <param name="message"></param>
        public void WriteLogMessage(string message, bool newLine = true)
        {
            // Null or whitespace-only messages are dropped, with no timestamp line either.
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            Action<string> addMessageToOutputLogDelegate = new Action<string>(AddMessageToCollection);
            if (newLine)
            {
                // The line break is put before the entry, not after it. The timestamp uses the
                // current culture's format.
                message = "\n" + DateTime.Now.ToString() + " >> " + message;
            }

            // Appending on the dispatcher thread keeps the builder from being written to while the
            // UI reads it.
            Application.Current.Dispatcher.Invoke(addMessageToOutputLogDelegate, message);

            //Notify UI
            OnPropertyChanged("RunLogMessageCollection");
        }

        /// <summary>
        /// Function to add message to collection
        /// </summary>
        /// <param name="message"></param>
        private void AddMessageToCollection(string message)
        {
            outputStringBuilder.Append(message);
       }

        /// <summary>
        /// Gets or sets display name for log
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }        

        /// <summary>
        /// Gets text of log
        /// </summary>
        public string RunLogMessageCollection
        {
            get { return outputStringBuilder.ToString(); }
        }

        /// <summary>
        /// Cleanup stringbuilder
        /// </summary>
        public void Dispose()
        {
            // This only empties the text; the log can still be written to afterwards.
            this.outputStringBuilder.Length = 0;
        }
    }

    public static class OutputLogger
    {
        //Gets output collection
        private static OutputLogCollection outputCollection;
        public static OutputLogCollection OutputCollection
        {
            get 
            { 
                // Created on first access; every later access returns the same collection.
                if(outputCollection == null)
                {
                    outputCollection = new OutputLogCollection();
                }
                return outputCollection; 
            }
        }        
    }
}
