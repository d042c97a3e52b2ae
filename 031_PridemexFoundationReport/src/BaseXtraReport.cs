/*
 * Adds a standard header to a DevExpress report of type TDesign, fills it with data and either
 * exports it to a stream or returns it wrapped in a ReportResult. Print, GetReport and
 * InitDynamicPrint each call ConfigHeaders first. That builds a panel with a left block (logo,
 * customer name, up to three custom fields) and a right column (date, user, page number, fixed
 * caption), then adds it to the TopMargin band before the data source is set. Header texts come
 * from the injected customer and header-field objects when the dontUseSession setting is on,
 * otherwise from GlobalHelper keys. Page-number controls forward their PrintOnPage to the public
 * PageNumberPrintingOnPage event, and a subscriber's Cancel is copied back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Pridemex.Foundation.Report
{
    /// <summary>
    /// Generic over the concrete XtraReport design so the builder can expose a typed Report; every
    /// layout value below is measured against that report's page width and margins.
    /// </summary>
    public class BaseXtraReport<TDesign> : IBaseReport, IReporting where TDesign : XtraReport
    {
        /// <summary>
        /// Created once in the constructor as an XtraReportAdapter; all data binding, parameters
        /// and export go through it, cast to the non-generic IReportBuilder.
        /// </summary>
        private readonly IReportBuilder<TDesign> _builder;
        /// <summary>
        /// Bit flags choosing which header pieces are drawn; each Add* method tests one flag with
        /// HasFlag before creating a control.
        /// </summary>
        private EnumHeaderTypes _header;
        /// <summary>
        /// Lines read by AddCustomHeader; the constructor starts it as an empty list.
        /// </summary>
        private IList<string> _customHeaders;
        private bool _manualPagination;
        /// <summary>
        /// Name of the band handed to FindControl when the automatic page counter should restart
        /// per group; empty means the whole report is counted.
        /// </summary>
        private string _pageNumbermGroupName;
        private readonly ICustomer _customer;
        private readonly IReportHeaderFields _reportHeader;
        private readonly string _user;
        /// <summary>
        /// Read from appSettings; when true, header values come from _customer, _reportHeader and
        /// _user instead of the GlobalHelper keys.
        /// </summary>
        private readonly bool _dontUseSession;
        /// <summary>
        /// Composite format where {0} is the current page and {1} the total, used by both
        /// pagination modes.
        /// </summary>
        private string _pageNumberFormat;

        public BaseXtraReport()
        {
            // The session switch is read once here, so a changed setting only affects reports
            // built afterwards.
            _dontUseSession = ConfigurationManager.AppSettings["dontUseSession"].AsBoolean();
            _builder = new XtraReportAdapter<TDesign>();
            // By default every header piece is on; callers switch pieces off by assigning a new
            // flag set to Header before printing.
            _header = EnumHeaderTypes.Logo | EnumHeaderTypes.Title | EnumHeaderTypes.CustomField_1 | EnumHeaderTypes.CustomField_2 | EnumHeaderTypes.CustomField_3 | EnumHeaderTypes.DateTime | EnumHeaderTypes.User | EnumHeaderTypes.PageNumber;
            _customHeaders = new List<string>();
            _manualPagination = false;
            _customer = Singleton<ICustomer>.GetInstance(new Customer());
            _reportHeader = Singleton<IReportHeaderFields>.GetInstance(new ReportHeaderFields());

            // The user name is captured at construction time and is only shown when the session
            // switch is on; otherwise the label reads the "UserName" key at header-build time.
            _user = AuthenticationHelper.GetAuthenticatedUser();
            // Default text renders as, for example, "Página 3 / 10" when the automatic counter is
            // used.
            _pageNumberFormat = "Página {0} / {1}";
        }

        protected IReportBuilder<TDesign> Builder
        {
            get { return _builder; }
        }

        /// <summary>
        /// Typed view of the report held by the builder; ReportWidth, ConfigHeaders and GetReport
        /// all read it from here.
        /// </summary>
        protected TDesign Report
        {
            get { return _builder.Report; }
        }

        /// <summary>
        /// Must be set before Print, GetReport or InitDynamicPrint, because the flags are only read
        /// while ConfigHeaders builds the controls.
        /// </summary>
        public EnumHeaderTypes Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// When true the page number is a plain label bound to report parameters rather than the
        /// engine's page counter; see AddDetailHeader.
        /// </summary>
        public bool ManualPagination
        {
            get { return _manualPagination; }
            set { _manualPagination = value; }
        }

        public string PageNumberFormat
        {
            get { return _pageNumberFormat; }
            set { _pageNumberFormat = value; }
        }

        public string PageNumberGroupName
        {
            get { return _pageNumbermGroupName; }
            set { _pageNumbermGroupName = value; }
        }

        /// <summary>
        /// Printable width between the margins, e.g. PageWidth 850 with 100 on each side gives 650;
        /// the header panel, rule and column offsets are all derived from it.
        /// </summary>
        protected int ReportWidth
        {
            get
            {
                return Report.PageWidth - Report.Margins.Right - Report.Margins.Left;
            }
        }

        /// <summary>
        /// Raised for every page on which a page-number control is about to print, letting a
        /// subscriber hide that control on chosen pages.
        /// </summary>
        public event PrintingOnPageEventHandler PageNumberPrintingOnPage;

        /// <summary>
        /// Order matters: the header is built against the current Header flags, then the data
        /// source is set, then the builder renders in the requested format.
        /// </summary>
        public virtual Stream Print(object source, EnumExportFormat format)
        {
            ConfigHeaders();
            ((IReportBuilder) Builder).SetDataSource(source);
            return ((IReportBuilder) Builder).ExportTo(format);
        }

        /// <summary>
        /// First half of a two-step print: header and data are prepared here so a derived class can
        /// change the report before calling DynamicPrint.
        /// </summary>
        protected void InitDynamicPrint(object source)
        {
            ConfigHeaders();
            ((IReportBuilder) Builder).SetDataSource(source);
        }

        /// <summary>
        /// Only exports; without a prior InitDynamicPrint this class has added neither the header
        /// nor the data source.
        /// </summary>
        public virtual Stream DynamicPrint(EnumExportFormat format)
        {
            return ((IReportBuilder) Builder).ExportTo(format);
        }

        /// <summary>
        /// Same value as ReportWidth, computed with the margins subtracted in the other order.
        /// </summary>
        protected int ObterPageSize()
        {
            return Report.PageWidth - Report.Margins.Left - Report.Margins.Right;
        }

        /// <summary>
        /// Prepares the report exactly as Print does but returns the live report object with its
        /// name instead of rendering it.
        /// </summary>
        public ReportResult GetReport(object source)
        {
            ConfigHeaders();
            ((IReportBuilder) Builder).SetDataSource(source);
            var result = new ReportResult(Report.Name, Report);

            return result;
        }

        /// <summary>
        /// The builder's Parameters is cast to Dictionary&lt;string, object&gt;, so any other
        /// implementation throws InvalidCastException here.
        /// </summary>
        public virtual void AddParameter(string key, object value)
        {
            ((Dictionary<string, object>) ((IReportBuilder) Builder).Parameters).TrySetValue(key, value);
        }
        /// <summary>
        /// Each call builds and adds a fresh panel to the TopMargin band; the panel is 90 high and
        /// the grey rule sits at 85, just under the right column, which ends at 80 when all four
        /// items are shown.
        /// </summary>
        private void ConfigHeaders()
        {
            var panel = new XRPanel();
            panel.WidthF = ReportWidth;
            panel.HeightF = 90f;
            panel.TopF = 0f;

            // The left block is added before the right column; both share the same panel, and
            // their controls are placed by absolute coordinates, not by order.
            AddMainHeader(panel);
            AddDetailHeader(panel);

            var xrLine = new XRLine();
            xrLine.WidthF = ReportWidth;
            xrLine.HeightF = 2;
            xrLine.TopF = 85;
            xrLine.ForeColor = Color.Gray;
            panel.Controls.Add(xrLine);

            Report.Bands[BandKind.TopMargin].Controls.Add(panel);
        }

        /// <summary>
        /// Lays out the left block top-down, with top accumulating each label's height so the next
        /// label starts below it; left shifts right only when a logo is drawn.
        /// </summary>
        private void AddMainHeader(XRPanel panel)
        {
            var lines = 0;
            var left = 0f;
            // The logo URL is looked up even if the Logo flag is off; with the session switch on
            // it comes from the customer object with no null check on it.
            var customerLogo = _dontUseSession ?
                                  _customer.LogoUrl :
                                  GlobalHelper.GetOrDefault<string>("CustomerLogo");

            if (Header.HasFlag(EnumHeaderTypes.Logo))
            {
                // The logo is stretched into a fixed 80 by 80 box at the panel origin.
                var xrPic = new XRPictureBox
                {
                    Name = "CustomerLogo",
                    ImageUrl = customerLogo,
                    Padding = new PaddingInfo(0, 0, 0, 0),
                    LocationFloat = new PointFloat(0f, 0f),
                    Sizing = ImageSizeMode.StretchImage,
                    TextAlignment = TextAlignment.TopLeft,
                    SizeF = new SizeF(80f, 80f)
                };

                // Text starts at 100, leaving a 20-unit gap to the right of the 80-wide logo.
                left += 100f;
                panel.Controls.Add(xrPic);
            }

            float top = 0f;

            if (Header.HasFlag(EnumHeaderTypes.Title))
            {
                // The bitmap only serves as a drawing surface so MeasureString can size the
                // customer name in the title font.
                var bitmap = new Bitmap(300, 300);
                var graphics = Graphics.FromImage(bitmap);
                var font = new Font("Arial", 12f, FontStyle.Bold);
                var text = _dontUseSession ?
                                 _customer.Nome :
                                 GlobalHelper.GetOrDefault<string>("CustomerName");
                var size = graphics.MeasureString(text, font);
                // 150 is reserved for the right-hand column, e.g. width 650 with a logo gives 650
                // - 150 - 100 = 400.
                var maxWidth = ReportWidth - 150f - left;

                // Number of 20-high rows needed for the name: a measured width of 520 against 400
                // gives (int)1.3 + 1 = 2, so the label is 40 high; a name exactly 400 wide also
                // gets 2 rows.
                lines = (int) (size.Width/maxWidth) + 1;

                var xrLblNome = new XRLabel
                {
                    Name = "CustomerName",
                    Text = text,
                    Padding = new PaddingInfo(0, 0, 0, 0),
                    Font = font,
                    TextAlignment = TextAlignment.TopLeft,
                    TopF = top,
                    LeftF = left,
                    WidthF = maxWidth,
                    HeightF = 20f*lines
                };

                // Custom fields start below however many rows the title took.
                top += xrLblNome.HeightF;
                panel.Controls.Add(xrLblNome);
            }

            if (Header.HasFlag(EnumHeaderTypes.CustomField_1))
            {
                // With the session switch on but no header-field object, the code falls back to
                // the GlobalHelper key, the same as with the switch off.
                var text = string.Empty;
                if (_dontUseSession && _reportHeader.IsNotNull())
                {
                    text = _reportHeader.ValorCampo1;
                }
                else
                {
                    text = GlobalHelper.GetOrDefault<string>("ReportField_1");
                }

                // An empty value creates no label, so the next field moves up and no blank row is
                // left.
                if (text.IsNotEmpty())
                {
                    var xrLblField1 = new XRLabel
                                      {
                                          Name = "CustomField_1",
                                          Text = text,
                                          Padding = new PaddingInfo(0, 0, 0, 0),
                                          Font = new Font("Arial", 8f, FontStyle.Bold),
                                          TextAlignment = TextAlignment.TopLeft,
                                          TopF = top,
                                          LeftF = left,
                                          WidthF = ReportWidth - 150f - left,
                                          HeightF = 15f
                                      };

                    top += xrLblField1.HeightF;
                    lines++;
                    panel.Controls.Add(xrLblField1);
                }
            }

            // Same pattern as the first custom field, reading the second value and key.
            if (Header.HasFlag(EnumHeaderTypes.CustomField_2))
            {
                var text = string.Empty;
                if (_dontUseSession && _reportHeader.IsNotNull())
                {
                    text = _reportHeader.ValorCampo2;
                }
                else
                {
                    text = GlobalHelper.GetOrDefault<string>("ReportField_2");
                }

                if (text.IsNotEmpty())
                {
                    var xrLblField2 = new XRLabel
                                      {
                                          Name = "CustomField_2",
                                          Text = text,
                                          Padding = new PaddingInfo(0, 0, 0, 0),
                                          Font = new Font("Arial", 8f, FontStyle.Bold),
                                          TextAlignment = TextAlignment.TopLeft,
                                          TopF = top,
                                          LeftF = left,
                                          WidthF = ReportWidth - 150f - left,
                                          HeightF = 15f
                                      };

                    top += xrLblField2.HeightF;
                    lines++;
                    panel.Controls.Add(xrLblField2);
                }
            }

            // Same pattern again for the third value and key.
            if (Header.HasFlag(EnumHeaderTypes.CustomField_3))
            {
                var text = string.Empty;
                if (_dontUseSession && _reportHeader.IsNotNull())
                {
                    text = _reportHeader.ValorCampo3;
                }
                else
                {
                    text = GlobalHelper.GetOrDefault<string>("ReportField_3");
                }

                if (text.IsNotEmpty())
                {
                    var xrLblField3 = new XRLabel
                                      {
                                          Name = "CustomField_3",
                                          Text = text,
                                          Padding = new PaddingInfo(0, 0, 0, 0),
                                          Font = new Font("Arial", 8f, FontStyle.Bold),
                                          TextAlignment = TextAlignment.TopLeft,
                                          TopF = top,
                                          LeftF = left,
                                          WidthF = ReportWidth - 150f - left,
                                          HeightF = 15f
                                      };

                    top += xrLblField3.HeightF;
                    lines++;
                    panel.Controls.Add(xrLblField3);
                }
            }
        }

        /// <summary>
        /// Builds the right-hand column: every item is 150 wide at ReportWidth - 150, starting at
        /// 20, and each present item pushes the next down by 15, so with all shown the rows begin
        /// at 20, 35, 50 and 65.
        /// </summary>
        private void AddDetailHeader(XRPanel panel)
        {
            var top = 20f;

            if (Header.HasFlag(EnumHeaderTypes.DateTime))
            {
                // XRPageInfo with PageInfo.DateTime prints the current date and time through the
                // given format at render time.
                var pageInfoDt = new XRPageInfo
                {
                    Name = "DateInfo",
                    PageInfo = PageInfo.DateTime,
                    Format = "Data: {0:dd/MM/yyyy HH:mm:ss}",
                    Font = new Font("Arial", 7f),
                    TextAlignment = TextAlignment.TopRight,
                    Padding = new PaddingInfo(0, 0, 0, 0),
                    TopF = top,
                    LeftF = ReportWidth - 150f,
                    WidthF = 150f,
                    HeightF = 15f
                };

                top += pageInfoDt.HeightF;
                panel.Controls.Add(pageInfoDt);
            }

            // Whether to show the user comes from the header-field object only when the switch is
            // on and that object exists; otherwise from the "ReportUserName" key.
            var displayUserName = false;
            if (_dontUseSession && _reportHeader.IsNotNull())
            {
                displayUserName = _reportHeader.IsExibeUsuario;
            }
            else
            {
                displayUserName = GlobalHelper.GetOrDefault<bool>("ReportUserName");
            }

            // The user label needs both the User flag and the display setting; turning either off
            // removes it and shifts the rows below up by 15.
            if (Header.HasFlag(EnumHeaderTypes.User) & displayUserName)
            {
                var xrLblUser = new XRLabel
                                {
                                    Name = "UserName",
                                    Text =
                                        string.Format("Emitido por: {0}",
                                                      _dontUseSession ? _user : GlobalHelper.GetOrDefault<string>("UserName")),
                                    Padding = new PaddingInfo(0, 0, 0, 0),
                                    Font = new Font("Arial", 7f),
                                    TextAlignment = TextAlignment.TopRight,
                                    TopF = top,
                                    LeftF = ReportWidth - 150f,
                                    WidthF = 150f,
                                    HeightF = 15f
                                };

                top += xrLblUser.HeightF;
                panel.Controls.Add(xrLblUser);
            }

            if (Header.HasFlag(EnumHeaderTypes.PageNumber))
            {
                if (ManualPagination)
                {
                    // The text keeps the bracketed names of two report parameters in place of
                    // numbers, so the printed values depend on those parameters rather than on the
                    // engine's page count.
                    var xrLblPage = new XRLabel
                                    {
                                        Name = "PageNumber",
                                        Text = string.Format(_pageNumberFormat, "[Parameters.PageNumber]", "[Parameters.TotalPages]"),
                                        Padding = new PaddingInfo(0, 0, 0, 0),
                                        Font = new Font("Arial", 7f),
                                        TextAlignment = TextAlignment.TopRight,
                                        TopF = top,
                                        LeftF = ReportWidth - 150f,
                                        WidthF = 150f,
                                        HeightF = 15f
                                    };

                    // Both pagination modes hook the same handler, so the PageNumberPrintingOnPage
                    // event fires either way.
                    xrLblPage.PrintOnPage += lblPage_PrintOnPage;

                    top += xrLblPage.HeightF;
                    panel.Controls.Add(xrLblPage);
                }
                else
                {
                    // NumberOfTotal feeds the current page into {0} and the page total into {1} of
                    // _pageNumberFormat.
                    var pageInfoPg = new XRPageInfo
                    {
                        Name = "PageNumber",
                        PageInfo = PageInfo.NumberOfTotal,
                        Format = _pageNumberFormat,
                        Padding = new PaddingInfo(0, 0, 0, 0),
                        Font = new Font("Arial", 7f),
                        TextAlignment = TextAlignment.TopRight,
                        TopF = top,
                        LeftF = ReportWidth - 150f,
                        WidthF = 150f,
                        HeightF = 15f
                    };

                    // Setting RunningBand makes the counter run within the named band, so
                    // numbering restarts for each instance of that group.
                    if(PageNumberGroupName.IsNotEmpty())
                    {
                        pageInfoPg.RunningBand = Report.FindControl(PageNumberGroupName, true).CastAs<Band>();
                    }

                    pageInfoPg.PrintOnPage += lblPage_PrintOnPage;

                    top += pageInfoPg.HeightF;
                    panel.Controls.Add(pageInfoPg);
                }
            }

            // This caption is always added, whatever the flags, and sits directly under the last
            // item drawn above it.
            var xrLblCompany = new XRLabel
                               {
                                   Name = "Company",
                                   Text = "Sistema PRIDEMEX",
                                   Padding = new PaddingInfo(0, 0, 0, 0),
                                   Font = new Font("Arial", 7f),
                                   TextAlignment = TextAlignment.TopRight,
                                   TopF = top,
                                   LeftF = ReportWidth - 150f,
                                   WidthF = 150f,
                                   HeightF = 15f
                               };

            top += xrLblCompany.HeightF;
            panel.Controls.Add(xrLblCompany);
        }

        /// <summary>
        /// Builds the same right-hand column as AddDetailHeader, with three differences: the date
        /// uses its own format text, the date is bottom-left aligned, and the page counter gets no
        /// RunningBand.
        /// </summary>
        private void AddDetailBody(XRPanel panel)
        {
            var top = 20f;

            if (Header.HasFlag(EnumHeaderTypes.DateTime))
            {
                var pageInfoDt = new XRPageInfo
                {
                    Name = "DateInfo",
                    PageInfo = PageInfo.DateTime,
                    Format = "XXXXXX: {0:dd/MM/yyyy HH:mm:ss}",
                    Font = new Font("Arial", 7f),
                    TextAlignment = TextAlignment.BottomLeft,
                    Padding = new PaddingInfo(0, 0, 0, 0),
                    TopF = top,
                    LeftF = ReportWidth - 150f,
                    WidthF = 150f,
                    HeightF = 15f
                };

                top += pageInfoDt.HeightF;
                panel.Controls.Add(pageInfoDt);
            }

            // Same user-visibility rule as in AddDetailHeader.
            var displayUserName = false;
            if (_dontUseSession && _reportHeader.IsNotNull())
            {
                displayUserName = _reportHeader.IsExibeUsuario;
            }
            else
            {
                displayUserName = GlobalHelper.GetOrDefault<bool>("ReportUserName");
            }

            if (Header.HasFlag(EnumHeaderTypes.User) & displayUserName)
            {
                var xrLblUser = new XRLabel
                                {
                                    Name = "UserName",
                                    Text =
                                        string.Format("Emitido por: {0}",
                                                      _dontUseSession ? _user : GlobalHelper.GetOrDefault<string>("UserName")),
                                    Padding = new PaddingInfo(0, 0, 0, 0),
                                    Font = new Font("Arial", 7f),
                                    TextAlignment = TextAlignment.TopRight,
                                    TopF = top,
                                    LeftF = ReportWidth - 150f,
                                    WidthF = 150f,
                                    HeightF = 15f
                                };

                top += xrLblUser.HeightF;
                panel.Controls.Add(xrLblUser);
            }

            if (Header.HasFlag(EnumHeaderTypes.PageNumber))
            {
                if (ManualPagination)
                {
                    // Same parameter-bound page label as the manual branch of AddDetailHeader.
                    var xrLblPage = new XRLabel
                    {
                        Name = "PageNumber",
                        Text = string.Format(_pageNumberFormat, "[Parameters.PageNumber]", "[Parameters.TotalPages]"),
                        Padding = new PaddingInfo(0, 0, 0, 0),
                        Font = new Font("Arial", 7f),
                        TextAlignment = TextAlignment.TopRight,
                        TopF = top,
                        LeftF = ReportWidth - 150f,
                        WidthF = 150f,
                        HeightF = 15f
                    };

                    xrLblPage.PrintOnPage += lblPage_PrintOnPage;

                    top += xrLblPage.HeightF;
                    panel.Controls.Add(xrLblPage);
                }
                else
                {
                    // Automatic counter over the whole report; PageNumberGroupName is not read
                    // here.
                    var pageInfoPg = new XRPageInfo
                    {
                        Name = "PageNumber",
                        PageInfo = PageInfo.NumberOfTotal,
                        Format = _pageNumberFormat,
                        Padding = new PaddingInfo(0, 0, 0, 0),
                        Font = new Font("Arial", 7f),
                        TextAlignment = TextAlignment.TopRight,
                        TopF = top,
                        LeftF = ReportWidth - 150f,
                        WidthF = 150f,
                        HeightF = 15f
                    };

                    pageInfoPg.PrintOnPage += lblPage_PrintOnPage;

                    top += pageInfoPg.HeightF;
                    panel.Controls.Add(pageInfoPg);
                }
            }

            // Fixed caption added regardless of flags, below the last item placed.
            var xrLblCompany = new XRLabel
            {
                Name = "Company",
                Text = "Sistema PRIDEMEX",
                Padding = new PaddingInfo(0, 0, 0, 0),
                Font = new Font("Arial", 7f),
                TextAlignment = TextAlignment.TopRight,
                TopF = top,
                LeftF = ReportWidth - 150f,
                WidthF = 150f,
                HeightF = 15f
            };

            top += xrLblCompany.HeightF;
            panel.Controls.Add(xrLblCompany);
        }

        /// <summary>
        /// Bridges DevExpress PrintOnPage to the class's own event; with no subscriber the control
        /// prints normally.
        /// </summary>
        void lblPage_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            if (PageNumberPrintingOnPage.IsNotNull())
            {
                var printingOnPageEventArgs = new PrintingOnPageEventArgs();
                printingOnPageEventArgs.PageIndex = e.PageIndex;
                // Copies the engine's page index and count into this class's event-args type so
                // subscribers need not depend on the DevExpress type.
                printingOnPageEventArgs.PegeCount = e.PageCount;

                PageNumberPrintingOnPage(sender, printingOnPageEventArgs);

                // Copying Cancel back lets a subscriber suppress the page-number control on that
                // page only.
                e.Cancel = printingOnPageEventArgs.Cancel;
            }
        }

        /// <summary>
        /// Fills the rows left in the left block with entries from _customHeaders, each 15 high
        /// from the given top and left.
        /// </summary>
        private void AddCustomHeader(XRPanel panel, float top, float left, int lines)
        {
            // 5 = número maximo de linhas que são exibidas no cabeçalho
            var maxLines = 5 - lines;
            // Caps the count at the rows still free, e.g. 2 used lines leave 3 rows, so 4 custom
            // headers give 3 labels; if lines exceeds 5 the cap is negative and the loop adds
            // nothing.
            var customLines = _customHeaders.Count <= maxLines ? _customHeaders.Count : maxLines;

            for (var i = 0; i < customLines; i++)
            {
                // Labels may grow for multi-line text, but top still advances by the fixed 15, so
                // a grown label can overlap the next one.
                var xrLblLinha = new XRLabel
                                 {
                                     Text = _customHeaders.ElementAtOrDefault(i, string.Empty),
                                     Name = string.Format("LINHA{0}", i),
                                     Padding = new PaddingInfo(0, 0, 0, 0),
                                     CanShrink = false,
                                     CanGrow = true,
                                     Multiline = true,
                                     KeepTogether = true,
                                     Font = new Font("Arial", 8f),
                                     TextAlignment = TextAlignment.TopLeft,
                                     LeftF = left,
                                     TopF = top,
                                     WidthF = ReportWidth - 150f - left,
                                     HeightF = 15f
                                 };

                panel.Controls.Add(xrLblLinha);
                top += xrLblLinha.HeightF;
            }
        }
    }
}
