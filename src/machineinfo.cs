/*
 * Queries WMI for three machine identifiers: a drive's volume serial, the MAC of the first
 * IP-enabled adapter and the first processor's ID.
 */
using System;
using System.Management;

namespace MachineInfo {
    public class GetInfo {
        public string GetVolumeSerial(string strDriveLetter) {
            // An empty or null drive letter falls back to "C".
            if (strDriveLetter == "" || strDriveLetter == null) strDriveLetter = "C";
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }

        public string GetMACAddress() {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = String.Empty;

            // Keeps the first IP-enabled adapter in enumeration order, but still disposes every
            // object. If no adapter is IP-enabled, the method returns an empty string.
            foreach (ManagementObject mo in moc) {
                if (MACAddress == String.Empty) {
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            // Strips separators, e.g. "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E".
            MACAddress = MACAddress.Replace(":","");
            return MACAddress;
        }

        public string GetCPUId() {
            string cpuInfo = string.Empty;
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc) {
                // Keeps only the first processor instance's ProcessorId, so a machine with several
                // processors still yields one value.
                if (cpuInfo == String.Empty) {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuInfo;
        }
    }
}
