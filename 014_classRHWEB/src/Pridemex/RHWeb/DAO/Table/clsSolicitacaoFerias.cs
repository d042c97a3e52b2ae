using System;
using Pridemex.RHWeb.DAO.Trans;

namespace Pridemex.RHWeb.DAO.Table
{
    /// <summary>
    /// Responsável por manipular as informações do Banco 
    /// de Dados e apresentar os dados dos campos nas propriedades
    /// </summary>
    public class clsSolicitacaoFerias
    {
        #region "Propriedades Privadas"

        /// <summary>
        /// Fields are non-nullable; the nullable public properties map a null set to a default
        /// value, so reads never return null except pfl_AprovadoGestor.
        /// </summary>
        private int _mid_SolicitacaoFerias;
        private int _mid_RegistroFerias;
        private DateTime _mdt_PeriodoSolicitadoDe = DateTime.Now;
        private DateTime _mdt_PeriodoSolicitadoAte = DateTime.Now;
        private bool _mfl_AprovadoRH = false;
        /// <summary>
        /// The only nullable field, so a null set here is kept and read back as null.
        /// </summary>
        private bool? _mfl_AprovadoGestor = false;
        private string _mds_MotivoReprovacaoRH = "";
        private string _mds_MotivoReprovacaoGestor = "";

        #endregion

        #region "Propriedades Públicas"

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave SolicitacaoDeferias.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Chave da tabela</returns>
        public int? pid_SolicitacaoFerias
        {
            get { return _mid_SolicitacaoFerias; }
            // Null is stored as 0, which fVerificarDados treats as not filled in.
            set { _mid_SolicitacaoFerias = value ?? 0; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave RegistroFeriasde Férias.respectivo à tabela Registro de Férias
        /// </summary>
        /// <returns>Chave da tabela</returns>
        public int? pid_RegistroFerias
        {
            get { return _mid_RegistroFerias; }
            set { _mid_RegistroFerias = value ?? 0; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave Periodo Solicitado De.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public DateTime? pdt_PeriodoSolicitadoDe
        {
            get { return _mdt_PeriodoSolicitadoDe; }
            // A null date becomes the current time at the moment of the set, not a fixed default.
            set { _mdt_PeriodoSolicitadoDe = value ?? DateTime.Now; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave Periodo Solicitado Até.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public DateTime? pdt_PeriodoSolicitadoAte
        {
            get { return _mdt_PeriodoSolicitadoAte; }
            set { _mdt_PeriodoSolicitadoAte = value ?? DateTime.Now; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave Flag Aprovado RH.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public bool? pfl_AprovadoRH
        {
            get { return _mfl_AprovadoRH; }
            set { _mfl_AprovadoRH = value ?? false; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave Flag Aprovado Gestor.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public bool? pfl_AprovadoGestor
        {
            get { return _mfl_AprovadoGestor; }
            set { _mfl_AprovadoGestor = value; }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do Chave Justificativa da Reprovação RH.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public string pds_MotivoReprovacaoRH
        {
            get { return this._mds_MotivoReprovacaoRH.Substring(0, _mds_MotivoReprovacaoRH.Length > 200 ? 200 : _mds_MotivoReprovacaoRH.Length); }
            // Longer values are cut to the first 200 characters; for example a 250-character
            // reason is stored as its first 200.
            set { _mds_MotivoReprovacaoRH = string.IsNullOrEmpty(value) ? "" : value.Substring(0, value.Length > 200 ? 200 : value.Length); }
        }

        /// <summary>
        /// Propriedade que retorna e atribui o valor do CampoJustificativa da Reprovação Gestor.respectivo à tabela Solicitação de Férias
        /// </summary>
        /// <returns>Valor do campo</returns>
        public string pds_MotivoReprovacaoGestor
        {
            get { return this._mds_MotivoReprovacaoGestor.Substring(0, _mds_MotivoReprovacaoGestor.Length > 200 ? 200 : _mds_MotivoReprovacaoGestor.Length); }
            set { _mds_MotivoReprovacaoGestor = value == string.Empty ? "" : value.Substring(0, value.Length > 200 ? 200 : value.Length); }
        }

        /// <summary>
        /// Not reset by sNew and not filled by sLoad; only the list search sets it from the
        /// nm_funcionario column.
        /// </summary>
        private string _mnm_funcionario = "";
        public string pnm_funcionario
        {
            get { return this._mnm_funcionario.Substring(0, _mnm_funcionario.Length > 200 ? 200 : _mnm_funcionario.Length); }
            // The getter repeats the 200-character cut, so the value read is never longer than 200
            // characters.
            set { _mnm_funcionario = value == string.Empty ? "" : value.Substring(0, value.Length > 200 ? 200 : value.Length); }
        }
        #endregion

    }
}
