/*
 * Reports the Windows version and the installed software. OSVersion asks WMI for the operating
 * system's Version string and keeps only major.minor, falling back to Environment.OSVersion when
 * the query fails. The isWIN methods compare that string. GetInstalledSoftwareList gathers display
 * names from four Uninstall registry locations.
 */
using System;
using System.Collections.Generic;
using System.Management;


namespace Utilz
{
    public static class c_OS
    {
        public static string OSVersion()
        {
            string osVersion = "";
            ManagementObjectSearcher _Wmi_result =
                    new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem");

            try
            {
                using (ManagementObjectCollection _col = _Wmi_result.Get())
                {
                    foreach (ManagementObject queryObj in _col)
                    {
                        // Only the first two dotted parts are kept; for example, "10.0.22631"
                        // becomes "10.0". With several result objects, the last one wins.
                        string[] version = queryObj["Version"].ToString().Split(new char[] { '.' });
                        osVersion = version[0] + "." + version[1];
                        queryObj.Dispose();
                    }
                }
            }
            catch
            {
                // Environment.OSVersion can report an older version to processes without a
                // compatibility manifest, so this fallback may differ from the WMI result.
                osVersion = Environment.OSVersion.Version.Major.ToString() + "." + Environment.OSVersion.Version.Minor.ToString();
            }
            _Wmi_result.Dispose();
            return osVersion;
        }
        public static bool isWIN7()
        {
            return OSVersion() == "6.1";
        }
        public static bool isWIN8()
        {
            return OSVersion() == "6.2";
        }
        public static bool isWIN81()
        {
            return OSVersion() == "6.3";
        }
        public static bool isWIN10()
        {
            // Windows 11 also reports 10.0, so this returns true there as well.
            return OSVersion() == "10.0";
        }
        public static bool isWIN11()
        {
            // Build 22000 is the first Windows 11 build; the build number is read from
            // Environment.OSVersion, not from WMI.
            return OSVersion() == "10.0" && Environment.OSVersion.Version.Build >= 22000;
        }

        /// <summary>
        /// All names are lower-cased and duplicates are kept, so a program listed in more than one
        /// location appears more than once.
        /// </summary>
        public static List<String> GetInstalledSoftwareList()
        {
            List<String> names = new List<String>();
            String displayName;
            // Per-user installs come from HKCU; when the key is missing, the null check turns it
            // into an empty loop.
            using (Microsoft.Win32.RegistryKey uninstallKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
            "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false))
            {
                foreach (String skName in uninstallKey?.GetSubKeyNames() ?? new String[0])
                {
                    using (Microsoft.Win32.RegistryKey subKey = uninstallKey.OpenSubKey(skName))
                        displayName = subKey.GetValue("DisplayName") as String;
                    if (! String.IsNullOrEmpty(displayName))
                        names.Add(displayName.ToLower());
                }
            }

            // Opening HKLM with explicit 64-bit and 32-bit views reads both registry halves
            // whatever the process bitness; the Wow6432Node path below can then add the 32-bit
            // entries a second time.
            using (Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(
            Microsoft.Win32.RegistryHive.LocalMachine,
            Microsoft.Win32.RegistryView.Registry64))
            using (Microsoft.Win32.RegistryKey uninstallKey = hklm.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false))
            {
                foreach (String skName in uninstallKey?.GetSubKeyNames() ?? new String[0])
                {
                    using (Microsoft.Win32.RegistryKey subKey = uninstallKey.OpenSubKey(skName))
                        displayName = subKey.GetValue("DisplayName") as String;
                    if (!String.IsNullOrEmpty(displayName))
                        names.Add(displayName.ToLower());
                }
            }

            using (Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(
            Microsoft.Win32.RegistryHive.LocalMachine,
            Microsoft.Win32.RegistryView.Registry32))
            using (Microsoft.Win32.RegistryKey uninstallKey = hklm.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false))
            {
                foreach (String skName in uninstallKey?.GetSubKeyNames() ?? new String[0])
                {
                    using (Microsoft.Win32.RegistryKey subKey = uninstallKey.OpenSubKey(skName))
                        displayName = subKey.GetValue("DisplayName") as String;
                    if (!String.IsNullOrEmpty(displayName))
                        names.Add(displayName.ToLower());
                }
            }
            using (Microsoft.Win32.RegistryKey uninstallKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
            "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall", false))
            {
                foreach (String skName in uninstallKey?.GetSubKeyNames() ?? new String[0])
                {
                    using (Microsoft.Win32.RegistryKey subKey = uninstallKey.OpenSubKey(skName))
                        displayName = subKey.GetValue("DisplayName") as String;
                    if (!String.IsNullOrEmpty(displayName))
                        names.Add(displayName.ToLower());
                }
            }
            return names;
        }
    }
}
