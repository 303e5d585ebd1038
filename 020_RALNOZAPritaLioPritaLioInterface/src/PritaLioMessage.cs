using System.Collections.Generic;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Carries a message type, a data payload and named arguments. Data can be set by anyone but
    /// read only through GetDataInType or by subclasses.
    /// </summary>
    public class PritaLioMessage
    {
        PritaLioMessageType messageType;
        /// <summary>
        /// Gets or sets the type of the message.
        /// </summary>
        /// <value>The type of the message.</value>
        public PritaLioMessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        object data;
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public object Data
        {
            protected get { return data; }
            set { data = value; }
        }

        Dictionary<string, object> arguments;
        /// <summary>
        /// The arguments object
        /// </summary>
        public Dictionary<string, object> Arguments
        {
            // Created on first read, so callers can add entries without checking for null.
            get
            {
                if (arguments == null)
                {
                    arguments = new Dictionary<string, object>();
                }
                return arguments;
            }
            set { arguments = value; }
        }

        /// <summary>
        /// Returns null both when no data is set and when the data is of another type.
        /// </summary>
        public T GetDataInType<T>() where T: class
        {
            return data as T;
        }

        public bool IsDataNull()
        {
            return data == null;
        }
    }   
}
