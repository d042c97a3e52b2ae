/*
 * Exposes the portal's messages as static string properties, each of which looks up a resource key
 * through ResourceHelper with PortalTransparenciaRes as the resource source. Nothing is cached:
 * each property read performs a fresh lookup and returns the GetMessage result directly, with no
 * further processing. The key is a string literal inside each getter, separate from the property
 * name, so renaming a property leaves its key untouched.
 */
using Pridemex.Domain.Core;
using Pridemex.Foundation.Core.Resource;

namespace Pridemex.PortalTransparencia.Core
{
    public class PortalTransparenciaMessages: DomainMessages
    {
        /// <summary>
        /// Every getter below follows this same one-call pattern. To add a message, add the entry
        /// to the resources behind PortalTransparenciaRes, then add a property whose literal
        /// matches that entry's name.
        /// </summary>
        public static string CpfExistente
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("CpfExistente");
            }
        }
        public static string DataInvalida
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("DataInvalida");
            }
        }
        /// <summary>
        /// The literal EmailEnvalido has to match the resource entry exactly as spelled. Changing
        /// the spelling here alone would point the lookup at a different entry.
        /// </summary>
        public static string EmailEnvalido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("EmailEnvalido");
            }
        }
        public static string CpfInvalido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("CpfInvalido");
            }
        }
        public static string ConfirmarSenha 
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("ConfirmarSenha");
            }
        }
        /// <summary>
        /// This property reads the TelefoneInvalido key, not a key equal to its own name. Searching
        /// the code by property name and by key therefore leads to different places.
        /// </summary>
        public static string TelefoneValido 
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("TelefoneInvalido");
            }
        }
        public static string CelularInvalido 
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("CelularInvalido");
            }
        }
        public static string CepForaDoMunicipio
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("CepForaDoMunicipio");
            }
        }
        public static string HorarioInvalido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("HorarioInvalido");
            }
        }
        public static string CepInvalido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("CepInvalido");
            }
        }
        public static string NomeMaeComposto
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("NomeMaeComposto");
            }
        }
        public static string UsuarioLoginValido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("UsuarioLoginValido");
            }
        }
        public static string PeriodoInvalido
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("PeriodoInvalido");
            }
        }
        public static string SemRegistroNoPeriodo
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("SemRegistroNoPeriodo");
            }
        }
        public static string DataInferiorAtual
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("DataInferiorAtual");
            }
        }
        public static string ConfirmaExclusaoArquivoAnexado
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("ConfirmaExclusaoArquivoAnexado");
            }
        }
        public static string ArquivoDeletado
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("ArquivoDeletado");
            }
        }
        public static string ArquivoJaCadastrado
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("ArquivoJaCadastrado");
            }
        }
        public static string RegistroInvalido
        {
            get 
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("RegistroInvalido");
            }
        }
        public static string ReceitaCamara
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("ReceitaCamara");
            }
        }
        public static string NenhumRegistroSelecionado
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("NenhumRegistroSelecionado");
            }
        }
        /// <summary>
        /// Like the other properties, this one returns the GetMessage result as is. Any arguments a
        /// message needs must be applied by the caller.
        /// </summary>
        public static string DataPublicacaoNaoDefinida
        {
            get
            {
                return ResourceHelper.GetMessage<PortalTransparenciaRes>("DataPublicacaoNaoDefinida");
            }
        }
    }
}
