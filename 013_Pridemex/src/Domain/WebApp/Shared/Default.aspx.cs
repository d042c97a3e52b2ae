/*
 * Edits a single institution record through a form: on the first request the dropdowns are bound
 * and CarregarInstituicao fills the fields from the institution facade. Choosing a CEP fills the
 * address fields, and changing the state rebinds the municipality list through ListarMunicipios.
 * An upload stores the file in Logo and shows it in imgLogo. Saving runs PreencherEntidade to copy
 * the form back into Instituicao, sets the logo path and municipality name, then passes the entity
 * and the logo bytes to the facade. Instituicao and Logo are the state these steps share.
 */
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Pridemex.Domain.WebApp.Shared
{
    [PermitAttribute(EnumPermitType.Authenticated)]
    public partial class wfInstituicao : MainPage
    {
        #region Propriedades

        /// <summary>
        /// PreencherEntidade writes into this same object, so Salvar sends the entity that
        /// CarregarInstituicao last loaded, with the form values applied over it.
        /// </summary>
        [CheckNull]
        [Persist]
        protected Instituicao Instituicao { get; set; }

        /// <summary>
        /// Set only in uplLogo_UploadComplete. PreencherEntidade takes its FileName for LogoUrl,
        /// and Salvar sends its FileBytes.
        /// </summary>
        [CheckNull]
        [Persist]
        protected QuickUploadFile Logo { get; set; }

        #endregion

        #region Métodos

        private void Carregar()
        {
            // The lists are bound before CarregarInstituicao sets SelectedValue and Key, so the
            // values it selects are already present.
            ddlTipoInstituicao.DataBind();
            ddlEstado.DataBind();
            cbsMunicipio.DataBind();

            CarregarInstituicao();
        }

        private void CarregarInstituicao()
        {
            IInstituicaoFacade facade = DomainFactory.Current.GetInstituicao();
            Instituicao = facade.Obter();
            ExibeMensagem(facade.Resultado, false);

            // Only an entity with a positive Id fills the form. Otherwise the fields keep their
            // bound state and no logo preview is set.
            if (Instituicao.IsNotDefault() && Instituicao.Id > 0)
            {
                ddlTipoInstituicao.SelectedValue = Instituicao.NaturezaJuridica;
                txtCnpj.Value = Instituicao.CNPJ;
                txtRazaoSocial.Value = Instituicao.RazaoSocial;
                txtNomeFantasia.Value = Instituicao.NomeFantasia;
                txtCpfResponsavel.Value = Instituicao.CpfResponsavel;
                txtNomeResponsavel.Value = Instituicao.NomeResponsavel;
                txtTelefone.Value = Instituicao.Telefone;
                txtCnae.Value = Instituicao.Cnae;
                pcCep.Value = Instituicao.NumeroCep;
                ddlEstado.SelectedValue = Instituicao.Estado;
                // Rebinding after the state is set makes cbsMunicipio_DataSearch list that state's
                // municipalities before Key is assigned.
                cbsMunicipio.DataBind();
                cbsMunicipio.Key = Instituicao.CodMunicipio;
                txtBairro.Value = Instituicao.NomeBairro;
                txtLogradouro.Value = Instituicao.NomeLogradouro;
                txtNumero.Value = Instituicao.NumeroEndereco;
                txtComplemento.Value = Instituicao.ComplementoEndereco;


                // carrega logo
                if (Instituicao.LogoUrl.IsNotEmpty() && File.Exists(Instituicao.LogoUrl))
                {
                    imgLogo.ImageBytes = File.ReadAllBytes(Instituicao.LogoUrl);
                }
                else
                {
                    var logoDefault = Server.MapPath("~/UI/img/semimagem.png");
                    imgLogo.ImageBytes = File.ReadAllBytes(logoDefault);
                }
            }
        }

        private void CarregarEndereco(Cep cep)
        {
            // A default CEP, or one with Id 0, clears the address fields. txtNumero and
            // txtComplemento keep whatever was typed.
            if (cep.IsNotDefault() && cep.Id > 0)
            {
                txtBairro.Value = cep.Bairro.Nome;
                // The same order as in CarregarInstituicao: state first, rebind, then municipality
                // key.
                ddlEstado.SelectedValue = cep.Bairro.Municipio.Estado;
                cbsMunicipio.DataBind();
                cbsMunicipio.Key = cep.Bairro.Municipio.Codigo;
                txtLogradouro.Value = cep.Logradouro;
            }
            else
            {
                txtBairro.Value = null;
                ddlEstado.SelectedValue = null;
                cbsMunicipio.Key = null;
                txtLogradouro.Value = null;
            }
        }

        private void PreencherEntidade()
        {
            Instituicao.NaturezaJuridica = EnumHelper.GetEnumByValue<EnumTipoUnidadeGestora>(ddlTipoInstituicao.SelectedValue);
            Instituicao.RazaoSocial = ConvertHelper.ToString(txtRazaoSocial.Value);
            Instituicao.NomeFantasia = ConvertHelper.ToString(txtNomeFantasia.Value);
            Instituicao.CNPJ = ConvertHelper.ToString(txtCnpj.Value);
            Instituicao.CpfResponsavel = ConvertHelper.ToString(txtCpfResponsavel.Value);
            Instituicao.NomeResponsavel = ConvertHelper.ToString(txtNomeResponsavel.Value);
            Instituicao.Cnae = ConvertHelper.ToString(txtCnae.Value);
            Instituicao.Telefone = ConvertHelper.ToString(txtTelefone.Value);
            Instituicao.NumeroCep = ConvertHelper.ToString(pcCep.Value);
            Instituicao.NomeLogradouro = ConvertHelper.ToString(txtLogradouro.Value);
            Instituicao.NomeBairro = ConvertHelper.ToString(txtBairro.Value);
            Instituicao.CodMunicipio = ConvertHelper.ToString(cbsMunicipio.Key);
            Instituicao.NumeroEndereco = ConvertHelper.ToString(txtNumero.Value);
            Instituicao.ComplementoEndereco = ConvertHelper.ToString(txtComplemento.Value);
            Instituicao.Estado = EnumHelper.GetEnum<EnumTipoEstado>(ddlEstado.SelectedValue);

            // logo
            if (!imgLogo.IsEmpty)
            {
                var pasta = Path.Combine(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath, @"App_Data\Instituicao");
                // valida se o diretório existe, caso não exista cria um novo
                if (!Directory.Exists(pasta))
                {
                    Directory.CreateDirectory(pasta);
                }
                if (Logo.FileName.IsNotEmpty())
                    Instituicao.LogoUrl = Path.Combine(pasta, Path.GetFileName(Logo.FileName));
            }
            else
                Instituicao.LogoUrl = null;


            // garante que nome do município seja a longa, pois front só manipula código 
            IEnderecoFacade facadeEndereco = DomainFactory.Current.GetEndereco();
            // If no municipality matches the code, NomeMunicipio keeps its previous value.
            Municipio municipio = facadeEndereco.ObterMunicipioPorCodigo(cbsMunicipio.Key.AsInt());
            if (municipio.IsNotNull())
            {
                Instituicao.NomeMunicipio = municipio.Nome;
            }

        }

        private IList<Municipio> ListarMunicipios()
        {
            IList<Municipio> listMunicipio = new List<Municipio>();

            IEnderecoFacade facade = DomainFactory.Current.GetEndereco();

            // Both branches overwrite the initial list, so with no state selected the method
            // returns null, not an empty list.
            EnumTipoEstado enumEstado = EnumHelper.GetEnum<EnumTipoEstado>(ddlEstado.SelectedValue);
            if (enumEstado.IsNotEmpty())
                listMunicipio = facade.ListarMunicipioPorEstado(enumEstado);
            else
                listMunicipio = null;

            return listMunicipio;
        }

        private void Salvar()
        {
            // The entity must be filled before the facade call, and the result message is shown
            // either way.
            PreencherEntidade();

            IInstituicaoFacade facade = DomainFactory.Current.GetInstituicao();
            facade.Salvar(Instituicao, Logo.FileBytes);
            ExibeMensagem(facade.Resultado, true);
        }
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip loading so that the user's edits survive.
            if (!IsPostBack)
                Carregar();
        }

        protected void cmbTipoInstituicao_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = e.DataSource = EnumHelper.GetDictionary<EnumTipoUnidadeGestora>(x => x.GetDescription());
        }

        protected void pcCep_DataSelected(object sender, SelectedEventArgs e)
        {
            Cep cep = e.Item.CastAs<Cep>();
            CarregarEndereco(cep);
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Reloads from the facade, discarding unsaved field edits. Logo keeps any file
            // uploaded earlier.
            CarregarInstituicao();
        }

        protected void ddlEstado_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetDictionary<EnumTipoEstado>();
        }

        protected void ddlEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the municipality list for the newly chosen state through
            // cbsMunicipio_DataSearch.
            cbsMunicipio.DataBind();
        }

        protected void cbsMunicipio_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = ListarMunicipios();
        }

        protected void imgLogo_Click(object sender, EventArgs e)
        {
            uplLogo.Show();
        }

        protected void uplLogo_UploadComplete(object sender, UploadCompleteEventArgs e)
        {
            // Keeps the uploaded file so that Salvar can send its bytes later.
            Logo = e.File;
        }

        protected void uplLogo_UploadCompleted(object sender, UploadCompletedEventArgs e)
        {
            // Showing the bytes makes imgLogo non-empty, which is what lets PreencherEntidade set
            // LogoUrl.
            imgLogo.ImageBytes = Logo.FileBytes;
        }

        #endregion
    }
}
