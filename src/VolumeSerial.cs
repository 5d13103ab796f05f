/*
 * Reads a drive's volume serial number through the Win32 GetVolumeInformation call and returns it
 * as a decimal string.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Volume {
    public class GetVol {
        [DllImport("kernel32.dll")] private static extern
                  long GetVolumeInformation(string PathName, StringBuilder VolumeNameBuffer, UInt32 VolumeNameSize, ref UInt32 VolumeSerialNumber, ref UInt32 MaximumComponentLength, ref UInt32 FileSystemFlags, StringBuilder FileSystemNameBuffer, UInt32 FileSystemNameSize);
        public string GetVolumeSerial(string strDriveLetter) {
            UInt32 serNum = 0;
            UInt32 maxCompLen = 0;
            StringBuilder VolLabel = new StringBuilder(256);// Label
            UInt32 VolFlags = 0;
            StringBuilder FSName = new StringBuilder(256);// File System Name
            // Turns "c" into "c:\", the root-path form that the call expects.
            strDriveLetter += ":\\";//set the proper format for a root path parameter
            // If the call fails, serNum keeps its initial 0 and the method returns "0".
            GetVolumeInformation(strDriveLetter, VolLabel, (UInt32)VolLabel.Capacity, ref serNum, ref maxCompLen, ref VolFlags, FSName, (UInt32)FSName.Capacity);
            return System.Convert.ToString(serNum);
        }
    }
}
