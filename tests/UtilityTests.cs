/*
 * Tests the helper functions: W3CDTF date parsing into Japan time, HTML tag stripping, font
 * parsing from "name, size, styles" text and the config file round trip.
 */
using System;
using System.Drawing;
using System.IO;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	public class UtilityTests
	{
		/// <summary>
		/// Every date ends at +09:00. A Z time of 12:00 gives 21:00; +05:30 at 12:00 is 06:30 UTC,
		/// so 15:30; -05:00 at 12:00 is 17:00 UTC, so 02:00 the next day. Partial dates count as
		/// midnight UTC and so read 09:00, and unparsable text gives DateTime.MinValue.
		/// </summary>
		[Theory]
		[InlineData("2004", "2004-01-01 09:00")]
		[InlineData("2004-05", "2004-05-01 09:00")]
		[InlineData("2004-01-01", "2004-01-01 09:00")]
		[InlineData("2004-01-01T12:34+09:00", "2004-01-01 12:34")]
		[InlineData("2004-01-01T12:00:00+09:00", "2004-01-01 12:00")]
		[InlineData("2004-01-01T12:00:00.00+09:00", "2004-01-01 12:00")]
		[InlineData("2004-01-01T12:00:00Z", "2004-01-01 21:00")]
		[InlineData("2004-01-01T12:00:00+05:30", "2004-01-01 15:30")]
		[InlineData("2004-01-01T12:00:00-05:00", "2004-01-02 02:00")]
		[InlineData("garbage!", "0001-01-01 00:00")]
		public void W3CDTFDatesBecomeJapanTime(string source, string expected)
		{
			Assert.Equal(expected, myUtility.DateTimeFromW3CDTF(source).ToString("yyyy-MM-dd HH:mm"));
		}

		[Fact]
		public void RemoveHTMLTagsKeepsTextAndTurnsBrIntoCrLf()
		{
			// BR becomes CRLF regardless of case, the source line break and the tags disappear
			// while the following space stays, and the trailing &nbsp; goes too.
			Assert.Equal("a\r\nb c", myUtility.RemoveHTMLTags("a<BR>b\r\n <i>c</i>&nbsp;"));
			// Text without tags comes back unchanged, with its entity and line break included.
			Assert.Equal("a&nbsp;\r\nb", myUtility.RemoveHTMLTags("a&nbsp;\r\nb"));
		}

		[Fact]
		public void GetFontReadsNameSizeAndStyles()
		{
			// Size 12 with no style words gives Regular; Bold and Italic combine, and a name alone
			// gives size 9.
			Font font = myUtility.GetFont("Serif, 12");
			Assert.Equal(12f, font.Size);
			Assert.Equal(FontStyle.Regular, font.Style);
			Assert.Equal(FontStyle.Bold, myUtility.GetFont("Serif, 9, Bold").Style);
			Assert.Equal(FontStyle.Italic, myUtility.GetFont("Serif, 9, Italic").Style);
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, myUtility.GetFont("Serif, 9, Italic, Bold").Style);
			Assert.Equal(9f, myUtility.GetFont("Serif").Size);
		}

		[Fact]
		public void ConfigRoundTripsAndAMissingFileGivesDefaults()
		{
			// Writing an empty file first creates the path that the config is written to.
			string path = Files.Write("config.xml", "");
			myParameters parameters = new myParameters();
			parameters.refreshInterval = 3;
			parameters.bootupApplication = "/usr/bin/browser";
			parameters.marquee = false;
			myUtility.WriteConfig(path, parameters);
			myParameters back = myUtility.ReadConfig(path);
			Assert.Equal("3|/usr/bin/browser|False", back.refreshInterval + "|" + back.bootupApplication + "|" + back.marquee);
			// A missing config file gives the defaults, with a refresh interval of 8.
			Assert.Equal(8, myUtility.ReadConfig(Path.Combine(Path.GetTempPath(), "no-such-config.xml")).refreshInterval);
		}
	}
}
