using System.Collections;
using System.IO;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	public class OpmlTests
	{
		[Fact]
		public void ReadFileGivesTheFeedsOfALocalList()
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<opml version=\"1.0\"><head><title>Mine</title></head><body>"
				+ "<outline text=\"A\" title=\"A\" type=\"rss\" xmlUrl=\"http://127.0.0.1/a.xml\"/>"
				+ "<outline text=\"B\" title=\"B\" type=\"rss\" xmlUrl=\"http://127.0.0.1/b.xml\" DropTickerParam=\"011\"/></body></opml>");
			ArrayList list = new ArrayList();
			myOPMLReader.ReadFile(path, list);
			Assert.Single(list);
			myOPML category = (myOPML)list[0];
			Assert.Equal("Mine", category.Title);
			Assert.Equal(2, category.itemCount);
			myOPMLItem b = (myOPMLItem)category.items[1];
			Assert.Equal("http://127.0.0.1/b.xml", b.Link);
			Assert.False(b.Enabled);
			Assert.True(b.LimitByDate && b.LimitByCount);
		}
	}
}
