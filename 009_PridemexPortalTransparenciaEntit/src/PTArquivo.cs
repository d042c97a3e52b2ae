/*
 * Hierarchical content node mapped to table PTArqu. Each row may point to a parent through IdPai,
 * with Pai and Filhos marked for lazy loading, and holds binary data or text plus an order and a
 * visibility flag. NotMapped members carry the per-edit state that IMultiEntity requires and build
 * display strings. NomeResumo renders the name and summary as HTML-encoded markup; when the last
 * bracket pair encloses a link that IsLinkPermitido accepts, the brackets become anchor tags.
 * ResumoLog builds a plain-text line that includes the parent name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Domain.Entities;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable()]
    [Table("PTArqu")]
    public class PTArquivo : IEntity, IHierarchicalCode<PTArquivo>, IMultiEntity
    {
        //---------------------------------------------------------------
        #region Key Properties
        //---------------------------------------------------------------

        [Column("IdArqu")]
        public int Id { get; set; }

        //---------------------------------------------------------------
        #endregion



        //---------------------------------------------------------------
        #region Common Properties
        //---------------------------------------------------------------

        [Column("NomArqu")]
        public string Nome { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without a value here.
        /// </summary>
        [Column("IdTela")]
        public int? IdTela { get; set; }

        /// <summary>
        /// Null means the row has no parent. Otherwise it holds the Id of the parent row, which Pai
        /// resolves through the foreign key.
        /// </summary>
        [Column("IdPai")]
        public int? IdPai { get; set; }

        [ForeignKey("IdPai")]
        [LazyLoad]
        public PTArquivo Pai { get; set; }

        [LazyLoad]
        public ICollection<PTArquivo> Filhos { get; set; }

        /// <summary>
        /// When true, NomeResumo shows the name in bold followed by a line break.
        /// </summary>
        [Column("IsDado")]
        public bool IsDados { get; set; }

        [Column("ArqDado")]
        public byte[] Dados { get; set; }

        [Column("DesDado")]
        public string Texto { get; set; }

        [Column("DesResu")]
        public string Resumo { get; set; }

        [Column("NumOrde")]
        public int Ordem { get; set; }

        [Column("IsExib")]
        public bool IsExibir { get; set; }

        //---------------------------------------------------------------
        #endregion

        //---------------------------------------------------------------
        #region Interface IMultiEntity members
        //---------------------------------------------------------------

        [NotMapped]
        public string Codigo { get; set; }

        [NotMapped]
        public EnumTipoAcao Acao { get; set; }

        [NotMapped]
        public int Index { get; set; }

        /// <summary>
        /// Starts true, so a new instance counts as valid until something sets it to false.
        /// </summary>
        private bool _isValido = true;
        [NotMapped]
        public bool IsValido { get { return _isValido; } set { _isValido = value; } }

        //---------------------------------------------------------------
        #endregion


        //---------------------------------------------------------------
        #region NotMappedt
        //---------------------------------------------------------------

        [NotMapped]
        public bool IsSelecionado { get; set; }

        /// <summary>
        /// Strips the last extension: 'relatorio.final.pdf' gives 'relatorio.final'. A name without
        /// a dot is returned unchanged, null or empty gives an empty string, and '.env' gives an
        /// empty string.
        /// </summary>
        [NotMapped]
        public string NomeExibicao
        {
            get
            {
                if (string.IsNullOrEmpty(Nome))
                { return string.Empty; }
                else
                {
                    int indice = Nome.LastIndexOf('.');

                    if (indice != -1)
                    { return Nome.Substring(0, indice); }
                    else
                    { return Nome; }
                }
            }
        }

        [NotMapped]
        public string NomeResumo
        {
            get
            {
                string nome;
                // The name is encoded before any markup is added, so its characters cannot form
                // HTML tags.
                string nomeTexto = WebUtility.HtmlEncode(Nome);
                if (IsDados)
                    nome = "<b>" + nomeTexto + "</b><br/>";
                else
                    nome = nomeTexto;

                // A summary over 380 characters is cut to 380 and followed by an ellipsis. A null
                // Resumo reaches the else branch and produces an empty span.
                if (!string.IsNullOrEmpty(Resumo) && Resumo.Length > 380)
                {
                    nome += "<span style='font-size:11px; color:gray;'>" + WebUtility.HtmlEncode(Resumo.Substring(0, 380)) + "...</span>";
                }
                else
                {
                    nome += "<span style='font-size:11px; color:gray;'>" + WebUtility.HtmlEncode(Resumo) + "</span>";
                }

                // Only the last '[' and the last ']' are used, and only when ']' comes after '['.
                // For '[a] and [b]' the link text is 'b'. HTML encoding leaves brackets unchanged,
                // so they survive to this point.
                if (nome.LastIndexOf('[') != -1 && nome.LastIndexOf(']') != -1
                    && nome.LastIndexOf(']') > nome.LastIndexOf('['))
                {
                    var link = nome.Substring(nome.LastIndexOf('[') + 1, nome.LastIndexOf(']') - (nome.LastIndexOf('[') + 1));

                    // The check runs on the decoded text, while the encoded form is what goes into
                    // href.
                    if (IsLinkPermitido(WebUtility.HtmlDecode(link)))
                    {
                        // Replace turns every '[' and ']' in the string into opening and closing
                        // anchor tags that use this link.
                        nome = nome.Replace("[", "<a href='" + link + "' target='_blank'>").Replace("]", "</a>");
                    }
                }

                return nome;
            }
        }

        private static bool IsLinkPermitido(string link)
        {
            if (string.IsNullOrEmpty(link))
                return false;

            if (link.IndexOf(':') == -1)
                return true;

            Uri uri;
            return Uri.TryCreate(link.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Example: name 'A' under parent 'B', with IsExibir true, gives 'Nome: A * Nível Superior:
        /// B * Exibir: Sim'. When Pai is null, the parent segment is left out.
        /// </summary>
        [NotMapped]
        public string ResumoLog
        {
            get
            {
                var nomePai = string.Empty;

                if (Pai != null)
                {
                    nomePai = " * Nível Superior: " + Pai.Nome;
                }

                return "Nome: " + Nome + nomePai + " * Exibir: " + (IsExibir ? "Sim" : "Não");
            }
        }

        [NotMapped]
        public bool IsPesquisado { get; set; }

        //---------------------------------------------------------------
        #endregion
    }
}
