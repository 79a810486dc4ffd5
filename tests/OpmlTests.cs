/*
 * Tests reading and writing of OPML site lists. myOPMLReader.ReadFile appends one myOPML per
 * category it finds to the given list, and myOPMLWriter writes such a list back. A round trip
 * keeps the category order, titles, links and the three flags of each site. Feeds, non-UTF-8 files
 * and malformed lists show what the reader yields when the file is not a usable list.
 */
using System.Collections;
using System.IO;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	public class OpmlTests
	{
		static ArrayList Read(string path)
		{
			ArrayList list = new ArrayList();
			myOPMLReader.ReadFile(path, list);
			return list;
		}

		[Fact]
		public void ReadFileGivesTheFeedsOfALocalList()
		{
			// Feeds placed directly under the body fall into one category titled from the head,
			// here "Mine".
			ArrayList list = Read(Files.Opml("plain.opml", Files.Feed("A", "http://127.0.0.1/a.xml", null) + Files.Feed("B", "http://127.0.0.1/b.xml", "011")));
			myOPML category = (myOPML)Assert.Single(list);
			Assert.Equal("Mine", category.Title);
			Assert.Equal(2, category.itemCount);
			// Param "011" maps digit by digit to enabled, date limit and count limit, so B is
			// disabled with both limits on.
			myOPMLItem b = (myOPMLItem)category.items[1];
			Assert.Equal("http://127.0.0.1/b.xml", b.Link);
			Assert.False(b.Enabled);
			Assert.True(b.LimitByDate && b.LimitByCount);
		}

		[Fact]
		public void WrittenCategoriesReadBackInOrderWithTheirFlags()
		{
			ArrayList list = new ArrayList();
			list.Add(new myOPML("DropTicker Default", true));
			((myOPML)list[0]).AddItem("Alpha", "http://127.0.0.1/a.rdf", true, true, false);
			list.Add(new myOPML("Tech", true));
			((myOPML)list[1]).AddItem("Beta", "http://127.0.0.1/b.xml", false, false, true);
			((myOPML)list[1]).AddItem("Gamma", "http://127.0.0.1/c.atom", true, false, false);
			string path = Path.Combine(Path.GetTempPath(), "dropticker-tests", "written.opml");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Writes two categories holding three sites, and the writer reports success.
			Assert.True(myOPMLWriter.OPMLWriter(path, list, true, true));

			ArrayList back = Read(path);
			Assert.Equal(2, back.Count);
			Assert.Equal("DropTicker Default", ((myOPML)back[0]).Title);
			Assert.Equal("Tech", ((myOPML)back[1]).Title);
			myOPMLItem alpha = (myOPMLItem)Assert.Single(((myOPML)back[0]).items);
			// The flags come back as written: Alpha is enabled, with the date limit only.
			Assert.Equal("Alpha|http://127.0.0.1/a.rdf|True|True|False", alpha.Title + "|" + alpha.Link + "|" + alpha.Enabled + "|" + alpha.LimitByDate + "|" + alpha.LimitByCount);
			myOPMLItem beta = (myOPMLItem)((myOPML)back[1]).items[0];
			Assert.Equal("Beta|False|False|True", beta.Title + "|" + beta.Enabled + "|" + beta.LimitByDate + "|" + beta.LimitByCount);
			Assert.Equal("Gamma", ((myOPMLItem)((myOPML)back[1]).items[1]).Title);
		}

		[Fact]
		public void AnUntitledFeedIsNumberedAfterTheFeedsBeforeIt()
		{
			// The second outline has no text or title, so it gets "NoTitle" plus 2, its position
			// counting the one feed before it.
			ArrayList list = Read(Files.Opml("untitled.opml", Files.Feed("A", "http://127.0.0.1/a", null) + "<outline type=\"rss\" xmlUrl=\"http://127.0.0.1/b\"/>"));
			Assert.Equal("NoTitle2", ((myOPMLItem)((myOPML)list[0]).items[1]).Title);
		}

		[Fact]
		public void FeedsAndFilesThatAreNotUtf8GiveNothing()
		{
			// A feed, an Atom document or an RDF document read as a list yields no categories.
			Assert.Empty(Read(Files.Rss2("feed.xml", "F", Files.Item("x", null))));
			Assert.Empty(Read(Files.Write("atom.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><feed><title>F</title></feed>")));
			Assert.Empty(Read(Files.Write("rdf.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><rdf:RDF xmlns:rdf=\"urn:r\"/>")));
			// A list declared as shift_jis also yields nothing.
			Assert.Empty(Read(Files.Write("sjis.opml", "<?xml version=\"1.0\" encoding=\"shift_jis\"?>\n<opml><head><title>T</title></head><body>"
				+ Files.Feed("A", "http://127.0.0.1/a", null) + "</body></opml>")));
		}

		[Fact]
		public void AMalformedListEndsAndKeepsTheCategoriesReadBeforeTheError()
		{
			// The unescaped "&" in the second category's attribute breaks parsing, but the first
			// category, read before the error, stays in the list.
			ArrayList list = Read(Files.Opml("broken.opml", "<outline title=\"One\">" + Files.Feed("A", "http://127.0.0.1/a", null)
				+ "</outline><outline title=\"Two\">" + Files.Feed("B & C", "http://127.0.0.1/b", null) + "</outline>"));
			Assert.Equal("One", ((myOPML)Assert.Single(list)).Title);
		}
	}
}
