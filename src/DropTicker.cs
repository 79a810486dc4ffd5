/*
 * Reads and writes OPML subscription lists and defines the data objects for feeds and settings.
 * myOPMLReader parses OPML from a URL or a UTF-8 file into a list of myOPML categories, each
 * holding myOPMLItem entries. myOPMLWriter writes such a list back out, optionally with category
 * outlines and a three-character flag attribute that the reader decodes. myParameters is an
 * XML-serializable settings object with built-in defaults, and myRequest, myRSS and myRSSItem
 * carry a feed link with its filter flags, and a parsed feed with its entries. The reader's public
 * static userStopped flag is shared by every parse and is reset at the start of each one.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DropTicker
{
	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//				導入OPML情報クラス
	public class myOPML
	{
		string title;
		string description;
		bool enabled = true;
		/// <summary>
		/// Holds myOPMLItem entries added by AddItem; the writer reads this field directly and
		/// casts each element to myOPMLItem.
		/// </summary>
		public ArrayList items = null;
		/// <summary>
		/// The empty title set here is how the reader recognises the unnamed category it creates at
		/// the opml element.
		/// </summary>
		public myOPML()
		{
			title = "";
			items = new ArrayList();
		}
		public myOPML( string Title, bool Enabled )
		{
			title = Title;
			items = new ArrayList();
			enabled = Enabled;
		}
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
		public string Description
		{
			get
			{
				return ( description );
			}
			set
			{
				description = value;
			}
		}
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		public int itemCount
		{
			get
			{
				return items.Count;
			}
		}
		//項目登録
		public void AddItem( string itemTitle, string itemLink, bool enabled, bool limitByDate, bool limitByCount  )
		{
			// Null title or link arrive as empty strings, because the myOPMLItem constructor
			// replaces them.
			myOPMLItem item = new myOPMLItem( itemTitle, itemLink, enabled, limitByDate, limitByCount );
			items.Add( item );
		}
	}
	//導入OPML情報アイテムクラス
	public class myOPMLItem
	{
		string title = null;
		string link = null;
		bool enabled = true;
		bool limitByDate = false;
		bool limitByCount = false;
		/// <summary>
		/// Title and Link cannot change after construction, and neither is ever null, so the writer
		/// can put them straight into attributes.
		/// </summary>
		public myOPMLItem( string itemTitle, string itemLink, bool Enabled, bool LimitByDate, bool LimitByCount )
		{
			if( itemTitle != null ) title = itemTitle;
			else title = "";
			if( itemLink != null ) link = itemLink;
			else link = "";
			enabled = Enabled;
			limitByDate = LimitByDate;
			limitByCount = LimitByCount;
		}
		//タイトル
		public string Title
		{
			get
			{
				return ( title );
			}
		}
		//URL
		public string Link
		{
			get
			{
				return ( link );
			}
		}
		//有効
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		//日付フィルター
		public bool LimitByDate
		{
			get
			{
				return ( limitByDate );
			}
			set
			{
				limitByDate = value;
			}
		}
		//数フィルター
		public bool LimitByCount
		{
			get
			{
				return ( limitByCount );
			}
			set
			{
				limitByCount = value;
			}
		}
	}
	//導入OPML読込みクラス
	public class myOPMLReader
	{
		/// <summary>
		/// Reader sets this to false when it starts and checks it before each node, so setting it
		/// true from elsewhere ends the current parse at the next node.
		/// </summary>
		public static bool userStopped = false;
		public myOPMLReader()
		{}
		// URL経由でのOPML読込み
		public static void ReadURL( string URL, ArrayList opmllist )
		{
			XmlTextReader reader = null;
			try
			{
				// If the reader cannot be created, nothing is added to opmllist and no error
				// reaches the caller.
				reader = new XmlTextReader( URL );
				// A DOCTYPE in the document is skipped rather than processed.
				reader.DtdProcessing = DtdProcessing.Ignore;
			}
			catch{ reader = null; }
			if( reader != null )
			{
				Reader( reader, opmllist );
				reader.Close();
				reader = null;
			}
		}
		// ファイル経由でのOPML読込み
		public static void ReadFile( string fileName, ArrayList opmllist )
		{
			XmlTextReader reader = null;
			try
			{
				StreamReader strm = new StreamReader( fileName, System.Text.Encoding.UTF8 );
				string strLine = strm.ReadLine();
				// Only the first line is checked, for "utf-8" in any letter case. A declaration
				// such as encoding="UTF-8" passes, while a file whose first line names another
				// encoding or has no declaration is not parsed.
				if( strLine != null && 0 <= strLine.ToLower().IndexOf( "utf-8", 0, strLine.Length ) )
				{
					strm.Close();
					strm = null;
					// The stream is reopened because ReadLine already consumed the first line, and
					// the XML reader must start at the beginning.
					strm = new StreamReader( fileName, System.Text.Encoding.UTF8 );
					reader = new XmlTextReader( strm );
					reader.DtdProcessing = DtdProcessing.Ignore;
				}
				else
				{
					// A file that is empty or not UTF-8 is not read; its stream is closed here.
					strm.Close();
				}
				strm = null;
				strLine = null;
			}
			catch{ reader = null; }
			if( reader != null )
			{
				Reader( reader, opmllist );
				reader.Close();
				reader = null;
			}
		}
		//XML解析
		public static void Reader( XmlReader reader, ArrayList opmllist )
		{
			// The method walks nodes one at a time. An opml element starts an unnamed category.
			// Each outline with xmlUrl and type "rss" becomes an item in the current category. An
			// outline without xmlUrl ends the current category and opens a new one. The last
			// category is added at Exit.
			myOPML target = null;
			userStopped = false;
			string caterory = null;
			string categoryDescription = null;
			string categoryParam = null;
			string sitetype = null;
			string siteUrl = null;
			string title = null;
			string element = null;
			string textValue = null;
			int error = 0;
			// The check against this runs before each add, so a category can reach 51 items; the
			// next feed outline then ends the whole parse, not just that category.
			int MAXITEM = 50;
			try{ reader.Read(); }
			catch{ if( reader.ReadState == ReadState.Closed ) return; }
			while( !( reader.EOF ) && !userStopped )
			{
				switch( reader.NodeType )
				{
					case XmlNodeType.Whitespace:
						break;
					case XmlNodeType.Element:
						// Feed documents are rejected outright, and nothing is added to opmllist.
						if( reader.Name == "rss" || reader.Name == "rdf:RDF" || reader.Name == "feed" )
						{
							return;
						}
						else if( reader.Name == "opml" )
						{
							target = new myOPML();
						}
						else if( reader.Name == "title" )
						{
							// Marks that the next text node is a title, which the EndElement case
							// then copies into caterory; the head title thus names the opml-level
							// category.
							element = reader.Name;
						}
						else if( reader.Name == "outline" )
						{
							siteUrl = reader.GetAttribute("xmlUrl");
							if( siteUrl != null )
							{
								sitetype = reader.GetAttribute("type");
								title = reader.GetAttribute("title");
								if( title != null ) title = title.Trim();
								categoryParam = reader.GetAttribute("DropTickerParam");
								// Missing or blank titles are numbered by position: with two items
								// already added, this gives "NoTitle3".
								if( title == null || title == "" ) title = "NoTitle" + ( target.itemCount + 1 ).ToString();
								// The count is checked for every outline with xmlUrl, before its
								// type is tested.
								if( MAXITEM < target.itemCount )
									goto Exit;
								//とりあえずRSSだけ
								if( sitetype == "rss" && siteUrl != null )
								{
									bool enb = true;
									bool ldate = false;
									bool lcnt = false;
									// Each of the three characters sets a flag only when it is
									// '1', in the order enabled, date limit, count limit. For
									// example, "101" gives enabled with a count limit. Any other
									// length keeps the defaults of enabled, with no limits.
									if( categoryParam != null && categoryParam.Length == 3 )
									{
										if( categoryParam[0] == '1' ) enb = true;
										else enb = false;
										if( categoryParam[1] == '1' ) ldate = true;
										else ldate = false;
										if( categoryParam[2] == '1' ) lcnt = true;
										else lcnt = false;
									}
									target.AddItem( title, siteUrl, enb, ldate, lcnt );
								}
								title = null;
								siteUrl = null;
							}
							else
							{
								// The title attribute is trimmed; the text fallback is not, though
								// the final category's title is trimmed at Exit.
								caterory = reader.GetAttribute("title");
								if( caterory != null ) caterory = caterory.Trim();
								// If both attributes are missing, the outline is ignored and later
								// items stay in the current category.
								if( caterory == null )
									caterory = reader.GetAttribute("text");
								if( caterory != null )
								{
									// The opml-created category has an empty title, so items
									// placed before the first category outline are dropped here
									// when that outline appears.
									if( target.Title != "" && 0 < target.itemCount )
										opmllist.Add( target );
									target = null;
									target = new myOPML( caterory, true );
								}
							}
							// Setting element to "outline" makes the Text case ignore any text
							// until the next element.
							element = reader.Name;
						}
						else
							element = null;
						break;
					case XmlNodeType.Text:
						// Text is kept only while directly inside a title element.
						if( element != null && element == "title" )
						{
							textValue = reader.Value;
						}
						break;
					case XmlNodeType.EndElement:
						if( reader.Name == "title" )
						{
							// If the title had no text, textValue is null here, and the final
							// category is then not added at Exit.
							caterory = textValue;
						}
						// Every end tag clears both fields, so text from one title never carries
						// into another.
						element = null;
						textValue = null;
						break;
				}
				try{ reader.Read(); }
				catch{}
				// A read that leaves the reader in the Error state counts as an error, whether it
				// threw or not. After the sixth such error, reading stops and the collected data is
				// kept.
				if( reader.ReadState == ReadState.Error )
				{
					error++;
					if( 5 < error )
						goto Exit;
				}
			}
		Exit:; 
			// The last category is added only under a non-blank name. Description receives
			// categoryDescription, which nothing in this method assigns, so it is null.
			if( target != null && caterory != null && caterory.Trim() != "" )
			{
				caterory = caterory.Trim();
				target.Title = caterory;
				target.Description = categoryDescription;
				// An empty category is kept only when it is named "DropTicker Default".
				if( 0 < target.itemCount || caterory == "DropTicker Default" )
					opmllist.Add( target );
			}
			target = null;
		}
	}
	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//	OPMLライター
	public class myOPMLWriter
	{
		public myOPMLWriter()
		{}
		//OPML書込み
		public static bool OPMLWriter( string filename, ArrayList opmllist, bool categoryEnable, bool paramEnable )
		{
			// The method returns true once the whole document is written; any exception, including
			// a bad cast of a list element, makes it return false.
			bool bret = true;
			XmlTextWriter opml = null;
			try
			{
				// The file at filename is created or overwritten and encoded as UTF-8.
				opml = new XmlTextWriter( filename, System.Text.Encoding.UTF8 );
				opml.Formatting = Formatting.Indented;
				//開始
				opml.WriteStartDocument();
				// Explicit line breaks are written between elements, around each element the
				// writer emits.
				opml.WriteWhitespace( "\r\n" );
				opml.WriteStartElement("opml");
				opml.WriteAttributeString( "version", "1.0" );
				opml.WriteWhitespace( "\r\n" );
				opml.WriteStartElement( "head" );
				opml.WriteWhitespace( "\r\n" );
				// The head title is the file name without its folder. When categoryEnable is
				// false, the reader names the single category after it, so "C:\x\feeds.opml" reads
				// back as a category titled "feeds.opml".
				opml.WriteElementString( "title", Path.GetFileName( filename ) );
				opml.WriteWhitespace( "\r\n" );
				opml.WriteElementString( "description", "This OPML was generated by DropTicker." );
				opml.WriteWhitespace( "\r\n" );
				// Both dates are the local date at write time, so the created and modified dates
				// are always equal.
				opml.WriteElementString( "dateCreated", System.DateTime.Now.ToString( "yyyy-MM-dd" ) );
				opml.WriteWhitespace( "\r\n" );
				opml.WriteElementString( "dateModified", System.DateTime.Now.ToString( "yyyy-MM-dd" ) );
				opml.WriteWhitespace( "\r\n" );
				opml.WriteEndElement();
				opml.WriteWhitespace( "\r\n" );
				opml.WriteStartElement( "body" );
				opml.WriteWhitespace( "\r\n" );
				if( opmllist != null )
				{
					for( int i = 0; i < opmllist.Count; i++ )
					{
						// A category wrapper is written only when this is true; otherwise every
						// item is written flat under body.
						if( categoryEnable )
						{
							opml.WriteStartElement( "outline" );
							opml.WriteAttributeString( "text", ((myOPML)opmllist[i]).Title );
							opml.WriteAttributeString( "title", ((myOPML)opmllist[i]).Title );
							opml.WriteWhitespace( "\r\n" );
						}
						if( ((myOPML)opmllist[i]).items != null )
						{
							for( int n = 0; n < ((myOPML)opmllist[i]).items.Count; n++ )
							{
								myOPMLItem item = (myOPMLItem)((myOPML)opmllist[i]).items[n];
								opml.WriteStartElement( "outline" );
								opml.WriteAttributeString( "text", item.Title );
								opml.WriteAttributeString( "title", item.Title );
								//現状ココだけ
								opml.WriteAttributeString( "type", "rss" );
								opml.WriteAttributeString( "xmlUrl", item.Link );
								opml.WriteAttributeString( "htmlUrl", "" );
								// The flags go out in the order the reader decodes them: enabled,
								// date limit, count limit. For example, true, false, true gives
								// "101".
								if( paramEnable )
								{
									//文字列
									string s = "";
									//有効
									if( item.Enabled ) s += "1";
									else s += "0";
									//日付フィルター
									if( item.LimitByDate ) s += "1";
									else s += "0";
									//数フィルター
									if( item.LimitByCount ) s += "1";
									else s += "0";
									//属性を書こう
									opml.WriteAttributeString( "DropTickerParam", s );
								}
								opml.WriteEndElement();
								opml.WriteWhitespace( "\r\n" );
							}
						}
						if( categoryEnable )
						{
							opml.WriteEndElement();
							opml.WriteWhitespace( "\r\n" );
						}
					}
				}
				// These two calls close body and then opml, matching the two start calls that
				// remain open.
				opml.WriteEndElement();
				opml.WriteWhitespace( "\r\n" );
				opml.WriteEndElement();
				opml.WriteWhitespace( "\r\n" );
				opml.WriteEndDocument();
				opml.Close();
			}
			catch{ bret = false; }
			finally{ opml = null; }
			return bret;
		}
	}
	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//	設定用
	[System.Xml.Serialization.XmlRootAttribute("DropTickerConfigulations")]
	public class myParameters
	{
		//最前面
		public bool topMost = true;
		//フローティング有効
		public bool fixedPosition = false;
		//X軸位置
		public int savedPositionX = -1;
		//Y軸位置
		public int savedPositionY = -1;
		//初期化幅
		public int savedWidth = 504;

		//再読み込み
		public bool reload = true;
		//再読込み間隔
		public int reloadInterval = 120;
		//再表示間隔
		public int refreshInterval = 8;
		//日付制限
		public bool checkDaysEnabled = true;
		//サイト保存日数
		public int siteDays = 10;
		//投稿保存日数
		public int itemDays = 10;
		//表示件数制限
		public bool checkCountEnabled = false;
		//表示件数
		public int itemCount = 3;
		//マーキー
		public bool marquee = true;
		//マーキー秒数
		public int marqueeInterval = 3;
		//最小化でステルス
		public bool stealthEnabled = true;
		//ステルス待ち秒数
		public int stealthInterval = 1000;
		//透過度
		public int opacity = 90;
		//環境設定画面起動前の最小化効果有り
		public bool bootupApplicationEnable = false;
		//環境設定画面起動前の最小化効果対象
		public string bootupApplication = "";

		//フォント情報
		public string titleBackColor = "Silver";
		/// <summary>
		/// Colours are kept as colour names and fonts as text giving family, size and optional
		/// style.
		/// </summary>
		public string titleForeColor = "Black";
		public string siteBackColor = "Silver";
		public string siteForeColor = "Black";
		public string summaryBackColor = "Gainsboro";
		public string summaryForeColor = "Black";
		public string selectionColor = "DarkBlue";
		public string siteFont = "MS UI Gothic, 9, Bold";
		public string summaryFont = "MS UI Gothic, 9";
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; the field initializers supply
		/// every default.
		/// </summary>
		public myParameters()
		{}
	}

	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//導出用のクラス
	public class myRequest
	{
		string link;
		bool limitByDate;
		bool limitByCount;
		/// <summary>
		/// The link and both filter flags cannot change after construction.
		/// </summary>
		public myRequest( string Link, bool LimitByDate, bool LimitByCount )
		{
			link = Link;
			limitByDate = LimitByDate;
			limitByCount = LimitByCount;
		}
		public string Link
		{
			get
			{
				return ( link );
			}
		}
		public bool LimitByDate
		{
			get
			{
				return ( limitByDate );
			}
		}
		public bool LimitByCount
		{
			get
			{
				return ( limitByCount );
			}
		}
	}
	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//RSS情報クラス
	public class myRSS
	{
		/// <summary>
		/// This stays DateTime.MinValue until Date is set.
		/// </summary>
		DateTime date;
		string url = null;
		string title = null;
		string link = null;
		string description = null;
		public ArrayList items = null;
		/// <summary>
		/// The URL is fixed here; title, link, description and date are set later through
		/// properties.
		/// </summary>
		public myRSS( string URL )
		{
			url = URL;
			items = new ArrayList();
		}
		//項目登録
		public void AddItem( string itemTitle, string itemLink, string itemDescription, DateTime itemDate  )
		{
			// Null strings become empty in myRSSItem, and the date is stored as given.
			myRSSItem item = new myRSSItem( itemTitle, itemLink, itemDescription, itemDate );
			items.Add( item );
		}
		//項目数
		public int itemCount
		{
			get
			{
				// Because items is a public field, it may have been set to null, in which case
				// this reports zero.
				if( items == null ) return 0;
				return ( items.Count );
			}
		}
		//URL
		public string URL
		{
			get
			{
				return ( url );
			}
		}
		//タイトル
		public string Title
		{
			get
			{
				return ( title );
			}
			set
			{
				title = value;
			}
		}
		//Link
		public string Link
		{
			get
			{
				return ( link );
			}
			set
			{
				link = value;
			}
		}
		//Description
		public string Description
		{
			get
			{
				return ( description );
			}
			set
			{
				description = value;
			}
		}
		//日付
		public DateTime Date
		{
			get
			{
				return ( date );
			}
			set
			{
				date = value;
			}
		}
	}

	//======================================================================
	//======================================================================
	//======================================================================
	//======================================================================
	//RSS情報アイテムクラス
	public class myRSSItem
	{
		string title;
		string link;
		string description;
		DateTime date;

		//マーキー項目有効化フラグ
		bool enabled = false;
		/// <summary>
		/// Null strings are stored as empty strings, and Enabled starts false until it is set.
		/// </summary>
		public myRSSItem( string itemTitle, string itemLink, string itemDescription, DateTime itemDate )
		{
			if( itemTitle != null ) title = itemTitle;
			else title = "";
			if( itemLink != null ) link = itemLink;
			else link = "";
			if( itemDescription != null ) description = itemDescription;
			else description = "";
			date = itemDate;
		}
		//タイトル
		public string Title
		{
			get
			{
				return ( title );
			}
		}
		//URL
		public string Link
		{
			get
			{
				return ( link );
			}
		}
		//description
		public string Description
		{
			get
			{
				return ( description );
			}
		}
		//日付
		public DateTime Date
		{
			get
			{
				return ( date );
			}
		}
		//マーキー有効
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
	}
}
