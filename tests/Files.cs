/*
 * Builds the test inputs. It writes named files into one temp folder and composes RSS 2.0, OPML
 * and outline markup from small pieces. It also gives dates relative to today and a poll that
 * waits for a manager to finish loading. Write overwrites by name, so a test that reuses a name
 * replaces the earlier file.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DropTicker.Tests
{
	// Test inputs: files in a temporary folder, feeds whose links point at a closed port here.
	static class Files
	{
		public const string Site = "http://127.0.0.1:1/";

		public static string Write(string name, string text)
		{
			string dir = Path.Combine(Path.GetTempPath(), "dropticker-tests");
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		public static string Item(string title, string date)
		{
			// The link is Site plus the title, so item "a1" links to Site followed by "a1"; a null
			// date leaves out dc:date.
			return "<item><title>" + title + "</title><link>" + Site + title + "</link>"
				+ (date == null ? "" : "<dc:date>" + date + "</dc:date>") + "<description>d</description></item>";
		}

		public static string Rss2(string name, string title, params string[] items)
		{
			// The channel description is "about " plus the title, which FeedTests checks.
			return Write(name, "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><channel><title>"
				+ title + "</title><link>" + Site + "</link><description>about " + title + "</description>"
				+ string.Join("", items) + "</channel></rss>");
		}

		public static string Opml(string name, string body)
		{
			return Write(name, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<opml version=\"1.0\"><head><title>Mine</title></head><body>"
				+ body + "</body></opml>");
		}

		public static string Feed(string title, string url, string param)
		{
			// A null param leaves out the DropTickerParam attribute.
			return "<outline text=\"" + title + "\" title=\"" + title + "\" type=\"rss\" xmlUrl=\"" + url + "\""
				+ (param == null ? "" : " DropTickerParam=\"" + param + "\"") + "/>";
		}

		public static string Days(int days)
		{
			// Gives noon at +09:00 on the day offset from today; for example, Days(-1) is
			// yesterday at 12:00.
			return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd") + "T12:00:00+09:00";
		}

		public static void Wait(myRSSManager manager)
		{
			// Polls every 50 ms up to 300 times, about 15 seconds, then asserts that Loading is
			// false, so a stuck load fails the test instead of passing silently.
			for (int i = 0; i < 300 && manager.Loading; i++) Thread.Sleep(50);
			Assert.False(manager.Loading);
		}
	}
}
