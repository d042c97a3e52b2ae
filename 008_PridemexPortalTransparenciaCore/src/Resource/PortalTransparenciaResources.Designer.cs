namespace Pridemex.PortalTransparencia.Core.Resource {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PortalTransparenciaResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PortalTransparenciaResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pridemex.PortalTransparencia.Core.Resource.PortalTransparenciaResources", typeof(PortalTransparenciaResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ArquivoDeletado {
            get {
                return ResourceManager.GetString("ArquivoDeletado", resourceCulture);
            }
        }
        
        public static string ArquivoJaCadastrado {
            get {
                return ResourceManager.GetString("ArquivoJaCadastrado", resourceCulture);
            }
        }
        
        public static string CelularInvalido {
            get {
                return ResourceManager.GetString("CelularInvalido", resourceCulture);
            }
        }
        
        public static string CepForaDoMunicipio {
            get {
                return ResourceManager.GetString("CepForaDoMunicipio", resourceCulture);
            }
        }
        
        public static string CepInvalido {
            get {
                return ResourceManager.GetString("CepInvalido", resourceCulture);
            }
        }
        
        public static string ConfirmaExclusaoArquivoAnexado {
            get {
                return ResourceManager.GetString("ConfirmaExclusaoArquivoAnexado", resourceCulture);
            }
        }
        
        public static string ConfirmarSenha {
            get {
                return ResourceManager.GetString("ConfirmarSenha", resourceCulture);
            }
        }
        
        public static string CpfExistente {
            get {
                return ResourceManager.GetString("CpfExistente", resourceCulture);
            }
        }
        
        public static string CpfInvalido {
            get {
                return ResourceManager.GetString("CpfInvalido", resourceCulture);
            }
        }
        
        public static string DataInferiorAtual {
            get {
                return ResourceManager.GetString("DataInferiorAtual", resourceCulture);
            }
        }
        
        public static string DataInvalida {
            get {
                return ResourceManager.GetString("DataInvalida", resourceCulture);
            }
        }
        
        public static string DataPublicacaoNaoDefinida {
            get {
                return ResourceManager.GetString("DataPublicacaoNaoDefinida", resourceCulture);
            }
        }
        
        public static string EmailEnvalido {
            get {
                return ResourceManager.GetString("EmailEnvalido", resourceCulture);
            }
        }
        
        public static string HorarioInvalido {
            get {
                return ResourceManager.GetString("HorarioInvalido", resourceCulture);
            }
        }
        
        public static string NenhumRegistroSelecionado {
            get {
                return ResourceManager.GetString("NenhumRegistroSelecionado", resourceCulture);
            }
        }
        
        public static string NomeMaeComposto {
            get {
                return ResourceManager.GetString("NomeMaeComposto", resourceCulture);
            }
        }
        
        public static string PeriodoInvalido {
            get {
                return ResourceManager.GetString("PeriodoInvalido", resourceCulture);
            }
        }
        
        public static string ReceitaCamara {
            get {
                return ResourceManager.GetString("ReceitaCamara", resourceCulture);
            }
        }
        
        public static string RegistroInvalido {
            get {
                return ResourceManager.GetString("RegistroInvalido", resourceCulture);
            }
        }
        
        public static string SemRegistroNoPeriodo {
            get {
                return ResourceManager.GetString("SemRegistroNoPeriodo", resourceCulture);
            }
        }
        
        public static string TelefoneInvalido {
            get {
                return ResourceManager.GetString("TelefoneInvalido", resourceCulture);
            }
        }
        
        public static string UsuarioLoginValido {
            get {
                return ResourceManager.GetString("UsuarioLoginValido", resourceCulture);
            }
        }
    }
}
