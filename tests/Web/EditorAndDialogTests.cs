/*
 * Requests pages holding the combo box, message dialog, upload and image controls and checks both
 * the rendered HTML and the control state. Pages are built in a TestPage callback and run through
 * WebHost; a second request that passes the first response's HTML acts as a postback of that form.
 */
using System.Text.RegularExpressions;
using System.Web;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;
using Xunit;

namespace Pridemex.Tests.Web
{
    [Collection("Web pages")]
    public class EditorAndDialogTests
    {
        /// <summary>
        /// Loaded binds only on the first request, yet the postback test still expects the full
        /// item list.
        /// </summary>
        private static TestPage ComboPage()
        {
            return new TestPage((page, form) =>
            {
                var combo = new ComboBox { ID = "cbx", TextField = "Nome", ValueField = "Id", DefaultItem = "Selecione" };
                combo.DataSearch += (s, e) => e.DataSource = Row.Sample();
                form.Controls.Add(combo);
            }) { Loaded = p => { if (!p.IsPostBack) p.FindControl("cbx").DataBind(); } };
        }

        [Fact]
        public void ComboBoxRestoresItsPostedValue()
        {
            WebHost.Run(() =>
            {
                var html = WebHost.Request(ComboPage());
                // The option whose data-v is 3 is Gama. Its value attribute is what gets posted,
                // so it is read from the HTML instead of being assumed equal to the Id.
                var gama = Regex.Match(html, "<option value=\"(\\d+)\" data-v=\"3\"").Groups[1].Value;

                var page = ComboPage();
                WebHost.Request(page, html, "cbx", gama);
                var combo = (ComboBox)page.FindControl("cbx");
                // Five items are the four sample rows plus the Selecione default item, and the
                // posted option value maps back to Id 3.
                Assert.Equal(5, combo.Items.Count);
                Assert.Equal(3, combo.SelectedValue);
                Assert.Equal("Gama", combo.SelectedText);
            });
        }

        [Fact]
        public void MessageDialogShowsTheMessagesOfAResult()
        {
            WebHost.Run(() =>
            {
                // As on the portal's master page: the dialog next to the loading progress.
                var page = new TestPage((p, form) =>
                {
                    form.Controls.Add(new MessageDialog { ID = "msg" });
                    form.Controls.Add(new LoadingProgress { ID = "lpg", Text = "Carregando..." });
                });
                page.Loaded = p =>
                {
                    // One warning and two errors: the dialog takes the error type and caption,
                    // joins the two error texts with <br> in order, and leaves the warning out of
                    // the page.
                    var result = new Result();
                    result.AddMensagem(EnumTipoResultado.Alerta, "Confira o e-mail.");
                    result.AddMensagem(EnumTipoResultado.Erro, "Nome obrigatório.");
                    result.AddMensagem(EnumTipoResultado.Erro, "CPF inválido.");
                    p.ExibeMensagem(result);
                };
                var html = WebHost.Request(page);

                var dialog = page.ucMessage;
                Assert.Equal(EnumMessageType.Error, dialog.MessageType);
                Assert.Equal("Erro", dialog.Caption);
                Assert.Equal("Nome obrigatório.<br>CPF inválido.", dialog.Message);
                Assert.Contains("Nome obrigatório.<br>CPF inválido.", html);
                Assert.DoesNotContain("Confira o e-mail.", html);
                Assert.Contains(">Carregando...<", html);
                // The icon's src is captured without its leading slash and HTML-decoded before
                // WebHost fetches it.
                var icon = Regex.Match(html, "id=\"msg_imgMessage\" src=\"/([^\"]+)\"").Groups[1].Value;
                // A PNG file starts with one byte followed by the letters PNG, so characters 1 to
                // 3 of the response identify the image format.
                Assert.Equal("PNG", WebHost.Resource(HttpUtility.HtmlDecode(icon)).Substring(1, 3));
            });
        }

        [Fact]
        public void QuickUploadOpensItsPopupOnShow()
        {
            WebHost.Run(() =>
            {
                // As the portal's logo and photo pages do when their image is clicked.
                var page = new TestPage((p, form) => form.Controls.Add(new QuickUpload { ID = "upl", FileExtensions = "png|jpg" }));
                page.Loaded = p => ((QuickUpload)p.FindControl("upl")).Show();
                var html = WebHost.Request(page);

                // Show is checked through the popup's _VS hidden field, which must render the
                // value 1; the field's name is left open.
                Assert.Matches("id=\"upl_ppuUpload_VS\" name=\"[^\"]+\" value=\"1\"", html);
                // The pipe-separated extensions are rendered as a comma-separated list.
                Assert.Contains("Extensão: png, jpg", html);
            });
        }

        [Fact]
        public void ImageShowsOnlyTheImageOfItsMode()
        {
            WebHost.Run(() =>
            {
                // As on the portal's master page: a logo given by its file.
                var page = new TestPage((p, form) => form.Controls.Add(new Image { ID = "img", ImageUrl = "~/logo.png" }));
                var html = WebHost.Request(page);

                // With ImageUrl set, only the file image element is rendered and the binary one is
                // left out.
                Assert.Contains("id=\"imgFile\"", html);
                Assert.DoesNotContain("id=\"imgBinary\"", html);
            });
        }
    }
}
