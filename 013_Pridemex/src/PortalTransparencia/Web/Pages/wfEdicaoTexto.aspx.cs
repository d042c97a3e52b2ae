/*
 * Lets a user edit two stored texts, a presentation and a legislation text, through two memo
 * controls, and write them back to the configuration record. Config is the state the handlers
 * share: Carregar fetches it and fills the memos, PreencherConfiguracao copies the memo values
 * back into it, and btnSalvar_Click passes it to the facade's Salvar. A save therefore depends on
 * Carregar having run in an earlier request. The two reset buttons hand a default-text builder to
 * a confirmation prompt. Those builders only overwrite a memo's contents, so nothing reaches
 * storage until Salvar is clicked.
 */
using System;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfEdicaoTexto : BasePage
    {
        /// <summary>
        /// Carregar is the only place this is assigned, and it runs on the first request and after
        /// a successful save. A save postback reads Config without reloading it, so its value has
        /// to carry over from the earlier request.
        /// </summary>
        [Persist]
        [CheckNull]
        private Configuracao Config { get; set; }

        /// <summary>
        /// Rebuilds the default presentation text from fixed paragraphs and puts it in
        /// memApresentacao only. The stored value stays as it was until the user saves.
        /// </summary>
        private void ResetarApresentacaoPadrao()
        {
            var defaultTexto = string.Empty;

            defaultTexto +=
                "Com objetivo de demonstrar informações referente as contas públicas à sociedade com base nas leis vigentes da transparência públicas, Lei complementar 131 de 27 de maio de 2009 (Lei da Transparência Pública), a Lei Complementar nº 101, de 4 de maio de 2000 (Lei de Responsabilidade Fiscal) e a Lei 11.527/2011 (Lei Brasileira de Acesso a Informação).";

            // Two Environment.NewLine calls in a row leave a blank line between paragraphs. The
            // same pattern separates every item below, including each lettered list entry.
            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "A Lei complementar 131 de 27 de maio de 2009: Acrescenta dispositivos à Lei Complementar  no101, de 4 de maio de 2000, que estabelece normas de finanças públicas voltadas para a responsabilidade na gestão fiscal e dá outras providências, a fim de determinar a disponibilização, em tempo real, de informações pormenorizadas sobre a execução orçamentária e financeira da União, dos Estados, do Distrito Federal e dos Municípios. Já a Lei 11.527/2011, regulamenta o direito á informação garantida pela constituição Federal, obrigando os órgãos públicos a considerar a publicidade como regra e o sigilo como exceção, a fim de facilitar e agilizar o acesso por qualquer pessoa as informações, com objetivo de desenvolver a transparência e o controle social na administração pública.";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "As diretrizes deste Portal da Transparência são:";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "a) Fácil Acesso;";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "b) Linguagem simplificada;";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "c) Disponibilidade de informações em formatos Abertos e Não proprietários;";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "d) Navegação descomplicada;";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "e) Tempestividade dos dados;";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto += "f) Cumprimento social.";

            memApresentacao.Value = defaultTexto;
        }

        /// <summary>
        /// Rebuilds the default legislation text. Each entry is a one-line description followed, on
        /// the next line, by a reference wrapped in the [link] and [fim link] markers, and entries
        /// are separated by a blank line. The markers are stored as plain characters inside the
        /// text.
        /// </summary>
        private void ResetarLegislacaoPadrao()
        {
            var defaultTexto = string.Empty;

            defaultTexto +=
                "Lei Complementar nº 101, de 04 de Maio de 2000 - Estabelece normas de finanças públicas voltadas para a responsabilidade na gestão fiscal.";

            // A single newline here, not two, keeps each reference directly under its description.
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/leis/LCP/Lcp101.htm[fim link]";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "Lei Complementar nº 131, de 27 de Maio de 2009 - Determina a disponibilização, em tempo real, de informações pormenorizadas sobre a execução orçamentária e financeira.";

            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/leis/LCP/Lcp131.htm[fim link]";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "Decreto Federal nº 7.185, de 27 de Maio de 2010 – Estabelece que os direitos e garantias individuais constitucionalmente estabelecidos, o SISTEMA deverá gerar, para disponibilização em meio eletrônico que possibilite amplo acesso público, pelo menos, as seguintes informações relativas aos atos praticados pelas unidades gestoras no decorrer da execução orçamentária e financeira.";

            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/_ato2007-2010/2010/decreto/d7185.htm[fim link]";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "Lei Federal nº 12.527, de 18 de novembro de 2011- Dispõe sobre os procedimentos a serem obervados pela União, Estados, Distrito Federal e Municípios, com o fim de garantir o acesso a informação.";

            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/_ato2011-2014/2011/lei/l12527.htm[fim link]";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "A Constituição da República Federativa do Brasil de 1988, colocou o direito de acesso a informações públicas no rol de direitos fundamentais do indivíduo. De início, já no Título I - Dos Direitos e Garantias Fundamentais, Capítulo I – Dos Direitos e Deveres Individuais e Coletivos. ";

            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/Constituicao/Constituicao.htm[fim link]";

            defaultTexto += Environment.NewLine;
            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "Lei Federal nº 8.666 de 21 de junho de 1993 - Regulamenta o art. 37, inciso XXI, da Constituição Federal, institui normas para licitações e contratos da Administração Pública e dá outras providências.";

            defaultTexto += Environment.NewLine;

            defaultTexto +=
                "[link]http://www.planalto.gov.br/ccivil_03/Leis/L8666cons.htm[fim link]";

            memLegislacao.Value = defaultTexto;
        }



        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps postbacks from overwriting what the user
            // typed in the memos with the stored values.
            if (!IsPostBack)
            {
                Carregar();
            }
        }

        
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            // Memo contents have to be copied into Config before saving. Config fields other than
            // the two descriptions keep the values read by the last Carregar.
            PreencherConfiguracao();

            var facade = FacadeFactory.Current.GetConfiguracao();
            facade.Salvar(Config);

            // The facade's result is shown whether the save succeeded or failed.
            ExibeMensagem(facade.Resultado, true);

            // Reloading only after success replaces Config with a fresh record and refills the
            // memos from storage. After a failure the memos keep the user's unsaved text so it can
            // be corrected and submitted again.
            if (facade.Resultado.IsSucesso) Carregar();
        }

        private void PreencherConfiguracao()
        {

            // Only these two descriptions are taken from the page. For example, after a reset the
            // default text in memLegislacao becomes Config.DescricaoLegislacao here.
            Config.DescricaoApresentacao = memApresentacao.Value.ToString();
            Config.DescricaoLegislacao = memLegislacao.Value.ToString();
        }

        private void Carregar()
        {
            var facade = FacadeFactory.Current.GetConfiguracao();
            // A fresh record replaces whatever Config held before, so a later save works on the
            // latest stored state plus the memo edits.
            Config = facade.Obter();

            // The load result is shown before the memos are filled, with false as the second
            // argument where the save path passes true.
            ExibeMensagem(facade.Resultado, false);

            memApresentacao.Value = Config.DescricaoApresentacao;
            memLegislacao.Value = Config.DescricaoLegislacao;
        }

        /// <summary>
        /// The reset method is passed as a delegate rather than called, so whether the memo changes
        /// is left to ExibeMensagemConfirmacao and its prompt.
        /// </summary>
        protected void btnPadraoApresentacao_Click(object sender, EventArgs e)
        {
            ExibeMensagemConfirmacao("Deseja realmente voltar para o texto original?", ResetarApresentacaoPadrao);
        }

        protected void btnPadraoLegislacao_Click(object sender, EventArgs e)
        {
            // Same flow as the presentation reset, but it targets memLegislacao through
            // ResetarLegislacaoPadrao.
            ExibeMensagemConfirmacao("Deseja realmente voltar para o texto original?", ResetarLegislacaoPadrao);
        }
    }
}
