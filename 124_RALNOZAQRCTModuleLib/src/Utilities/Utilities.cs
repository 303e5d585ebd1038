/*
 * Collects helpers shared across the module library. They apply a named theme to two control
 * libraries, read the current user and machine name, and check the computer's Active Directory
 * domain against a fixed list. They also load a plugin by interface from a DLL and forward licence
 * checks to the MSM MDM target from TargetFactory. The file also defines a base class for
 * enumeration-like types compared by numeric value, plus a file watcher that groups subscriptions
 * per directory and reports changes to subscribed files on the WPF dispatcher. Small types for
 * module versions and progress events complete it.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages;
using Evnezo.CustomControls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.ModuleLib.Utilities
{
    public static class AppUtilities
    {
        static readonly char DOMAIN_SEPARATION_CHARACTER = '\\';
        /// <summary>
        /// Domain names accepted by IsValidOBVIRONetwork. List.Contains matches them exactly and
        /// case-sensitively.
        /// </summary>
        static IList<string> Valid_OBVIRO_Domains = new List<string>() { "na.corp.example","ap.corp.example","eu.corp.example"};



        public static void ApplyTheme(string theme)
        {
            // The same string is parsed against each library's own ThemeName enum, and the
            // TryParse results are ignored. An unknown name leaves the out value at the enum's
            // default, and that theme is applied.
            RALNOZA.WPF.Controls.CustomControls.ThemeName out_theme = default(RALNOZA.WPF.Controls.CustomControls.ThemeName);
            Enum.TryParse(theme, out out_theme);
            RALNOZA.WPF.Controls.CustomControls.ThemeManager.Instance.ApplyTheme(out_theme);

            Evnezo.CustomControls.ThemeName out_theme2 = default(Evnezo.CustomControls.ThemeName);
            Enum.TryParse(theme, out out_theme2);            
            Evnezo.CustomControls.ThemeManager.Instance.ApplyTheme(out_theme2);
        }

        /// <summary>
        /// Get Current User
        /// </summary>
        public static string GetCurrentUser()
        {
            string currentUserName = null;
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity != null)
            {
                currentUserName = identity.Name;
            }
            if (currentUserName != null && currentUserName.Contains(DOMAIN_SEPARATION_CHARACTER))
            {
                try
                {
                    currentUserName = currentUserName.Split(DOMAIN_SEPARATION_CHARACTER)[1];
                }
                catch
                {
                }
            }
            return currentUserName;
        }

        /// <summary>
        ///  Get Current Machine Name
        /// </summary>
        public static string GetCurrentMachineName()
        {
            // Falls back to an empty string if reading Environment.MachineName throws.
            string machineName = string.Empty;
            try
            {
                machineName = Environment.MachineName;
            }
            catch
            {
            }
            return machineName;
        }

        /// <summary>
        /// Validate Talvavan Network
        /// </summary>
        /// <returns>
        /// Return Status </returns>
        public static bool ValidateMachineOnOBVIRONetwork()
        {
            return IsValidOBVIRONetwork();                         
        }
		
        /// <summary>
        /// Returns true only when the computer's domain is read within five seconds and its string
        /// form is in Valid_OBVIRO_Domains. A timeout gives false, as does a machine that is not
        /// domain-joined (GetComputerDomain throws) or any other exception.
        /// </summary>
        public static bool IsValidOBVIRONetwork()
        {
            bool retstatus = false;
            try
            {
                // The lookup runs on a thread-pool task so that a slow directory query cannot hold
                // the caller longer than the wait below.
                System.Threading.Tasks.Task<string> timedOutTask = System.Threading.Tasks.Task.Run(() =>  Domain.GetComputerDomain().ToString());
                // Wait rethrows a failure of the lookup as an AggregateException, which the outer
                // catch turns into false. After a timeout the task is left running and its result
                // is never read.
                if (timedOutTask.Wait(TimeSpan.FromSeconds(5)))
                {                    
                    if (Valid_OBVIRO_Domains.Contains(timedOutTask.Result))
                    {                        
                        retstatus = true;                        
                    }
                    else
                    {                       
                        retstatus = false;                       
                    }
                }
               
            }
            catch (Exception)
            {
                retstatus = false;
            }
            return retstatus;
        }

        /// <summary>
        /// Returns a new instance of the first type in the DLL that implements T, created with its
        /// parameterless constructor. It returns default(T), which is null for interfaces, when the
        /// file is missing, when nothing matches, or when loading, listing types or construction
        /// throws.
        /// </summary>
        public static T GetPlugin<T>(string dllPath)
        {
            try
            {
                if (File.Exists(dllPath))
                {
                    var assembly = Assembly.LoadFile(dllPath);
                    foreach (var file_type in assembly.GetTypes())
                    {
                        foreach (var type in file_type.GetInterfaces())
                        {
                            // Compares by exact type equality. GetInterfaces also includes
                            // interfaces inherited from base types and from other interfaces.
                            if (type == typeof(T))
                            {
                                var plugin = (T)Activator.CreateInstance(file_type);
                                return plugin;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return default(T);
        }

        public static bool IsLicenced(string productID, string featureId, ref string errorMsg)
        {
            // Reading TargetFactory.Target creates the target controller and loads its DLLs on
            // first use. LimeError is passed to LicenseCheck as the error callback, and errorMsg
            // is passed through by reference.
            return RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.LicenseCheck(productID, featureId, ref errorMsg, LimeError);
        }

        /// <summary>
        /// Feature sets: each tuple lists feature ids of which at least Item2 are needed. The check
        /// asks the licence server for the core features against the app features.
        /// </summary>
        public static bool IsLicenced(Tuple<List<Guid>, int> coreFeatures, Tuple<List<Guid>, int> appFeatures, ref string errorMsg)
        {
            // Each Guid list is joined with commas, so ids g1 and g2 become the string g1,g2. The
            // core string is passed as the product id and the app string as the feature id.
            return IsLicenced(string.Join(",", coreFeatures.Item1), string.Join(",", appFeatures.Item1), ref errorMsg);
        }

        public static string GetLimeVersion()
        {
            // Also goes through MSMMDMTarget, so a first call here also triggers target loading.
            return RALNOZA.QRCT.ModuleLib.Targets.TargetFactory.Target.MSMMDMTarget.GetLimeVersion();
        }

        /// <summary>
        /// Error callback that IsLicenced hands to LicenseCheck.
        /// </summary>
        public static void LimeError(string error)
        {

        }
    }

    /// <summary>
    /// Base for classes that expose their values as public static fields of their own type.
    /// NumericValue gives a value its identity and DisplayValue its text.
    /// </summary>
    public abstract class EnumerationClass : IComparable
    {
        #region Fields
        private readonly int _numericValue;
        private readonly string _displayValue;
        #endregion

        #region Properties
        public int NumericValue
        {
            get { return _numericValue; }
        }

        public string DisplayValue
        {
            get { return _displayValue; }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// This parameterless constructor lets derived classes satisfy the new() constraint of
        /// GetAll.
        /// </summary>
        protected EnumerationClass()
        { }

        protected EnumerationClass(int numericValue, string displayValue)
        {
            _numericValue = numericValue;
            _displayValue = displayValue;
        }

        public override string ToString()
        {
            return _displayValue;
        }

        public override bool Equals(object obj)
        {
            EnumerationClass scope = obj as EnumerationClass;
            if (scope == null) return false;

            // Both the runtime type and the numeric value must match. Instances of two derived
            // classes that share a NumericValue are therefore unequal, though they share a hash
            // code.
            var typeMatches = GetType().Equals(obj.GetType());
            var valueMatches = _numericValue.Equals(scope.NumericValue);

            return typeMatches && valueMatches;
        }

        public override int GetHashCode()
        {
            return _numericValue.GetHashCode();
        }

        /// <summary>
        /// Orders by NumericValue only. A null argument throws NullReferenceException when the cast
        /// result is dereferenced.
        /// </summary>
        public int CompareTo(object obj)
        {
            //Allow an exception if we try to compare a different type.
            return NumericValue.CompareTo(((EnumerationClass)obj).NumericValue);
        }

        /// <summary>
        /// Yields the values of the public static fields declared directly on T whose value is a T.
        /// Fields of other types give null from the as cast and are skipped. Order follows
        /// reflection, which does not guarantee declaration order.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : EnumerationClass, new()
        {
            var type = typeof(T);
            var fieldInfos = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);

            foreach (var fieldInfo in fieldInfos)
            {
                // The new instance only serves as the argument to GetValue, which ignores it for
                // static fields.
                T instance = new T();
                var instanceValue = fieldInfo.GetValue(instance) as T;

                if (instanceValue != null)
                {
                    yield return instanceValue;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Uses one FileWatcherModel per directory. The callback given to the constructor receives the
    /// full path of a changed subscribed file on the UI thread.
    /// </summary>
    public class FileWatcher
    {
        public FileWatcher(Action<string> action)
        {
            _action = action;
        }
        /// <summary>
        /// Wraps one FileSystemWatcher for a directory together with the files subscribed within
        /// it. DisplayName keeps the value passed by the subscriber that created it.
        /// </summary>
        private class FileWatcherModel
        {
            private readonly Action<string> _action;
            private FileSystemWatcher _watcher = null;
            private readonly HashSet<FileModel> _fileModels = new HashSet<FileModel>();
            public FileWatcherModel(string path, string displayName, Action<string> action)
            {
                Path = path;
                DisplayName = displayName;
                _action = action;
                // Reading Watcher here creates the watcher with EnableRaisingEvents already true,
                // so it runs as soon as the model is constructed.
                Watcher.Changed += OnChanged;
            }

            private void OnChanged(object sender, FileSystemEventArgs e)
            {
                try
                {
                    // Events are switched off while the handler runs and back on in finally, even
                    // if the callback throws. Changes during that window raise no event.
                    Watcher.EnableRaisingEvents = false;
                    if (_action != null)
                    {
                        var filenames = _fileModels.Select(c => c.FileName).Distinct();
                        // A change counts when any subscribed file name occurs as a substring of
                        // the changed full path, instead of an exact name comparison.
                        if (filenames.Any(c => e.FullPath.Contains(c)))
                        {
                            // Invoke blocks the watcher's thread until the callback finishes on
                            // the WPF dispatcher, and it requires Application.Current to exist.
                            Application.Current.Dispatcher.Invoke(() => _action(e.FullPath));
                        }
                    }
                }
                finally
                {
                    Watcher.EnableRaisingEvents = true;
                }

            }
            public string Path { get; private set; }
            public string DisplayName { get; private set; }

            public int FileCount
            {
                get { return _fileModels.Count; }
            }

            public System.IO.FileSystemWatcher Watcher
            {
                get
                {
                    if (_watcher == null)
                    {
                        _watcher = GetFileWatecher();
                    }
                    return _watcher;
                }
            }

            public void AddFile(string fileName, string displayName)
            {
                // FileModel does not override Equals, so the HashSet alone would keep duplicates.
                // This check removes them by comparing the file and display name pair.
                if (!_fileModels.Any(c => c.AreEquals(fileName, displayName)))
                {
                    _fileModels.Add(new FileModel(fileName, displayName));
                }
                UpdateFilter();
            }

            public void RemoveFile(string fileName, string displayName)
            {
                var file = _fileModels.FirstOrDefault(c => c.DisplayName == displayName && c.FileName == fileName);
                if (file != null)
                {
                    _fileModels.Remove(file);
                    UpdateFilter();
                }
                // The Changed handler is detached once the last file is removed, and Unsubscribe
                // then drops this model from its list.
                if (FileCount == 0)
                {
                    Watcher.Changed -= OnChanged;
                }
            }

            private FileSystemWatcher GetFileWatecher()
            {
                var watcher = new FileSystemWatcher();
                // Watches Path for name, directory, write and access changes. A missing or invalid
                // Path makes the setter throw ArgumentException, which surfaces from Subscribe.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                watcher.Path = Path;
                watcher.EnableRaisingEvents = true;
                return watcher;
            }
            /// <summary>
            /// The filter always covers every file in the directory. Selecting individual files
            /// happens in OnChanged.
            /// </summary>
            private void UpdateFilter()
            {
                Watcher.Filter = "*.*";
            }
        }

        private class FileModel
        {
            public FileModel(string fileName, string displayName)
            {
                FileName = fileName;
                DisplayName = displayName;
            }
            public string DisplayName { get; private set; }
            public string FileName { get; private set; }
            public bool AreEquals(string fileName, string displayName)
            {
                return DisplayName.Equals(displayName) && FileName.Equals(fileName);
            }
        }
        private readonly List<FileWatcherModel> _watchers = new List<FileWatcherModel>();

        private readonly Action<string> _action;

        /// <summary>
        /// The absolute name is split into directory and file name, so C:\Logs\a.txt becomes
        /// C:\Logs and a.txt. The first subscription for a directory creates its watcher, and later
        /// ones add files to it.
        /// </summary>
        public void Subscribe(string displayName, string absoluteFileName)
        {
            var path = Path.GetDirectoryName(absoluteFileName);
            var watcher = _watchers.SingleOrDefault(c => c.Path.Equals(path));
            if (watcher == null)
            {
                watcher = new FileWatcherModel(path, displayName, _action);
                _watchers.Add(watcher);
            }
            watcher.AddFile(Path.GetFileName(absoluteFileName), displayName);
        }

        /// <summary>
        /// Does nothing when no watcher exists for the directory. The model stays in the list until
        /// its last file is removed.
        /// </summary>
        public void Unsubscribe(string displayName, string absoluteFileName)
        {
            var path = Path.GetDirectoryName(absoluteFileName);
            var watcher = _watchers.SingleOrDefault(c => c.Path.Equals(path));
            if (watcher != null)
            {
                watcher.RemoveFile(Path.GetFileName(absoluteFileName), displayName);
                if (watcher.FileCount == 0)
                {
                    _watchers.Remove(watcher);
                }
            }
        }
    }

    /// <summary>
    /// Records each loaded module version by name. SetLoadedModule throws ArgumentException from
    /// Dictionary.Add when the same name is added twice.
    /// </summary>
    public class InstallationVerifier
    {
        Dictionary<string, ModuleInfo> moduleInfo = new Dictionary<string, ModuleInfo>();
        public InstallationVerifier()
        {

        }

        public void SetLoadedModule(string name, string loadedVersion)
        {
            moduleInfo.Add(name, new ModuleInfo(name,loadedVersion));
        }

        public bool Verify()
        {
            return true;
        }
        private void ReadInstalledVersion()
        {
            var path = string.Empty;
            var lines = File.ReadAllLines(path).Select(c=>c.Split(','));
            foreach(var line in lines)
            {                
            }
        }
    }

    internal class ModuleInfo
    {
        public ModuleInfo(string name, string loadedVersion)
        {
            ModuleName = name;
            LoadedVersion = loadedVersion;
        }

        public string ModuleName { get; set; }
        public string InstalledVersion { get; set; }
        public string LoadedVersion { get; set; }

        /// <summary>
        /// Versions are compared ignoring case, so 1.0a and 1.0A count as equal.
        /// </summary>
        public bool IsValid { get { return InstalledVersion.Equals(LoadedVersion, StringComparison.OrdinalIgnoreCase); } }

        public string ErrorMessage
        {
            get
            {
                var msg = string.Empty;
                if (!IsValid)
                {
                    // Empty when the versions match, otherwise a message naming the module and
                    // both versions.
                    msg = string.Format("Installation missmatch for {0}. Installed version {1} and loaded version {2}", ModuleName, InstalledVersion, LoadedVersion);
                }
                return msg;
            }
        }
    }

    /// <summary>
    /// Carries whether a progress operation is running. The value is fixed when the object is
    /// constructed.
    /// </summary>
    public class ProgressBarEventArgs
        : EventArgs
    {
        public bool IsRunning { get; }

        public ProgressBarEventArgs(bool isRunning)
        {
            this.IsRunning = isRunning;
        }
    }
}
