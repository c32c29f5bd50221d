// Stand-in for Windows' WMI (System.Management), which does not run here: answers the
// Win32_NetworkAdapterConfiguration properties that CTool.GetMachineIDs reads ("IPEnabled" and
// "MacAddress") from this machine's own network adapters. Loopback is no adapter.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementClass
    {
        /// <summary>
        /// This stub ignores the path; in WMI the path names the class whose instances GetInstances
        /// returns.
        /// </summary>
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => new ManagementObject(n)).ToList());
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly NetworkInterface adapter;

        internal ManagementObject(NetworkInterface adapter)
        {
            this.adapter = adapter;
        }

        public object this[string propertyName]
        {
            get
            {
                if (propertyName == "IPEnabled")
                    return adapter.OperationalStatus == OperationalStatus.Up
                        && (adapter.Supports(NetworkInterfaceComponent.IPv4) || adapter.Supports(NetworkInterfaceComponent.IPv6));
                if (propertyName == "MacAddress")
                    return string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                // Unknown names give null here, whereas System.Management throws a
                // ManagementException.
                return null;
            }
        }
    }
}
