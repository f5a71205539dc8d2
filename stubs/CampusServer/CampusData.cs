// The stand-in's data, read from campus-data.xml at start. The file is plain XML without
// namespaces; the client's wire types (Location, Appointment, Announcement) are read through it
// with their service namespaces switched off.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SELRIVEX.webservices.announcements;
using SELRIVEX.webservices.location;
using SELRIVEX.webservices.schedule;

namespace CampusServer
{
    [XmlRoot("CampusData")]
    public class CampusData
    {
        public List<User> Users { get; set; }
        public List<Place> Places { get; set; }
        public List<MapScale> MapScales { get; set; }
        public List<Announcement> Announcements { get; set; }
        [XmlArrayItem("Programme")]
        public List<string> StudyProgrammes { get; set; }
        public List<Course> Courses { get; set; }

        public static CampusData Load(string path)
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            foreach (System.Type type in new System.Type[] { typeof(Location), typeof(MapStruct), typeof(Appointment), typeof(Announcement) })
                overrides.Add(type, new XmlAttributes { XmlType = new XmlTypeAttribute { Namespace = "" } });

            CampusData data;
            using (FileStream stream = File.OpenRead(path))
                data = (CampusData)new XmlSerializer(typeof(CampusData), overrides).Deserialize(stream);

            foreach (User user in data.Users)
            {
                if (user.Lectures == null)
                    user.Lectures = new Appointment[0];
                foreach (Appointment lecture in user.Lectures)
                {
                    if ((lecture.Weeks == null || lecture.Weeks.Length == 0) && lecture.WeeksString != null)
                        lecture.Weeks = ParseWeeks(lecture.WeeksString);
                }
            }
            foreach (Place place in data.Places)
                place.Location = Copy(place.Location);
            return data;
        }

        public User FindUser(string username)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// "1-7,9,11-14" gives 1, 2, ..., 7, 9, 11, ..., 14.
        /// </summary>
        public static int[] ParseWeeks(string weeks)
        {
            List<int> result = new List<int>();
            foreach (string part in weeks.Split(','))
            {
                string[] range = part.Split('-');
                int first = int.Parse(range[0].Trim());
                int last = int.Parse(range[range.Length - 1].Trim());
                for (int week = first; week <= last; week++)
                    result.Add(week);
            }
            return result.ToArray();
        }

        /// <summary>
        /// A copy whose MapData and both of its arrays are never null, with no distance set.
        /// </summary>
        public static Location Copy(Location location)
        {
            MapStruct map = location.MapData ?? new MapStruct();
            Location copy = new Location();
            copy.Name = location.Name;
            copy.Description = location.Description;
            copy.Keywords = location.Keywords;
            copy.Floor = location.Floor;
            copy.LocationType = location.LocationType;
            copy.MapData = new MapStruct();
            copy.MapData.mapArray = map.mapArray == null ? new string[0] : (string[])map.mapArray.Clone();
            copy.MapData.coordinateArray = map.coordinateArray == null ? new string[0] : (string[])map.coordinateArray.Clone();
            return copy;
        }
    }

    public class User
    {
        public string Username { get; set; }
        /// <summary>
        /// Upper-case hex SHA1 of the password's UTF-8 bytes, as the client's Login sends it.
        /// </summary>
        public string PasswordHash { get; set; }
        public string Name { get; set; }
        [XmlArrayItem("Lecture")]
        public Appointment[] Lectures { get; set; }
    }

    public class Place
    {
        public Location Location { get; set; }
        [XmlArrayItem("Reading")]
        public Reading[] Fingerprint { get; set; }
    }

    /// <summary>
    /// One access point's signal strength in a place's Wi-Fi fingerprint.
    /// </summary>
    public class Reading
    {
        [XmlAttribute("bssid")]
        public string Bssid { get; set; }
        [XmlAttribute("rssi")]
        public int Rssi { get; set; }
    }

    /// <summary>
    /// Metres per pixel of a base map, named by its zoom-0 map file.
    /// </summary>
    public class MapScale
    {
        [XmlAttribute("map")]
        public string Map { get; set; }
        [XmlAttribute("metresPerPixel")]
        public double MetresPerPixel { get; set; }
    }

    public class Course
    {
        [XmlAttribute("code")]
        public string Code { get; set; }
        [XmlText]
        public string Name { get; set; }
    }
}
