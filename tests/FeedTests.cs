/*
 * Tests the feed reader's Read entry point on files written by Files and on a feed served over
 * loopback HTTP. For RDF, RSS 2.0 and Atom input it checks titles, links, descriptions and dates.
 * Most checks flatten the result with Titles into one string, so a change in item order or content
 * fails a single assertion. The third and fourth arguments of Read switch the date and count
 * limits on, as the limit tests show. Unreachable or malformed input comes back as null.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	public class FeedTests
	{
		/// <summary>
		/// Joins the feed title and each item title, giving for example "One: a1 a2"; a null feed
		/// throws here, so a failed read shows up as an exception rather than as a wrong string.
		/// </summary>
		static string Titles(myRSS r)
		{
			string s = r.Title + ":";
			foreach (myRSSItem item in r.items) s += " " + item.Title;
			return s;
		}

		[Fact]
		public void EachFeedFormatGivesItsSiteAndArticlesInOrder()
		{
			string rdf = Files.Write("one.rdf", "<?xml version=\"1.0\" encoding=\"utf-8\"?><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">"
				+ "<channel><title>One</title><link>" + Files.Site + "</link><dc:date>2004-01-01T12:00:00+09:00</dc:date></channel>"
				+ Files.Item("a1", "2004-01-02T12:00:00+09:00") + Files.Item("a2", null) + "</rdf:RDF>");
			// Item a2 is written without a dc:date, and the expected titles show that it is still
			// kept.
			myRSS r = myRSSReader.Read(rdf, new myParameters(), false, false);
			Assert.Equal("One: a1 a2", Titles(r));
			Assert.Equal(Files.Site, r.Link);
			// The channel date carries +09:00 and comes back as 12:00, so a date already at that
			// offset keeps its clock time.
			Assert.Equal(new System.DateTime(2004, 1, 1, 12, 0, 0), r.Date);
			Assert.Equal(new System.DateTime(2004, 1, 2, 12, 0, 0), ((myRSSItem)r.items[0]).Date);

			r = myRSSReader.Read(Files.Rss2("two.xml", "Two", Files.Item("b1", null), Files.Item("b2", null)), new myParameters(), false, false);
			Assert.Equal("Two: b1 b2", Titles(r));
			Assert.Equal("about Two", r.Description);

			string atom = Files.Write("three.atom", "<?xml version=\"1.0\" encoding=\"utf-8\"?><feed version=\"0.3\" xmlns=\"http://purl.org/atom/ns#\"><title>Three</title>"
				+ "<link rel=\"alternate\" href=\"" + Files.Site + "three\"/><modified>2004-01-01T03:00:00Z</modified>"
				+ "<entry><title>c1</title><link rel=\"alternate\" href=\"" + Files.Site + "c1\"/><modified>2004-01-02T00:00:00Z</modified><summary>sum</summary></entry></feed>");
			r = myRSSReader.Read(atom, new myParameters(), false, false);
			Assert.Equal("Three: c1", Titles(r));
			Assert.Equal(Files.Site + "three", r.Link);
			myRSSItem c1 = (myRSSItem)r.items[0];
			// The entry's midnight Z time comes back as 09:00, nine hours later, and the summary
			// element fills Description; joining link, description and date with bars lets one
			// assertion cover all three.
			Assert.Equal(Files.Site + "c1|sum|" + new System.DateTime(2004, 1, 2, 9, 0, 0), c1.Link + "|" + c1.Description + "|" + c1.Date);
		}

		[Fact]
		public void DateLimitsSkipOldArticlesAndStaleSites()
		{
			// Items are dated today, 30 days back and one day back; with default parameters and
			// the date flag on, only the 30-day-old item goes, so the default day limit lies
			// between 1 and 30 days, and the kept items stay in file order.
			string path = Files.Rss2("dated.xml", "Dated", Files.Item("new", Files.Days(0)), Files.Item("old", Files.Days(-30)), Files.Item("newer", Files.Days(-1)));
			Assert.Equal("Dated: new newer", Titles(myRSSReader.Read(path, new myParameters(), true, false)));
			Assert.Equal("Dated: new old newer", Titles(myRSSReader.Read(path, new myParameters(), false, false)));
			myParameters off = new myParameters();
			off.checkDaysEnabled = false;
			// Turning checkDaysEnabled off disables the limit even when the call asks for it.
			Assert.Equal("Dated: new old newer", Titles(myRSSReader.Read(path, off, true, false)));

			// The channel itself is dated 30 days back, while its only item is dated today.
			string stale = Files.Write("stale.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><channel><title>Stale</title><dc:date>"
				+ Files.Days(-30) + "</dc:date>" + Files.Item("x", Files.Days(0)) + "</channel></rss>");
			// A stale channel loses all its items, even a current one, and comes back with a
			// single placeholder item that carries this fixed title.
			Assert.Equal("Stale: 記事がありません。", Titles(myRSSReader.Read(stale, new myParameters(), true, false)));
		}

		[Fact]
		public void TheCountLimitStopsAtItemCount()
		{
			string path = Files.Rss2("many.xml", "Many", Files.Item("1", null), Files.Item("2", null), Files.Item("3", null));
			myParameters parameters = new myParameters();
			// The count limit needs both checkCountEnabled in the parameters and the fourth
			// argument; with itemCount 2 it keeps the first two of three items, and with the
			// argument false all three remain.
			parameters.checkCountEnabled = true;
			parameters.itemCount = 2;
			Assert.Equal("Many: 1 2", Titles(myRSSReader.Read(path, parameters, false, true)));
			Assert.Equal("Many: 1 2 3", Titles(myRSSReader.Read(path, parameters, false, false)));
		}

		[Fact]
		public void AnArticleWithoutALinkIsDropped()
		{
			// The first item has a title but no link element.
			string path = Files.Rss2("nolink.xml", "NoLink", "<item><title>lost</title></item>", Files.Item("kept", null));
			Assert.Equal("NoLink: kept", Titles(myRSSReader.Read(path, new myParameters(), false, false)));
		}

		[Fact]
		public void AFeedServedOverHttpIsReadAgainAfterACollection()
		{
			// Uses the fixed loopback port 18080, and the listener answers every request with the
			// same feed bytes whatever path is asked for.
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:18080/");
			listener.Start();
			byte[] feed = Encoding.UTF8.GetBytes(System.IO.File.ReadAllText(Files.Rss2("served.xml", "Served", Files.Item("s1", null))));
			// Serves requests until listener.Close in the finally block makes GetContext throw;
			// the empty catch absorbs that, so the background thread ends.
			new Thread(delegate ()
			{
				try
				{
					for (;;)
					{
						HttpListenerResponse response = listener.GetContext().Response;
						response.OutputStream.Write(feed, 0, feed.Length);
						response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
			try
			{
				for (int i = 0; i < 3; i++)
				{
					myRSS r = null;
					// Each read runs on its own thread, so a hang fails the ten-second Join
					// instead of blocking the test run.
					Thread read = new Thread(delegate () { r = myRSSReader.Read("http://127.0.0.1:18080/feed.xml", new myParameters(), false, false); }) { IsBackground = true };
					read.Start();
					Assert.True(read.Join(10000), "read " + i + " hangs");
					Assert.Equal("Served: s1", Titles(r));
					// Forcing a collection and running finalizers between the three reads checks
					// that the next read still completes after objects from the previous read are
					// collected.
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
			}
			finally
			{
				listener.Close();
			}
		}

		[Fact]
		public void UnreachableAndMalformedFeedsGiveNull()
		{
			// Port 1 on loopback is the closed port used for test links, so the request fails and
			// Read gives null instead of throwing.
			Assert.Null(myRSSReader.Read("http://127.0.0.1:1/feed.xml", new myParameters(), false, false));
			// An unescaped ampersand and a missing item end tag make this XML malformed.
			string broken = Files.Write("broken.xml", "<rss version=\"2.0\"><channel><title>Broken</title><item><title>bad & item</title></channel>");
			Assert.Null(myRSSReader.Read(broken, new myParameters(), false, false));
		}
	}
}
