/*
 * Chooses where a config type T is read from or written to: Read tries the given source types in
 * order and returns the first non-null result, falling back to GetDefault, while Write sends an
 * object to one store. Open and Save map each EnumConfigType to the matching ConfigManager method
 * and are virtual, so subclasses can replace how a source is handled.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Microsoft.Win32;

namespace Pridemex.Foundation.Core.Configuration
{
    public class ConfigBuilder<T> : ConfigManager, IConfigBuilder<T>
        where T : class, IConfig
    {
        public ConfigBuilder()
            : base(typeof(T))
        {
        }

        public T Read(params EnumConfigType[] orderTypes)
        {
            return Read("DEFAULT", orderTypes);
        }

        public T Read(string key, params EnumConfigType[] orderTypes)
        {
            T config = null;
            // With no types given, every EnumConfigType value from EnumHelper is tried in the
            // order returned; a Default entry returns the GetDefault instance and so ends the
            // search whenever that instance is non-null.
            orderTypes = orderTypes.HasItems() ? orderTypes : EnumHelper.GetObjects<EnumConfigType>(null).ToArray();
            // An empty key is normalized to "DEFAULT" so every Open method receives the same
            // default name.
            key = key.IsEmpty() ? "DEFAULT" : key;
            foreach (var type in orderTypes)
            {
                config = Open(key, type);
                if (config.IsNotNull()) return config;
            }

            // Reached only when every source returned null; the result is then the attribute
            // defaults.
            if (config.IsNull())
            {
                config = GetDefault<T>();
            }
            return config;
        }

        protected virtual T Open(string key, EnumConfigType type)
        {
            var config = default(T);
            switch (type)
            {
                case EnumConfigType.Default:
                    config = GetDefault<T>();
                    break;
                case EnumConfigType.DB:
                    config = OpenDb<T>(key);
                    break;
                case EnumConfigType.XML:
                    config = OpenXml<T>(key);
                    break;
                case EnumConfigType.File:
                    config = OpenTxt<T>(key);
                    break;
                case EnumConfigType.INI:
                    config = OpenIni<T>(key);
                    break;
                case EnumConfigType.WinRegistry:
                    config = OpenWinReg<T>(key);
                    break;
                case EnumConfigType.AppConfig:
                    config = OpenAppConfig<T>(key);
                    break;
            }
            return config;
        }

        public void Write(EnumConfigType type, T config)
        {
            if (type == EnumConfigType.Default)
            {
                // Default has no store to write to, so writing to it throws.
                throw new NotImplementedException();
            }

            // A null config is ignored without error.
            if (config.IsNotNull())
            {
                Save(type, config);
            }
        }

        protected virtual void Save(EnumConfigType type, T config)
        {
            switch (type)
            {
                case EnumConfigType.DB:
                    SaveDb<T>(config);
                    break;
                case EnumConfigType.XML:
                    SaveXml<T>(config);
                    break;
                case EnumConfigType.File:
                    SaveTxt<T>(config);
                    break;
                case EnumConfigType.INI:
                    SaveIni<T>(config);
                    break;
                case EnumConfigType.WinRegistry:
                    SaveWinReg<T>(config);
                    break;
                case EnumConfigType.AppConfig:
                    // AppConfig is read-only here: writing to it does nothing.
                    break;
                default:
                    break;
            }
        }
    }
}
