/*
 * Writes one config class to two stores and reads it back with a stated order of preference. The
 * first store in that order that holds the config supplies it. The name given in [Config] names
 * the files, .xml and .cfg, in the application base directory, and the finally block deletes them.
 */
using System;
using System.IO;
using Pridemex.Foundation.Core.Configuration;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class ConfigTests
    {
        [Config("PridemexTesteConfig")]
        public class TesteConfig : IConfig
        {
            [ConfigKey("Key")]
            public string Key { get; set; }

            [ConfigKey("Servidor")]
            public string Servidor { get; set; }
        }

        [Fact]
        public void TheFirstStoreInTheAskedOrderThatHoldsTheConfigWins()
        {
            var builder = new ConfigBuilder<TesteConfig>();
            try
            {
                builder.Write(EnumConfigType.XML, new TesteConfig { Servidor = "xml" });
                builder.Write(EnumConfigType.File, new TesteConfig { Servidor = "arquivo" });

                // Both stores hold the config, so the order of the arguments alone decides which
                // value is returned.
                Assert.Equal("xml", builder.Read(EnumConfigType.XML, EnumConfigType.File).Servidor);
                Assert.Equal("arquivo", builder.Read(EnumConfigType.File, EnumConfigType.XML).Servidor);
                // Nothing was written to the INI store, so the read falls through to File.
                Assert.Equal("arquivo", builder.Read(EnumConfigType.INI, EnumConfigType.File).Servidor);
            }
            finally
            {
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PridemexTesteConfig.xml"));
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PridemexTesteConfig.cfg"));
            }
        }
    }
}
