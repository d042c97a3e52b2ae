/*
 * Drives the grid and tree list controls through real page requests over Row.Sample data and
 * checks both the bound result and the events raised. Each test runs inside WebHost.Run. A
 * TestPage builds its controls in a callback, and its Loaded callback decides when DataBind runs.
 * Passing a previous response's HTML back to WebHost.Request, with fields to post, makes a
 * postback, so a fresh page object sees what the first one rendered. Handlers append to page.Log,
 * and the tests assert on its order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework.Web.Controls;
using Xunit;

namespace Pridemex.Tests.Web
{
    /// <summary>A list row; serializable as entities are, since the grid hands its events a copy.</summary>
    [Serializable]
    public class Row
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; }

        /// <summary>
        /// Equality and hash use only Id, so a copy of a row handed to an event compares equal to
        /// the sample row with the same Id whatever its other fields hold.
        /// </summary>
        public override bool Equals(object obj) { return obj is Row && ((Row)obj).Id == Id; }
        public override int GetHashCode() { return Id; }

        /// <summary>
        /// The four rows form one tree: 1 is the root, 2 and 3 sit under 1, and 4 sits under 2. The
        /// grid tests rely on row index 1 being Beta with Valor 20 and index 2 being Gama with Id
        /// 3.
        /// </summary>
        public static List<Row> Sample()
        {
            return new List<Row>
            {
                new Row { Id = 1, Nome = "Alfa", Valor = 10.5m },
                new Row { Id = 2, ParentId = 1, Nome = "Beta", Valor = 20m },
                new Row { Id = 3, ParentId = 1, Nome = "Gama", Valor = 5m },
                new Row { Id = 4, ParentId = 2, Nome = "Delta", Valor = 7m },
            };
        }
    }

    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so their page requests do not overlap.
    /// </summary>
    [Collection("Web pages")]
    public class DataControlTests
    {
        /// <summary>
        /// Loaded binds only on the first request, so on a postback the page itself gives the grid
        /// no DataBind.
        /// </summary>
        private static TestPage GridPage()
        {
            return new TestPage((page, form) =>
            {
                var grid = new GridView { ID = "grv", KeyFieldName = "Id" };
                // The pipe-separated lists line up by position: Valor gets caption Valor, width
                // 30% and format N2, while Id and Nome get empty formats.
                grid.AddColumns("Id|Nome|Valor", "Código|Nome|Valor", "10%|60%|30%", "||N2", "", false);
                grid.DataSearch += (s, e) => e.DataSource = Row.Sample();
                grid.DataRowCreated += (s, e) => page.Log.Add("row " + ((Row)e.Value).Nome);
                grid.DataDeleting += (s, e) => page.Log.Add("deleting " + e.KeyValue + " " + ((Row)e.NewValue).Nome);
                form.Controls.Add(grid);
            }) { Loaded = p => { if (!p.IsPostBack) p.FindControl("grv").DataBind(); } };
        }

        [Fact]
        public void GridViewBoundToAListGivesItsRowsAndRaisesRowEvents()
        {
            WebHost.Run(() =>
            {
                var page = GridPage();
                var html = WebHost.Request(page);
                var grid = (GridView)page.FindControl("grv");

                Assert.Equal(new[] { "Id", "Nome", "Valor" }, grid.Columns.Cast<GridDataTextColumn>().Select(c => c.FieldName));
                Assert.Equal(4, grid.VisibleRowCount);
                Assert.Equal(20m, grid.GetRowValues(1, "Valor"));
                // The cell is matched against the current culture's N2 text for 20, so the test
                // does not depend on the decimal separator.
                Assert.Contains(">" + 20m.ToString("N2") + "<", html);
                Assert.Equal(new[] { "row Alfa", "row Beta", "row Gama", "row Delta" }, page.Log);

                var next = GridPage();
                // DELETEROW|2 names a zero-based row index. Index 2 is the third sample row, Gama
                // with Id 3, so the handler logs key 3 and that name.
                WebHost.Request(next, html, "__EVENTTARGET", grid.UniqueID, "__EVENTARGUMENT", "DELETEROW|2");
                Assert.Contains("deleting 3 Gama", next.Log);
            });
        }

        [Fact]
        public void AccentInsensitiveGridViewFiltersANumberColumn()
        {
            WebHost.Run(() =>
            {
                var page = GridPage();
                // Replacing Loaded drops the first-request check, and the filter runs after
                // DataBind so it acts on bound rows.
                page.Loaded = p =>
                {
                    var grv = (GridView)p.FindControl("grv");
                    grv.IsAccentInsensitiveFilter = true;
                    grv.DataBind();
                    // Of the Valor values 10.5, 20, 5 and 7, only Beta's 20 matches the text 20,
                    // even with the accent-insensitive option on for a numeric column.
                    grv.AutoFilterByColumn(grv.Columns.Cast<GridDataTextColumn>().Single(c => c.FieldName == "Valor"), "20");
                };
                WebHost.Request(page);
                var grid = (GridView)page.FindControl("grv");

                Assert.Equal(1, grid.VisibleRowCount);
                Assert.Equal("Beta", grid.GetRowValues(0, "Nome"));
            });
        }

        [Fact]
        public void TreeListBuildsItsTreeFromParentKeys()
        {
            WebHost.Run(() =>
            {
                var page = new TestPage((p, form) =>
                {
                    var tree = new TreeList { ID = "tlt", KeyFieldName = "Id", ParentFieldName = "ParentId" };
                    tree.Columns.Add(new TreeDataTextColumn { FieldName = "Nome" });
                    tree.DataSearch += (s, e) => e.DataSource = Row.Sample();
                    form.Controls.Add(tree);
                }) { Loaded = p => p.FindControl("tlt").DataBind() };
                var html = WebHost.Request(page);
                var tree = (TreeList)page.FindControl("tlt");

                var root = Assert.Single(tree.Nodes.Cast<DevExpress.Web.ASPxTreeList.TreeListNode>());
                Assert.Equal("1", root.Key);
                Assert.Equal(new[] { "2", "3" }, root.ChildNodes.Cast<DevExpress.Web.ASPxTreeList.TreeListNode>().Select(n => n.Key));
                Assert.Equal("2", tree.FindNodeByKeyValue("4").ParentNode.Key);
                Assert.Contains(">Alfa<", html);

                // a data source with neither a type nor data yet still starts
                WebHost.Request(new TestPage((p, form) => form.Controls.Add(new CustomObjectDataSource { ID = "ods" })));
            });
        }

        [Fact]
        public void TreeListSearchesAgainOnDataBind()
        {
            WebHost.Run(() =>
            {
                var page = new TestPage((p, form) =>
                {
                    var tree = new TreeList { ID = "tlt", KeyFieldName = "Id", ParentFieldName = "ParentId" };
                    tree.Columns.Add(new TreeDataTextColumn { FieldName = "Nome" });
                    // Each search returns one row more than Log holds. The first DataBind sees an
                    // empty log and gets only Alfa; the second runs after one entry and gets Alfa
                    // and Beta.
                    tree.DataSearch += (s, e) => e.DataSource = Row.Sample().Take(p.Log.Count + 1).ToList();
                    form.Controls.Add(tree);
                });
                page.Loaded = p =>
                {
                    p.FindControl("tlt").DataBind();
                    p.Log.Add("search again");
                    p.FindControl("tlt").DataBind();
                };
                WebHost.Request(page);
                var tree = (TreeList)page.FindControl("tlt");

                // Finding Beta under Alfa shows the second DataBind raised DataSearch again
                // instead of reusing the one-row result.
                Assert.Equal("1", tree.FindNodeByKeyValue("2").ParentNode.Key);
            });
        }
    }
}
