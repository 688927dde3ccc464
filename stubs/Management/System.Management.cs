// Stand-in for System.Management (WMI, a Windows service): network adapters come from NetworkInterface; no WMI events are raised.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ManagementPath
    {
        internal ManagementPath(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(string className, Dictionary<string, object> properties)
        {
            ClassPath = new ManagementPath(className);
            this.properties = properties;
        }

        public ManagementPath ClassPath { get; }

        public object this[string propertyName]
        {
            // An unknown property name throws KeyNotFoundException from the dictionary, where WMI
            // throws ManagementException.
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className, Dictionary<string, object> properties) : base(className, properties)
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : base(path.Substring(path.LastIndexOf(':') + 1), new Dictionary<string, object>())
        {
        }

        /// <summary>Win32_NetworkAdapterConfiguration: one instance per network adapter (loopback excluded, as in WMI).</summary>
        public ManagementObjectCollection GetInstances()
        {
            // Only this class is served, each instance with just the MACAddress and IPEnabled
            // properties; WMI can enumerate any class and fills many more properties.
            if (ClassPath.ClassName != "Win32_NetworkAdapterConfiguration")
            {
                throw new NotSupportedException("Invalid class " + ClassPath.ClassName);
            }
            var instances = new ManagementObjectCollection();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback))
            {
                byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
                instances.Add(new ManagementObject(ClassPath.ClassName, new Dictionary<string, object>
                {
                    { "MACAddress", mac.Length == 0 ? null : string.Join(":", mac.Select(b => b.ToString("X2"))) },
                    { "IPEnabled", adapter.OperationalStatus == OperationalStatus.Up && adapter.GetIPProperties().UnicastAddresses.Count > 0 }
                }));
            }
            return instances;
        }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition)
        {
            QueryString = "select * from " + eventClassName + " within " + withinInterval.TotalSeconds + " where " + condition;
        }

        public string QueryString { get; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; }
    }

    /// <summary>No WMI event source here: EventArrived is never raised, Start and Stop have nothing to watch.</summary>
    public class ManagementEventWatcher : Component
    {
        public ManagementEventWatcher(WqlEventQuery query)
        {
            Query = query;
        }

        public WqlEventQuery Query { get; }

        public event EventArrivedEventHandler EventArrived
        {
            add { }
            remove { }
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
