/*
 * Admin-only page for editing the portal's parameters: Carregar pulls the Parametro list from a
 * facade and copies each parameter type into its form control. Salvar copies the controls back
 * into that same list and saves it. On success, Salvar also flips four Tela records between a
 * plain screen and its "Exibicao" counterpart, following the attachment checkboxes, and then
 * reloads. Cancelar simply reloads, discarding unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;

namespace Pridemex.PortalTransparencia.Web.Pages
{
	[Permit(EnumPermitType.Admin)]
	public partial class wfParametro : MainPage
	{
		#region Properties
		/// <summary>
		/// Filled only on the first request, yet Salvar edits it on postbacks, so the list loaded
		/// by Carregar must still be available when Salvar runs.
		/// </summary>
		[Persist]
		[CheckNull]
		protected IList<Parametro> Parametros { get; set; }
		#endregion

		#region Private Methods
		/// <summary>
		/// Shows the facade's result message before filling the controls.
		/// </summary>
		private void Carregar()
		{
			var facade = FacadeFactory.Current.GetParametro();
			Parametros = facade.Listar();
			ExibeMensagem(facade.Resultado, false);

			PreencherCampos();
		}

		private void PreencherCampos()
		{
			// Each lookup takes the first parameter of one type. Only MensagemPadrao is
			// null-checked, so every other type read here must exist in the list.
			var tipoExibicao = Parametros.Where(x => x.Tipo == EnumTipoParametro.TipoExibicaoSalario).FirstOrDefault();
			this.cbxTipoExibicao.SelectedValue = tipoExibicao.Valor.GetEnum<EnumTipoExibicaoSalario>();

			var sistema = Parametros.Where(x => x.Tipo == EnumTipoParametro.TipoSistemaFolha).FirstOrDefault();
			this.cbxTipoSistema.SelectedValue = sistema.Valor.GetEnum<EnumTipoSistemaFolha>();

			var textoImagemPrincipal = Parametros.Where(x => x.Tipo == EnumTipoParametro.MensagemPadrao).FirstOrDefault();
			if (textoImagemPrincipal.IsNotNull())
			{
				this.txtTextoPadrao.Text = textoImagemPrincipal.Valor;
			}

			var urlCliente = Parametros.Where(x => x.Tipo == EnumTipoParametro.URLCliente).FirstOrDefault();
			this.txtURLCliente.Text = urlCliente.Valor;

			var exibicaoReceita = Parametros.Where(x => x.Tipo == EnumTipoParametro.AnexoReceita).FirstOrDefault();
			// Flags are stored as "S"/"N". Comparing in upper case checks the box for "s" too, and
			// any other value leaves it unchecked.
			this.chkAnexoReceita.Checked = exibicaoReceita.Valor.ToUpper() == "S" ? true : false;

			var exibicaoDespesa = Parametros.Where(x => x.Tipo == EnumTipoParametro.AnexoDespesa).FirstOrDefault();
			this.chkAnexoDespesa.Checked = exibicaoDespesa.Valor.ToUpper() == "S" ? true : false;

			var exibicaoDoctoPrestacaoConta = Parametros.Where(x => x.Tipo == EnumTipoParametro.DoctoPrestacaoConta).FirstOrDefault();
			this.chkDoctoPrestacaoConta.Checked = exibicaoDoctoPrestacaoConta.Valor.ToUpper() == "S" ? true : false;

			var exibicaoAdiantamentoSalario = Parametros.Where(x => x.Tipo == EnumTipoParametro.ExibeAdiantamento).FirstOrDefault();
			this.chkAdiantamentoSalario.Checked = exibicaoAdiantamentoSalario.Valor.ToUpper() == "S" ? true : false;
		}

		/// <summary>
		/// PreencherParametro must run first so the save sends the form's values rather than the
		/// ones last loaded.
		/// </summary>
		private void Salvar()
		{
			// This value is always true, so each else-if below runs exactly when its checkbox is
			// checked.
			bool anexoReceita = true;

			PreencherParametro();
			var facade = FacadeFactory.Current.GetParametro();
			facade.Salvar(Parametros);
			ExibeMensagem(facade.Resultado, true);

			if (facade.Resultado.IsSucesso)
			{
				var facadeTela = FacadeFactory.Current.GetTela();
				var telaReceita = facadeTela.ListarPorSistema().Where(p => p.Nome == "Receita").FirstOrDefault();
				var telaExibicaoReceita = facadeTela.ListarPorSistema().Where(p => p.Nome == "ReceitaExibicao").FirstOrDefault();
				var telaDespesa = facadeTela.ListarPorSistema().Where(p => p.Nome == "Despesa").FirstOrDefault();
				var telaExibicaoDespesa = facadeTela.ListarPorSistema().Where(p => p.Nome == "DespesaExibicao").FirstOrDefault();

				// Unchecked makes the plain Receita screen visible to all and hides
				// ReceitaExibicao. Checked swaps the two.
				if (!chkAnexoReceita.Checked)
				{
					telaReceita.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Todos;
					telaExibicaoReceita.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Nenhum;
				}
				else if (chkAnexoReceita.Checked == anexoReceita)
				{
					telaReceita.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Nenhum;
					telaExibicaoReceita.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Todos;
				}

				if (!chkAnexoDespesa.Checked)
				{
					telaDespesa.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Todos;
					telaExibicaoDespesa.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Nenhum;
				}
				else if (chkAnexoDespesa.Checked == anexoReceita)
				{
					telaDespesa.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Nenhum;
					telaExibicaoDespesa.ExibicaoAtual = Domain.Entities.EnumTipoAcesso.Todos;
				}

				// The four screens are dereferenced and saved together, so screens named Receita,
				// ReceitaExibicao, Despesa and DespesaExibicao must all exist.
				var lstSalTela = new List<Domain.Entities.Tela>();
				lstSalTela.Add(telaReceita);
				lstSalTela.Add(telaExibicaoReceita);
				lstSalTela.Add(telaDespesa);
				lstSalTela.Add(telaExibicaoDespesa);

				facadeTela.Salvar(lstSalTela);

				// Reloading makes the controls show the values as saved.
				Carregar();
			}
		}

		private void Cancelar()
		{
			Carregar();
		}

		/// <summary>
		/// Unlike PreencherCampos, this also dereferences MensagemPadrao without a check, so every
		/// type here must be present to save.
		/// </summary>
		private void PreencherParametro()
		{
			var tipoExibicao = Parametros.Where(x => x.Tipo == EnumTipoParametro.TipoExibicaoSalario).FirstOrDefault();
			// Combo selections are stored as the enum's integer value rendered as text.
			tipoExibicao.Valor = this.cbxTipoExibicao.SelectedValue.GetEnum<EnumTipoExibicaoSalario>().GetIntValue().ToString();

			var sistema = Parametros.Where(x => x.Tipo == EnumTipoParametro.TipoSistemaFolha).FirstOrDefault();
			sistema.Valor = this.cbxTipoSistema.SelectedValue.GetEnum<EnumTipoSistemaFolha>().GetIntValue().ToString();

			var textoImagemPrincipal = Parametros.Where(x => x.Tipo == EnumTipoParametro.MensagemPadrao).FirstOrDefault();
			textoImagemPrincipal.Valor = this.txtTextoPadrao.Text;

			var urlCliente = Parametros.Where(x => x.Tipo == EnumTipoParametro.URLCliente).FirstOrDefault();
			urlCliente.Valor = this.txtURLCliente.Text;

			var exibicaoReceita = Parametros.Where(x => x.Tipo == EnumTipoParametro.AnexoReceita).FirstOrDefault();
			// Written as "S"/"N", matching what PreencherCampos reads back.
			exibicaoReceita.Valor = this.chkAnexoReceita.Checked ? "S" : "N";

			var exibicaoDespesa = Parametros.Where(x => x.Tipo == EnumTipoParametro.AnexoDespesa).FirstOrDefault();
			exibicaoDespesa.Valor = this.chkAnexoDespesa.Checked ? "S" : "N";

			var exibicaoDoctoPrestacaoConta = Parametros.Where(x => x.Tipo == EnumTipoParametro.DoctoPrestacaoConta).FirstOrDefault();
			exibicaoDoctoPrestacaoConta.Valor = this.chkDoctoPrestacaoConta.Checked ? "S" : "N";

			var exibicaoAdiantamentoSalario = Parametros.Where(x => x.Tipo == EnumTipoParametro.ExibeAdiantamento).FirstOrDefault();
			exibicaoAdiantamentoSalario.Valor = this.chkAdiantamentoSalario.Checked ? "S" : "N";
		}
		#endregion

		#region Events
		protected void Page_Load(object sender, EventArgs e)
		{
			// Runs only on the first request, so postbacks keep the user's edits instead of
			// reloading them.
			if (!this.IsPostBack)
			{
				// Binding the combos before Carregar gives them items for the selected values to
				// match.
				this.cbxTipoExibicao.DataBind();
				this.cbxTipoSistema.DataBind();
				this.Carregar();
			}
		}

		protected void btnSalvar_Click(object sender, EventArgs e)
		{
			Salvar();
		}

		protected void btnCancelar_Click(object sender, EventArgs e)
		{
			Cancelar();
		}
		#endregion
		#region ComboBox

		protected void cbxTipoExibicao_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
		{
			// The combo's items are the entries of EnumTipoExibicaoSalario.
			e.DataSource = EnumHelper.GetList<EnumTipoExibicaoSalario>(null);
		}

		protected void cbxTipoSistema_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
		{
			// The combo's items are the entries of EnumTipoSistemaFolha.
			e.DataSource = EnumHelper.GetList<EnumTipoSistemaFolha>(null);
		}

		#endregion
	}
}
