using System;
using System.Collections.Generic;
using Pridemex.Usuario.Integracao.UserService;

namespace Pridemex.Usuario.Integracao
{
    /// <summary>
    /// Objeto de sessão ("CECAMGERAL") lido por clsPRIDEMEXGeral: usuário logado, suas permissões,
    /// os dados do arquivo de parâmetros do cliente e o nome do sistema corrente.
    /// </summary>
    [Serializable]
    public class clsGeral
    {
        public UserService.Usuario usuarioLogado { get; set; }

        public List<UsuarioPermissao> listadePermissoes { get; set; }

        public Parametro parametroDat { get; set; }

        public string nomeSistemaCorrente { get; set; }

        /// <summary>
        /// Dados do cliente lidos do arquivo de parâmetros.
        /// </summary>
        [Serializable]
        public class Parametro
        {
            public int Codigo { get; set; }

            public string Nome { get; set; }

            public string Cidade { get; set; }

            public string Estado { get; set; }
        }
    }
}
