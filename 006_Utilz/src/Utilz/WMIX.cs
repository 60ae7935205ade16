using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace Utilz
{
    /// <summary>
    /// WMI queries (System.Management). Where WMI is absent (not Windows, e.g. Mono) the lists come back empty.
    /// </summary>
    public static class WMIX
    {
        /// <summary>
        /// "SELECT * FROM " + <paramref name="wmiFrom"/> (a class, optionally with a where clause).
        /// With <paramref name="property"/> the list holds that property's value of each object found;
        /// with "" it holds "Name=Value" lines of every property of every object.
        /// </summary>
        public static TStringlist GetWMIInfo(string wmiFrom, string property)
        {
            TWMIList list = new TWMIList();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM " + wmiFrom))
                using (ManagementObjectCollection found = searcher.Get())
                {
                    foreach (ManagementBaseObject mo in found)
                    {
                        if (property != "")
                        {
                            object value = mo[property];
                            if (value != null) list.Add(value.ToString());
                        }
                        else
                        {
                            foreach (PropertyData pd in mo.Properties)
                                list.Add(pd.Name + list.KeyValueSeparator + (pd.Value == null ? "" : pd.Value.ToString()));
                        }
                        mo.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                //No WMI here (or bad query): empty list
                list.Clear();
            }
            return list;
        }

        /// <summary>
        /// All properties of <paramref name="wmiFrom"/> as "Name=Value" lines
        /// </summary>
        public static TWMIList GetWMIInfo(string wmiFrom)
        {
            return (TWMIList)GetWMIInfo(wmiFrom, "");
        }

        /// <summary>
        /// Volume serial number of a drive ("C"), "" when unknown
        /// </summary>
        public static string GetHDDSerialNumber(string drive)
        {
            TStringlist serial = GetWMIInfo("Win32_LogicalDisk where DeviceID='" + drive + ":'", "VolumeSerialNumber");
            return serial.Count > 0 ? serial[0].Trim() : "";
        }

        /// <summary>
        /// Id of this computer: a GUID made from the machine name and the BIOS and C-drive serials
        /// </summary>
        public static Guid ComputerId
        {
            get
            {
                string bios = GetWMIInfo("Win32_BIOS", "SerialNumber").Text.Trim();
                string id = Environment.MachineName + "|" + bios + "|" + GetHDDSerialNumber("C");
                using (MD5 md5 = MD5.Create())
                {
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(id)));
                }
            }
        }
    }
}
