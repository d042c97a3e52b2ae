using System.Collections.Generic;
using Pridemex.Tests.Site;
using Xunit;

namespace Pridemex.Tests.HR
{
    public class HrSiteTests : IClassFixture<HrSite>
    {
        private readonly HrSite _hr;

        public HrSiteTests(HrSite hr)
        {
            _hr = hr;
        }

        /// <summary>Posts the login page's form (a captcha of null types the one the page showed).</summary>
        private SiteResponse Entrar(SiteSession visitor, string login, string senha, string captcha = null)
        {
            var page = visitor.Get("Default.aspx");
            captcha = captcha ?? _hr.Site.Run(typeof(HrSite).FullName, nameof(HrSite.Captcha));
            return visitor.Post("Default.aspx", page, new Dictionary<string, string> { { "UserName", login }, { "Password", senha }, { "txtImagem", captcha } }, "LoginButton");
        }

        [Fact]
        public void ANewEmployeeEntersWithThePayslipFilesProvisionalPasswordAndMustRegister()
        {
            HrSite.Sql("DELETE FROM CADUSUARIOS WHERE ID_CODIGO = '9101'");
            var visitor = new SiteSession(_hr.Site);

            Assert.Contains("Informe corretamente o texto da imagem", Entrar(visitor, "hr.teste9101", HrSite.SenhaProvisoria(9101), "ZZZZ").Body);
            Assert.Contains("Senha inválida.", Entrar(visitor, "hr.teste9101", "123").Body);
            var entrou = Entrar(visitor, "hr.teste9101", HrSite.SenhaProvisoria(9101));

            Assert.Equal(302, entrou.Status);
            Assert.Equal("FUNCIONARIO 9101", HrSite.Sql("SELECT DC_NOMECOMPLETO FROM CADUSUARIOS WHERE DC_LOGIN = 'hr.teste9101'"));
            Assert.EndsWith("/asp/cadastrousuario.aspx", visitor.Get("PrincipalHollerith.aspx").Location);
        }
    }
}
