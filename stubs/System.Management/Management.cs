// A stand-in for WMI's System.Management, not WMI itself. It answers only what
// LicensingManager.GetDriveId asks: the instances of Win32_LogicalDisk, which here are this
// machine's mounted file systems, each with a VolumeSerialNumber read from the system (the file
// system id that statvfs reports). File systems without an id (most pseudo file systems) are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var items = new List<ManagementObject>();
            if (path != "Win32_LogicalDisk")
                throw new NotSupportedException("Only Win32_LogicalDisk is known to this stand-in: " + path);
            foreach (var drive in DriveInfo.GetDrives())
            {
                if (statvfs(drive.Name, out var info) != 0 || info.f_fsid == 0)
                    continue;
                var disk = new ManagementObject();
                disk.Properties["VolumeSerialNumber"] = info.f_fsid.ToString("X8");
                items.Add(disk);
            }
            return new ManagementObjectCollection(items);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Statvfs
        {
            public ulong f_bsize, f_frsize, f_blocks, f_bfree, f_bavail, f_files, f_ffree, f_favail;
            public ulong f_fsid, f_flag, f_namemax;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] f_spare;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, out Statvfs buf);
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName] => Properties[propertyName];
    }
}
