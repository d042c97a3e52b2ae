namespace Pridemex.Framework.Base.UI
{
    /// <summary>
    /// Local onde é salvo um dado
    /// </summary>
    public enum Location
    {
        /// <summary>
        /// Contexto da requisição. Local mais alto na hierarquia de disponibilidade de memória, 
        /// ideal para armazenamento de informação que fique disponível apenas na requisição atual por todos os objetos do .Net, 
        /// como por exemplo o BicUserControlBase.
        /// </summary>
        Context = 0x1,
        /// <summary>
        /// View state. Armazena a informação do objeto no html da página atual e faz com que a informação se perca caso a página seja recarregada 
        /// inteiramente, portanto essa opção só deve ser utilizada por controles Web, que estão dentro do escopo do html da página.
        /// </summary>
        ViewState = 0x2,
        /// <summary>
        /// Sessão. Lugar padrão para armazenar informações da sessão do usuário atual, ideal para armazenamento de informação que fique disponível apenas
        /// para um usuário por todos os objetos do .Net e em todas as requisições, por exemplo para controle de permissão de acesso.
        /// </summary>
        Session = 0x4,
        /// <summary>
        /// Aplicação. Lugar ideal para armazenamento e acesso a informações que não variam de acordo com o usuário,
        /// como por exemplo configurações do sistema carregadas no arquivo de configurações da aplicação.
        /// </summary>
        Application = 0x8,

        /// <summary>
        /// Cache. Armazenamento de itens compartilhado com o sistema ASP.net, itens são excluídos de acordo com configurações para utilização
        /// de memória no sistema.
        /// </summary>
        Cache = 0x16
    }

}
