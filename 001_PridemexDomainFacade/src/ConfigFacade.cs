/*
 * Reads and saves three configuration sections (email, user and general configuration), each
 * through its own builder. Every method creates a fresh builder, so the facade keeps no state
 * between calls. Every save writes only to the DB source. The email and user reads pass both DB
 * and AppConfig to the builder, while the general Configuration read passes DB alone.
 */
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Domain.Core;

namespace Pridemex.Domain.Facade
{
    public class ConfigFacade : BaseFacade, IConfigFacade
    {
        [AutoResult]
        public void SalvarEmail(EmailConfig e)
        {
            EmailConfigBuilder b = new EmailConfigBuilder();
            b.Write(EnumConfigType.DB, e);
        }

        [AutoResult]
        public EmailConfig ObterEmail()
        {
            EmailConfigBuilder b = new EmailConfigBuilder();
            // DB is passed before AppConfig, and the builder decides how the two sources combine.
            EmailConfig ret = b.Read(EnumConfigType.DB, EnumConfigType.AppConfig);
            return ret;
        }

        [AutoResult]
        public void SalvarUsuario(UsuarioConfig e)
        {
            UsuarioConfigBuilder b = new UsuarioConfigBuilder();
            b.Write(EnumConfigType.DB, e);
        }

        [AutoResult]
        public UsuarioConfig ObterUsuario()
        {
            UsuarioConfigBuilder b = new UsuarioConfigBuilder();
            UsuarioConfig ret = b.Read(EnumConfigType.DB, EnumConfigType.AppConfig);
            return ret;
        }

        [AutoResult]
        public Configuration ObterConfiguration()
        {
            ConfigurationBuilder b = new ConfigurationBuilder();
            // Only DB is passed here, unlike the email and user reads.
            Configuration ret = b.Read(EnumConfigType.DB);
            return ret;
        }

        [AutoResult]
        public void SalvarConfiguration(Configuration e)
        {
            ConfigurationBuilder b = new ConfigurationBuilder();
            b.Write(EnumConfigType.DB, e);
        }
    }
}
