/*
 * Fills four pots of eight names and binds them to list boxes lb1 to lb4, then draws eight groups
 * for gb1 to gb8 by taking one random name from each pot per group. Page_Load must run
 * carregaPotes before carregaGrupos, because every addGp method reads and shrinks the shared lists
 * pt1 to pt4. Each pick goes through a removePt method, which removes the name and rebinds that
 * pot's list box, so a name lands in one group only. Eight names per pot and eight groups mean
 * every group ends with four names and every pot ends empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalTransparencia
{
    public partial class WebForm1 : System.Web.UI.Page
    {

        //pt - potes
        //gp - grupos
        protected List<string> pt1 = new List<string>();
        /// <summary>
        /// Together with pt1, these are the pots: each gets eight names per request and loses one
        /// per group drawn, reaching zero after the eighth group.
        /// </summary>
        protected List<string> pt2 = new List<string>();
        protected List<string> pt3 = new List<string>();
        protected List<string> pt4 = new List<string>();

        /// <summary>
        /// Each gp list receives four names, one per pot in the order pt1, pt2, pt3, pt4, and is
        /// bound to the gb list box with the same number.
        /// </summary>
        protected List<string> gp1 = new List<string>();
        protected List<string> gp2 = new List<string>();
        protected List<string> gp3 = new List<string>();
        protected List<string> gp4 = new List<string>();
        protected List<string> gp5 = new List<string>();
        protected List<string> gp6 = new List<string>();
        protected List<string> gp7 = new List<string>();
        protected List<string> gp8 = new List<string>();

    
        /// <summary>
        /// The page object is rebuilt on every request, so all lists start empty on each load,
        /// postbacks included, and the draw is redone each time. Swapping the two calls would make
        /// addGp1 index into empty pots and throw.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            carregaPotes();
            carregaGrupos();
        }

        private void carregaPotes()
        {
            carregaPt1();
            carregaPt2();
            carregaPt3();
            carregaPt4();
        }

        /// <summary>
        /// Each carregaPt method adds eight distinct names and binds them at once, so the list box
        /// first shows all eight; removePt calls later rebind it with fewer.
        /// </summary>
        private void carregaPt1()
        {
            pt1.Add("Brasil");
            pt1.Add("Espanha");
            pt1.Add("Alemanha");
            pt1.Add("Argentina");
            pt1.Add("Colômbia");
            pt1.Add("Bélgica");
            pt1.Add("Uruguai");
            pt1.Add("Suiça");
            lb1.DataSource = pt1;
            lb1.DataBind(); 
        }

        private void carregaPt2()
        {
            pt2.Add("Eua");
            pt2.Add("México");
            pt2.Add("Costa Rica");
            pt2.Add("Honduras");
            pt2.Add("Japão");
            pt2.Add("Irã");
            pt2.Add("Coréia");
            pt2.Add("Austrália");
            lb2.DataSource = pt2;
            lb2.DataBind(); 
        }

        private void carregaPt3()
        {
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

        private void carregaPt4()
        {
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
        /// Groups are drawn in order gp1 to gp8, and each draw sees pots one name shorter than the
        /// last: addGp1 picks from eight per pot, addGp8 from the single name left.
        /// </summary>
        private void carregaGrupos()
        {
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
        /// The group is filled before gb1 is bound, so the list box shows the four names already
        /// drawn.
        /// </summary>
        private void carregaGp1()
        {
            addGp1();
            gb1.DataSource = gp1;
            gb1.DataBind(); 
        }

        private void carregaGp2()
        {
            addGp2();
            gb2.DataSource = gp2;
            gb2.DataBind(); 
        }

        private void carregaGp3()
        {
            addGp3();
            gb3.DataSource = gp3;
            gb3.DataBind(); 
        }

        private void carregaGp4()
        {
            addGp4();
            gb4.DataSource = gp4;
            gb4.DataBind(); 
        }

        private void carregaGp5()
        {
            addGp5();
            gb5.DataSource = gp5;
            gb5.DataBind(); 
        }

        private void carregaGp6()
        {
            addGp6();
            gb6.DataSource = gp6;
            gb6.DataBind(); 
        }

        private void carregaGp7()
        {
            addGp7();
            gb7.DataSource = gp7;
            gb7.DataBind(); 
        }

        private void carregaGp8()
        {
            addGp8();
            gb8.DataSource = gp8;
            gb8.DataBind(); 
        }

        /// <summary>
        /// One draw: shuffles a copy of each pot, takes element 0 of each copy, then removes those
        /// four names from the real pots.
        /// </summary>
        private void addGp1()
        {
            Random ran = new Random();

            // OrderBy gives each name a key from ran.Next and sorts by it. ToList builds a new
            // list, so rn1 is unaffected when the name is later removed from pt1.
            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            // Element 0 of each shuffled copy is the pick. An empty pot would make this index
            // throw ArgumentOutOfRangeException, which is why eight groups need eight names per
            // pot.
            gp1.Add(rn1[0]);
            gp1.Add(rn2[0]);
            gp1.Add(rn3[0]);
            gp1.Add(rn4[0]);
            // Names within a pot are distinct, so Remove deletes exactly the picked name and it
            // cannot be drawn again.
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        /// <summary>
        /// Same steps as addGp1, drawing from pots that now hold seven names each.
        /// </summary>
        private void addGp2()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp2.Add(rn1[0]);
            gp2.Add(rn2[0]);
            gp2.Add(rn3[0]);
            gp2.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        private void addGp3()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp3.Add(rn1[0]);
            gp3.Add(rn2[0]);
            gp3.Add(rn3[0]);
            gp3.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        /// <summary>
        /// At this point each pot holds five names.
        /// </summary>
        private void addGp4()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp4.Add(rn1[0]);
            gp4.Add(rn2[0]);
            gp4.Add(rn3[0]);
            gp4.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        private void addGp5()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp5.Add(rn1[0]);
            gp5.Add(rn2[0]);
            gp5.Add(rn3[0]);
            gp5.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        /// <summary>
        /// At this point each pot holds three names.
        /// </summary>
        private void addGp6()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp6.Add(rn1[0]);
            gp6.Add(rn2[0]);
            gp6.Add(rn3[0]);
            gp6.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        private void addGp7()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp7.Add(rn1[0]);
            gp7.Add(rn2[0]);
            gp7.Add(rn3[0]);
            gp7.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        /// <summary>
        /// Last draw: each pot holds one name, so the shuffle has a single outcome, and the
        /// removals leave all four pots empty with their list boxes bound to empty lists.
        /// </summary>
        private void addGp8()
        {
            Random ran = new Random();

            List<String> rn1 = pt1.OrderBy(x => ran.Next()).ToList();
            List<String> rn2 = pt2.OrderBy(x => ran.Next()).ToList();
            List<String> rn3 = pt3.OrderBy(x => ran.Next()).ToList();
            List<String> rn4 = pt4.OrderBy(x => ran.Next()).ToList();

            gp8.Add(rn1[0]);
            gp8.Add(rn2[0]);
            gp8.Add(rn3[0]);
            gp8.Add(rn4[0]);
            removePt1(rn1[0]);
            removePt2(rn2[0]);
            removePt3(rn3[0]);
            removePt4(rn4[0]);
        }

        /// <summary>
        /// Deletes the first matching name and rebinds lb1, so the box shows the pot as it stands
        /// after each draw. A name that is not present leaves the list unchanged.
        /// </summary>
        private void removePt1(String p)
        {
            pt1.Remove(p);
            lb1.DataSource = pt1;
            lb1.DataBind();
        }

        private void removePt2(String p)
        {
            pt2.Remove(p);
            lb2.DataSource = pt2;
            lb2.DataBind();
        }

        private void removePt3(String p)
        {
            pt3.Remove(p);
            lb3.DataSource = pt3;
            lb3.DataBind();
        }

        private void removePt4(String p)
        {
            pt4.Remove(p);
            lb4.DataSource = pt4;
            lb4.DataBind();
        }
    }
}
