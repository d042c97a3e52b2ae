/*
 * Saves and loads configuration objects that implement IConfig in one of six stores: an Entity
 * Framework database, an XML file, an .ini file, a .cfg text file, the HKLM registry, or the
 * per-user application config. Each object becomes a group named by its Key, or "DEFAULT" when Key
 * is blank. The group's values are the object's properties marked with ConfigKeyAttribute. The
 * file, registry and app-config Save methods flatten an object through GetGroup, and the Open
 * methods build a fresh T and fill those properties back by key name. The config name and
 * key-property name fixed in the constructor decide every file name, registry path and XML root.
 * On errors, every Open method except OpenAppConfig returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Microsoft.Win32;
using System.Configuration;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// A base for typed configuration classes; the type passed to the constructor only supplies
    /// naming, and each Save/Open method takes the concrete config type separately.
    /// </summary>
    public class BaseConfigBuilder
    {
        /// <summary>
        /// Used as the stem of the file names, the XML root element, the registry subkey and the
        /// app-config section entry.
        /// </summary>
        private readonly string _configName;
        /// <summary>
        /// Name of the stored value that holds a group's key; lookups in XML match on an attribute
        /// with this name.
        /// </summary>
        private readonly string _configKeyName;
        private readonly string _currentPath;

        /// <summary>
        /// Reads the config name from the type and the key name from its Key property; the type
        /// must declare a public Key property, since GetProperty returns null otherwise.
        /// </summary>
        public BaseConfigBuilder(Type type)
        {
            var configName = type.GetConfigName();
            var configKeyName = type.GetProperty("Key").GetConfigKeyName();

            // Blank names fall back, so with no naming attributes the files become config.xml,
            // config.ini and config.cfg and the key value is called Key.
            _configName = configName.IsNotEmpty() ? configName : "config";
            _configKeyName = configKeyName.IsNotEmpty() ? configKeyName : "Key";
            _currentPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        public string ConfigName => _configName;

        protected string ConfigKeyName => _configKeyName;

        public string CurrentPath => _currentPath;

        protected string XmlFile => Path.Combine(CurrentPath, "{0}.xml".Format(ConfigName));

        protected string IniFile => Path.Combine(CurrentPath, "{0}.ini".Format(ConfigName));

        /// <summary>
        /// The plain-text store uses the .cfg extension, for example &lt;base&gt;\config.cfg.
        /// </summary>
        protected string TxtFile => Path.Combine(CurrentPath, "{0}.cfg".Format(ConfigName));

        /// <summary>
        /// Settings live under HKLM\SOFTWARE\&lt;CompanyId&gt;\&lt;ConfigName&gt;, with CompanyId
        /// defaulting to "PRIDEMEX".
        /// </summary>
        protected string RegistryLocal => @"{0}\{1}".Format("SOFTWARE", GlobalHelper.GetOrDefault("CompanyId", "PRIDEMEX"));

        /// <summary>
        /// Inserts or updates one row; the caller's object itself is added or copied from, keyed by
        /// its Key.
        /// </summary>
        protected void SaveDb<T>(T config)
            where T : class, IConfig
        {
            var context = IoC.Resolve<IDbContextFactory>().GetContext();
            var dbSet = context.Set<T>();

            // Mutates the caller's object so a blank key is persisted as "DEFAULT" rather than
            // empty.
            config.Key = config.Key.IsEmpty() ? "DEFAULT" : config.Key;

            var row = GetRowDb(dbSet, config.Key);

            if (row.IsNull())
            {
                dbSet.Add(config);
            }
            else
            {
                // An existing row is updated in place by copying the new values onto it, and it is
                // then marked Modified so SaveChanges issues an update.
                row.MapEntityFrom(config);
                context.Entry(row).State = System.Data.Entity.EntityState.Modified;
            }

            context.SaveChanges();
        }

        /// <summary>
        /// Rewrites the whole XML file; each group is one &lt;config&gt; element under the root,
        /// and its values are stored as attributes.
        /// </summary>
        protected void SaveXml<T>(T config)
            where T : class, IConfig
        {
            var doc = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            doc.XmlResolver = null;
            var nodeConfigs = default(XmlNode);

            var exists = File.Exists(XmlFile);
            if (exists)
            {
                doc.Load(XmlFile);
                // When the file exists, the root must be named ConfigName; otherwise this returns
                // null and the next step throws.
                nodeConfigs = doc.SelectSingleNode(ConfigName);
            }
            else
            {
                nodeConfigs = doc.CreateElement(ConfigName);
            }

            var group = this.GetGroup(config);

            var list = nodeConfigs.SelectNodes("config");

            var nodeConfig = GetNodeXml(list, group.KeyName);
            if (nodeConfig.IsNull())
            {
                nodeConfig = GetXml(doc, group);
                nodeConfigs.AppendChild(nodeConfig);
            }
            else
            {
                // An existing group is replaced wholesale, so values present in the file but
                // absent from the object are dropped.
                var newNodeConfig = GetXml(doc, group);
                nodeConfigs.ReplaceChild(newNodeConfig, nodeConfig);
            }

            // Only a newly created root needs attaching; a loaded root is already in the document.
            if (!exists)
                doc.AppendChild(nodeConfigs);

            doc.Save(XmlFile);
        }

        /// <summary>
        /// Builds a detached &lt;config&gt; element with one attribute per key, for example
        /// &lt;config Key="DEFAULT" Host="a" /&gt;.
        /// </summary>
        private XmlNode GetXml(XmlDocument doc, ConfigGroup group)
        {
            var node = doc.CreateElement("config");
            foreach (ConfigKey item in group.Keys)
            {
                XmlAttribute key = doc.CreateAttribute(item.Name);
                key.Value = item.Value.AsString();

                node.Attributes.Append(key);
            }

            return node;
        }

        /// <summary>
        /// Keeps one line per group in the .cfg file; lines for other groups are preserved as they
        /// were read.
        /// </summary>
        protected void SaveTxt<T>(T config)
           where T : class, IConfig
        {
            var exists = File.Exists(TxtFile);
            var lines = (exists ? File.ReadAllLines(TxtFile) : Enumerable.Empty<string>()).ToList();

            var section = this.GetGroup(config);

            var groupLine = GetLineTxt(lines, section.KeyName);
            if (groupLine.IsEmpty())
            {
                groupLine = GetLineTxt(section);
                lines.Add(groupLine);
            }
            else
            {
                var newGroupLine = GetLineTxt(section);
                // The old line is removed and the new one appended, so an updated group moves to
                // the end of the file.
                lines.Remove(groupLine);
                lines.Add(newGroupLine);
            }

            File.WriteAllLines(TxtFile, lines);
        }

        /// <summary>
        /// Produces "&lt;group&gt;;name=value;..." with a trailing semicolon, e.g. group DEFAULT
        /// with Host=a and Port=1 gives "DEFAULT;Host=a;Port=1;".
        /// </summary>
        private string GetLineTxt(ConfigGroup section)
        {
            var line = StringHelper.Concat(section.KeyName, ";");
            foreach (ConfigKey key in section.Keys)
            {
                line += StringHelper.Concat(key.Name, "=", key.Value, ";");
            }

            return line;
        }

        /// <summary>
        /// Writes each value into the .ini section named after the group, one call per key.
        /// </summary>
        protected void SaveIni<T>(T config)
            where T : class, IConfig
        {
            var group = this.GetGroup(config);

            foreach (ConfigKey item in group.Keys)
            {
                IniFileHelper.Write(IniFile, group.KeyName, item.Name, item.Value);
            }
        }

        /// <summary>
        /// Writes each value under
        /// HKLM\SOFTWARE\&lt;CompanyId&gt;\&lt;ConfigName&gt;\&lt;group&gt;; CreateSubKey opens
        /// existing keys and creates missing ones, and writing there needs write access to HKLM.
        /// </summary>
        protected void SaveWinReg<T>(T config)
            where T : class, IConfig
        {
            var group = this.GetGroup(config);

            var regConfig = Registry.LocalMachine.CreateSubKey(RegistryLocal).CreateSubKey(ConfigName);
            var regKey = GetRegKey(regConfig, group.KeyName);
            object value;

            foreach (ConfigKey item in group.Keys)
            {
                // Null values are stored as empty strings, because the registry cannot hold a null
                // value.
                value = item.Value.IsNotNull() ? item.Value : string.Empty;
                regKey.SetValue(item.Name, value);
            }
        }

        /// <summary>
        /// Merges one group into the "foundationConfig" section of the per-user roaming-and-local
        /// configuration file, updating existing key elements by name.
        /// </summary>
        protected void SaveAppConfig<T>(T config)
           where T : class, IConfig
        {
            var doc = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            var foundationConfig = doc.GetSection("foundationConfig").ConvertTo(new FoundationConfig());
            var section = foundationConfig.Sections[ConfigName].ConvertTo(new SectionElement());
            section.Name = ConfigName;

            var group = this.GetGroup(config);
            var groupElement = GetGroupElement(section.Groups, group.KeyName);

            groupElement.Name = group.KeyName;
            foreach (ConfigKey item in group.Keys)
            {
                // An existing key element is reused when present, so repeated saves update values
                // rather than adding duplicate names.
                var keyElement = groupElement.Keys[item.Name].ConvertTo(new KeyElement());
                keyElement.Name = item.Name;
                keyElement.Value = item.Value.AsString();

                groupElement.Keys.Add(keyElement);
            }

            section.Groups.Add(groupElement);

            foundationConfig.Sections.Add(section);

            var exists = doc.Sections["foundationConfig"].IsNotNull();
            if (!exists)
            {
                // Sections written to a per-user configuration must allow definition down to the
                // local user level, so a newly added section gets MachineToLocalUser.
                foundationConfig.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                doc.Sections.Add("foundationConfig", foundationConfig);
            }

            // Full mode writes every property of the section, not only the ones that changed.
            doc.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// Flattens a config object into a group name plus an ordered list of name/value pairs
        /// taken from its ConfigKeyAttribute properties.
        /// </summary>
        private ConfigGroup GetGroup<T>(T config)
            where T : class, IConfig
        {
            var section = new ConfigGroup();
            section.KeyName = config.Key.IsNotEmpty() ? config.Key : "DEFAULT";
            var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);

            foreach (PropertyInfo item in list)
            {
                var key = new ConfigKey();
                key.Name = item.GetConfigKeyName();
                key.Value = item.TryGetValue(config);

                // If the object's own key property is among the stored values and is blank, it is
                // written as the group name. This makes the stored key attribute match what
                // GetNodeXml later searches for; for example, a blank Key is saved as
                // Key="DEFAULT".
                if (key.Name.EquivalentTo(ConfigKeyName) && key.Value.AsString().IsEmpty())
                {
                    key.Value = section.KeyName;
                }

                section.Keys.Add(key);
            }

            return section;
        }

        /// <summary>
        /// Keeps the first config for each Key, compared with EquivalentTo; a null input, or one
        /// with zero or one item, is returned unchanged.
        /// </summary>
        private IEnumerable<T> Distinct<T>(IEnumerable<T> configs)
            where T : class, IConfig
        {
            if (configs.IsNull() || configs.Count() <= 1)
                return configs;

            var distinctConfigs = new List<T>();

            if (configs.HasItems() && configs.Count() > 1)
            {
                foreach (T item in configs)
                {
                    var exists = distinctConfigs.Any(x => x.Key.EquivalentTo(item.Key));
                    if (!exists)
                        distinctConfigs.AddUnique(item);
                }
            }

            return distinctConfigs;
        }

        /// <summary>
        /// Builds a T whose value-type properties carry their DefaultValueAttribute values. For
        /// example, [DefaultValue(5)] int Port becomes 5, while string or other reference
        /// properties keep whatever the constructor set.
        /// </summary>
        protected static T GetDefault<T>()
        {
            var instance = Reflector.CreateInstance<T>();
            var list = Reflector.GetPropertiesWith<DefaultValueAttribute>(instance);

            foreach (PropertyInfo item in list)
            {
                if (item.PropertyType.IsValueType)
                {
                    var attribute = item.GetAttribute<DefaultValueAttribute>();
                    if (attribute.IsNotNull())
                        item.TrySetValue(instance, attribute.Value);
                }
            }

            return instance;
        }

        protected T OpenDb<T>() where T : class, IConfig
        {
            return OpenDb<T>("DEFAULT");
        }

        /// <summary>
        /// Any failure, including a missing context factory or a database error, is swallowed and
        /// yields null, as does a missing row.
        /// </summary>
        protected T OpenDb<T>(string key) where T : class, IConfig
        {
            var config = default(T);
            try
            {
                var context = IoC.Resolve<IDbContextFactory>().GetContext();
                var dbSet = context.Set<T>();

                config = this.GetRowDb<T>(dbSet, key);
            }
            catch (Exception)
            {
            }

            return config;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a "DEFAULT" lookup also matches a row stored with
        /// an empty key. Otherwise only an ordinal-style equality compare translated into the query
        /// applies. If several rows match, the first one the query returns wins.
        /// </summary>
        private T GetRowDb<T>(System.Data.Entity.DbSet<T> dbSet, string key)
            where T : class, IConfig
        {
            var isDefault = key.EquivalentTo("DEFAULT");
            return dbSet.Where(x => isDefault && x.Key == "" || String.Compare(x.Key, key, false) == 0).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when the group's subkey has no values or when anything throws; reading
        /// still creates the registry path if it is missing.
        /// </summary>
        protected T OpenWinReg<T>(string key)
            where T : class, IConfig
        {
            var config = default(T);
            try
            {
                var regConfig = Registry.LocalMachine.CreateSubKey(RegistryLocal).CreateSubKey(ConfigName);
                var regKey = GetRegKey(regConfig, key);
                // A subkey with no values counts as absent, so an empty group reads as null rather
                // than as an object with default properties.
                var exists = regKey.ValueCount > 0;
                if (exists)
                {
                    config = Reflector.CreateInstance<T>();

                    var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);
                    foreach (PropertyInfo item in list)
                    {
                        var configKey = item.GetConfigKeyName();
                        // Values are read from the subkey GetRegKey picked.
                        var value = regKey.GetValue(configKey);
                        item.TrySetValue(config, value);
                    }
                }
            }
            catch (Exception)
            {
            }

            return config;
        }

        private RegistryKey GetRegKey(RegistryKey registry, string key)
        {
            var isDefault = key.EquivalentTo("DEFAULT");
            if (isDefault)
            {
                // For "DEFAULT", an existing subkey with that name is used, matched by EquivalentTo.
                var keyName = registry.GetSubKeyNames().FirstOrDefault(x => x.EquivalentTo(key));
                // When no matching subkey exists, a subkey literally named by the requested key is
                // created.
                return registry.CreateSubKey(keyName ?? key);
            }

            return registry.CreateSubKey(key);
        }

        /// <summary>
        /// Returns null when the file is missing, when no &lt;config&gt; element matches, or when
        /// loading or parsing throws.
        /// </summary>
        protected T OpenXml<T>(string key)
            where T : class, IConfig
        {
            var config = default(T);

            try
            {
                var exists = File.Exists(XmlFile);
                if (exists)
                {
                    var doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(XmlFile);
                    var listConfig = doc.SelectSingleNode(ConfigName).SelectNodes("config");

                    var nodeConfig = GetNodeXml(listConfig, key);
                    if (nodeConfig.IsNotNull())
                    {
                        config = Reflector.CreateInstance<T>();

                        var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);
                        foreach (PropertyInfo item in list)
                        {
                            var configKey = item.GetConfigKeyName();
                            // Each property takes the attribute of the same stored name; the
                            // conversion to the property type is left to TrySetValue.
                            var value = nodeConfig.Attributes.TryGetValue(configKey);
                            item.TrySetValue(config, value);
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
        /// Returns the first &lt;config&gt; element, in document order, whose key attribute
        /// matches. A "DEFAULT" request also accepts an element whose key attribute is an empty
        /// string.
        /// </summary>
        private XmlNode GetNodeXml(XmlNodeList list, string key)
        {
            var isDefault = key.EquivalentTo("DEFAULT");
            foreach (XmlNode item in list)
            {
                var keyGroup = item.Attributes.GetOrDefault<string>(ConfigKeyName);
                if ((isDefault && keyGroup == "") || keyGroup.EquivalentTo(key))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Parses the line written by GetLineTxt; values are matched by their "name=" prefix, so a
        /// key Host does not pick up Hostname=....
        /// </summary>
        protected T OpenTxt<T>(string key)
            where T : class, IConfig
        {
            var config = default(T);

            try
            {
                var exists = File.Exists(TxtFile);
                if (exists)
                {
                    var lines = File.ReadAllLines(TxtFile);
                    var groupLine = GetLineTxt(lines, key);
                    if (groupLine.IsNotEmpty())
                    {
                        config = Reflector.CreateInstance<T>();
                        var items = groupLine.SplitWith(";");

                        var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);
                        foreach (PropertyInfo item in list)
                        {
                            var cKeyName = StringHelper.Concat(item.GetConfigKeyName(), "=");
                            var itemLine = items.FirstOrDefault(x => x.StartsWith(cKeyName));
                            // Only the text between the first and second "=" is taken; for
                            // "Port=1" the value is "1".
                            var value = itemLine.SplitWith("=").ElementAtOrDefault(1);
                            item.TrySetValue(config, value);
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
        /// Matches lines that start with "&lt;key&gt;;", so key DEV does not match a DEVX line.
        /// Unlike the XML and database lookups, "DEFAULT" gets no empty-key fallback here. It
        /// returns an empty string when nothing matches.
        /// </summary>
        private string GetLineTxt(IEnumerable<string> lines, string key)
        {
            var xKey = StringHelper.Concat(key, ";");
            return lines.FirstOrDefault(x => x.StartsWith(xKey), string.Empty);
        }

        /// <summary>
        /// Always returns an instance when no exception occurs: if the group is missing, the object
        /// keeps its constructor values. Unlike the other Open methods, errors are rethrown.
        /// </summary>
        protected T OpenAppConfig<T>(string key)
            where T : class, IConfig
        {
            var config = default(T);

            try
            {
                config = Reflector.CreateInstance<T>();
                var foundationConfig = ConfigurationManager.GetSection("foundationConfig").CastAs<FoundationConfig>() ?? new FoundationConfig();
                var section = foundationConfig.Sections[ConfigName].ConvertTo(new SectionElement());
                var group = GetGroupElement(section.Groups, key);

                var exists = group.Keys.Count > 0;
                if (exists)
                {
                    var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);
                    foreach (PropertyInfo item in list)
                    {
                        var configKey = item.GetConfigKeyName();
                        var keyElement = group.Keys[configKey].ConvertTo(new KeyElement());
                        item.TrySetValue(config, keyElement.Value);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return config;
        }

        /// <summary>
        /// Looks the group up by name, lets "DEFAULT" fall back to an unnamed group, and otherwise
        /// returns a new empty element, so callers never receive null.
        /// </summary>
        private GroupElement GetGroupElement(GroupElementCollection groups, string key)
        {
            var isDefault = key.EquivalentTo("DEFAULT");
            var group = groups[key];

            if (group.IsNull() && isDefault)
            {
                group = groups[""];
            }

            return group ?? new GroupElement();
        }

        /// <summary>
        /// Returns an instance whenever the file exists, even if the section is absent; each value
        /// is read individually through IniFileHelper using the group key as the section.
        /// </summary>
        protected T OpenIni<T>(string key)
            where T : class, IConfig
        {
            var config = default(T);
            try
            {
                var exists = File.Exists(IniFile);
                if (exists)
                {
                    config = Reflector.CreateInstance<T>();

                    var list = Reflector.GetPropertiesWith<ConfigKeyAttribute>(config);
                    foreach (PropertyInfo item in list)
                    {
                        var configKey = item.GetConfigKeyName();
                        var value = IniFileHelper.Read(IniFile, key, configKey);
                        item.TrySetValue(config, value);
                    }
                }
            }
            catch (Exception)
            {
            }

            return config;
        }

        /// <summary>
        /// One stored value: Name is the key name used in every store and Value is the raw property
        /// value.
        /// </summary>
        private class ConfigKey
        {
            public string Name { get; set; }

            public object Value { get; set; }
        }

        /// <summary>
        /// KeyName is the group, section or row key, and Keys keeps the property order that the XML
        /// and text writers follow.
        /// </summary>
        private class ConfigGroup
        {
            public string KeyName { get; set; }

            [CheckNull]
            public List<ConfigKey> Keys { get; set; }
        }
    }
}
