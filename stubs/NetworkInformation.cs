// Stand-in for OpenNETCF.Net.NetworkInformation (the OpenNETCF Smart Device Framework's view of the
// device's Wi-Fi adapter). There is no Wi-Fi device here: the readings come from a scan file named
// by the environment variable SELRIVEX_WIFI_SCAN, read afresh on every access, so editing the file
// moves the device. One access point a line: ssid,bssid,dBm and, for an ad-hoc peer, a fourth field
// "adhoc". The first line is the access point the device is associated with; lines starting with #
// are skipped. No file: no wireless interface. An empty file: an interface that is not connected.
using System;
using System.Collections.Generic;
using System.IO;

namespace OpenNETCF.Net.NetworkInformation
{
    public enum InfrastructureMode
    {
        AdHoc,
        Infrastructure
    }

    public class NetworkInterface
    {
        public static NetworkInterface[] GetAllNetworkInterfaces()
        {
            string path = Environment.GetEnvironmentVariable("SELRIVEX_WIFI_SCAN");
            if (path == null || !File.Exists(path))
                return new NetworkInterface[0];
            return new NetworkInterface[] { new WirelessZeroConfigNetworkInterface(path) };
        }
    }

    public class WirelessZeroConfigNetworkInterface : NetworkInterface
    {
        private readonly string scanFile;

        internal WirelessZeroConfigNetworkInterface(string scanFile)
        {
            this.scanFile = scanFile;
        }

        public List<AccessPoint> NearbyAccessPoints
        {
            get
            {
                List<AccessPoint> accessPoints = new List<AccessPoint>();
                if (!File.Exists(scanFile))
                    return accessPoints;
                foreach (string line in File.ReadAllLines(scanFile))
                {
                    string[] fields = line.Split(',');
                    if (line.Trim().Length == 0 || line.StartsWith("#") || fields.Length < 3)
                        continue;
                    accessPoints.Add(new AccessPoint(fields[0].Trim(), fields[1].Trim(),
                        new SignalStrength(int.Parse(fields[2].Trim())),
                        fields.Length > 3 && fields[3].Trim() == "adhoc" ? InfrastructureMode.AdHoc : InfrastructureMode.Infrastructure));
                }
                return accessPoints;
            }
        }

        public string AssociatedAccessPoint
        {
            get
            {
                List<AccessPoint> accessPoints = NearbyAccessPoints;
                return accessPoints.Count > 0 ? accessPoints[0].Name : string.Empty;
            }
        }

        public SignalStrength SignalStrength
        {
            get
            {
                List<AccessPoint> accessPoints = NearbyAccessPoints;
                return accessPoints.Count > 0 ? accessPoints[0].SignalStrength : null;
            }
        }
    }

    public class AccessPoint
    {
        internal AccessPoint(string name, string physicalAddress, SignalStrength signalStrength, InfrastructureMode mode)
        {
            Name = name;
            PhysicalAddress = physicalAddress;
            SignalStrength = signalStrength;
            InfrastructureMode = mode;
        }

        public string Name { get; private set; }
        public string PhysicalAddress { get; private set; }
        public SignalStrength SignalStrength { get; private set; }
        public InfrastructureMode InfrastructureMode { get; private set; }
    }

    public class SignalStrength
    {
        internal SignalStrength(int decibels)
        {
            Decibels = decibels;
        }

        public int Decibels { get; private set; }

        public override string ToString()
        {
            return Decibels + " dBm";
        }
    }
}
