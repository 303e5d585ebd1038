using System;
using System.Management;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.IO.Ports;

// The CSTCore.Utils namespace contains utilities of the Windows host PC CST implementation.
// These utilities are used throughout all other layers of the automated test harness.
namespace CSTCore.Utils
{
    public enum Connection
    {
        Telnet,
        SerialPort,
        SSH
    }

    public enum ProcessListAndKillMode
    { 
       WINDOWS,
       LINUX,
       QNX,
    }

    public enum EventType
    {
        KeyEvent,
        Text
    }

    public enum AdbState
    {
        Offline,
        BootLoader,
        Device
    }

    public enum AdbRebootMode
    {
        Normal
    }

    // Implementing the IObservable and IObserver interfaces
    // <<Observer>> - IObserver<T>
    public interface IObserver<T>
    {
        /// <summary>
        /// This local interface shadows System.IObserver&lt;T&gt; inside CSTCore.Utils, even though
        /// the file imports System.
        /// </summary>
        void NotifyObserver(T arg);
    }

    // <<Observable>> - IObservable<T>
    public interface IObservable<T>
    {
        /// <summary>
        /// Observers registered here are the ones NotifyObserver calls reach, until they are
        /// unregistered one by one or all together.
        /// </summary>
        void RegisterObserver(IObserver<T> observer);
        void UnregisterObserver(IObserver<T> observer);
        void UnregisterAllObservers();
    }


    public interface IDeepCopyable<T>
    {
        T DeepCopy();
    }

} //End of namespace CSTCore.Utils
