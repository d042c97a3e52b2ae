/*
 * Builds a fixed page header in a DevExpress report's TopMargin band, in a portrait and a
 * landscape variant. Each public overload fills in empty strings for the caption lines it does not
 * take and defaults the page counter to NumberOfTotal, then hands off to a private method of the
 * same name. That method creates every control fresh, positions it from the report's current page
 * width and margins, and adds it to the TopMargin band. The result is an image and three caption
 * lines on the left, four small right-aligned labels on the right, and a rule underneath. The
 * report's paper size, orientation and margins should be set before calling, because the positions
 * are computed once here and are not updated later.
 */
using System;
using DevExpress.XtraReports.UI;

namespace Pridemex.Generica.Relatorios
{
    /// <summary>
    /// Stateless helper made only of static methods, so it holds no state between calls. Calling a
    /// header method twice on the same report adds a second full set of controls with the same
    /// names, because nothing removes controls added earlier.
    /// </summary>
    public class clsRelatorioHeader
    {
        #region" Cabeçalho Retrato"
        
        /// <summary>
        /// Portrait header with all three caption lines empty and a "current / total" page counter.
        /// </summary>
        public static void SetHeaderRetrato(XtraReport rpt)
        {
            SetHeaderRetrato(rpt, String.Empty,String.Empty,String.Empty,DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }

        /// <summary>
        /// Portrait header with two caption lines; the third line's label is still created, with
        /// empty text.
        /// </summary>
        public static void SetHeaderRetrato(XtraReport rpt, String Linha1, String Linha2)
        {
            SetHeaderRetrato(rpt, Linha1, Linha2, String.Empty, DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }
        /// <summary>
        /// Portrait header with three caption lines and the default "current / total" page counter.
        /// </summary>
        public static void SetHeaderRetrato(XtraReport rpt, String Linha1, String Linha2, String Linha3)
        {
            SetHeaderRetrato(rpt, Linha1, Linha2, Linha3, DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }
        /// <summary>
        /// Portrait header with two caption lines and a chosen page-info kind. This is the only
        /// public way to change the counter, so a third caption line and a custom counter cannot be
        /// combined.
        /// </summary>
        public static void SetHeaderRetrato(XtraReport rpt, String Linha1, String Linha2, DevExpress.XtraPrinting.PageInfo pi)
        {
            SetHeaderRetrato(rpt, Linha1, Linha2,String.Empty, pi);
        }

        /// <summary>
        /// Builds the portrait header. The right-hand column and the caption lines share the same
        /// vertical band, from 100 to about 145, with the image to their left.
        /// </summary>
        private static void SetHeaderRetrato(XtraReport rpt, String Linha1, String Linha2, String Linha3, DevExpress.XtraPrinting.PageInfo pi)
        {
            // The page-info controls render values computed by the reporting engine at print time
            // (date, page numbers), rather than fixed text.
            DevExpress.XtraReports.UI.XRPictureBox picCliente = new DevExpress.XtraReports.UI.XRPictureBox();
            DevExpress.XtraReports.UI.XRLabel lbNomeCliente = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lblSistemaPridemex = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRPageInfo lblPaginaInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            DevExpress.XtraReports.UI.XRPageInfo lblDATAInfo = new DevExpress.XtraReports.UI.XRPageInfo();

            // The "~/" prefix makes the image path application-relative. The image is stretched
            // into a 78.12 x 64.67 box starting at y = 80, so its bottom edge is at about 144.67,
            // level with the bottom of the caption lines.
            picCliente.ImageUrl = "~/param/Imagens/Brasao.gif";
            picCliente.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80F);
            picCliente.Name = "BRASAOCLIENTE";
            picCliente.SizeF = new System.Drawing.SizeF(78.12F, 64.67F);
            picCliente.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;

            // The four right-hand labels are stacked 11 units apart: date at 100, system label at
            // 111, this label at 122 and page counter at 133. Each is 11 high, so they touch
            // without overlapping and end at 144.
            lbNomeCliente.Text = "Portal da Transparência";
            lbNomeCliente.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);   
            lbNomeCliente.AutoWidth = false;
            lbNomeCliente.Font = new System.Drawing.Font("Arial", 7F);
            lbNomeCliente.Name = "NOMESISTEMA";
            lbNomeCliente.TopF = 122F;
            lbNomeCliente.WidthF = 152F;
            lbNomeCliente.HeightF = 11F;
            lbNomeCliente.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // Right-aligns the 152-wide column with the printable area. For example, with
            // PageWidth 850 and both margins 100, LeftF = 850 - 100 - 100 - 152 = 498, so the
            // label spans 498 to 650, which is exactly the printable width.
            lbNomeCliente.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;

            lblDATAInfo.Font = new System.Drawing.Font("Arial", 7F);
            lblDATAInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblDATAInfo.Name = "lblDATAInfo";
            // Placed at the top of the right-hand column, level with the first caption line.
            lblDATAInfo.TopF = 100F;
            lblDATAInfo.WidthF = 152F;
            lblDATAInfo.HeightF = 11F;
            lblDATAInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblDATAInfo.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;
            // Shows the print date and time through the format string: day/month/year, then a
            // 24-hour clock with seconds.
            lblDATAInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            lblDATAInfo.Format = "Data: {0:dd/MM/yyyy HH:mm:ss}";

            lblSistemaPridemex.Text = "Sistema PRIDEMEX";
            lblSistemaPridemex.Font = new System.Drawing.Font("Arial", 7F);
            lblSistemaPridemex.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblSistemaPridemex.Name = "lblSISTEMACECAM";
            lblSistemaPridemex.TopF = 111F;
            lblSistemaPridemex.WidthF = 152F;
            lblSistemaPridemex.HeightF = 11F;
            lblSistemaPridemex.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblSistemaPridemex.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;

            lblPaginaInfo.Font = new System.Drawing.Font("Arial", 7F);
            lblPaginaInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblPaginaInfo.Name = "lblPAGINAInfo";
            lblPaginaInfo.TopF = 133F;
            lblPaginaInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblPaginaInfo.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;
            lblPaginaInfo.WidthF = 152F;
            lblPaginaInfo.HeightF = 11F;
            lblPaginaInfo.PageInfo = pi;
            // Only PageInfo.Number gets the single-slot format. Every other kind, including the
            // NumberOfTotal default, gets "Página {0} / {1}", so page 3 of 7 prints as "Página 3 /
            // 7".
            if (pi == DevExpress.XtraPrinting.PageInfo.Number)
                lblPaginaInfo.Format = "Página {0}"; 
            else
                lblPaginaInfo.Format = "Página {0} / {1}";
            
            // A 2-unit-high line shape placed at y = 147, just below the header content that ends
            // near 145, acting as a separator rule.
            DevExpress.XtraReports.UI.XRShape xRShape1 = new DevExpress.XtraReports.UI.XRShape();
            xRShape1.Shape = new DevExpress.XtraPrinting.Shape.ShapeLine();
            xRShape1.Angle = 270;
            xRShape1.LineWidth = 1;
            xRShape1.TopF = 147F;
            xRShape1.LeftF = (float)0;
            xRShape1.HeightF = (float)2;
            // Spans the full printable width (page width minus both margins), matching the right
            // edge used by the right-hand labels.
            xRShape1.WidthF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left;


            // All controls go into the TopMargin band, so the report must already contain that
            // band. Nothing here adjusts the band's height to fit content that reaches about y =
            // 149.
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(picCliente);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbNomeCliente);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblDATAInfo);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblSistemaPridemex);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblPaginaInfo);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(xRShape1);

            DevExpress.XtraReports.UI.XRLabel lbLinha1 = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lbLinha2 = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lbLinha3 = new DevExpress.XtraReports.UI.XRLabel();

            // The caption text is assigned as given. Null or empty strings simply leave the label
            // blank; the label is still created and added.
            lbLinha1.Text = Linha1;
            lbLinha1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha1.AutoWidth = false;
            lbLinha1.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha1.Name = "LINHA1";
            // The caption lines sit at 100, 115 and 130, each 15 high, so the third ends at 145,
            // next to the bottom of the image.
            lbLinha1.TopF = 100F;
            lbLinha1.WidthF = 450F;
            lbLinha1.HeightF = 15F;
            lbLinha1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // Starts at x = 85, just past the image's right edge at 78.12. The fixed 450 width
            // puts the right edge at 535, which stays left of the right-hand column only when that
            // column's LeftF is 535 or more.
            lbLinha1.LeftF = 85F;

            lbLinha2.Text = Linha2;
            lbLinha2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha2.AutoWidth = false;
            lbLinha2.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha2.Name = "LINHA2";
            lbLinha2.TopF = 115F;
            lbLinha2.WidthF = 450F;
            lbLinha2.HeightF = 15F;
            lbLinha2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            lbLinha2.LeftF = 85F;

            lbLinha3.Text = Linha3;
            lbLinha3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha3.AutoWidth = false;
            lbLinha3.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha3.Name = "LINHA3";
            lbLinha3.TopF = 130F;
            lbLinha3.WidthF = 450F;
            lbLinha3.HeightF = 15F;
            lbLinha3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            lbLinha3.LeftF = 85F;

            // Added after the rule and the right-hand labels, so these labels come later in the
            // band's control collection.
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha1);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha2);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha3);

        }
         #endregion

        #region" Cabeçalho Paisagem"
        
        /// <summary>
        /// Landscape header with all three caption lines empty and a "current / total" page
        /// counter.
        /// </summary>
        public static void SetHeaderPaisagem(XtraReport rpt)
        {
            SetHeaderPaisagem(rpt, String.Empty,String.Empty,String.Empty, DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }

        /// <summary>
        /// Landscape header with two caption lines; the third label is still created, with empty
        /// text.
        /// </summary>
        public static void SetHeaderPaisagem(XtraReport rpt, String Linha1, String Linha2)
        {
            SetHeaderPaisagem(rpt, Linha1, Linha2, String.Empty, DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }

        /// <summary>
        /// Landscape header with three caption lines and the default page counter.
        /// </summary>
        public static void SetHeaderPaisagem(XtraReport rpt, String Linha1, String Linha2, String Linha3)
        {
            SetHeaderPaisagem(rpt, Linha1, Linha2, Linha3, DevExpress.XtraPrinting.PageInfo.NumberOfTotal);
        }

        /// <summary>
        /// Landscape header with two caption lines and a chosen page-info kind. As in the portrait
        /// variant, a custom counter cannot be combined with a third caption line.
        /// </summary>
        public static void SetHeaderPaisagem(XtraReport rpt, String Linha1, String Linha2, DevExpress.XtraPrinting.PageInfo pi)
        {
            SetHeaderPaisagem(rpt, Linha1, Linha2,String.Empty, pi);
        }

        /// <summary>
        /// Builds the landscape header. The layout is the same as the portrait one except the
        /// caption lines are 780 wide instead of 450, using the extra horizontal space of a
        /// landscape page.
        /// </summary>
        private static void SetHeaderPaisagem(XtraReport rpt, String Linha1, String Linha2,String Linha3, DevExpress.XtraPrinting.PageInfo pi)
        {
            DevExpress.XtraReports.UI.XRPictureBox picCliente = new DevExpress.XtraReports.UI.XRPictureBox();
            DevExpress.XtraReports.UI.XRLabel lbNomeCliente = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lblSistemaPridemex = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRPageInfo lblPaginaInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            DevExpress.XtraReports.UI.XRPageInfo lblDATAInfo = new DevExpress.XtraReports.UI.XRPageInfo();

            picCliente.ImageUrl = "~/param/Imagens/Brasao.gif";
            picCliente.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80F);
            picCliente.Name = "BRASAOCLIENTE";
            picCliente.SizeF = new System.Drawing.SizeF(78.12F, 64.67F);
            picCliente.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;

            lbNomeCliente.Text = "porra";          
            lbNomeCliente.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);   
            lbNomeCliente.AutoWidth = false;
            lbNomeCliente.Font = new System.Drawing.Font("Arial", 7F);
            lbNomeCliente.Name = "NOMESISTEMA";
            lbNomeCliente.TopF = 122F;
            lbNomeCliente.WidthF = 152F;
            lbNomeCliente.HeightF = 11F;
            lbNomeCliente.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // Uses the same right-edge formula as the portrait variant, so on a wider landscape
            // page the right-hand column moves right along with the printable width.
            lbNomeCliente.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;

            lblDATAInfo.Font = new System.Drawing.Font("Arial", 7F);
            lblDATAInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblDATAInfo.Name = "lblDATAInfo";
            lblDATAInfo.TopF = 100F;
            lblDATAInfo.WidthF = 152F;
            lblDATAInfo.HeightF = 11F;
            lblDATAInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblDATAInfo.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;
            lblDATAInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            lblDATAInfo.Format = "Data: {0:dd/MM/yyyy HH:mm:ss}";

            lblSistemaPridemex.Text = "Sistema PRIDEMEX";
            lblSistemaPridemex.Font = new System.Drawing.Font("Arial", 7F);
            lblSistemaPridemex.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblSistemaPridemex.Name = "lblSISTEMACECAM";
            lblSistemaPridemex.TopF = 111F;
            lblSistemaPridemex.WidthF = 152F;
            lblSistemaPridemex.HeightF = 11F;
            lblSistemaPridemex.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblSistemaPridemex.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;

            lblPaginaInfo.Font = new System.Drawing.Font("Arial", 7F);
            lblPaginaInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lblPaginaInfo.Name = "lblPAGINAInfo";
            lblPaginaInfo.TopF = 133F;
            lblPaginaInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            lblPaginaInfo.LeftF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left - 152;
            lblPaginaInfo.WidthF = 152F;
            lblPaginaInfo.HeightF = 11F;
            // Uses the same format choice as the portrait variant: the single slot only for
            // PageInfo.Number, and "current / total" for everything else.
            lblPaginaInfo.PageInfo = pi;
            if (pi == DevExpress.XtraPrinting.PageInfo.Number)
                lblPaginaInfo.Format = "Página {0}";
            else
                lblPaginaInfo.Format = "Página {0} / {1}";


            // Separator rule at y = 147, spanning the printable width of the landscape page.
            DevExpress.XtraReports.UI.XRShape xRShape1 = new DevExpress.XtraReports.UI.XRShape();
            xRShape1.Shape = new DevExpress.XtraPrinting.Shape.ShapeLine();
            xRShape1.Angle = 270;
            xRShape1.LineWidth = 1;
            xRShape1.TopF = 147F;
            xRShape1.LeftF = (float)0;
            xRShape1.HeightF = (float)2;
            xRShape1.WidthF = (float)rpt.PageWidth - rpt.Margins.Right - rpt.Margins.Left;
            
            // Requires an existing TopMargin band, just as the portrait variant does.
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(picCliente);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbNomeCliente);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblDATAInfo);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblSistemaPridemex);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lblPaginaInfo);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(xRShape1);

            DevExpress.XtraReports.UI.XRLabel lbLinha1 = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lbLinha2 = new DevExpress.XtraReports.UI.XRLabel();
            DevExpress.XtraReports.UI.XRLabel lbLinha3 = new DevExpress.XtraReports.UI.XRLabel();

            lbLinha1.Text = Linha1;
            lbLinha1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha1.AutoWidth = false;
            lbLinha1.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha1.Name = "LINHA1";
            lbLinha1.TopF = 100F;
            // With LeftF 85 and width 780, the caption lines end at 865. They stay clear of the
            // right-hand column only if its LeftF, computed from the page width and margins, is at
            // least 865.
            lbLinha1.WidthF = 780F;
            lbLinha1.HeightF = 15F;
            lbLinha1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            lbLinha1.LeftF = 85F;

            lbLinha2.Text = Linha2;
            lbLinha2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha2.AutoWidth = false;
            lbLinha2.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha2.Name = "LINHA2";
            lbLinha2.TopF = 115F;
            lbLinha2.WidthF = 780F;
            lbLinha2.HeightF = 15F;
            lbLinha2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            lbLinha2.LeftF = 85F;

            lbLinha3.Text = Linha3;
            lbLinha3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
            lbLinha3.AutoWidth = false;
            lbLinha3.Font = new System.Drawing.Font("Arial", 9F);
            lbLinha3.Name = "LINHA3";
            lbLinha3.TopF = 130F;
            lbLinha3.WidthF = 780F;
            lbLinha3.HeightF = 15F;
            lbLinha3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            lbLinha3.LeftF = 85F;

            // Caption labels are added last, after the rule and the right-hand labels, as in the
            // portrait variant.
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha1);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha2);
            rpt.Bands[DevExpress.XtraReports.UI.BandKind.TopMargin].Controls.Add(lbLinha3);

        }

        #endregion
     }
}
