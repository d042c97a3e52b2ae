/*
 * Simulates a 32-team group draw on every page load. Four pots of eight names are filled and bound
 * to list controls, then eight groups are drawn one after another. Each group draw shuffles a copy
 * of every pot, takes the first name from each, adds those four names to its group list and
 * removes them from the pots, rebinding the pot controls. The pot lists are shared state that
 * shrinks by one name per pot per group, so groups can only be drawn after the pots are filled,
 * and strictly in sequence. The lists are instance fields, so each request starts from full pots
 * and gets a fresh draw.
 */
using System;
using System.Linq;

namespace PortalTransparencia
{
    public partial class WebForm2 : System.Web.UI.Page
    {
        /// <summary>
        /// Pots pt1 to pt4 each start with eight distinct names. Each group draw removes one name
        /// from each pot, so eight draws empty them.
        /// </summary>
        protected System.Collections.Generic.List<string> pt1 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> pt2 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> pt3 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> pt4 = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Groups gp1 to gp8 each receive exactly four names, one from each pot, added in pot order
        /// 1 to 4.
        /// </summary>
        protected System.Collections.Generic.List<string> gp1 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp2 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp3 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp4 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp5 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp6 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp7 = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<string> gp8 = new System.Collections.Generic.List<string>();


        /// <summary>
        /// There is no postback check, so every load, postbacks included, refills the pots and
        /// redraws all eight groups.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Pots must be filled before the groups are drawn, because each group takes p1[0] to
            // p4[0] and would throw on an empty list.
            carregaPotes();
            carregaGrupos();
        }

        private void carregaPotes()
        {
            // The pots are independent of each other, so their fill order does not matter. Only
            // filling every pot before any group is drawn is required.
            carregaPt1();
            carregaPt2();
            carregaPt3();
            carregaPt4();
        }

        private void carregaPt1() {
            pt1.Add("COR");
            pt1.Add("SPO");
            pt1.Add("CRU");
            pt1.Add("CAM");
            pt1.Add("INT");
            pt1.Add("GRE");
            pt1.Add("FLA");
            pt1.Add("CAP");
            // This bind shows the full pot only until the draws rebind lb1. Later removals in the
            // same load replace this data.
            lb1.DataSource = pt1;
            lb1.DataBind();
        }

        private void carregaPt2()
        {
            pt2.Add("SAN");
            pt2.Add("GOI");
            pt2.Add("SPT");
            pt2.Add("FIG");
            pt2.Add("COX");
            pt2.Add("CHA");
            pt2.Add("PAL");
            pt2.Add("BOT");
            lb2.DataSource = pt2;
            lb2.DataBind();
        }

        private void carregaPt3()
        {
            // Pots 3 and 4 hold full names rather than three-letter codes, but the draw treats
            // every string alike.
            pt3.Add("Chile");
            pt3.Add("Costa do Marfim");
            pt3.Add("Equador");
            pt3.Add("Gana");
            pt3.Add("Argélia");
            pt3.Add("Nigéria");
            pt3.Add("França");
            pt3.Add("Camarões");
            lb3.DataSource = pt3;
            lb3.DataBind();
        }

        private void carregaPt4() {
            pt4.Add("Holanda");
            pt4.Add("Itália");
            pt4.Add("Inglaterra");
            pt4.Add("Portugal");
            pt4.Add("Grécia");
            pt4.Add("Bósnia");
            pt4.Add("Croácia");
            pt4.Add("Russia");
            lb4.DataSource = pt4;
            lb4.DataBind();
        }

        /// <summary>
        /// Groups are drawn in order 1 to 8, and each draw removes one team from each of pots 1 to 4.
        /// After group k the pots hold 8 - k teams each, so group 8 takes the last one and all
        /// pots end empty.
        /// </summary>
        private void carregaGrupos() {
            carregaGp1();
            carregaGp2();
            carregaGp3();
            carregaGp4();
            carregaGp5();
            carregaGp6();
            carregaGp7();
            carregaGp8();
        }

        /// <summary>
        /// The group list is bound only after addGp1 has added its four teams, so the control shows
        /// the finished group.
        /// </summary>
        private void carregaGp1() {
            addGp1();
            gb1.DataSource = gp1;
            gb1.DataBind();
        }

        /// <summary>
        /// Groups 2 to 8 follow the same fill-then-bind pattern as group 1, each with its own list
        /// and control.
        /// </summary>
        private void carregaGp2() {
            addGp2();
            gb2.DataSource = gp2;
            gb2.DataBind();
        }

        private void carregaGp3() {
            addGp3();
            gb3.DataSource = gp3;
            gb3.DataBind();
        }

        private void carregaGp4() {
            addGp4();
            gb4.DataSource = gp4;
            gb4.DataBind();
        }

        private void carregaGp5() {
            addGp5();
            gb5.DataSource = gp5;
            gb5.DataBind();
        }

        private void carregaGp6() {
            addGp6();
            gb6.DataSource = gp6;
            gb6.DataBind();
        }

        private void carregaGp7() {
            addGp7();
            gb7.DataSource = gp7;
            gb7.DataBind();
        }

        private void carregaGp8() {
            addGp8();
            gb8.DataSource = gp8;
            gb8.DataBind();
        }


        /// <summary>
        /// Picks one random team from each of pots 1 to 4 for group 1, then removes them so no
        /// later group can draw the same team.
        /// </summary>
        private void addGp1() {
            Random r = new Random();
            // OrderBy gives each element a fresh random key and sorts by it, so the first element
            // of the result is a random pick from the pot. ToList materializes the shuffle into a
            // new list, so the keys are fixed and later removals from pt1 do not affect it.
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();
            
            // Adding in pot order 1, 2, 3, 4 fixes the order in which the group's names appear in
            // its bound control.
            gp1.Add(p1[0]);
            gp1.Add(p2[0]);
            gp1.Add(p3[0]);
            gp1.Add(p4[0]);
            // Removal runs after all teams are added, because p1 to p4 are copies and stay valid
            // while the pots shrink.
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp2() {
            // Groups 2 to 8 repeat the group 1 logic against smaller pots. Group k draws from 9 -
            // k names per pot, so addGp2 picks from 7 and addGp3 from 6.
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp2.Add(p1[0]);
            gp2.Add(p2[0]);
            gp2.Add(p3[0]);
            gp2.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp3() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp3.Add(p1[0]);
            gp3.Add(p2[0]);
            gp3.Add(p3[0]);
            gp3.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp4() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp4.Add(p1[0]);
            gp4.Add(p2[0]);
            gp4.Add(p3[0]);
            gp4.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp5() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp5.Add(p1[0]);
            gp5.Add(p2[0]);
            gp5.Add(p3[0]);
            gp5.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp6() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp6.Add(p1[0]);
            gp6.Add(p2[0]);
            gp6.Add(p3[0]);
            gp6.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        private void addGp7() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp7.Add(p1[0]);
            gp7.Add(p2[0]);
            gp7.Add(p3[0]);
            gp7.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        /// <summary>
        /// By this point each pot holds one name. The shuffle leaves that single name at index 0,
        /// and removing it empties the pot.
        /// </summary>
        private void addGp8() {
            Random r = new Random();
            var p1 = pt1.OrderBy(x => r.Next()).ToList();
            var p2 = pt2.OrderBy(x => r.Next()).ToList();
            var p3 = pt3.OrderBy(x => r.Next()).ToList();
            var p4 = pt4.OrderBy(x => r.Next()).ToList();

            gp8.Add(p1[0]);
            gp8.Add(p2[0]);
            gp8.Add(p3[0]);
            gp8.Add(p4[0]);
            removePt1(p1[0]);
            removePt2(p2[0]);
            removePt3(p3[0]);
            removePt4(p4[0]);
        }

        /// <summary>
        /// List.Remove deletes only the first matching entry and returns false instead of throwing
        /// if the name is absent. Pot names are distinct and p was taken from this pot, so exactly
        /// one entry goes.
        /// </summary>
        private void removePt1(String p) {
            pt1.Remove(p);
            // Rebinding after each removal keeps lb1 in step with the current pot. After group 8
            // the last bind is to an empty list, so lb1 ends with no items.
            lb1.DataSource = pt1;
            lb1.DataBind();
        }

        private void removePt2(String p) {
            // Same removal and rebind as removePt1, applied to pot 2 and lb2.
            pt2.Remove(p); 
            lb2.DataSource = pt2;
            lb2.DataBind();
        }

        private void removePt3(String p) {
            // Same removal and rebind as removePt1, applied to pot 3 and lb3.
            pt3.Remove(p); 
            lb3.DataSource = pt3;
            lb3.DataBind();
        }

        private void removePt4(String p) {
            // Same removal and rebind as removePt1, applied to pot 4 and lb4. Once all eight
            // groups are drawn, all four pot controls are bound to empty lists.
            pt4.Remove(p); 
            lb4.DataSource = pt4;
            lb4.DataBind();
        }
    }
}
