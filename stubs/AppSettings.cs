// Stand-in for OpenNETCF.AppSettings (the OpenNETCF Smart Device Framework's settings file), which
// these machines lack. Only what src/AppSettings.cs calls: a file of named groups of named settings,
// loaded when it exists and written as XML by Save. Each value keeps its type across a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OpenNETCF.AppSettings
{
    public class SettingsFile
    {
        private readonly string path;
        private readonly SettingGroupCollection groups = new SettingGroupCollection();

        /// <summary>
        /// createIfMissing is ignored here: a missing file only leaves Groups empty, and nothing is
        /// written until Save is called. The OpenNETCF class creates the file when this argument is
        /// true.
        /// </summary>
        public SettingsFile(string path, bool createIfMissing)
        {
            this.path = path;
            if (!File.Exists(path))
                return;

            XmlDocument doc = new XmlDocument();
            using (FileStream stream = File.OpenRead(path))
                doc.Load(stream);
            foreach (XmlElement groupElement in doc.DocumentElement.SelectNodes("group"))
            {
                SettingGroup group = groups.Add(groupElement.GetAttribute("name"));
                foreach (XmlElement setting in groupElement.SelectNodes("setting"))
                    group.Settings.Add(setting.GetAttribute("name"),
                        Convert.ChangeType(setting.InnerText, Type.GetType(setting.GetAttribute("type"))));
            }
        }

        public SettingGroupCollection Groups
        {
            get { return groups; }
        }

        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("settings"));
            foreach (SettingGroup group in groups.Items)
            {
                XmlElement groupElement = (XmlElement)root.AppendChild(doc.CreateElement("group"));
                groupElement.SetAttribute("name", group.Name);
                foreach (Setting setting in group.Settings.Items)
                {
                    XmlElement element = (XmlElement)groupElement.AppendChild(doc.CreateElement("setting"));
                    element.SetAttribute("name", setting.Name);
                    element.SetAttribute("type", setting.Value.GetType().FullName);
                    element.InnerText = Convert.ToString(setting.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            doc.Save(path);
        }
    }

    public class SettingGroupCollection
    {
        internal readonly List<SettingGroup> Items = new List<SettingGroup>();

        public int Count
        {
            get { return Items.Count; }
        }

        public SettingGroup this[string name]
        {
            get { return Items.Find(g => g.Name == name); }
        }

        public SettingGroup Add(string name)
        {
            SettingGroup group = new SettingGroup(name);
            Items.Add(group);
            return group;
        }
    }

    public class SettingGroup
    {
        internal readonly string Name;
        private readonly SettingCollection settings = new SettingCollection();

        internal SettingGroup(string name)
        {
            Name = name;
        }

        public SettingCollection Settings
        {
            get { return settings; }
        }
    }

    public class SettingCollection
    {
        internal readonly List<Setting> Items = new List<Setting>();

        public Setting this[string name]
        {
            get { return Items.Find(s => s.Name == name); }
        }

        public void Add(string name, object value)
        {
            Items.Add(new Setting(name) { Value = value });
        }
    }

    public class Setting
    {
        internal readonly string Name;

        internal Setting(string name)
        {
            Name = name;
        }

        public object Value { get; set; }
    }
}
