/*
 * Message passed to plugins, carrying a message type, an untyped data object and named arguments.
 */
using System.Collections.Generic;

namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public enum PluginMessageTypes
    {
        InitializePlugin,
        MessageToPlugin
    }

    public class PluginMessage
    {
        private PluginMessageTypes messageType;
        public PluginMessageTypes MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        private object data;
        public object Data
        {
            // The getter is protected, so outside code reads the payload through GetDataInType,
            // which yields null when the payload is null or not a T, or through IsDataNull.
            protected get { return data; }
            set { data = value; }
        }

        public T GetDataInType<T>()
            where T : class
        {
            return data as T;
        }

        public bool IsDataNull()
        {
            return data == null;
        }
        private Dictionary<string, object> arguments;
        public Dictionary<string, object> Arguments
        {
            // Created on first read and recreated if set to null, so the getter never returns
            // null.
            get { return arguments ?? (arguments = new Dictionary<string, object>()); }
            set { arguments = value; }
        }
	}
}
