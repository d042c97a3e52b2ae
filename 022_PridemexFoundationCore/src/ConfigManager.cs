/*
 * ConfigManager reads and writes settings objects that implement IConfig to one of several stores:
 * an Entity Framework DbSet, an XML file, the HKLM registry, an INI file, a text file or the
 * app.config appSettings. Every Save method first flattens the object into a ConfigGroup through
 * MapToGroup, or into an encrypted copy through Map for the database. Every Open method rebuilds
 * an instance from its ConfigKey-marked properties and passes each value through
 * SetValueDecrypted. Records are selected by a key string, and an empty key or "DEFAULT" both
 * stand for the default record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Microsoft.Win32;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Holds the store name, the name of the key attribute or property, and the base directory, all
    /// fixed at construction, so one instance serves one IConfig type.
    /// </summary>
    public class ConfigManager
    {
        #region Atributos
        private readonly string _configName;
        private readonly string _configKeyName;
        private readonly string _currentPath;
        #endregion

        #region Construtores
        /// <summary>
        /// The config name comes from the type's GetConfigName and falls back to "config". The key
        /// name is read from the type's "Key" property and falls back to "Key". File paths are
        /// built under the AppDomain base directory, not the process working directory.
        /// </summary>
        public ConfigManager(Type type)
        {
            var configName = type.GetConfigName();
            var configKey = type.GetProperty("Key").GetConfigKeyName();

            _configName = configName.IsNotEmpty() ? configName : "config";
            _configKeyName = configKey.IsNotEmpty() ? configKey : "Key";
            _currentPath = AppDomain.CurrentDomain.BaseDirectory;
        }
        #endregion

        #region Propriedades Protegidas
        public string ConfigName
        {
            get { return _configName; }
        }

        public string ConfigKeyName
        {
            get { return _configKeyName; }
        }

        public string CurrentPath
        {
            get { return _currentPath; }
        }

        protected string XmlFile
        {
            get { return Path.Combine(CurrentPath, (ConfigName) + ".xml"); }
        }

        /// <summary>
        /// Unlike the XML and text files, the INI file name does not depend on ConfigName. Records
        /// of different types are kept apart only by their INI section, which is the record key.
        /// </summary>
        protected string IniFile
        {
            get { return Path.Combine(CurrentPath, "config" + ".ini"); }
        }

        protected string TxtFile
        {
            get { return Path.Combine(CurrentPath, (ConfigName) + ".cfg"); }
        }

        protected string RegistryLocal
        {
            get { return string.Format("{0}\\{1}", "SOFTWARE", "PRIDEMEX"); }
        }

        #endregion

        #region Métodos Protegidos

        /// <summary>
        /// Looks up the existing row by key. If there is none, it adds an encrypted copy built by
        /// Map. Otherwise it copies that copy onto the tracked row and marks it Modified, then
        /// saves.
        /// </summary>
        protected void SaveDb<T>(T config) where T : class, IConfig
        {
            var context = IoC.Resolve<IDbContextFactory>().GetContext();
            var dbSet = context.Set<T>();

            // This changes the caller's object: an empty key is written back as "DEFAULT" before
            // the lookup and the copy.
            config.Key = config.Key.IsEmpty() ? "DEFAULT" : config.Key;
            var row = GetRowDb(dbSet, config.Key);
            var entity = Map(config);

            if (row.IsNull())
            {
                dbSet.Add(entity);
            }
            else
            {
                row.MapEntityFrom(entity);
                context.Entry(row).State = EntityState.Modified;
            }

            context.SaveChanges();
        }

        /// <summary>
        /// The XML layout is a root element named ConfigName whose children carry the same name,
        /// one per record, with one attribute per ConfigKey. For example, with ConfigName "config":
        /// &lt;config&gt;&lt;config Key="A" Host="x"/&gt;&lt;/config&gt;.
        /// </summary>
        protected void SaveXml<T>(T config) where T : class, IConfig
        {
            XmlDocument doc = new XmlDocument();
            var hasExists = File.Exists(XmlFile);
            XmlNode node;
            if (hasExists)
            {
                doc.Load(XmlFile);
                // When the file exists, the root is read back from it. When it does not, the new
                // root is attached to the document only after the record is placed, at the
                // hasExists check below.
                node = doc.SelectSingleNode(ConfigName);
            }
            else
            {
                node = doc.CreateElement(ConfigName);
            }

            var section = MapToGroup(config);
            var nodeList = node.SelectNodes(ConfigName);
            var nodeConfig = GetNodeXml(nodeList, section.KeyName);

            if (nodeConfig.IsNull())
            {
                nodeConfig = GetXml(doc, section);
                node.AppendChild(nodeConfig);
            }
            else
            {
                var newNode = GetXml(doc, section);
                // An existing record is swapped for a freshly built element, so attributes that
                // MapToGroup no longer produces disappear from it.
                node.ReplaceChild(newNode, nodeConfig);
            }

            if (!hasExists)
            {
                doc.AppendChild(node);
            }

            doc.Save(XmlFile);
        }

        /// <summary>
        /// Builds one record element. Each value is turned into a string with AsString, and
        /// encrypted properties already hold their encrypted text from MapToGroup.
        /// </summary>
        private XmlNode GetXml(XmlDocument doc, ConfigGroup group)
        {
            XmlElement part = doc.CreateElement(ConfigName);
            foreach (var key in group.Keys)
            {
                XmlAttribute att = doc.CreateAttribute(key.Name);
                att.Value = key.Value.AsString();

                part.Attributes.Append(att);
            }
            return part;
        }

        /// <summary>
        /// Values go to HKLM\SOFTWARE\PRIDEMEX\&lt;ConfigName&gt;\&lt;record key&gt;. The
        /// CreateSubKey calls create any missing level, and null values are stored as empty
        /// strings.
        /// </summary>
        protected void SaveWinReg<T>(T config) where T : class, IConfig
        {
            var section = MapToGroup(config);
            var registy = Registry.LocalMachine.CreateSubKey(RegistryLocal).CreateSubKey(ConfigName);
            var current = GetRegKey(registy, section.KeyName);
            foreach (var key in section.Keys)
            {
                var value = key.Value.IsNotNull() ? key.Value : string.Empty;
                current.SetValue(key.Name, value);
            }
        }

        /// <summary>
        /// Writes one INI entry per ConfigKey into a section named after the record key, which is
        /// "DEFAULT" when config.Key is empty.
        /// </summary>
        protected void SaveIni<T>(T config) where T : class, IConfig
        {
            var section = MapToGroup(config);
            foreach (var key in section.Keys)
            {
                IniFileHelper.Write(IniFile, section.KeyName, key.Name, key.Value);
            }
        }

        /// <summary>
        /// Each record is one line. An existing line with the same key is removed and the new line
        /// is appended, so an updated record moves to the end of the file.
        /// </summary>
        protected void SaveTxt<T>(T config) where T : class, IConfig
        {
            var lines = File.Exists(TxtFile) ? File.ReadAllLines(TxtFile).ToList() : Enumerable.Empty<string>().ToList();
            var section = MapToGroup(config);
            var line = GetLineTxt(lines, section.KeyName);
            if (line.IsEmpty())
            {
                line = GetLineTxt(section);
                lines.Add(line);
            }
            else
            {
                var newLine = GetLineTxt(section);
                lines.Remove(line);
                lines.Add(newLine);
            }
            File.WriteAllLines(TxtFile, lines);
        }

        /// <summary>
        /// Produces "&lt;key&gt;;" followed by "&lt;name&gt;:=&lt;value&gt;;" for each ConfigKey.
        /// For example, key "A" with Host=x and Port=5 gives "A;Host:=x;Port:=5;".
        /// </summary>
        private string GetLineTxt(ConfigGroup section)
        {
            var line = section.KeyName + ";";
            foreach (var key in section.Keys)
            {
                line += key.Name + ":=" + key.Value + ";";
            }
            return line;
        }

        /// <summary>
        /// Creates a fresh instance and applies the DefaultValueAttribute value only to properties
        /// whose type passes IsValueType(). Other properties keep whatever the constructor set.
        /// </summary>
        protected T GetDefault<T>()
        {
            T config = Reflector.CreateInstance<T>();
            var hasDefaults = config.GetPropertiesWith<DefaultValueAttribute>();
            foreach (var prop in hasDefaults)
            {
                if (prop.PropertyType.IsValueType())
                {
                    var value = prop.GetAttribute<DefaultValueAttribute>().Value;
                    // Defaults go through the decrypt path, so an encrypted property expects its
                    // default to be in encrypted form.
                    SetValueDecrypted(prop, config, value);
                }
            }
            return config;
        }

        /// <summary>
        /// Returns null when no row matches, or when any exception is thrown while resolving the
        /// context or querying.
        /// </summary>
        protected T OpenDb<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                var context = IoC.Resolve<IDbContextFactory>().GetContext();
                var dbSet = context.Set<T>();

                config = GetRowDb(dbSet, key);

                if (config.IsNotNull())
                {
                    var hasAttributes = config.GetPropertiesWith<ConfigKeyAttribute>();
                    foreach (var prop in hasAttributes)
                    {
                        var value = prop.TryGetValue(config);
                        // The tracked entity is edited in place: each ConfigKey property is read
                        // back and overwritten with its decrypted value.
                        SetValueDecrypted(prop, config, value);
                    }
                }
            }
            catch (Exception)
            {
            }
            return config;
        }

        /// <summary>
        /// A default key matches rows whose Key is "" or "DEFAULT". Any key also matches a row with
        /// exactly that Key, compared through String.Compare with ignoreCase set to false.
        /// FirstOrDefault returns the first such row, or null.
        /// </summary>
        private T GetRowDb<T>(DbSet<T> dbSet, string key) where T : class, IConfig
        {
            var isDefault = IsKeyDefault(key);
            return dbSet.FirstOrDefault(x =>
                (isDefault && (x.Key == "" || x.Key == "DEFAULT")) ||
                String.Compare(x.Key, key, false) == 0);
        }

        /// <summary>
        /// Returns null when the file is missing, when no record matches, or when loading or
        /// reading throws. A matching node yields an instance filled from its attributes, looked up
        /// by each property's config key name.
        /// </summary>
        protected T OpenXml<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                if (File.Exists(XmlFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(XmlFile);
                    var nodeList = doc.SelectSingleNode(ConfigName).SelectNodes(ConfigName);

                    var nodeConfig = GetNodeXml(nodeList, key); ;
                    if (nodeConfig.IsNotNull())
                    {
                        config = Reflector.CreateInstance<T>();
                        var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
                        foreach (var prop in properties)
                        {
                            var name = prop.GetConfigKeyName();
                            var value = nodeConfig.Attributes.TryGetValue(name);
                            SetValueDecrypted(prop, config, value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return config;
        }

        /// <summary>
        /// Compares each node's ConfigKeyName attribute with the key through EquivalentTo. A
        /// default key also accepts a node whose attribute is the empty string. The first match
        /// wins.
        /// </summary>
        private XmlNode GetNodeXml(XmlNodeList list, string key)
        {
            var isDefault = IsKeyDefault(key);
            foreach (XmlNode node in list)
            {
                var xmlKey = node.Attributes.GetOrDefault<string>(ConfigKeyName);
                if ((isDefault && xmlKey == "") || xmlKey.EquivalentTo(key))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// A non-default key prefixes each setting name. For example, key "A" and name "Host" read
        /// appSettings["A.Host"], and the default key reads "Host". Unlike the other Open methods,
        /// exceptions propagate to the caller.
        /// </summary>
        protected T OpenAppConfig<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                config = Reflector.CreateInstance<T>();

                var hasAttributes = config.GetPropertiesWith<ConfigKeyAttribute>();
                foreach (var prop in hasAttributes)
                {
                    var name = prop.GetConfigKeyName();
                    var xKey = IsKeyDefault(key) ? name : string.Format("{0}.{1}", key, name);
                    var value = ConfigurationManager.AppSettings.TryGetValue(xKey);
                    SetValueDecrypted(prop, config, value);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return config;
        }

        /// <summary>
        /// A record counts as present only when its subkey holds at least one value. Opening a
        /// missing record still creates empty subkeys, because CreateSubKey is used for reading as
        /// well.
        /// </summary>
        protected T OpenWinReg<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                var registy = Registry.LocalMachine.CreateSubKey(RegistryLocal).CreateSubKey(ConfigName);
                var current = GetRegKey(registy, key);
                var hasSource = current.ValueCount > 0;
                if (hasSource)
                {
                    config = Reflector.CreateInstance<T>();
                    var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
                    foreach (var prop in properties)
                    {
                        var keyName = prop.GetConfigKeyName();
                        // Values are read from the same subkey that GetRegKey resolved and checked.
                        var value = current.GetValue(keyName);
                        SetValueDecrypted(prop, config, value);
                    }
                }
            }
            catch
            {
            }
            return config;
        }

        /// <summary>
        /// Returns a writable subkey for the record. It is created if absent, so the result is
        /// never a missing key.
        /// </summary>
        private RegistryKey GetRegKey(RegistryKey registry, string key)
        {
            if (IsKeyDefault(key))
            {
                // For the default key the subkey named as a default record is taken, or "DEFAULT".
                var objKey = registry.GetSubKeyNames().FirstOrDefault(x => IsKeyDefault(x)) ?? "DEFAULT";
                return registry.CreateSubKey(objKey);
            }
            else
            {
                return registry.CreateSubKey(key);
            }
        }

        /// <summary>
        /// Only the INI file's existence is checked, so a missing section still yields an instance.
        /// Each property then gets whatever IniFileHelper.Read returns for that section and name.
        /// </summary>
        protected T OpenIni<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                if (File.Exists(IniFile))
                {
                    config = Reflector.CreateInstance<T>();
                    var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
                    foreach (var prop in properties)
                    {
                        var name = prop.GetConfigKeyName();
                        var value = IniFileHelper.Read(IniFile, key, name);
                        SetValueDecrypted(prop, config, value);
                    }
                }
            }
            catch
            {
            }
            return config;
        }

        /// <summary>
        /// Finds the line whose text starts with the key followed by ";". Each property's value is
        /// then the text after ":=" in the field that begins with "&lt;name&gt;:=". An exception
        /// leaves the result null.
        /// </summary>
        protected T OpenTxt<T>(string key) where T : class, IConfig
        {
            T config = default(T);
            try
            {
                if (File.Exists(TxtFile))
                {
                    var lines = File.ReadAllLines(TxtFile);
                    var rowKey = GetLineTxt(lines, key);
                    if (rowKey.IsNotEmpty())
                    {
                        config = Reflector.CreateInstance<T>();
                        var keys = rowKey.SplitWith(";");
                        var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
                        foreach (var prop in properties)
                        {
                            var cKeyName = prop.GetConfigKeyName() + ":=";
                            // ElementAtOrDefault(1, null) gives null when a field has no text
                            // after ":=" to split out.
                            var value = keys.FirstOrDefault(x => x.StartsWith(cKeyName)).SplitWith(":=").ElementAtOrDefault(1, null);
                            SetValueDecrypted(prop, config, value);
                        }
                    }
                }
            }
            catch
            { }
            return config;
        }

        /// <summary>
        /// Matches by prefix, so key "A" finds "A;..." but not "AB;...". The first matching line is
        /// returned, or an empty string when none matches.
        /// </summary>
        private string GetLineTxt(IEnumerable<string> lines, string key)
        {
            var xKey = key + ";";
            return lines.FirstOrDefault(x => x.StartsWith(xKey), string.Empty);
        }

        /// <summary>
        /// Flattens the ConfigKey properties into name and value pairs. Encrypted properties are
        /// encrypted with ConfigName here, so the file and registry stores hold ciphertext.
        /// </summary>
        private ConfigGroup MapToGroup<T>(T config) where T : class, IConfig
        {
            ConfigGroup section = new ConfigGroup();
            section.KeyName = !config.Key.IsEmpty() ? config.Key : "DEFAULT";
            var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
            foreach (var prop in properties)
            {
                ConfigKey key = new ConfigKey();
                key.Name = prop.GetConfigKeyName();
                var value = prop.TryGetValue(config);
                if (value.IsNotNull() && prop.HasAttribute<ConfigEncryptedAttribute>())
                {
                    value = value.ToString().EncryptTo(ConfigName);
                }
                key.Value = value;
                // An empty key property is filled with the section key, so the stored record
                // carries its key. GetNodeXml relies on that attribute to find the record again.
                if (key.Name.EquivalentTo(ConfigKeyName) && key.Value.AsString().IsEmpty())
                {
                    key.Value = section.KeyName;
                }
                section.Keys.Add(key);
            }

            return section;
        }

        /// <summary>
        /// Builds a detached copy for SaveDb in which encrypted properties hold ciphertext, leaving
        /// the caller's object unencrypted.
        /// </summary>
        private T Map<T>(T config) where T : class, IConfig
        {
            T destination = Reflector.CreateInstance<T>();
            var properties = config.GetPropertiesWith<ConfigKeyAttribute>();
            foreach (var prop in properties)
            {
                var value = prop.TryGetValue(config);
                SetValueEncrypted(prop, destination, value);
            }

            return destination;
        }

        /// <summary>
        /// Map and MapToGroup pass the same ConfigName argument that SetValueDecrypted uses. Null
        /// values are stored without encryption.
        /// </summary>
        private void SetValueEncrypted(PropertyInfo prop, object config, object value)
        {
            if (value.IsNotNull() && prop.HasAttribute<ConfigEncryptedAttribute>())
            {
                value = value.ToString().EncryptTo(ConfigName);
            }

            prop.TrySetValue(config, value);
        }

        /// <summary>
        /// Null values are set without decryption, and every Open method routes its values through
        /// here.
        /// </summary>
        private void SetValueDecrypted(PropertyInfo prop, object config, object value)
        {
            if (value.IsNotNull() && prop.HasAttribute<ConfigEncryptedAttribute>())
            {
                value = value.ToString().DecryptTo(ConfigName);
            }
            prop.TrySetValue(config, value);
        }

        /// <summary>
        /// A null or empty key, or one equivalent to "DEFAULT", selects the default record in every
        /// store.
        /// </summary>
        protected bool IsKeyDefault(string key)
        {
            return key.IsEmpty() || key.EquivalentTo("DEFAULT");
        }

        #endregion
        #region Classes Internas e Estaticas

        private class ConfigKey
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        /// <summary>
        /// KeyName names the record, acting as the INI section, the registry subkey, the line
        /// prefix or the XML key. Keys holds its values in property order.
        /// </summary>
        private class ConfigGroup
        {
            public string KeyName { get; set; }

            private List<ConfigKey> _keys;

            [CheckNull]
            public List<ConfigKey> Keys
            {
                get
                {
                    return this._keys;
                }
                set
                {
                    this._keys = value;
                }
            }
        }
        #endregion

    }
}
