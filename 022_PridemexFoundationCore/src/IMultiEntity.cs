namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para uso da entidade como multi entity a qual não tem primary key e
    /// pode possuir mais de um registro em comum entre os campos chaves.
    /// Esta interface deve ser usada quando temos uma tabela sem primary key e adicionarmos a ferramenta
    /// de persistencia uma capacidade de controle de atualização em massa de registros, para saber se determinado
    /// registro deve ser inserido, atualizado ou excluído.
    /// </summary>
    public interface IMultiEntity
    {
        /// <summary>
        /// Tipo de Ação
        /// </summary>
        EnumTipoAcao Acao { get; set; }
    }
}
