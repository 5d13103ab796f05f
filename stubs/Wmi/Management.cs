// Stand-in for WMI (System.Management) where Windows' WMI service does not run (Mono on Linux).
// It answers the three queries of MachineInfo.GetInfo from this machine: the volume serial of
// the file system at /, the first processor's identity and the network interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace System.Management {
    public class PropertyData {
        public object Value;
    }

    public class ManagementObject : IDisposable {
        public Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();
        string Path;

        public ManagementObject(string path) {
            Path = path;
        }

        public object this[string propertyName] {
            get { return Properties[propertyName].Value; }
        }

        internal void Set(string propertyName, object value) {
            Properties[propertyName] = new PropertyData { Value = value };
        }

        // win32_logicaldisk.deviceid="c:" : the id of the file system mounted at / (statvfs's f_fsid)
        public void Get() {
            // Only logical-disk paths are served here, and their drive letter is ignored, so every
            // disk gives the id of /. WMI reads the named drive and loads any object path.
            if (!Path.StartsWith("win32_logicaldisk.", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException(Path);
            ulong[] stat = new ulong[14];   // struct statvfs of 64-bit glibc; f_fsid is its ninth field
            if (statvfs("/", stat) != 0) throw new IOException("statvfs failed");
            Set("VolumeSerialNumber", ((uint)stat[8]).ToString("X8"));
        }

        public void Dispose() { }

        [DllImport("libc")]
        static extern int statvfs(string path, [Out] ulong[] buf);
    }

    public class ManagementObjectCollection : List<ManagementObject> { }

    public class ManagementClass {
        string Path;

        public ManagementClass(string path) {
            Path = path;
        }

        public ManagementObjectCollection GetInstances() {
            ManagementObjectCollection moc = new ManagementObjectCollection();
            // Other classes throw here, whereas WMI enumerates any class.
            if (Path == "Win32_Processor") {
                ManagementObject mo = new ManagementObject(Path);
                mo.Set("ProcessorId", ProcessorId());
                moc.Add(mo);
            }
            else if (Path == "Win32_NetworkAdapterConfiguration") {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                    ManagementObject mo = new ManagementObject(Path);
                    mo.Set("IPEnabled", ni.OperationalStatus == OperationalStatus.Up && ni.GetIPProperties().UnicastAddresses.Count > 0);
                    mo.Set("MacAddress", BitConverter.ToString(ni.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':'));
                    moc.Add(mo);
                }
            }
            else throw new NotSupportedException(Path);
            return moc;
        }

        // the first processor's identity fields in /proc/cpuinfo (x86 or Arm) as hex digits
        static string ProcessorId() {
            string[] fields = { "cpu family", "model", "stepping", "CPU implementer", "CPU variant", "CPU part", "CPU revision" };
            string id = "";
            foreach (string line in File.ReadAllLines("/proc/cpuinfo")) {
                if (line.Trim() == "" && id != "") break;
                int colon = line.IndexOf(':');
                if (colon < 0 || Array.IndexOf(fields, line.Substring(0, colon).Trim()) < 0) continue;
                string value = line.Substring(colon + 1).Trim();
                id += (value.StartsWith("0x") ? Convert.ToInt32(value, 16) : Convert.ToInt32(value)).ToString("X2");
            }
            return id.Length > 16 ? id.Substring(0, 16) : id;
        }
    }
}
