using Microsoft.Win32;

namespace CustomInstaller
{
    /// <summary>
    /// Reads and writes the machine's environment variables where Windows keeps them, so that a
    /// change is seen by every program started after the install.
    /// </summary>
    public class RegistryEditor
    {
        private const string ENVIRONMENT_KEY = @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";

        public string Read(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ENVIRONMENT_KEY))
            {
                return key == null ? "" : (string)key.GetValue(name, "");
            }
        }

        public void Write(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ENVIRONMENT_KEY))
            {
                key.SetValue(name, value, RegistryValueKind.ExpandString);
            }
        }
    }
}
