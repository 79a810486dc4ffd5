/*
 * Keeps the feed subscriptions (opmllist), the feeds read from them (rsslist) and a cursor over
 * sites and articles for the ticker display. Reload builds a stack of requests from enabled
 * subscription entries and starts a background thread that pops each request and reads it through
 * myRSSReader, while callers poll Loading, LoadCount and RequestCount for progress. Reload with a
 * URL handles a dropped source: a subscription list is merged into opmllist and its new feeds are
 * read, otherwise the single feed is appended and filed under a default group. The cursor fields
 * are shared with the worker thread, which sets them to -1 while loading and back to valid
 * positions when it finishes; while they are -1, navigation does nothing and the Get methods
 * return empty values.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace DropTicker
{
	/// <summary>
	/// RSSの取得を管理するクラス
	/// </summary>
	public class myRSSManager {
		//パラメータ
		private myParameters parameters;

		//requestlist
		private ArrayList requestlist = null;
		/// <summary>
		/// Size of the request stack at the start of a load and the number of requests handled so
		/// far, both -1 until the first load; together they give the progress of the worker.
		/// </summary>
		private int requestCount = -1;
		private int loadCount = -1;

		//opmllist
		public ArrayList opmllist = null;

		//リストデータ
		private ArrayList rsslist = null;
		/// <summary>
		/// Cursor into rsslist and into that site's items; -1 means no position, which makes
		/// navigation do nothing and the Get methods return their empty defaults.
		/// </summary>
		private int currentRSS = -1;
		private int currentRSSItem = -1;

		//読み込みスレッド制御用
		private bool loading = false;
		/// <summary>
		/// userStopped ends the worker loop before the next request; rssDropped marks a load
		/// started by Reload(string), which changes how read feeds are filed and where the cursor
		/// lands; error holds the outcome of the last request only, since each request overwrites
		/// it.
		/// </summary>
		private bool userStopped = false;
		private bool rssDropped = false;
		private bool error = false;
		private Thread worker = null;

		//コンストラクタ
		public myRSSManager(myParameters Parameters) {
			parameters = Parameters;
			requestlist = new ArrayList();
			rsslist = new ArrayList();
			opmllist = new ArrayList();
		}

		//読み込み中かどうか
		public bool Loading {
			get {return loading;}
			set {loading = value;}
		}

		//ユーザーによる中断
		public bool UserStopped {
			get {return userStopped;}
			set {userStopped = value;}
		}

		//エラー発生
		public bool Error {
			get {return error;}
		}

		//読み込み済み数
		public int LoadCount {
			get {return loadCount;}
		}

		//要求数
		public int RequestCount {
			get {return requestCount;}
		}

		//RSSの数
		public int RSSCount {
			get {return rsslist.Count;}
		}

		#region 外部に公開するプロパティ

		/// <summary>
		/// RSS情報を再読込を行います
		/// </summary>
		public void Reload() {
			// Flags are reset before the thread starts so a stop request or error left from the
			// previous load does not end or mark this one.
			loading = true;
			rssDropped = false;
			userStopped = false;
			error = false;

			// A full reload discards every feed already read; Reload(string) keeps them.
			rsslist.Clear();
			requestlist.Clear();

			//リクエストリスト作成
			if (0 < opmllist.Count) {
				// Groups and their entries are pushed in reverse because the worker takes requests
				// from the end of the list, so feeds are read and appended to rsslist in the order
				// they appear in opmllist. Example: entries A, B in one group are added as B, A
				// and read as A, B.
				for (int i = opmllist.Count - 1; 0 <= i; i--) {
					if (((myOPML)opmllist[i]).Enabled && 0 < ((myOPML)opmllist[i]).items.Count) {
						for (int j = ((myOPML)opmllist[i]).items.Count - 1; 0 <= j; j--) {
							if (((myOPMLItem)((myOPML)opmllist[i]).items[j]).Enabled) {
								requestlist.Add(new myRequest(((myOPMLItem)((myOPML)opmllist[i]).items[j]).Link, 
									((myOPMLItem)((myOPML)opmllist[i]).items[j]).LimitByDate,
									((myOPMLItem)((myOPML)opmllist[i]).items[j]).LimitByCount));
							}
						}
					}
				}

				// requestCount is fixed here; loadCount rises by one per request, readable or not,
				// until it equals requestCount or the user stops.
				requestCount = requestlist.Count;
				loadCount = 0;

				worker = new Thread(new ThreadStart(workerThread));
				worker.Name = "worker";
				worker.Start();
			} else {
				// With no subscription list there is nothing to read, so loading ends at once.
				loading = false;
			}
		}

		/// <summary>
		/// OPMLを再読込を行います
		/// </summary>
		public void Reload(string URL) {
			loading = true;
			// rsslist is not cleared, so a dropped source adds to the feeds already shown;
			// rssDropped tells the worker to try the single request as a subscription list first.
			rssDropped = true;
			userStopped = false;
			error = false;

			requestlist.Clear();

			//リクエストリスト作成
			requestlist.Add(new myRequest(URL, false, false));

			requestCount = requestlist.Count;
			loadCount = 0;

			worker = new Thread(new ThreadStart(workerThread));
			worker.Name = "worker";
			worker.Start();
		}

		/// <summary>
		/// RSS情報の読み込みを停止します
		/// </summary>
		public void Stop() {
			// The reader's static flag aborts the feed being parsed, and the manager's flag ends
			// the worker loop so no further request starts. The reader clears its own flag at the
			// start of each Read, so the manager flag is what keeps the loop stopped.
			userStopped = true;
			myRSSReader.userStopped = true;
		}

		/// <summary>
		/// デジハリテロップ的に前の記事へ移動します
		/// </summary>
		public void GoBack() {
			// Steps back one article; at the first article of a site it moves to the last article
			// of the previous site. At the first article of the first site it goes to the last
			// article of that same site. Example: sites with 3 and 2 items, cursor (1,0) becomes
			// (0,2), and (0,0) also becomes (0,2).
			if (0 < rsslist.Count) {
				if(currentRSS != -1) {
					if(currentRSSItem != -1) {
						if(0 <= currentRSSItem - 1) {
							currentRSSItem--;
						} else if(0 <= currentRSS - 1) {
							currentRSS--;
							currentRSSItem = ((myRSS)rsslist[currentRSS]).itemCount - 1;
						} else {
							if (currentRSSItem == 0) {
								if (currentRSS < rsslist.Count) {
									currentRSSItem = ((myRSS)rsslist[currentRSS]).itemCount - 1;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// デジハリテロップ的に次の記事へ移動します
		/// </summary>
		public void GoForward() {
			// Steps forward one article, then to the first article of the next site, and from the
			// last article of the last site wraps to (0,0). Example: sites with 3 and 2 items,
			// cursor (0,2) becomes (1,0), and (1,1) becomes (0,0).
			if (0 < rsslist.Count) {
				if(currentRSS != -1) {
					if(currentRSSItem != -1) {
						if(currentRSSItem + 1 < ((myRSS)rsslist[currentRSS]).itemCount) {
							currentRSSItem++;
						} else if(currentRSS + 1 < rsslist.Count) {
							currentRSS++;
							currentRSSItem = 0;
						} else {
							currentRSS = 0;
							currentRSSItem = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// デジハリテロップ的に次のサイトへ移動します
		/// </summary>
		public void GoForwardSite() {
			// Skips the rest of the current site; from the last site it wraps to the first.
			if (0 < rsslist.Count) {
				if(currentRSS != -1) {
					if(currentRSS + 1 < rsslist.Count) {
						currentRSS++;
						currentRSSItem = 0;
					} else {
						currentRSS = 0;
						currentRSSItem = 0;
					}
				}
			}
		}

		/// <summary>
		/// Removes a site from rsslist and the first subscription entry whose title equals the
		/// site's title, so the feed is not read again on the next Reload. The cursor is clamped to
		/// the new last site when it points past the end, and the article always resets to 0.
		/// Example: three sites with the cursor on site 2, deleting site 2 leaves it on site 1;
		/// deleting the only site leaves it at -1.
		/// </summary>
		public void DeleteSite(int sitePosition) {
			if (0 < rsslist.Count) {
				if(sitePosition < rsslist.Count) {
					DeleteOpmlItem(((myRSS)rsslist[sitePosition]).Title);
					rsslist.RemoveAt(sitePosition);

					if (rsslist.Count <= currentRSS) {
						currentRSS = rsslist.Count - 1;
						currentRSSItem = 0;
					} else {
						currentRSSItem = 0;
					}
				}
			}
		}

		/// <summary>
		/// Fills the current site's title, link and text for display, leaving empty strings and -1
		/// when there is no cursor or no site.
		/// </summary>
		public void GetSite(out string title, out string link, out string description, 
			out int sitePosition, out int siteCount) {
			title = "";
			link = "";
			description = "";
			sitePosition = -1;
			siteCount = -1;

			if(currentRSS != -1) {
				if(currentRSSItem != -1) {
					if(0 < rsslist.Count) {
						title = ((myRSS)rsslist[currentRSS]).Title;
						if (((myRSS)rsslist[currentRSS]).Link != null) {
							link = ((myRSS)rsslist[currentRSS]).Link;
						}
						// DateTime(1,1,1) is the reader's value for a site without a date, so only
						// a later date is shown. The format string puts line breaks around the
						// date so it stands as its own paragraph ahead of the description.
						if (new DateTime(1, 1, 1) < ((myRSS)rsslist[currentRSS]).Date) {
							description = ((myRSS)rsslist[currentRSS]).Date.ToString("\r\nyyyy年MM月dd日 HH時mm分\r\n\r\n");
						}
						if (((myRSS)rsslist[currentRSS]).Description != null) {
							description += ((myRSS)rsslist[currentRSS]).Description;
						}
						sitePosition = currentRSS;
						siteCount = rsslist.Count;
					}
				}
			}
		}

		/// <summary>
		/// RSS記事情報
		/// </summary>
		public void GetItem(out string title, out string link, out string description, out int position, out int count) {
			// Every out value gets its empty default first, so callers receive empty strings and
			// -1 whenever any check below fails.
			title = "";
			link = "";
			description = "";
			position = -1;
			count = -1;

			if (currentRSS != -1) {
				if (currentRSSItem != -1) {
					if (0 < rsslist.Count) {
						if (0 < ((myRSS)rsslist[currentRSS]).itemCount) {
							if (((myRSS)rsslist[currentRSS]).items[currentRSSItem] != null) {
								title = ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Title;
								link = ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Link;
								// Same date rule as GetSite; the date line leads the description,
								// and both pass through RemoveHTMLTags together.
								if (new DateTime(1, 1, 1) < ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Date) {
									description = ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Date.ToString("yyyy年MM月dd日 HH時mm分\r\n\r\n");
								}
								description += ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Description;
								position = currentRSSItem;
								count = ((myRSS)rsslist[currentRSS]).items.Count;

								description = myUtility.RemoveHTMLTags(description);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns only the current article title, or an empty string when there is no site, no
		/// cursor or no article.
		/// </summary>
		public string GetItem() {
			string s = "";

			if (0 < rsslist.Count) {
				if (currentRSS != -1) {
					if (currentRSSItem != -1) {
						if (0 < ((myRSS)rsslist[currentRSS]).itemCount) {
							if (((myRSS)rsslist[currentRSS]).items[currentRSSItem] != null) {
								s = ((myRSSItem)((myRSS)rsslist[currentRSS]).items[currentRSSItem]).Title;
							}
						}
					}
				}
			}

			return s;
		}

		#endregion

		#region "マルチスレッドで処理"

		/// <summary>
		/// RSS読み込みスレッド
		/// </summary>
		private void workerThread() {
			// The cursor is set to -1 first so that, while this thread replaces feeds, navigation
			// does nothing and the Get methods return empty values.
			currentRSS = -1;
			currentRSSItem = -1;

			//追加読み込みだったら
			if (rssDropped && requestlist.Count == 1) {
				string URL = ((myRequest)requestlist[requestlist.Count - 1]).Link;
				ArrayList list = new ArrayList();

				if (File.Exists(URL)) {
					myOPMLReader.ReadFile(URL, list);
				} else {
					myOPMLReader.ReadURL(URL, list);
				}
				if (0 < list.Count) {
					//とりあえず削除しておく
					requestlist.RemoveAt(requestlist.Count - 1);

					// With rssDropped cleared, feeds from the list are not refiled under the
					// default group and skip the duplicate check in the loop below, since
					// duplicates are filtered by title here.
					rssDropped = false;

					if (0 < list.Count) {
						// Reverse order again, so the stack is read in the list's own order.
						// Entries whose title already exists in any group are skipped, so a list
						// dropped twice reads nothing new.
						for (int i = list.Count - 1; 0 <= i; i--) {
							if (((myOPML)list[i]).Enabled) {
								for (int j = ((myOPML)list[i]).items.Count - 1; 0 <= j; j--) {
									if (((myOPMLItem)((myOPML)list[i]).items[j]).Enabled) {
										if (!IsExistOpmlItem(opmllist, ((myOPMLItem)((myOPML)list[i]).items[j]).Title, "")) {
											requestlist.Add(new myRequest(((myOPMLItem)((myOPML)list[i]).items[j]).Link,
												((myOPMLItem)((myOPML)list[i]).items[j]).LimitByDate,
												((myOPMLItem)((myOPML)list[i]).items[j]).LimitByCount));
										}
									}
								}
							}
						}
					}

					//opmllistにデータ追加
					for (int i = 0; i < list.Count; i++) {
						// Groups are merged by title: entries go into the existing group of that
						// name or into a new group appended at the end, and entries whose title is
						// already in any group are left out.
						if (IsExistOpml(opmllist, ((myOPML)list[i]).Title)) {
							//同じOPMLが既に存在する場合はitemを追加する
							for (int j = 0; j < ((myOPML)list[i]).items.Count; j++) {
								if (!IsExistOpmlItem(opmllist, ((myOPMLItem)((myOPML)list[i]).items[j]).Title, "")) {
									((myOPML)opmllist[GetExistOpml(opmllist, ((myOPML)list[i]).Title)]).items.Add(((myOPML)list[i]).items[j]);
								}
							}
						} else {
							//同じOPMLが存在しない場合は新規にOPMLとして挿入する
							opmllist.Add(new myOPML(((myOPML)list[i]).Title, ((myOPML)list[i]).Enabled));
							for (int j = 0; j < ((myOPML)list[i]).items.Count; j++) {
								if (!IsExistOpmlItem(opmllist, ((myOPMLItem)((myOPML)list[i]).items[j]).Title, "")) {
									((myOPML)opmllist[GetExistOpml(opmllist, ((myOPML)list[i]).Title)]).items.Add(((myOPML)list[i]).items[j]);
								}
							}
						}
					}

					list.Clear();
					list = null;

					// requestCount now counts the feeds from the list instead of the list itself,
					// so progress is measured against them.
					requestCount = requestlist.Count;
				}
			}

			// Pops from the end of the stack; the stop flag is checked only between requests.
			for (; 0 < requestlist.Count && !userStopped; ) {
				string URL = ((myRequest)requestlist[requestlist.Count - 1]).Link;
				bool limitByDate = ((myRequest)requestlist[requestlist.Count - 1]).LimitByDate;
				bool limitByCount = ((myRequest)requestlist[requestlist.Count - 1]).LimitByCount;

				//RSSを1項目読む
				myRSS r = myRSSReader.Read(URL, parameters, limitByDate, limitByCount);
				if (r != null) {
					// A dropped single feed whose title already has a subscription entry is thrown
					// away; error is cleared because the read itself succeeded.
					if (rssDropped && IsExistOpmlItem(opmllist, r.Title, "")) {
						r = null;
						error = false;
					}

					//正しく読めたのでRSS配列に加える
					if (r != null) {
						rsslist.Add(r);

						//新規に読み込まれたRSSはDropTicker Defaultに追加する（なければ先頭に作る）
						if (rssDropped) {
							// The entry is filed under the default group, which is inserted at the
							// front of opmllist when missing, so the dropped feed is kept as a
							// subscription.
							myOPMLItem opmlitem = new myOPMLItem(r.Title, r.URL, true, false, false);
							if (!IsExistOpml(opmllist, "DropTicker Default")) {
								opmllist.Insert(0, new myOPML("DropTicker Default", true));
							}
							((myOPML)opmllist[GetExistOpml(opmllist, "DropTicker Default")]).items.Add(opmlitem);
						}
					}
					error = false;
				} else {
					//読めなかった
					error = true;
				}
				
				//この項目はもういらないので削除
				if (0 < requestlist.Count) {
					requestlist.RemoveAt(requestlist.Count - 1);
				}
				
				// Counts failed and discarded requests too, so LoadCount reaches RequestCount
				// unless the user stops.
				loadCount++;
			}

			// After a single dropped feed the cursor goes to the last site, the one just appended,
			// or to 0 when there are no sites; a full reload starts at the first site. With no
			// sites, position 0 stays, and the Get methods still return defaults because they
			// check the list count.
			if (rssDropped) {
				if (rsslist != null && 0 < rsslist.Count) {
					currentRSS = rsslist.Count - 1;
				} else {
					currentRSS = 0;
				}
				currentRSSItem = 0;
			} else {
                currentRSS = 0;
				currentRSSItem = 0;
			}

			// loading is cleared only after the cursor is valid, so a caller that waits for
			// Loading to turn false sees a usable position.
			loading = false;
			if (rssDropped) {
				rssDropped = false;
			}
		}

		#endregion "マルチスレッドで処理"

		#region 内部で使用する関数

		/// <summary>
		/// 対象のArrayListにOPMLが存在するかどうかを返す
		/// </summary>
		public bool IsExistOpml(ArrayList target, string name) {
			// Exact, case-sensitive title match over the groups; false for a null list.
			bool found = false;

			if (target != null) {
				for (int i = 0; i < target.Count; i++) {
					if (((myOPML)target[i]).Title == name) {
						found = true;
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// 対象のArrayListに存在するOPMLの添字を返す
		/// </summary>
		public int GetExistOpml(ArrayList target, string name) {
			// Index of the first group with that title, or -1 when none matches or the list is
			// null.
			int found = -1;

			if (target != null) {
				for (int i = 0; i < target.Count; i++) {
					if (((myOPML)target[i]).Title == name) {
						found = i;
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// 対象のArrayListに入っているOPMLのitemが存在するかどうかを返す
		/// </summary>
		public bool IsExistOpmlItem(ArrayList target, string name, string link) {
			// Searches the entries of every group by title; an empty link accepts any link,
			// otherwise the link must match exactly as well. Both loops stop at the first hit.
			bool found = false;

			if (target != null) {
				for (int i = 0; i < target.Count; i++) {
					for (int j = 0; j < ((myOPML)target[i]).items.Count; j++) {
						if (((myOPMLItem)((myOPML)target[i]).items[j]).Title == name) {
							if (link != "") {
								if (((myOPMLItem)((myOPML)target[i]).items[j]).Link == link) {
									found = true;
									break;
								}
							} else {
								found = true;
								break;
							}
						}
					}
					if (found) {
						break;
					}
				}
			}

			return found;
		}

		/// <summary>
		/// opmlitemのtitleが一致するitemを削除
		/// </summary>
		public bool DeleteOpmlItem(string name) {
			// Removes only the first entry with that title, searching groups in order, and reports
			// whether one was found.
			bool deleted = false;

			if (0 < opmllist.Count) {
				for (int i = 0; i < opmllist.Count; i++) {
					if (0 < ((myOPML)opmllist[i]).items.Count) {
						for (int j = 0; j < ((myOPML)opmllist[i]).items.Count; j++) {
							if (((myOPMLItem)((myOPML)opmllist[i]).items[j]).Title == name) {
								((myOPML)opmllist[i]).items.RemoveAt(j);
								deleted = true;
								break;
							}
						}
						if (deleted) {
							break;
						}
					}
				}
			}
			
			return deleted;
		}

		/// <summary>
		/// IsExistRSS
		/// </summary>
		public bool IsExistRSS(string name) {
			// True when a feed in rsslist has exactly this title.
			bool found = false;

			if (0 < rsslist.Count) {
				for (int i = 0; i < rsslist.Count; i++) {
					if (((myRSS)rsslist[i]).Title == name) {
						found = true;
						break;
					}
				}
			}
			
			return found;
		}
		#endregion

		#region ファイルに保存

		/// <summary>
		/// Writes every article of every read feed into one RSS 2.0 channel at filename, with a
		/// stylesheet instruction pointing to rsslist.xsl. Returns false if any step throws,
		/// including when the file cannot be created.
		/// </summary>
		public bool WriteRSSList(string filename) {
			bool b = true;

			//XML
			XmlTextWriter xw = null;

			//フォーマットとか
			System.IFormatProvider fv = new System.Globalization.CultureInfo("en-US", true);

			//ファイル出力
			try {
				xw = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
				xw.Formatting = Formatting.Indented;
				
				//ドキュメント開始処理
				xw.WriteStartDocument();
				xw.WriteWhitespace("\r\n");

				xw.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='rsslist.xsl'");
				xw.WriteWhitespace("\r\n");

				//Document
				xw.WriteStartElement("rss");
				xw.WriteAttributeString("version", "2.0");
				xw.WriteWhitespace("\r\n");

				//Channel
				xw.WriteStartElement("channel");
				xw.WriteWhitespace("\r\n");

				//Channelタイトル
				xw.WriteElementString("title", "DropTicker version1.0.4");
				xw.WriteWhitespace("\r\n");

				//Channel説明
				xw.WriteElementString("description", "Copyright(C) 2004 valdavo");
				xw.WriteWhitespace("\r\n");

				//Channelリンク
				xw.WriteElementString("link", "http://valdavo.example/");
				xw.WriteWhitespace("\r\n");

				//Channel最終更新日
				xw.WriteElementString("pubDate", DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss zzz", fv));
				xw.WriteWhitespace("\r\n");

				// Sites are not separated: the items of all feeds follow one another in rsslist
				// order.
				if (rsslist != null) {
					for (int i = 0; i < rsslist.Count; i++) {
						for (int j = 0; j < ((myRSS)rsslist[i]).items.Count; j++) {
							//item開始
							xw.WriteStartElement("item");
							xw.WriteWhitespace("\r\n");

							//itemタイトル
							xw.WriteElementString("title", ((myRSSItem)((myRSS)rsslist[i]).items[j]).Title);
							xw.WriteWhitespace("\r\n");

							//itemリンク
							xw.WriteElementString("link", ((myRSSItem)((myRSS)rsslist[i]).items[j]).Link);
							xw.WriteWhitespace("\r\n");

							//item説明
							xw.WriteElementString("description", ((myRSSItem)((myRSS)rsslist[i]).items[j]).Description);
							xw.WriteWhitespace("\r\n");

							//item更新日
							xw.WriteElementString("pubDate", ((myRSSItem)((myRSS)rsslist[i]).items[j]).Date.ToString("ddd, dd MMM yyyy HH:mm:ss zzz", fv));
							xw.WriteWhitespace("\r\n");

							//item終了
							xw.WriteEndElement();
							xw.WriteWhitespace("\r\n");
						}
					}
				}

				//channel終了
				xw.WriteEndElement();
				xw.WriteWhitespace("\r\n");

				//Document終了
				xw.WriteEndElement();
				xw.WriteWhitespace("\r\n");
				xw.WriteEndDocument();

				xw.Close();
			} catch {
				b = false;
			} finally {
				fv = null;
				xw = null;
			}

			return b;
		}
		#endregion
	}
}
