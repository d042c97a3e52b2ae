/*
 * Lists users in grvUsuario and routes the grid's actions. The New button and row selection both
 * redirect to wfAdminWizard.aspx, with the row's key as the Id query value when editing an
 * existing user. A TOKEN row command calls GerarChaveRecuperacaoSenha on the user facade and shows
 * the returned key. Rows reach the grid through the DataSearch event, which takes them from the
 * facade's Listar. Page_Load binds the grid only on the first request.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxRoundPanel;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework;
using System.Web.UI.WebControls;

namespace Pridemex.Shared.Web.Identity
{
    [Permit(EnumPermitType.Authenticated)]
    public partial class wfAdmin : MainPage
    {
        private void AbrirCadastro()
        {
            Response.Redirect("~/Shared/Identity/Admin/wfAdminWizard.aspx");
        }

        private void CadastrarNovoUsuario()
        {
            AbrirCadastro();
        }

        private void AlterarUsuario(int id)
        {
            // Without an Id the wizard is opened through AbrirCadastro instead, so the query value
            // distinguishes editing from creating.
            var url = String.Format("~/Shared/Identity/Admin/wfAdminWizard.aspx?Id={0}", id);
            Response.Redirect(url);
        }

        private void GerarChaveRecuperacao(int id)
        {
            var facade = DomainFactory.Current.GetUsuario();
            var chave = facade.GerarChaveRecuperacaoSenha(id);

            // The facade result is shown first whether or not it succeeded. The key follows as a
            // second Info message only on success.
            ExibeMensagem(facade.Resultado, true);

            if (facade.Resultado.IsSucesso)
            {
                var msg = NewFramework.StringHelper.Format("Chave: {0}", chave);
                ExibeMensagem(EnumTipoResultado.Info, msg);
            }
        }

        private void LimparConsulta()
        {
            grvUsuario.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                grvUsuario.DataBind();
            }
        }

        protected void btnNovo_Click(object sender, EventArgs e)
        {
            CadastrarNovoUsuario();
        }

        protected void grvUsuario_DataSearch(object sender, SearchEventArgs e)
        {
            var facade = DomainFactory.Current.GetUsuario();
            // Each search builds a fresh facade and assigns its list as the grid's data source.
            e.DataSource = facade.Listar();

            ExibeMensagem(facade.Resultado, false);
        }

        protected void grvUsuario_DataSelecting(object sender, DataEventArgs e)
        {
            var id = e.KeyValue.AsInt();
            AlterarUsuario(id);
        }

        protected void grvUsuario_DataCommand(object sender, DataCommandEventArgs e)
        {
            // Commands other than TOKEN fall through and do nothing.
            if (e.CommandName.EquivalentTo("TOKEN"))
            {
                var id = e.KeyValue.ConvertTo<int>();
                GerarChaveRecuperacao(id);
            }
        }
    }
}
