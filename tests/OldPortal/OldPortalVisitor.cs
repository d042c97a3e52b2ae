using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Pridemex.Tests.Site;

namespace Pridemex.Tests.OldPortal
{
    /// <summary>
    /// A visitor of the older portal (SiteHost.OldPortal): keeps its cookies and posts a page's own
    /// form as a browser does: text and hidden fields, the chosen option of each list (given by its
    /// text), the named button or postback target, or a file as multipart/form-data.
    /// </summary>
    public class OldPortalVisitor
    {
        private readonly SiteHost _site = SiteHost.OldPortal;
        private readonly Dictionary<string, string> _cookies = new Dictionary<string, string>();

        public SiteResponse Page { get; private set; }

        public string Text
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Page.Body, "<script.*?</script>", " ", RegexOptions.Singleline), "(<[^>]+>|\\s)+", " ")); }
        }

        public SiteResponse Get(string path)
        {
            return Page = Keep(_site.Send(path, null, null, Cookies()));
        }

        /// <summary>Posts the current page's form back to path; values end the names of the fields
        /// they set (a list's value is the text of its option, null leaves a check box unticked);
        /// target is a button's name or a postback target (with its argument).</summary>
        public SiteResponse Post(string path, IDictionary<string, string> values, string target, string argument = "")
        {
            var form = Form(values);
            var button = Names("input").FirstOrDefault(x => x.EndsWith(target)) ?? Names("select").FirstOrDefault(x => x.EndsWith(target));
            if (button != null && Regex.IsMatch(Page.Body, "<input[^>]*type=\"submit\"[^>]*name=\"" + Regex.Escape(button) + "\""))
                form[button] = "x";
            else
                form["__EVENTTARGET"] = button ?? target;
            form["__EVENTARGUMENT"] = argument;
            return Page = Keep(_site.Send(path, null, form, Cookies()));
        }

        /// <summary>Posts the form with a file in the file input whose name ends with field, as the
        /// (DevExpress) button named button does.</summary>
        public SiteResponse Upload(string path, string field, string fileName, byte[] content, string button)
        {
            var form = Form(new Dictionary<string, string>());
            form["__EVENTTARGET"] = Names("button").First(x => x.EndsWith(button));
            return Page = Keep(_site.Send(path, null, form, Cookies(), Names("input").First(x => x.EndsWith(field)), fileName, content));
        }

        private Dictionary<string, string> Form(IDictionary<string, string> values)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Page.Body, "<input[^>]*>"))
            {
                var name = Attribute(input.Value, "name");
                var type = Attribute(input.Value, "type") ?? "text";
                if (name != null && type != "submit" && type != "file" && (type != "checkbox" || input.Value.Contains("checked")))
                    form[name] = type == "checkbox" ? "on" : Attribute(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(Page.Body, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var selected = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"[^>]*selected");
                form[WebUtility.HtmlDecode(select.Groups[1].Value)] = selected.Success ? selected.Groups[1].Value : "";
            }
            foreach (var value in values)
            {
                var name = form.Keys.FirstOrDefault(x => x.EndsWith(value.Key)) ?? Names("input").First(x => x.EndsWith(value.Key));
                if (value.Value == null)
                {
                    form.Remove(name);
                    continue;
                }
                var list = Regex.Match(Page.Body, "name=\"" + Regex.Escape(name) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
                form[name] = !list.Success ? value.Value : Regex.Matches(list.Groups[1].Value, "<option[^>]*value=\"([^\"]*)\"[^>]*>\\s*([^<]*?)\\s*</option>").Cast<Match>()
                    .First(x => WebUtility.HtmlDecode(x.Groups[2].Value) == value.Value).Groups[1].Value;
            }
            return form;
        }

        private IEnumerable<string> Names(string tag)
        {
            return Regex.Matches(Page.Body, "<" + tag + "[^>]*>").Cast<Match>().Select(x => Attribute(x.Value, "name")).Where(x => x != null);
        }

        private static string Attribute(string tag, string name)
        {
            var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private string Cookies()
        {
            return string.Join("; ", _cookies.Select(x => x.Key + "=" + x.Value));
        }

        private SiteResponse Keep(SiteResponse response)
        {
            foreach (var pair in response.Cookies.Select(x => x.Split(new[] { '=' }, 2)))
                _cookies[pair[0].Trim()] = pair.Length > 1 ? pair[1] : "";
            return response;
        }
    }
}
