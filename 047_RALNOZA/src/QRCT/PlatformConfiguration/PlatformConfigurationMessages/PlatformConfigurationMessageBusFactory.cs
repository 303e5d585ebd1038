/*
 * Supplies one MessageBus instance for the platform configuration code, created on the first read
 * of PlatformConfigurationMessageBus.
 */
using System;
using RALNOZA.QRCT.ModuleLib.MessageBus;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages
{
    public sealed class PlatformConfigurationMessageBusFactory
    {
        #region Public Properties

        internal static IMessageBus PlatformConfigurationMessageBus
        {
            get
            {
                return platformConfigurationMessageBus.Value;
            }
        }

        #endregion

        #region Private Static Methods
        private static IMessageBus BuildPlaformConfigurationMessageBus()
        {
            return new MessageBus();
        }
        #endregion Private Static Methods

        #region Private Static Fields
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the bus once, even under concurrent first
        /// access. Every later read returns that same instance.
        /// </summary>
        static readonly Lazy<IMessageBus> platformConfigurationMessageBus = new Lazy<IMessageBus>(() => BuildPlaformConfigurationMessageBus());
        #endregion 
    }
}
