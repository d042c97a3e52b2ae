using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Settlement of a commitment. Unlike the other entities it does not implement IEntity.
    /// </summary>
    [Serializable]
    public class Liquidacao
    {
        public int Id { get; set; }

        /// <summary>
        /// Código do Empenho
        /// </summary>
        public int CodigoEmpenho { get; set; }

        /// <summary>
        /// Número da Liquidação
        /// </summary>
        public int CodigoLiquidacao { get; set; }

        /// <summary>
        /// Data da Liquidação
        /// </summary>
        public DateTime DataLiquidacao { get; set; }

        /// <summary>
        /// Data de Vencimento da Liquidação
        /// </summary>
        public DateTime DataVencimento { get; set; }

        /// <summary>
        /// Processo da Liquidação
        /// </summary>
        public string Processo { get; set; }

        /// <summary>
        /// Ficha Bancária
        /// </summary>
        public string CodigoFicha { get; set; }

        /// <summary>
        /// CPF/CNPJ do Fornecedor / Credor
        /// </summary>
        public string CpfCnpj { get; set; }

        /// <summary>
        /// Código do Fornecedor
        /// </summary>
        public int CodigoFornecedor { get; set; }

        /// <summary>
        /// Nome do Fornecedor
        /// </summary>
        public string NomeFornecedor { get; set; }

        /// <summary>
        /// Validade da Liquidação
        /// </summary>
        public string Validade { get; set; }

        /// <summary>
        /// Responsável da Liquidação
        /// </summary>
        public string Responsavel { get; set; }

        /// <summary>
        /// Descrição do Histórico da liquidação
        /// </summary>
        public string DescricaoHistorico { get; set; }

        /// <summary>
        /// Valor Liquidado da Liquidação
        /// </summary>
        public decimal ValorLiquidado { get; set; }

        /// <summary>
        /// Órgão
        /// </summary>
        public string CodigoOrgao { get; set; }

        /// <summary>
        /// Descrição do Órgão 
        /// </summary>
        public string DescricaoOrgao { get; set; }

        /// <summary>
        /// Unidade Orçamentária
        /// </summary>
        public string CodigoUnidadeOrcamentaria { get; set; }

        /// <summary>
        /// Descrição da Unidade Orçamentária
        /// </summary>
        public string DescricaoUnidadeOrcamentaria { get; set; }

        /// <summary>
        /// Unidade Executora
        /// </summary>
        public string CodigoUnidadeExecutora { get; set; }

        /// <summary>
        /// Descrição da Unidade Executora
        /// </summary>
        public string DescricaoUnidadeExecutora { get; set; }

        /// <summary>
        /// Função da Liquidação
        /// </summary>
        public string CodigoFuncao { get; set; }

        /// <summary>
        /// Descrição da Função da Liquidação
        /// </summary>
        public string DescricaoFuncao { get; set; }

        /// <summary>
        /// Codigo da Projeto Atividade Operação
        /// </summary>
        public string CodigoProjAtivOper { get; set; }

        /// <summary>
        /// Descrição do Projeto Atividade Operação
        /// </summary>
        public string DescricaoProjAtivOper { get; set; }        

        /// <summary>
        /// Categoria Econômica de Despesa
        /// </summary>
        public string CodigoCategoriaEconomicaDespesa { get; set; }

        /// <summary>
        /// Nome da Categoria Econômica de Despesa
        /// </summary>
        public string NomeCategoriaEconomicaDespesa { get; set; }
        
        /// <summary>
        /// Destinação de Recurso da Liquidação
        /// </summary>
        public string CodigoDestinacaoRecurso { get; set; }

        /// <summary>
        /// Descrição da Destinação de Recurso do Cliente
        /// </summary>
        public string DescricaoDestinacaoRecurso { get; set; }

        /// <summary>
        /// Descrição do empenho
        /// </summary>
        public string DescricaoEmpenho { get; set; }

        /// <summary>
        /// Mascara. esses campos são para que possamos chamar uma função que formate a máscara
        /// </summary>
        public string MascaraCategoriaEconomica { get; set; }
        /// <summary>
        /// Raw masks kept so a formatting routine can apply them to the category and resource
        /// codes.
        /// </summary>
        public string MascaraDestinacaoRecurso { get; set; }
    }
}
