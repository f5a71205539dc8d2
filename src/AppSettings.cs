/*
 * Keeps the program's configuration in an XML settings file beside the executable, read and
 * written through OpenNETCF's SettingsFile. The static constructor looks up the "Configuration"
 * group only when the file already has groups. If that group is missing, Create must run before
 * the URL and hint properties are used: it adds three defaults, saves, and sets the shared group
 * field that every accessor reads. Service names and the title are fixed strings, not stored
 * settings.
 */
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using SELRIVEX.webservices.location;
using SELRIVEX.webservices.schedule;

namespace SELRIVEX
{
    #region Common Structures

    /// <summary>
    /// Application settings
    /// </summary>
    public sealed class AppSettings
    {
        /// <summary>
        /// CodeBase holds the file URI of the executing assembly, so the settings file sits beside
        /// the program.
        /// </summary>
        static readonly string AppPath = Path.GetDirectoryName(
                new System.Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        /// <summary>
        /// Built once when the type initializes; every setter below saves the whole file through
        /// this one object.
        /// </summary>
        static readonly OpenNETCF.AppSettings.SettingsFile settings = new OpenNETCF.AppSettings.SettingsFile(AppPath + @"\AppSettings.xml", true);
        /// <summary>
        /// Stays null until the group is found by the static constructor or made by Create; the URL
        /// and hint accessors dereference it without a check.
        /// </summary>
        static OpenNETCF.AppSettings.SettingGroup group;

        /// <summary>
        /// Runs before the first member access, so ConfigFileExists already reflects the file on
        /// disk when first asked.
        /// </summary>
        static AppSettings()
        {
            if (settings.Groups.Count > 0)
                group = settings.Groups["Configuration"];
        }

        /// <summary>
        /// Private, so no instances exist; everything is reached through the static members.
        /// </summary>
        private AppSettings()
        { /* Do nothing here */ }

        /// <summary>
        /// Create the default configuration if it does not exist
        /// </summary>
        public static void Create()
        {
            // Defaults are added only when no group was found, so calling Create again keeps
            // values the user changed.
            if (!ConfigFileExists)
            {
                settings.Groups.Add("Configuration");
                settings.Groups["Configuration"].Settings.Add("WebServiceUrl", "http://localhost/webservices/");
                settings.Groups["Configuration"].Settings.Add("MapUrl", "http://localhost/maps/");
                settings.Groups["Configuration"].Settings.Add("ShowHints", true);
                settings.Save();
            }

            // Set on both paths, so after Create the accessors always find the group.
            group = settings.Groups["Configuration"];
        }

        /// <summary>
        /// Reports whether the "Configuration" group was found or created, not merely whether the
        /// XML file is present.
        /// </summary>
        public static bool ConfigFileExists
        {
            get
            {
                if (group != null)
                    return true;

                return false;
            }
        }

        public static string WebServiceUrl
        {
            get
            {
                return group.Settings["WebServiceUrl"].Value.ToString();
            }
            set
            {
                group.Settings["WebServiceUrl"].Value = value;
                // Saving on each assignment means changing all three settings writes the file
                // three times.
                settings.Save();
            }
        }

        public static string MapUrl
        {
            get
            {
                return group.Settings["MapUrl"].Value.ToString();
            }
            set
            {
                group.Settings["MapUrl"].Value = value;
                settings.Save();
            }
        }

        public static bool ShowHints
        {
            get
            {
                // The cast needs the stored value to be a boxed bool, as the default added by
                // Create is.
                return (bool)group.Settings["ShowHints"].Value;
            }
            set
            {
                group.Settings["ShowHints"].Value = value;
                settings.Save();
            }
        }

        // Name of Web Services
        public static string UserServiceName
        {
            get { return "UserService.asmx"; }
        }
        public static string LocationServiceName
        {
            get { return "LocationService.asmx"; }
        }
        public static string ScheduleServiceName
        {
            get { return "ScheduleService.asmx"; }
        }
        public static string AnnouncementServiceName
        {
            get { return "AnnouncementService.asmx"; }
        }

        // Title of application
        public static string AppTitle
        {
            get
            {
                return "SELRIVEX v1.0";
            }
        }
    }
    #endregion
}
