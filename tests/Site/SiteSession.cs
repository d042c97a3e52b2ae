using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// A visitor of the test site: keeps the cookies across requests and posts a page's own form.
    /// </summary>
    public class SiteSession
    {
        private readonly SiteHost _site;
        private readonly Dictionary<string, string> _cookies = new Dictionary<string, string>();

        public SiteSession(SiteHost site)
        {
            _site = site;
        }

        /// <summary>
        /// The test administrator (PagesTests.Preparar makes it) signed in on the site.
        /// </summary>
        public static SiteSession Admin(SiteHost site)
        {
            site.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
            var admin = new SiteSession(site);
            var entrar = admin.Post("Shared/Identity/wfLogin.aspx", admin.Get("Shared/Identity/wfLogin.aspx"), new Dictionary<string, string> { { "txtLogin", "teste.admin" }, { "txtSenha", "senha123" } }, "btnEntrar");
            Xunit.Assert.Equal(302, entrar.Status);
            return admin;
        }

        public SiteResponse Get(string path, string query = null)
        {
            return Keep(_site.Send(path, query, null, Cookies()));
        }

        /// <summary>
        /// Posts the form of a page (its hidden and text fields as rendered), with the fields whose
        /// names end with the given control ids set, as the named button does (or as a control's
        /// script posts back, when the page has no such button); a file goes to the file input
        /// whose name ends with fileField (multipart).
        /// </summary>
        public SiteResponse Post(string path, SiteResponse page, IDictionary<string, string> values, string button, string fileField = null, string fileName = null, byte[] fileBytes = null)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page.Body, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Attribute(input.Value, "name");
                var type = (Attribute(input.Value, "type") ?? "text").ToLowerInvariant();
                var id = values.Keys.FirstOrDefault(x => name != null && name.EndsWith(x));
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "checkbox" && id == null || type == "file")
                {
                    fileField = type == "file" && fileField != null && name.EndsWith(fileField) ? name : fileField;
                    continue;
                }
                form[name] = Attribute(input.Value, "value") ?? "";
                if (id != null)
                {
                    form[name] = values[id];
                }
            }
            // a list posts its selected option (the first when none is), as a browser does
            foreach (Match select in Regex.Matches(page.Body, "<select[^>]*>.*?</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                var name = Attribute(select.Value, "name");
                if (name == null)
                {
                    continue;
                }
                var option = Regex.Matches(select.Value, "<option[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().Select(x => x.Value);
                var id = values.Keys.FirstOrDefault(x => name.EndsWith(x));
                form[name] = id != null ? values[id] : Attribute(option.FirstOrDefault(x => x.Contains("selected=")) ?? option.FirstOrDefault() ?? "", "value") ?? "";
            }
            // the page's buttons post back through __doPostBack with their name as the event target
            // (a control without a button of that name, such as a grid, is named in full)
            var submit = Regex.Matches(page.Body, "<(button|input)[^>]*>", RegexOptions.IgnoreCase).Cast<Match>()
                .Select(x => Attribute(x.Value, "name")).FirstOrDefault(x => x != null && x.EndsWith(button));
            form["__EVENTTARGET"] = submit ?? button;
            return Keep(_site.Send(path, null, form, Cookies(), fileField, fileName, fileBytes));
        }

        private static string Attribute(string tag, string name)
        {
            var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return match.Success ? System.Net.WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private string Cookies()
        {
            return string.Join("; ", _cookies.Select(x => x.Key + "=" + x.Value));
        }

        private SiteResponse Keep(SiteResponse response)
        {
            foreach (var cookie in response.Cookies)
            {
                var pair = cookie.Split(new[] { '=' }, 2);
                _cookies[pair[0].Trim()] = pair.Length > 1 ? pair[1] : "";
            }
            return response;
        }
    }
}
