/*
 * Tests the feed manager. Reload reads the enabled feeds of enabled categories in a background
 * load, which Files.Wait waits out. GetSite, GetItem and the Go methods then walk the loaded sites
 * and items by index. Load builds a single enabled default category from file paths, and Now
 * reduces the current position to "site/item" with zero-based indexes. Other tests cover merging
 * dropped files, deleting a site, the error flag and the article list rendered by its stylesheet.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	public class ManagerTests
	{
		static myRSSManager Load(params string[] feeds)
		{
			myRSSManager manager = new myRSSManager(new myParameters());
			myOPML category = new myOPML("DropTicker Default", true);
			// Each site is named after its file, upper-cased, so a.xml becomes A; it is enabled,
			// with no date or count limit.
			for (int i = 0; i < feeds.Length; i++) category.AddItem(Path.GetFileNameWithoutExtension(feeds[i]).ToUpper(), feeds[i], true, false, false);
			manager.opmllist.Add(category);
			manager.Reload();
			Files.Wait(manager);
			return manager;
		}

		static string Now(myRSSManager manager)
		{
			string title, link, description;
			int site, count, item, items;
			manager.GetSite(out title, out link, out description, out site, out count);
			manager.GetItem(out title, out link, out description, out item, out items);
			return site + "/" + item;
		}

		/// <summary>
		/// A has two items and B and C have one each, which the navigation traces below rely on.
		/// </summary>
		static readonly string A = Files.Rss2("a.xml", "A", Files.Item("a1", null), Files.Item("a2", null));
		static readonly string B = Files.Rss2("b.xml", "B", Files.Item("b1", null));
		static readonly string C = Files.Rss2("c.xml", "C", Files.Item("c1", null));

		[Fact]
		public void ReloadReadsOnlyEnabledSitesOfEnabledCategories()
		{
			myRSSManager manager = new myRSSManager(new myParameters());
			manager.opmllist.Add(new myOPML("On", true));
			((myOPML)manager.opmllist[0]).AddItem("A", A, true, false, false);
			((myOPML)manager.opmllist[0]).AddItem("B", B, false, false, false);
			manager.opmllist.Add(new myOPML("Off", false));
			((myOPML)manager.opmllist[1]).AddItem("C", C, true, false, false);
			manager.Reload();
			Files.Wait(manager);
			// B is a disabled site and C sits in a disabled category, so only A is loaded; GetItem
			// without arguments returns the current item title.
			Assert.Equal(1, manager.RSSCount);
			Assert.Equal("a1", manager.GetItem());
			Assert.False(manager.Error);
		}

		[Fact]
		public void NavigationMovesAndWrapsAsWritten()
		{
			myRSSManager manager = Load(A, B);
			// With A holding two items and B one, forward goes 0/0, 0/1, 1/0 and then wraps to
			// 0/0.
			Assert.Equal("0/0", Now(manager));
			manager.GoForward();
			Assert.Equal("0/1", Now(manager));
			manager.GoForward();
			Assert.Equal("1/0", Now(manager));
			manager.GoForward();
			Assert.Equal("0/0", Now(manager));
			// Back from 0/0 lands on 0/1, and back from B's first item goes to A's last item.
			manager.GoBack();
			Assert.Equal("0/1", Now(manager));
			// GoForwardSite jumps to the next site's first item, and from the last site it wraps
			// to 0/0.
			manager.GoForwardSite();
			Assert.Equal("1/0", Now(manager));
			manager.GoBack();
			Assert.Equal("0/1", Now(manager));
			manager.GoForwardSite();
			manager.GoForwardSite();
			Assert.Equal("0/0", Now(manager));
		}

		[Fact]
		public void GetSiteAndGetItemGiveTheLinesShownOnTheStrip()
		{
			string path = Files.Write("shown.xml", "<rss version=\"2.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><channel><title>Shown</title><link>" + Files.Site
				+ "</link><description>site</description><dc:date>2004-01-01T12:00:00+09:00</dc:date><item><title>t</title><link>" + Files.Site + "t</link>"
				+ "<dc:date>2004-01-02T08:30:00+09:00</dc:date><description>a&lt;br&gt;b &lt;i&gt;c&lt;/i&gt;</description></item></channel></rss>");
			myRSSManager manager = Load(path);
			string title, link, description;
			int position, count;
			manager.GetSite(out title, out link, out description, out position, out count);
			// The site description is a line break, the channel date in the strip's date format, a
			// blank line and then the channel description.
			Assert.Equal("Shown|" + Files.Site + "|\r\n2004年01月01日 12時00分\r\n\r\nsite|0|1", title + "|" + link + "|" + description + "|" + position + "|" + count);
			manager.GetItem(out title, out link, out description, out position, out count);
			// The item description is the item date followed by the description with its tags
			// removed: the escaped br becomes CRLF and the i tags are dropped, leaving "b c".
			Assert.Equal("t|" + Files.Site + "t|2004年01月02日 08時30分a\r\nb c|0|1", title + "|" + link + "|" + description + "|" + position + "|" + count);
		}

		[Fact]
		public void DeleteSiteDropsTheSiteAndItsListEntry()
		{
			myRSSManager manager = Load(A, B);
			// Deleting site 0 removes A from both the loaded feeds and the default category, which
			// leaves B current.
			manager.DeleteSite(0);
			Assert.Equal(1, manager.RSSCount);
			Assert.Equal("b1", manager.GetItem());
			Assert.Equal("B", ((myOPMLItem)Assert.Single(((myOPML)manager.opmllist[0]).items)).Title);
		}

		[Fact]
		public void ReloadOfADroppedFileMergesListsAddsFeedsAndSkipsKnownTitles()
		{
			myRSSManager manager = Load(A);
			// A dropped OPML list is merged: its Tech category is added, but A is skipped because
			// a site with that title already exists, so only B joins and two feeds are loaded.
			manager.Reload(Files.Opml("drop.opml", "<outline title=\"Tech\">" + Files.Feed("A", A, null) + Files.Feed("B", B, null) + "</outline>"));
			Files.Wait(manager);
			Assert.Equal(2, manager.opmllist.Count);
			myOPML tech = (myOPML)manager.opmllist[1];
			Assert.Equal("Tech", tech.Title);
			Assert.Equal("B", ((myOPMLItem)Assert.Single(tech.items)).Title);
			Assert.Equal(2, manager.RSSCount);

			// A dropped feed file is appended to the default category under its feed title and
			// becomes the current site.
			manager.Reload(C);
			Files.Wait(manager);
			Assert.Equal(3, manager.RSSCount);
			Assert.Equal("c1", manager.GetItem());
			myOPMLItem added = (myOPMLItem)((myOPML)manager.opmllist[0]).items[1];
			Assert.Equal("C|" + C, added.Title + "|" + added.Link);

			// Dropping the same feed again adds neither a feed nor a list entry.
			manager.Reload(C);
			Files.Wait(manager);
			Assert.Equal(3, manager.RSSCount);
			Assert.Equal(2, ((myOPML)manager.opmllist[0]).items.Count);
			Assert.False(manager.Error);

			// A manager with no categories creates the default category to hold the dropped feed.
			manager = new myRSSManager(new myParameters());
			manager.Reload(C);
			Files.Wait(manager);
			myOPML created = (myOPML)Assert.Single(manager.opmllist);
			Assert.Equal("DropTicker Default|C", created.Title + "|" + ((myOPMLItem)Assert.Single(created.items)).Title);
		}

		[Fact]
		public void AnUnreadableFeedSetsError()
		{
			// A missing file makes Error true after the load.
			Assert.True(Load(Path.Combine(Path.GetTempPath(), "no-such-feed.xml")).Error);
		}

		[Fact]
		public void TheArticleListIsWrittenAndRenderedByItsStylesheet()
		{
			myRSSManager manager = Load(A, B);
			string dir = Path.GetDirectoryName(typeof(myRSSManager).Assembly.Location);
			string xml = Path.Combine(dir, "rsslist.xml");
			// WriteRSSList writes the XML beside the assembly and returns true, and rsslist.html
			// appears there too.
			Assert.True(manager.WriteRSSList(xml));
			Assert.True(File.Exists(Path.Combine(dir, "rsslist.html")));
			XslCompiledTransform xsl = new XslCompiledTransform();
			xsl.Load(Path.Combine(dir, "rsslist.xsl"));
			StringWriter page = new StringWriter();
			// The rsslist.xsl stylesheet beside the assembly turns every loaded item into a link
			// that has the item title as its text.
			xsl.Transform(new XmlTextReader(xml), null, page);
			foreach (string title in new string[] { "a1", "a2", "b1" })
			{
				Assert.Contains("<a href=\"" + Files.Site + title + "\">" + title + "</a>", page.ToString());
			}
		}
	}
}
