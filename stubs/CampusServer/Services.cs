// The four campus web services of the stand-in, one class each. Program dispatches a SOAP call to
// the public method of the operation's name; parameter names are the wire element names.
using System;
using System.Collections.Generic;
using System.Linq;
using SELRIVEX.webservices.announcements;
using SELRIVEX.webservices.location;
using SELRIVEX.webservices.schedule;
using SELRIVEX.webservices.user;

namespace CampusServer
{
    public class UserService
    {
        private readonly CampusData data;

        public UserService(CampusData data)
        {
            this.data = data;
        }

        public UserProfile Login(string username, string password)
        {
            UserProfile profile = new UserProfile();
            profile.Username = username;
            User user = data.FindUser(username);
            if (user != null && string.Equals(user.PasswordHash, password, StringComparison.OrdinalIgnoreCase))
            {
                profile.Name = user.Name;
                profile.Username = user.Username;
                profile.IsAuthenticated = true;
            }
            return profile;
        }
    }

    public class LocationService
    {
        private const int MissingReading = -100;

        private readonly CampusData data;

        public LocationService(CampusData data)
        {
            this.data = data;
        }

        public Location[] GetLocationByName(string searchString)
        {
            string search = (searchString ?? "").ToLowerInvariant();
            Location[] found = data.Places
                .Where(p => Contains(p.Location.Name, search) || Contains(p.Location.Keywords, search))
                .Select(p => CampusData.Copy(p.Location)).ToArray();
            return found.Length > 0 ? found : null;
        }

        public Location GetLocationByFingerprint(Signal[] signalVector)
        {
            Place place = FindPlace(signalVector);
            return place == null ? null : CampusData.Copy(place.Location);
        }

        /// <summary>
        /// The places of a type nearest the current position first; those on another map than the
        /// current place have distance -1 and come last. locationsToReturn -1 means all of them.
        /// </summary>
        public Location[] GetNearbyLocations(LocationTypes locationType, Signal[] signalVector, int locationsToReturn)
        {
            Place current = FindPlace(signalVector);
            if (current == null)
                return null;

            List<Location> found = new List<Location>();
            foreach (Place place in data.Places)
            {
                if (place == current || place.Location.LocationType != locationType)
                    continue;
                Location location = CampusData.Copy(place.Location);
                location.DistanceFromCurrent = Metres(current.Location, place.Location);
                found.Add(location);
            }
            IEnumerable<Location> sorted = found.OrderBy(l => l.DistanceFromCurrent < 0 ? double.MaxValue : l.DistanceFromCurrent);
            if (locationsToReturn != -1)
                sorted = sorted.Take(locationsToReturn);
            Location[] result = sorted.ToArray();
            return result.Length > 0 ? result : null;
        }

        /// <summary>
        /// Keeps the place with the given fingerprint until the server stops.
        /// </summary>
        public bool AddLocation(Location location, Signal[] signalVector)
        {
            Reading[] fingerprint = ToReadings(signalVector);
            if (location == null || string.IsNullOrEmpty(location.Name) || fingerprint.Length == 0)
                return false;

            Place place = new Place();
            place.Location = CampusData.Copy(location);
            place.Fingerprint = fingerprint;
            data.Places.Add(place);
            return true;
        }

        private static bool Contains(string text, string search)
        {
            return text != null && text.ToLowerInvariant().Contains(search);
        }

        private static Reading[] ToReadings(Signal[] signalVector)
        {
            if (signalVector == null)
                return new Reading[0];
            return signalVector.Where(s => s != null && !string.IsNullOrEmpty(s.bssid))
                .Select(s => new Reading { Bssid = s.bssid.ToUpperInvariant(), Rssi = s.rssi }).ToArray();
        }

        /// <summary>
        /// The place whose fingerprint is nearest by Euclidean distance over the union of access
        /// points, a missing reading counting as -100 dBm. Places sharing no access point with the
        /// vector are not candidates, so a vector of unknown access points gives null.
        /// </summary>
        private Place FindPlace(Signal[] signalVector)
        {
            Dictionary<string, int> vector = ToDictionary(ToReadings(signalVector));
            Place nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (Place place in data.Places)
            {
                Dictionary<string, int> fingerprint = ToDictionary(place.Fingerprint);
                if (!vector.Keys.Any(fingerprint.ContainsKey))
                    continue;
                double sum = 0;
                foreach (string bssid in vector.Keys.Union(fingerprint.Keys))
                {
                    int difference = RssiOf(vector, bssid) - RssiOf(fingerprint, bssid);
                    sum += difference * difference;
                }
                double distance = Math.Sqrt(sum);
                if (distance < nearestDistance)
                {
                    nearest = place;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }

        private static Dictionary<string, int> ToDictionary(Reading[] readings)
        {
            Dictionary<string, int> result = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (Reading reading in readings ?? new Reading[0])
                result[reading.Bssid] = reading.Rssi;
            return result;
        }

        private static int RssiOf(Dictionary<string, int> readings, string bssid)
        {
            int rssi;
            return readings.TryGetValue(bssid, out rssi) ? rssi : MissingReading;
        }

        /// <summary>
        /// Distance in metres between the zoom-0 positions of two places on the same base map, or -1.
        /// </summary>
        private double Metres(Location from, Location to)
        {
            MapStruct a = from.MapData;
            MapStruct b = to.MapData;
            if (a.mapArray.Length == 0 || b.mapArray.Length == 0 || a.coordinateArray.Length == 0 || b.coordinateArray.Length == 0
                || a.mapArray[0] != b.mapArray[0])
                return -1;
            MapScale scale = data.MapScales.FirstOrDefault(s => s.Map == a.mapArray[0]);
            if (scale == null)
                return -1;
            string[] p = a.coordinateArray[0].Split(',');
            string[] q = b.coordinateArray[0].Split(',');
            double dx = double.Parse(p[0]) - double.Parse(q[0]);
            double dy = double.Parse(p[1]) - double.Parse(q[1]);
            return Math.Sqrt(dx * dx + dy * dy) * scale.MetresPerPixel;
        }
    }

    public class ScheduleService
    {
        private readonly CampusData data;

        public ScheduleService(CampusData data)
        {
            this.data = data;
        }

        /// <summary>
        /// The user's lectures as stored, in no particular order; an empty array for none.
        /// </summary>
        public Appointment[] GetLectures(string username)
        {
            User user = data.FindUser(username);
            return user == null ? new Appointment[0] : user.Lectures;
        }

        public string[] GetStudyProgramList(string prefixText, int count)
        {
            return data.StudyProgrammes.Where(n => StartsWith(n, prefixText)).Take(count).ToArray();
        }

        /// <summary>
        /// Courses whose code or name starts with prefixText, each as "code name".
        /// </summary>
        public string[] GetCourseList(string prefixText, int count)
        {
            return data.Courses.Where(c => StartsWith(c.Code, prefixText) || StartsWith(c.Name, prefixText))
                .Select(c => c.Code + " " + c.Name).Take(count).ToArray();
        }

        /// <summary>
        /// Takes a course code, or an entry of GetCourseList, whose first word is the code.
        /// </summary>
        public bool CourseExists(string courseCode)
        {
            string code = (courseCode ?? "").Trim().Split(' ')[0];
            return data.Courses.Any(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
        }

        private static bool StartsWith(string text, string prefix)
        {
            return text != null && text.StartsWith(prefix ?? "", StringComparison.OrdinalIgnoreCase);
        }
    }

    public class AnnouncementService
    {
        private readonly CampusData data;

        public AnnouncementService(CampusData data)
        {
            this.data = data;
        }

        /// <summary>
        /// All announcements, newest first; the same for every user.
        /// </summary>
        public Announcement[] GetAnnouncements(string username)
        {
            return data.Announcements.OrderByDescending(a => a.DateAdded).ToArray();
        }
    }
}
