/*
 * Reads one RSS, RDF or Atom feed from a URL or file path into a myRSS, streaming through its
 * nodes with XmlTextReader. The root element fixes the format and creates the result; title, link,
 * description and date elements fill the site fields when outside an item or entry and the article
 * fields when inside one, each value taken from the text node before its end tag. Date and count
 * limits from myParameters and the subscription entry stop the read or drop articles. The result
 * is null when the feed cannot be opened or parsed, has no site title, or keeps failing to read;
 * GetLastModified supplies an HTTP Last-Modified date as a fallback.
 */
using System;
using System.Net;
using System.Xml;

namespace DropTicker
{
	public class myRSSReader
	{
		//コンストラクタ
		private myRSSReader() {}
		
		/// <summary>
		/// ネットワークの中断要求があったかどうかを表す値
		/// Readを中断するかどうかはこの要求による
		/// </summary>
		public static bool userStopped = false;

		/// <summary>
		/// 指定したURLからRSS情報の取得を行います
		/// </summary>
		public static myRSS Read(string URL, myParameters parameters, bool limitByDate, bool limitByCount) {
			//RSS保存領域
			myRSS r = null;

			//XMLサーバー、RSSファイル保存
			XmlTextReader xr = null;

			//中断要求をリセット
			userStopped = false;

			//RSSファイル取得
			try {
				// XmlTextReader accepts either a local path or a URL; with XmlResolver set to
				// null, DTDs and external entities are not fetched.
				xr = new XmlTextReader(URL);
				xr.XmlResolver = null;
			} catch {
				return null;
			}

			//指定したURLが存在しなかった
			if (xr == null) {
				return null;
			}

			//XMLの種類
			XmlType type = XmlType.Unknown;

			//保存用ワーク変数
			string title = null;
			// Site fields are filled outside items; the tmp fields hold the current item and are
			// cleared at its end.
			string link = null;
			string description = null;
			string datestring = null;

			string tmpTitle = null;
			string tmpLink = null;
			string tmpDescription = null;
			string tmpDatestring = null;

			//RSS記事読み込み状態フラグ
			bool isLoaded = false;

			//ノードの解釈区分
			string lastelement = null;
			// lastelement names the field element being read and elementvalue holds its text; both
			// are cleared at each end tag, so text is assigned to the element that closes.
			string elementvalue = null;

			//指定したURLの最終更新日
			DateTime lastmodified = new DateTime(1, 1, 1);

			//リトライカウンタ
			int retryCounter = 0;

			//RSSの最大項目数
			const int maxItemCount = 50;

			//RSS解釈
			try {
				// A failure on the first node ends the read only when it leaves the reader in the
				// Error state.
				xr.Read();
			} catch {
				if (xr.ReadState == ReadState.Error) {
					xr.Close();
					xr = null;
					return null;
				}
			}
			for (; !xr.EOF && !userStopped; ){
				//RSSの値を読んでarlistに挿入
				if (xr.NodeType != XmlNodeType.XmlDeclaration) {
					//要素開始の場合
					if (xr.NodeType == XmlNodeType.Element) {
						// rss and rdf:RDF are handled as RSS and feed as Atom; the result object
						// is created only here, so a document without one of these roots yields
						// null.
						if (xr.Name == "rss" || xr.Name == "rdf:RDF" || xr.Name == "feed") {
							if (xr.Name == "rss" || xr.Name == "rdf:RDF") {
								type = XmlType.RSS;
							} else if (xr.Name == "feed") {
								type = XmlType.Atom;
							}

							//XMLにインスタンスを格納
							r = new myRSS(URL);
						} else if (xr.Name == "item" || xr.Name == "entry") {
							//開始要素がITEMであれば続く要素はRSSデータと判断

							//日数によってはbreakされるかどうかチェックする
							//ただしチェックを行うかどうかのフラグを確認してから処理する
							if (parameters.checkDaysEnabled) {
								//OPMLに対して日数によってbreakを有効にしているかどうか
								if (limitByDate) {
									//RSSに対して指定された日数よりも前の記事だったら以降は処理しない
									if (datestring != null) {
										// Site-level date check at the start of each item: the
										// cutoff is today's midnight minus siteDays, and a channel
										// date before it stops the whole feed. Example: on the
										// 10th with siteDays 3 the cutoff is the 7th at 00:00, so
										// a channel dated the 6th gets no articles beyond those
										// already read.
										DateTime dt = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
										dt = dt.Subtract(new TimeSpan(parameters.siteDays, 0, 0, 0));

										//OPMLの基準日を過ぎていたら抜ける
										if (myUtility.DateTimeFromW3CDTF(datestring) < dt) {
											break;
										}
									} else {
										//WebサーバーのLast-Modifiedをもとに判断
										if (!(lastmodified.Year == 1 && lastmodified.Month == 1 && lastmodified.Day == 1)) {
											DateTime dt = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
											dt = dt.Subtract(new TimeSpan(parameters.siteDays, 0, 0, 0));

											//OPMLの基準日を過ぎていたら抜ける
											if (lastmodified < dt) {
												break;
											}
										}
									}
								}
							}

							//指定された件数全部読み込んだら終了
							if (maxItemCount <= r.itemCount ||
								(parameters.checkCountEnabled && limitByCount && parameters.itemCount <= r.itemCount)) {
								// Checked at the start of the next item once the limit is full: 50
								// articles at most, or parameters.itemCount when both count flags
								// are on. Example: with itemCount 10, the eleventh item ends the
								// read.
								break;
							}
							// From here until the item ends, field elements fill the tmp values.
							isLoaded = true;
						} else if (xr.Name == "title" || xr.Name == "link" || 
							xr.Name == "description" || xr.Name == "dc:date" || xr.Name == "modified" || xr.Name == "summary") {
							// Atom links carry their target in the href attribute of
							// rel=alternate; inside an entry it becomes the article link, outside
							// it becomes the site link and its Last-Modified is fetched at once.
							if (type == XmlType.Atom && xr.Name == "link") {
								if (xr.HasAttributes) {
									string attribute = xr.GetAttribute("rel");
									if (attribute == "alternate") {
										if (isLoaded) {					
											tmpLink = xr.GetAttribute("href");
										} else {
											link = xr.GetAttribute("href");
											lastmodified = GetLastModified(link);
										}
									}
								}
							}

							lastelement = xr.Name;
						}
						else {
							// Any other element clears lastelement, so its text is not taken as a
							// field value.
							lastelement = null;
						}
					} else if (xr.NodeType == XmlNodeType.EndElement) {
						if (xr.Name == "rss" || xr.Name == "rdf:RDF" || xr.Name == "feed") {
							//RSS終了なので終わる
							break;
						} else if (xr.Name == "item" || xr.Name == "entry") {
							//指定された件数全部読み込んだら終了
							if (maxItemCount <= r.itemCount ||
								(parameters.checkCountEnabled && limitByCount && parameters.itemCount <= r.itemCount)) {
								break;
							}

							// An article needs both a title and a link; otherwise it is dropped.
							if (tmpTitle != null && tmpLink != null && r != null) {
								//読み込みを許可
								bool loadItem = true;

								//日数によってはbreakされるかどうかチェックする
								//ただしチェックを行うかどうかのフラグを確認してから処理する
								if (parameters.checkDaysEnabled) {
									//OPMLに対して日数によってbreakを有効にしているかどうか
									if (limitByDate) {
										//RSSに対して指定された日数よりも前の記事だったら以降は処理しない
										if (tmpDatestring != null) {
											// Unlike the site check, an article older than today's
											// midnight minus itemDays is only skipped, and reading
											// continues with the next one.
											DateTime dt = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
											dt = dt.Subtract(new TimeSpan(parameters.itemDays, 0, 0, 0));

											//OPMLの基準日を過ぎていたら追加しない
											if (myUtility.DateTimeFromW3CDTF(tmpDatestring) < dt) {
												loadItem = false;
											}
										}
									}
								}
							
								if (loadItem == true) {
									r.AddItem(tmpTitle, tmpLink, tmpDescription, myUtility.DateTimeFromW3CDTF(tmpDatestring));
								}
							}

							isLoaded = false;
							tmpTitle = null;
							tmpLink = null;
							tmpDescription = null;
							tmpDatestring = null;
						} else if (xr.Name == "title" || xr.Name == "link" ||
							xr.Name == "description" || xr.Name == "dc:date" || xr.Name == "modified" || xr.Name == "summary") {
							// Elements outside an item or entry describe the site; the first of each
							// is kept, so an image or text input block cannot replace them. Inside
							// an item they fill the article fields.
							if (!isLoaded) {
								switch (xr.Name) {
									case "title":
										if (title == null) {
											title = elementvalue;
										}
										break;
									case "link":
										if (link == null) {
											link = elementvalue;
											// The first site link triggers an HTTP request for its
											// Last-Modified header, used for the date limit and as
											// the fallback site date.
											lastmodified = GetLastModified(link);
										}
										break;
									case "description":
										if (description == null) {
											description = elementvalue;
										}
										break;
									case "dc:date":
										// Unlike title, link and description, a later dc:date or
										// modified replaces an earlier one.
										datestring = elementvalue;
										break;
									case "modified":
										datestring = elementvalue;
										break;
								}
							} else {
								switch (xr.Name) {
									case "title":
										tmpTitle = elementvalue;
										break;
									case "link":
										tmpLink = elementvalue;
										break;
									case "description":
										tmpDescription = elementvalue;
										break;
									case "dc:date":
										tmpDatestring = elementvalue;
										break;
									case "modified":
										tmpDatestring = elementvalue;
										break;
									// Atom summary is stored as the article description; at site
									// level it is not kept.
									case "summary":
										tmpDescription = elementvalue;
										break;
								}
							}
						}
						lastelement = null;
						elementvalue = null;
					} else if (xr.NodeType == XmlNodeType.Text) {
						//要素の中にインナーテキストがあれば表示
						if (lastelement != null) {
							// Atom link text is ignored because its target comes from the href
							// attribute.
							if (!(type == XmlType.Atom && lastelement == "link")) {
								elementvalue = xr.Value;
							}
						}
					}
				}

				//次へ
				try {
					xr.Read();
				} catch {
				}
				// Every read that leaves the reader in the Error state counts, whether it threw or
				// returned false. Up to five are tolerated; the sixth gives up and the whole feed
				// counts as unreadable.
				if (xr.ReadState == ReadState.Error) {
					retryCounter++;
					if (5 < retryCounter) {
						xr.Close();
						xr = null;
						return null;
					}
				}
			}

			//サイト情報が取得できていたら
			if (r != null && title != null) {
				r.Title = title;
				r.Link = link;
				r.Description = description;
				if (datestring != null && datestring != "") {
					r.Date = myUtility.DateTimeFromW3CDTF(datestring);
				} else if (!(lastmodified.Year == 1 && lastmodified.Month == 1 && lastmodified.Day == 1)) {
					r.Date = lastmodified;
				} else {
					r.Date = new System.DateTime(1, 1, 1);
				}

				//RSSに何も項目がなかったら
				if (r.itemCount == 0) {
					// A feed without articles gets one placeholder article using the site link,
					// description and date, so the cursor always has an article to show.
					r.AddItem("記事がありません。", r.Link, r.Description, r.Date); ;
				}
			} else {
				r = null;
			}

			xr.Close();
			xr = null;

			return r;
		}

		/// <summary>
		/// RSSで指定されているURLの最終更新時間を取得
		/// </summary>
        private static DateTime GetLastModified(string url) {
			// Returns the year-1 value unless the server answers 200 with a Last-Modified header;
			// an invalid URI, a network failure or an error status, which GetResponse reports by
			// throwing, all end in the catch with that value.
			DateTime lm = new DateTime(1, 1, 1);

			try {
				System.Uri RSSURL = new System.Uri(url);

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RSSURL);
				HttpWebResponse response = (HttpWebResponse) request.GetResponse();

				//200 OK以外、またはLast-Modifiedがない場合は初期値を返す
				if (response.StatusCode == HttpStatusCode.OK && response.Headers["Last-Modified"] != null) {
					lm = response.LastModified;
				}

				response.Close();
			} catch {
			}

			return lm;
		}

		/// <summary>
		/// XMLの種類を示す値
		/// </summary>
		enum XmlType {
			/// <summary>
			/// Unknown until a root element is seen.
			/// </summary>
			Unknown = 0,
			RSS = 1,
			Atom = 2,
		}
	}
}
