/*
 * Builds the screen list for a portal page. It reads every Tela from the facade, then drops
 * screens that sit in the "Manutenção" branch and the receita/despesa variant that the parameters
 * hide. The result is kept in the Telas property and handed to the bound control through its
 * DataSearch handler. Saving passes the same list back to the facade and reloads it only on
 * success, while cancel reloads and so discards edits.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Pridemex.Domain.Web;
using Pridemex.Domain.Facade;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework.Web;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit]
    public partial class wfTela : MainPage
    {

        /// <summary>
        /// Holds the filtered list between requests, so saving and data binding work on the same
        /// objects the user edited.
        /// </summary>
        [Persist]
        [CheckNull]
        private IList<Tela> Telas
        {
            get;
            set; 
        }

        public void CarregarDados()
        {
            ITelaFacade facade = FacadeFactory.Current.GetTela();

            IList<Tela> telas = facade.ListarPorSistema();
            // Filters before storing, so the bound control never sees maintenance screens or the
            // hidden receita/despesa variant.
            Telas = RemoverManut(telas);
            // Rebinds trlTela after Telas has changed.
            trlTela.RaiseDataSearch();
        }

        /// <summary>
        /// Returns a new list and leaves the input unchanged.
        /// </summary>
        private IList<Tela> RemoverManut(IList<Tela> list)
        {
            bool removerManut = false;
            string nomeManut = "Manutenção";
            List<Tela> listaTelas = new List<Tela>();
            Tela telaPai = new Tela();
            Boolean removerTelaPortal = false;

            String exibirReceitas = ParametroHelper.Obter(EnumTipoParametro.AnexoReceita).Valor;
            String exibirDespesas = ParametroHelper.Obter(EnumTipoParametro.AnexoDespesa).Valor;

            // A screen is dropped when its own name or the name of any ancestor, found by walking
            // Pai up to the root, equals "Manutenção" exactly, with case counted.
            foreach (Tela tela in list)
            {
                removerManut = false;
                if (tela.Nome == nomeManut)
                {
                    removerManut = true;
                }

                telaPai = tela.Pai;
                while (telaPai != null)
                {
                    if (telaPai.Nome == nomeManut)
                    {
                        removerManut = true;
                    }

                    telaPai = telaPai.Pai;
                }

                removerTelaPortal = false;
                if (!removerManut)
                {
                    // The parameter chooses which screen of each pair stays. With AnexoReceita
                    // "S", "Receita" is dropped and "ReceitaExibicao" is kept; with "N" it is the
                    // reverse; any other value keeps both. Names are compared in upper case, and
                    // despesa works the same way.
                    if (exibirReceitas.ToString() == "S" & tela.Nome.ToString().ToUpper() == "RECEITA")
                    {
                        removerTelaPortal = true;
                    }

                    if (exibirReceitas.ToString() == "N" & tela.Nome.ToString().ToUpper() == "RECEITAEXIBICAO")
                    {
                        removerTelaPortal = true;
                    }

                    if (exibirDespesas.ToString() == "S" & tela.Nome.ToString().ToUpper() == "DESPESA")
                    {
                        removerTelaPortal = true;
                    }

                    if (exibirDespesas.ToString() == "N" & tela.Nome.ToString().ToUpper() == "DESPESAEXIBICAO")
                    {
                        removerTelaPortal = true;
                    }

                    if (!removerTelaPortal)
                    {
                        listaTelas.Add(tela);
                    }
                    
                }
            }
            return listaTelas;
        }

        public void SalvarTela()
        {
            ITelaFacade facade = FacadeFactory.Current.GetTela();

            // Saves the whole list, not just the changed rows.
            facade.Salvar(Telas);

            ExibeMensagem(facade.Resultado, true);
            
            // On failure the edited list stays on screen so the user can correct it.
            if (facade.Resultado.IsSucesso)
            {
                CarregarDados();
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {  
            // Only the first request loads; later postbacks keep the persisted list with the
            // user's edits.
            if (!IsPostBack)
            {
                CarregarDados();              
            }
        }


        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarTela();           
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Reloading from the facade discards unsaved edits.
            CarregarDados();
        }

        protected void customObjectDataSource_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            e.DataSource = Telas;
        }

        protected void cbxExibicao_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            // LIBERADO (Todos) is the value 0, so the whole enum is asked for.
            List<UDataItem> list = EnumHelper.GetList<EnumTipoAcesso>(x => true);
            e.DataSource = list;
        }


    }
}
