/*
 * Shows a borderless feed ticker window that loads feeds through myRSSManager and steps through
 * their sites and items. The constructor reads the config and OPML files and places the window,
 * and the first activation starts a load. timerLoadingMonitor polls manager.Loading and then calls
 * UpdateSummary, which fills the labels and tooltips and starts either the marquee or the refresh
 * timer. timerRefresh advances one item per tick, and timerReload reloads all feeds. Minimizing
 * hides the window and starts a thread that shows items as the tray tip, and the stealth handlers
 * fade the window out and back in. The shared parameters object holds every setting, and closing
 * writes it and the OPML list back to disk.
 */
namespace DropTicker
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Diagnostics;

	public partial class formDrop : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set on the first Activated event only, so that the border is removed and the first load
		/// starts just once.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// True while the window is hidden in the tray; clearing it ends the loop of tasktrayThread
		/// after its current sleep.
		/// </summary>
		private bool isTasktrayEnable = false;
		private System.Windows.Forms.Label labelSiteTitle;
		private System.Windows.Forms.Label labelMinimize;
		private System.Windows.Forms.Label labelQuit;
		private System.Windows.Forms.Label labelSiteSummary;
		private System.Windows.Forms.ImageList imagelistDrop;
		private System.Windows.Forms.Label labelTitle;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerLoadingMonitor;
		private System.Windows.Forms.ToolTip tooltipDrop;
		/// <summary>
		/// Created in the constructor from the loaded parameters; it owns the feed list, the
		/// loading state and the current site and item cursors.
		/// </summary>
		private myRSSManager manager = null;
		private myParameters parameters = null;
		private System.Windows.Forms.Label labelSiteForward;
		/// <summary>
		/// Links and title of the site and item on show, filled by UpdateSummary and read by the
		/// click, copy and resize handlers.
		/// </summary>
		private string siteLink = "";
		private string summaryTitle = "";
		private string summaryLink = "";
		private System.Windows.Forms.MenuItem menuItemSiteDelete;
		private System.Windows.Forms.Timer timerRefresh;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemMarquee;
		private System.Windows.Forms.MenuItem menuItemTopMost;
		private System.Windows.Forms.ContextMenu contextmenuDrop;
		private System.Windows.Forms.MenuItem menuItemFixedPosition;
		private System.Windows.Forms.NotifyIcon notifyIconDrop;
		private System.Windows.Forms.ContextMenu contextTaskTray;
		private System.Windows.Forms.MenuItem menuItemTasktrayRestore;
		private System.Windows.Forms.MenuItem menuItemTaskTrayQuit;
		private System.Windows.Forms.Timer timerReload;
		private System.Windows.Forms.MenuItem menuItemQuit;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemSiteUrl;
		private System.Windows.Forms.MenuItem menuItemSummaryUrl;
		private System.Windows.Forms.MenuItem menuItemTaskTraySummaryOpen;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.Timer timerMarquee;
		/// <summary>
		/// Negated offset of the press inside labelTitle, added to later mouse positions so that
		/// dragging moves the window by the cursor's travel.
		/// </summary>
		private System.Drawing.Point mousePoint;
		private System.Windows.Forms.MenuItem menuItemPasteUrl;
		/// <summary>
		/// Cursor position recorded when a hover starts; the stealth fade runs only if the cursor
		/// is still there when timerStealthOn ticks, and MouseMove on the title bar labels clears
		/// the flag to cancel it.
		/// </summary>
		private bool mouseHover = false;
		private int mouseHoverX = 0;
		private int mouseHoverY = 0;
		private System.Windows.Forms.Timer timerStealthOn;
		private System.Windows.Forms.Timer timerStealthOff;
		private System.Windows.Forms.Label labelReload;
		private System.Windows.Forms.Label labelStop;
		private System.Windows.Forms.Label labelSetup;
		private System.Windows.Forms.Label labelSummaryBack;
		private System.Windows.Forms.Label labelSummaryForward;
		private System.Windows.Forms.Panel panelToolbox;
		private System.Windows.Forms.MenuItem menuItemOpenRSSList;
		private System.Windows.Forms.MenuItem menuItem5;
		/// <summary>
		/// Ticks of the current load, used to draw a growing row of dots; it cycles from 0 to 100.
		/// </summary>
		private int loadingCount = 0;
		/// <summary>
		/// The most recently started tray thread; older tray threads compare themselves with it and
		/// stop once a newer one has replaced them.
		/// </summary>
		private Thread threadTasktray = null;

		public formDrop()
		{
			InitializeComponent();

			// Config and OPML files sit beside the executable.
			string fname = myUtility.GetAppPath() + @"\DropTickerConfig.xml";
			parameters = myUtility.ReadConfig(fname);
			manager = new myRSSManager(parameters);

			string reader_fname = myUtility.GetAppPath() + @"\DropTickerOpml.xml";
			myOPMLReader.ReadFile(reader_fname, manager.opmllist);
			// A group named "DropTicker Default" is put first when the OPML file lacks one, so the
			// list always has that entry.
			if(!manager.IsExistOpml(manager.opmllist, "DropTicker Default"))
			{
				manager.opmllist.Insert(0, new myOPML("DropTicker Default", true));
			}

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			notifyIconDrop.Visible = true;
			menuItemTasktrayRestore.Enabled = false;

			// SetParameters runs first, so that timers, opacity, colors and fonts are set before
			// the window is placed and shown.
			SetParameters();
			// A saved value of -1 on either axis means no position, and the designer location is
			// kept. Only the upper bounds are checked: on a 1920×1080 screen a saved X of 2000
			// centres the window instead.
			if(parameters.savedPositionX != -1 && parameters.savedPositionY != -1)
			{
				if(parameters.savedPositionX < Screen.PrimaryScreen.Bounds.Width)
				{
					if(parameters.savedPositionY < Screen.PrimaryScreen.Bounds.Height)
					{
						Left = parameters.savedPositionX;
						Top = parameters.savedPositionY;
					}
					else
					{
						Left = Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
						Top = Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
					}
				}
				else
				{
					Left = Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
					Top = Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
				}
			}
			// The saved width is applied in every case, including when no position was saved. The
			// limits are lifted for it, and formDrop_SizeChanged sets those of the mode again.
			this.MinimumSize = Size.Empty;
			this.MaximumSize = Size.Empty;
			Width = parameters.savedWidth;
		}

		private void Terminate()
		{
			// Terminate runs from Closing, so every way of closing the window saves its position
			// and width and writes the feed list back.
			parameters.savedPositionX = Left;
			parameters.savedPositionY = Top;
			// The stored width is the current width plus 8; the constructor applies it as it
			// stands.
			parameters.savedWidth = Width + 8;

			// The tray icon is hidden before the files are written, so it is gone while the write
			// runs.
			notifyIconDrop.Visible = false;

			string fname = myUtility.GetAppPath() + @"\DropTickerConfig.xml";
			myUtility.WriteConfig(fname, parameters);

			string writer_fname = myUtility.GetAppPath() + @"\DropTickerOpml.xml";
			// Writes the OPML list, which includes any sites added or deleted during the session.
			myOPMLWriter.OPMLWriter(writer_fname, manager.opmllist, true, true);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formDrop));
			this.labelTitle = new System.Windows.Forms.Label();
			this.imagelistDrop = new System.Windows.Forms.ImageList(this.components);
			this.labelSiteTitle = new System.Windows.Forms.Label();
			this.labelMinimize = new System.Windows.Forms.Label();
			this.labelQuit = new System.Windows.Forms.Label();
			this.labelSiteSummary = new System.Windows.Forms.Label();
			this.timerLoadingMonitor = new System.Windows.Forms.Timer(this.components);
			this.tooltipDrop = new System.Windows.Forms.ToolTip(this.components);
			this.labelSiteForward = new System.Windows.Forms.Label();
			this.labelReload = new System.Windows.Forms.Label();
			this.labelStop = new System.Windows.Forms.Label();
			this.labelSetup = new System.Windows.Forms.Label();
			this.labelSummaryBack = new System.Windows.Forms.Label();
			this.labelSummaryForward = new System.Windows.Forms.Label();
			this.timerRefresh = new System.Windows.Forms.Timer(this.components);
			this.timerMarquee = new System.Windows.Forms.Timer(this.components);
			this.contextmenuDrop = new System.Windows.Forms.ContextMenu();
			this.menuItemSiteDelete = new System.Windows.Forms.MenuItem();
			this.menuItemSiteUrl = new System.Windows.Forms.MenuItem();
			this.menuItemSummaryUrl = new System.Windows.Forms.MenuItem();
			this.menuItemPasteUrl = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenRSSList = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemMarquee = new System.Windows.Forms.MenuItem();
			this.menuItemTopMost = new System.Windows.Forms.MenuItem();
			this.menuItemFixedPosition = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemQuit = new System.Windows.Forms.MenuItem();
			this.notifyIconDrop = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextTaskTray = new System.Windows.Forms.ContextMenu();
			this.menuItemTasktrayRestore = new System.Windows.Forms.MenuItem();
			this.menuItemTaskTraySummaryOpen = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemTaskTrayQuit = new System.Windows.Forms.MenuItem();
			this.timerReload = new System.Windows.Forms.Timer(this.components);
			this.timerStealthOn = new System.Windows.Forms.Timer(this.components);
			this.timerStealthOff = new System.Windows.Forms.Timer(this.components);
			this.panelToolbox = new System.Windows.Forms.Panel();
			this.panelToolbox.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AllowDrop = true;
			this.labelTitle.BackColor = System.Drawing.Color.LightSlateGray;
			this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelTitle.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(73, 17);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "DropTicker";
			this.labelTitle.DragEnter += new System.Windows.Forms.DragEventHandler(this.myDragEnter);
			this.labelTitle.MouseEnter += new System.EventHandler(this.labelTitle_MouseEnter);
			this.labelTitle.MouseHover += new System.EventHandler(this.labelTitle_MouseHover);
			this.labelTitle.DragDrop += new System.Windows.Forms.DragEventHandler(this.myDragDrop);
			this.labelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseUp);
			this.labelTitle.DoubleClick += new System.EventHandler(this.labelTitle_DoubleClick);
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
			// 
			// imagelistDrop
			// 
			this.imagelistDrop.ImageSize = new System.Drawing.Size(17, 17);
			this.imagelistDrop.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistDrop.ImageStream")));
			this.imagelistDrop.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// labelSiteTitle
			// 
			this.labelSiteTitle.AllowDrop = true;
			this.labelSiteTitle.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelSiteTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSiteTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSiteTitle.Location = new System.Drawing.Point(90, 0);
			this.labelSiteTitle.Name = "labelSiteTitle";
			this.labelSiteTitle.Size = new System.Drawing.Size(374, 17);
			this.labelSiteTitle.TabIndex = 2;
			this.labelSiteTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSiteTitle.DragEnter += new System.Windows.Forms.DragEventHandler(this.myDragEnter);
			this.labelSiteTitle.MouseEnter += new System.EventHandler(this.labelSiteTitle_MouseEnter);
			this.labelSiteTitle.DragDrop += new System.Windows.Forms.DragEventHandler(this.myDragDrop);
			this.labelSiteTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelSiteTitle_MouseUp);
			this.labelSiteTitle.MouseLeave += new System.EventHandler(this.labelSiteTitle_MouseLeave);
			// 
			// labelMinimize
			// 
			this.labelMinimize.BackColor = System.Drawing.Color.LightSlateGray;
			this.labelMinimize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelMinimize.ImageIndex = 6;
			this.labelMinimize.ImageList = this.imagelistDrop;
			this.labelMinimize.Location = new System.Drawing.Point(464, 0);
			this.labelMinimize.Name = "labelMinimize";
			this.labelMinimize.Size = new System.Drawing.Size(17, 17);
			this.labelMinimize.TabIndex = 3;
			this.tooltipDrop.SetToolTip(this.labelMinimize, "最小化");
			this.labelMinimize.Click += new System.EventHandler(this.labelMinimize_Click);
			this.labelMinimize.MouseHover += new System.EventHandler(this.labelMinimize_MouseHover);
			this.labelMinimize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelMinimize_MouseMove);
			// 
			// labelQuit
			// 
			this.labelQuit.BackColor = System.Drawing.Color.LightSlateGray;
			this.labelQuit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelQuit.ImageIndex = 7;
			this.labelQuit.ImageList = this.imagelistDrop;
			this.labelQuit.Location = new System.Drawing.Point(480, 0);
			this.labelQuit.Name = "labelQuit";
			this.labelQuit.Size = new System.Drawing.Size(17, 17);
			this.labelQuit.TabIndex = 4;
			this.tooltipDrop.SetToolTip(this.labelQuit, "終了");
			this.labelQuit.Click += new System.EventHandler(this.labelQuit_Click);
			this.labelQuit.MouseHover += new System.EventHandler(this.labelQuit_MouseHover);
			this.labelQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelQuit_MouseMove);
			// 
			// labelSiteSummary
			// 
			this.labelSiteSummary.AllowDrop = true;
			this.labelSiteSummary.BackColor = System.Drawing.SystemColors.Control;
			this.labelSiteSummary.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelSiteSummary.Location = new System.Drawing.Point(91, 17);
			this.labelSiteSummary.Name = "labelSiteSummary";
			this.labelSiteSummary.Size = new System.Drawing.Size(376, 21);
			this.labelSiteSummary.TabIndex = 5;
			this.labelSiteSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSiteSummary.DragEnter += new System.Windows.Forms.DragEventHandler(this.myDragEnter);
			this.labelSiteSummary.MouseEnter += new System.EventHandler(this.labelSiteSummary_MouseEnter);
			this.labelSiteSummary.DragDrop += new System.Windows.Forms.DragEventHandler(this.myDragDrop);
			this.labelSiteSummary.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelSiteSummary_MouseUp);
			this.labelSiteSummary.MouseLeave += new System.EventHandler(this.labelSiteSummary_MouseLeave);
			// 
			// timerLoadingMonitor
			// 
			this.timerLoadingMonitor.Tick += new System.EventHandler(this.timerLoadingMonitor_Tick);
			// 
			// tooltipDrop
			// 
			this.tooltipDrop.AutoPopDelay = 10000;
			this.tooltipDrop.InitialDelay = 250;
			this.tooltipDrop.ReshowDelay = 100;
			this.tooltipDrop.ShowAlways = true;
			// 
			// labelSiteForward
			// 
			this.labelSiteForward.BackColor = System.Drawing.Color.LightSlateGray;
			this.labelSiteForward.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSiteForward.ImageIndex = 4;
			this.labelSiteForward.ImageList = this.imagelistDrop;
			this.labelSiteForward.Location = new System.Drawing.Point(72, 0);
			this.labelSiteForward.Name = "labelSiteForward";
			this.labelSiteForward.Size = new System.Drawing.Size(19, 17);
			this.labelSiteForward.TabIndex = 6;
			this.tooltipDrop.SetToolTip(this.labelSiteForward, "次のサイト");
			this.labelSiteForward.Click += new System.EventHandler(this.labelSiteForward_Click);
			// 
			// labelReload
			// 
			this.labelReload.BackColor = System.Drawing.Color.Transparent;
			this.labelReload.ImageIndex = 0;
			this.labelReload.ImageList = this.imagelistDrop;
			this.labelReload.Location = new System.Drawing.Point(0, 0);
			this.labelReload.Name = "labelReload";
			this.labelReload.Size = new System.Drawing.Size(18, 23);
			this.labelReload.TabIndex = 7;
			this.tooltipDrop.SetToolTip(this.labelReload, "リロード");
			this.labelReload.Click += new System.EventHandler(this.labelReload_Click);
			// 
			// labelStop
			// 
			this.labelStop.BackColor = System.Drawing.Color.Transparent;
			this.labelStop.ImageIndex = 1;
			this.labelStop.ImageList = this.imagelistDrop;
			this.labelStop.Location = new System.Drawing.Point(18, 0);
			this.labelStop.Name = "labelStop";
			this.labelStop.Size = new System.Drawing.Size(18, 23);
			this.labelStop.TabIndex = 8;
			this.tooltipDrop.SetToolTip(this.labelStop, "停止");
			this.labelStop.Click += new System.EventHandler(this.labelStop_Click);
			// 
			// labelSetup
			// 
			this.labelSetup.BackColor = System.Drawing.Color.Transparent;
			this.labelSetup.ImageIndex = 2;
			this.labelSetup.ImageList = this.imagelistDrop;
			this.labelSetup.Location = new System.Drawing.Point(36, 0);
			this.labelSetup.Name = "labelSetup";
			this.labelSetup.Size = new System.Drawing.Size(18, 23);
			this.labelSetup.TabIndex = 9;
			this.tooltipDrop.SetToolTip(this.labelSetup, "サイト一覧と設定");
			this.labelSetup.Click += new System.EventHandler(this.labelSetup_Click);
			// 
			// labelSummaryBack
			// 
			this.labelSummaryBack.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryBack.ImageIndex = 3;
			this.labelSummaryBack.ImageList = this.imagelistDrop;
			this.labelSummaryBack.Location = new System.Drawing.Point(54, 0);
			this.labelSummaryBack.Name = "labelSummaryBack";
			this.labelSummaryBack.Size = new System.Drawing.Size(18, 23);
			this.labelSummaryBack.TabIndex = 10;
			this.tooltipDrop.SetToolTip(this.labelSummaryBack, "前の記事");
			this.labelSummaryBack.Click += new System.EventHandler(this.labelSummaryBack_Click);
			// 
			// labelSummaryForward
			// 
			this.labelSummaryForward.BackColor = System.Drawing.Color.Transparent;
			this.labelSummaryForward.ImageIndex = 4;
			this.labelSummaryForward.ImageList = this.imagelistDrop;
			this.labelSummaryForward.Location = new System.Drawing.Point(72, 0);
			this.labelSummaryForward.Name = "labelSummaryForward";
			this.labelSummaryForward.Size = new System.Drawing.Size(18, 23);
			this.labelSummaryForward.TabIndex = 11;
			this.tooltipDrop.SetToolTip(this.labelSummaryForward, "次の記事");
			this.labelSummaryForward.Click += new System.EventHandler(this.labelSummaryForward_Click);
			// 
			// timerRefresh
			// 
			this.timerRefresh.Interval = 10000;
			this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
			// 
			// timerMarquee
			// 
			this.timerMarquee.Interval = 25;
			this.timerMarquee.Tick += new System.EventHandler(this.timerMarquee_Tick);
			// 
			// contextmenuDrop
			// 
			this.contextmenuDrop.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemSiteDelete,
																							 this.menuItemSiteUrl,
																							 this.menuItemSummaryUrl,
																							 this.menuItemPasteUrl,
																							 this.menuItem5,
																							 this.menuItemOpenRSSList,
																							 this.menuItem2,
																							 this.menuItemMarquee,
																							 this.menuItemTopMost,
																							 this.menuItemFixedPosition,
																							 this.menuItem4,
																							 this.menuItemQuit});
			this.contextmenuDrop.Popup += new System.EventHandler(this.contextmenuDrop_Popup);
			// 
			// menuItemSiteDelete
			// 
			this.menuItemSiteDelete.Index = 0;
			this.menuItemSiteDelete.Text = "選択サイトの削除";
			this.menuItemSiteDelete.Click += new System.EventHandler(this.menuItemSiteDelete_Click);
			// 
			// menuItemSiteUrl
			// 
			this.menuItemSiteUrl.Index = 1;
			this.menuItemSiteUrl.Text = "選択サイトのURLをコピー";
			this.menuItemSiteUrl.Click += new System.EventHandler(this.menuItemSiteUrl_Click);
			// 
			// menuItemSummaryUrl
			// 
			this.menuItemSummaryUrl.Index = 2;
			this.menuItemSummaryUrl.Text = "選択記事のURLをコピー";
			this.menuItemSummaryUrl.Click += new System.EventHandler(this.menuItemSummaryUrl_Click);
			// 
			// menuItemPasteUrl
			// 
			this.menuItemPasteUrl.Index = 3;
			this.menuItemPasteUrl.Text = "リンクを貼り付け";
			this.menuItemPasteUrl.Click += new System.EventHandler(this.menuItemPasteUrl_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "-";
			// 
			// menuItemOpenRSSList
			// 
			this.menuItemOpenRSSList.Index = 5;
			this.menuItemOpenRSSList.Text = "記事一覧を開く";
			this.menuItemOpenRSSList.Click += new System.EventHandler(this.menuItemOpenRSSList_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// menuItemMarquee
			// 
			this.menuItemMarquee.Index = 7;
			this.menuItemMarquee.Text = "マーキー表示";
			this.menuItemMarquee.Click += new System.EventHandler(this.menuItemMarquee_Click);
			// 
			// menuItemTopMost
			// 
			this.menuItemTopMost.Index = 8;
			this.menuItemTopMost.Text = "最前面に表示";
			this.menuItemTopMost.Click += new System.EventHandler(this.menuItemTopMost_Click);
			// 
			// menuItemFixedPosition
			// 
			this.menuItemFixedPosition.Index = 9;
			this.menuItemFixedPosition.Text = "位置・サイズを固定";
			this.menuItemFixedPosition.Click += new System.EventHandler(this.menuItemFixedPosition_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 10;
			this.menuItem4.Text = "-";
			// 
			// menuItemQuit
			// 
			this.menuItemQuit.Index = 11;
			this.menuItemQuit.Text = "終了";
			this.menuItemQuit.Click += new System.EventHandler(this.menuItemQuit_Click);
			// 
			// notifyIconDrop
			// 
			this.notifyIconDrop.ContextMenu = this.contextTaskTray;
			this.notifyIconDrop.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconDrop.Icon")));
			this.notifyIconDrop.Text = "DropTicker";
			this.notifyIconDrop.DoubleClick += new System.EventHandler(this.notifyIconDrop_DoubleClick);
			// 
			// contextTaskTray
			// 
			this.contextTaskTray.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemTasktrayRestore,
																							 this.menuItemTaskTraySummaryOpen,
																							 this.menuItem3,
																							 this.menuItemTaskTrayQuit});
			// 
			// menuItemTasktrayRestore
			// 
			this.menuItemTasktrayRestore.Index = 0;
			this.menuItemTasktrayRestore.Text = "メインウィンドウを表示";
			this.menuItemTasktrayRestore.Click += new System.EventHandler(this.menuItemTasktrayRestore_Click);
			// 
			// menuItemTaskTraySummaryOpen
			// 
			this.menuItemTaskTraySummaryOpen.Index = 1;
			this.menuItemTaskTraySummaryOpen.Text = "記事を開く";
			this.menuItemTaskTraySummaryOpen.Click += new System.EventHandler(this.menuItemTaskTraySummaryOpen_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// menuItemTaskTrayQuit
			// 
			this.menuItemTaskTrayQuit.Index = 3;
			this.menuItemTaskTrayQuit.Text = "終了";
			this.menuItemTaskTrayQuit.Click += new System.EventHandler(this.menuItemTasktrayQuit_Click);
			// 
			// timerReload
			// 
			this.timerReload.Interval = 600000;
			this.timerReload.Tick += new System.EventHandler(this.timerReload_Tick);
			// 
			// timerStealthOn
			// 
			this.timerStealthOn.Tick += new System.EventHandler(this.timerStealthOn_Tick);
			// 
			// timerStealthOff
			// 
			this.timerStealthOff.Tick += new System.EventHandler(this.timerStealthOff_Tick);
			// 
			// panelToolbox
			// 
			this.panelToolbox.BackColor = System.Drawing.Color.Transparent;
			this.panelToolbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelToolbox.Controls.Add(this.labelReload);
			this.panelToolbox.Controls.Add(this.labelStop);
			this.panelToolbox.Controls.Add(this.labelSetup);
			this.panelToolbox.Controls.Add(this.labelSummaryBack);
			this.panelToolbox.Controls.Add(this.labelSummaryForward);
			this.panelToolbox.Location = new System.Drawing.Point(0, 16);
			this.panelToolbox.Name = "panelToolbox";
			this.panelToolbox.Size = new System.Drawing.Size(91, 24);
			this.panelToolbox.TabIndex = 12;
			// 
			// formDrop
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 12);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(496, 39);
			this.Controls.Add(this.panelToolbox);
			this.Controls.Add(this.labelSiteForward);
			this.Controls.Add(this.labelSiteSummary);
			this.Controls.Add(this.labelQuit);
			this.Controls.Add(this.labelMinimize);
			this.Controls.Add(this.labelSiteTitle);
			this.Controls.Add(this.labelTitle);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formDrop";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DropTicker";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formDrop_Closing);
			this.SizeChanged += new System.EventHandler(this.formDrop_SizeChanged);
			this.Load += new System.EventHandler(this.formDrop_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.myDragDrop);
			this.Closed += new System.EventHandler(this.formDrop_Closed);
			this.Activated += new System.EventHandler(this.formDrop_Activated);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.formDrop_Paint);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.myDragEnter);
			this.panelToolbox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main()
		{
			// The mutex name includes the install folder, so copies in different folders can run
			// at once. Backslashes are replaced because a backslash in a named mutex separates a
			// kernel namespace prefix.
			string mutex_name = "DropTicker104" + Application.StartupPath.Replace(@"\", "/");
			System.Threading.Mutex mutex = new System.Threading.Mutex(false, mutex_name);
			// A zero timeout makes the check non-blocking: if another instance holds the mutex,
			// only the message is shown and the process ends.
			if(mutex.WaitOne(0, false) == false)
			{
				MessageBox.Show("既に起動しています。", "DropTicker", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				Application.Run(new formDrop());
			}

			// Keeps the mutex reachable until the message loop returns, so the garbage collector
			// cannot free it and release the single-instance lock early.
			GC.KeepAlive(mutex);
		}

		/// <summary>
		/// With no border, only the bottom and right black edges are drawn; the labels supply the
		/// other edges with their own borders.
		/// </summary>
		private void formDrop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Pen pen = new Pen(Color.Black);
			g.DrawLine(pen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
			g.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
			pen.Dispose();
			pen = null;
			g = null;
		}

		private void formDrop_Activated(object sender, System.EventArgs e)
		{
			if(initialized == false)
			{
				initialized = true;
			
				// The border is removed on the first activation instead of in the designer, and
				// the saved TopMost state is applied at the same moment.
				this.FormBorderStyle = FormBorderStyle.None;
				this.TopMost = parameters.topMost;

				// A load starts only when the OPML list has at least one entry; otherwise the
				// labels keep their designer text.
				if(0 < manager.opmllist.Count)
				{
					labelSiteTitle.Text = "";
					labelSiteSummary.Text = "";
					labelReload.Enabled = false;
					manager.Loading = true;
					loadingCount = 0;
					timerLoadingMonitor.Start();
					manager.Reload();
				}
			}
		}

		private void formDrop_SizeChanged(object sender, System.EventArgs e)
		{
			panelToolbox.Left = 0;
			panelToolbox.Top = 16;
			// Labels follow the width: with the default width of 496, the site title gets 496 - 73
			// - 31 = 392 pixels, and the summary gets 496 - 73 - 19 - 17 = 387 pixels.
			labelSiteTitle.Width = this.Width - labelTitle.Width - 1 - 30;
			labelSiteSummary.Width = this.Width - labelTitle.Width - labelSiteForward.Width - 17;
			labelMinimize.Left = this.Width - 33;
			labelQuit.Left = this.Width - 17;

			// The limits of the current mode are set again for the new size: fixed holds it, and
			// otherwise the width may range from 300 to 1280 while the height is held.
			SetFixedPosition(parameters.fixedPosition);

			// A title shorter than width / (font size + 3) characters is shown without measuring;
			// for 387 pixels at 9 points that is 32 characters. Longer titles are cut to fit by
			// MeasureString.
			string record = this.summaryTitle;
			if(record.Length < labelSiteSummary.Width / (labelSiteSummary.Font.Size + 3))
			{
				labelSiteSummary.Text = record;
			}
			else
			{
				labelSiteSummary.Text = MeasureString(record, labelSiteSummary.Font, labelSiteSummary.Width - 10);
			}
		}

		private void labelQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void labelMinimize_Click(object sender, System.EventArgs e)
		{
			// Saves the current geometry before hiding, because the window stays hidden until it
			// is restored from the tray.
			parameters.savedPositionX = Left;
			parameters.savedPositionY = Top;
			parameters.savedWidth = Width;

			this.TopMost = false;
			menuItemTasktrayRestore.Enabled = true;
			Hide();

			// threadTasktray is set before Start, so the new thread's loop check passes at once
			// and any older tray thread sees it has been replaced.
			Thread thread = new Thread(new ThreadStart(tasktrayThread));
			threadTasktray = thread;
			thread.Start();
		}

		private void labelTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				// Only a left press records the offset; MouseMove uses it while the left button
				// stays down.
				mousePoint = new Point(-e.X, -e.Y);
			}
		}

		private void labelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.mouseHover = false;
			// In fixed mode the drag is ignored, but the hover flag is still cleared.
			if((e.Button & MouseButtons.Left) == MouseButtons.Left && parameters.fixedPosition == false)
			{
				// Example: a press at X 10 stores -10; a move to X 25 sets Left to Left - 10 + 25,
				// so the window moves 15 pixels to the right.
				SetDesktopLocation(this.Left + mousePoint.X + e.X, this.Top + mousePoint.Y + e.Y);
			}
		}

		private void myDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A link dragged from a browser gives the Link effect and files give Copy. myDragDrop
			// uses the effect to choose how to read the data.
			if(e.Data.GetDataPresent("UniformResourceLocator"))
			{
				e.Effect = DragDropEffects.Link;
			}
			else if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void myDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops are ignored while a load is running, so only one load at a time is started
			// from here.
			if(manager.Loading)
			{
				return;
			}
			timerRefresh.Stop();
			// Moves the summary back to its rest position in case a marquee was mid-scroll.
			labelSiteSummary.Left = panelToolbox.Width;
			if(e.Effect == DragDropEffects.Link)
			{
				// A dropped link is read in its Text form as the URL.
				string url = e.Data.GetData(DataFormats.Text).ToString();

				labelSiteTitle.Text = "";
				labelSiteSummary.Text = "読み込み中... [1/1]";
				manager.Loading = true;
				loadingCount = 0;
				timerLoadingMonitor.Start();
				manager.Reload(url);
			}
			else if(e.Effect == DragDropEffects.Copy)
			{
				// Only the first dropped file is loaded; an empty drop does nothing and the
				// refresh timer stays stopped.
				string[] urls = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				if(0 < urls.GetLength(0))
				{
					labelSiteTitle.Text = "読み込み中... [1/1]";
					labelSiteSummary.Text = "";
					manager.Loading = true;
					loadingCount = 0;
					timerLoadingMonitor.Start();
					manager.Reload(urls[0]);
				}
			}
		}

		private void labelSiteTitle_MouseEnter(object sender, System.EventArgs e)
		{
			labelSiteTitle.ForeColor = Color.FromName(parameters.selectionColor);
			Font font = labelSiteTitle.Font;
			// The old font is disposed only after the label holds the new one. Enter adds
			// underline with OR, and Leave toggles it off again with XOR.
			labelSiteTitle.Font = new Font(font.Name, font.Size, font.Style | FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			font.Dispose();
		}

		private void labelSiteTitle_MouseLeave(object sender, System.EventArgs e)
		{
			labelSiteTitle.ForeColor = Color.FromName(parameters.siteForeColor);
			Font font = labelSiteTitle.Font;
			labelSiteTitle.Font = new Font(font.Name, font.Size, font.Style ^ FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			font.Dispose();
		}

		private void labelSiteSummary_MouseEnter(object sender, System.EventArgs e)
		{
			labelSiteSummary.ForeColor = Color.FromName(parameters.selectionColor);
			Font font = labelSiteSummary.Font;
			labelSiteSummary.Font = new Font(font.Name, font.Size, font.Style | FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			font.Dispose();
		}

		private void labelSiteSummary_MouseLeave(object sender, System.EventArgs e)
		{
			labelSiteSummary.ForeColor = Color.FromName(parameters.summaryForeColor);
			Font font = labelSiteSummary.Font;
			labelSiteSummary.Font = new Font(font.Name, font.Size, font.Style ^ FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			font.Dispose();
		}

		private void labelSiteTitle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				if(siteLink != "")
				{
					if(!siteLink.StartsWith("http://") && !siteLink.StartsWith("https://"))
					{
						siteLink = "http://" + siteLink;
					}
					// GetLaunchUrl returns null for anything that is not an absolute http or https
					// URI, and then nothing is started.
					string url = GetLaunchUrl(siteLink);
					if(url != null)
					{
						// The URL goes either to the configured browser as its argument or to the
						// shell's default handler.
						if(parameters.bootupApplicationEnable == true)
						{
							Process.Start(parameters.bootupApplication, url);
						}
						else
						{
							Process.Start(url);
						}
					}
				}
			}
			else if(e.Button == MouseButtons.Right)
			{
				// A right click on any of the three text labels opens the same context menu at the
				// cursor.
				contextmenuDrop.Show((Label)sender, new Point(e.X, e.Y));
			}
		}

		private void labelSiteSummary_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				if(summaryLink != "")
				{
					if(!summaryLink.StartsWith("http://") && !summaryLink.StartsWith("https://"))
					{
						summaryLink = "http://" + summaryLink;
					}
					string url = GetLaunchUrl(summaryLink);
					if(url != null)
					{
						if(parameters.bootupApplicationEnable == true)
						{
							Process.Start(parameters.bootupApplication, url);
						}
						else
						{
							Process.Start(url);
						}
					}
				}
			}
			else if(e.Button == MouseButtons.Right)
			{
				contextmenuDrop.Show((Label)sender, new Point(e.X, e.Y));
			}
		}

		private static string GetLaunchUrl(string link)
		{
			Uri uri;
			if(Uri.TryCreate(link, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				return uri.AbsoluteUri;
			}
			return null;
		}

		private string MeasureString(string text, Font font, int width)
		{
			// The bitmap only provides a Graphics object for measuring; its size does not limit
			// the measurement.
			Bitmap bmp = new Bitmap(32, width);
			Graphics g = Graphics.FromImage(bmp);

			SizeF sizef = g.MeasureString(text, font);

			bool cutting = false;
			// Removes one character at a time until the text plus a 5 pixel margin fits, but never
			// below one character. The text is measured again after each cut.
			while(width < sizef.Width + 5 && 1 < text.Length)
			{
				text = text.Substring(0, text.Length - 1);
				sizef = g.MeasureString(text, font);
				cutting = true;
			}

			// The ellipsis is added only when something was cut, and it is added after the fit
			// test, so it is not counted in the width.
			if(cutting == true)
			{
				text += "...";
			}

			g.Dispose();
			g = null;
			bmp.Dispose();
			bmp = null;
            
			return text;
		}

		private string MeasureStringLinefeed(string text, Font font, int width)
		{
			Bitmap bmp = new Bitmap(32, width);
			Graphics g = Graphics.FromImage(bmp);

			SizeF sizef = g.MeasureString(text, font);
			string store = "";

			int width_length = 0;
			// Each line starts as a character chunk of estimated length: 400 pixels at 8.25 points
			// gives 400 / 6.25 = 64 characters.
			width_length = (int)(width / (font.Size - 2));
			if(width < sizef.Width)
			{
				int cursor = 0;
				string record = "";
				// Walks the text chunk by chunk, advancing the cursor by the length actually kept,
				// so no character is skipped or repeated.
				while(cursor < text.Length - 1)
				{
					if(cursor + width_length <= text.Length)
					{
						record = text.Substring(cursor, width_length);
					}
					else
					{
						record = text.Substring(cursor, text.Length - cursor);
					}
					// A chunk ends just after its first CRLF, so existing line breaks are kept.
					if(0 <= record.IndexOf("\r\n"))
					{
						record = record.Substring(0, record.IndexOf("\r\n") + 2);
					}
					sizef = g.MeasureString(record, font);
					// The chunk is shortened until its measured width fits within the pixel width.
					while(width < sizef.Width && 1 <= record.Length)
					{
						record = record.Substring(0, record.Length - 1);
						sizef = g.MeasureString(record, font);
					}
					store += record;
					// A CRLF is added after each line that does not already end in one.
					if(record.Substring(record.Length - 2, 2) != "\r\n")
					{
						store += "\r\n";
					}
					cursor += record.Length;
				}
			}
			else
			{
				// Text that already fits is returned unchanged, with no breaks added.
				store = text;
			}

			g.Dispose();
			g = null;
			bmp.Dispose();
			bmp = null;

			return store;
		}

		private void labelSiteForward_Click(object sender, System.EventArgs e)
		{
			// Timers are stopped so that none of them moves the cursor during the site change;
			// UpdateSummary restarts the right ones.
			if(parameters.marquee == true)
			{
				timerMarquee.Stop();
			}
			timerRefresh.Stop();
			manager.GoForwardSite();
			UpdateSummary();
			timerRefresh.Start();
		}

		private void menuItemSiteDelete_Click(object sender, System.EventArgs e)
		{
			string name;
			string link;
			string desc;
			int rsslist_no;
			int rsslist_count;
			// The site's name and index are read before the dialog so the confirmation shows which
			// site will go.
			manager.GetSite(out name, out link, out desc, out rsslist_no, out rsslist_count);

			if(parameters.marquee == true)
			{
				timerMarquee.Stop();
			}
			timerRefresh.Stop();
			if(MessageBox.Show(this, "選択されたサイト[ " + name + " ]を削除してよろしいですか。", "DropTicker", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				// The site is deleted by its index in the list, and only after a Yes answer.
				manager.DeleteSite(rsslist_no);
			}

			UpdateSummary();
			timerRefresh.Start();
		}

		private void menuItemTopMost_Click(object sender, System.EventArgs e)
		{
			SetTopMost(!menuItemTopMost.Checked);
		}

		private void menuItemFixedPosition_Click(object sender, System.EventArgs e)
		{
			SetFixedPosition(!menuItemFixedPosition.Checked);
		}

		private void menuItemMarquee_Click(object sender, System.EventArgs e)
		{
			SetMarquee(!menuItemMarquee.Checked);
		}

		private void SetTopMost(bool check)
		{
			parameters.topMost = check;
			menuItemTopMost.Checked = parameters.topMost;
			this.TopMost = parameters.topMost;
		}

		private void SetFixedPosition(bool check)
		{
			// The setting is stored in parameters and so is saved at close; the menu check follows
			// it.
			parameters.fixedPosition = check;
			menuItemFixedPosition.Checked = parameters.fixedPosition;
			if(check == true)
			{
				this.MaximumSize = new Size(this.Width, this.Height);
				this.MinimumSize = new Size(this.Width, this.Height);
			}
			else
			{
				this.MaximumSize = new Size(1280, this.Height);
				this.MinimumSize = new Size(300, this.Height);
			}
		}

		private void SetMarquee(bool check)
		{
			parameters.marquee = check;
			menuItemMarquee.Checked = parameters.marquee;
		}

		private void SetParameters()
		{
			SetFixedPosition(parameters.fixedPosition);

			// Units differ per timer: reloadInterval is in minutes (10 → 600000 ms),
			// refreshInterval in seconds, and marqueeInterval is scaled by 5 (5 → 25 ms per
			// marquee step).
			timerReload.Interval = parameters.reloadInterval * 60 * 1000;
			timerRefresh.Interval = parameters.refreshInterval * 1000;
			timerMarquee.Interval = parameters.marqueeInterval * 5;
			
			// Opacity is stored as a percentage; 80 becomes 0.8.
			this.Opacity = parameters.opacity / 100.0f;

			labelTitle.ForeColor = Color.FromName(parameters.titleForeColor);
			labelTitle.BackColor = Color.FromName(parameters.titleBackColor);
			// The buttons on the title row share the title background, and the form takes the
			// summary background so the area behind the labels matches.
			labelSiteForward.BackColor = labelTitle.BackColor;
			labelMinimize.BackColor = labelTitle.BackColor;
			labelQuit.BackColor = labelTitle.BackColor; 

			labelSiteTitle.ForeColor = Color.FromName(parameters.siteForeColor);
			labelSiteTitle.BackColor = Color.FromName(parameters.siteBackColor);
			labelSiteSummary.ForeColor = Color.FromName(parameters.summaryForeColor);
			labelSiteSummary.BackColor = Color.FromName(parameters.summaryBackColor);
			this.BackColor = labelSiteSummary.BackColor;

			labelSiteTitle.Font = myUtility.GetFont(parameters.siteFont);
			labelSiteSummary.Font = myUtility.GetFont(parameters.summaryFont);
		}

		private void contextmenuDrop_Popup(object sender, System.EventArgs e)
		{
			menuItemMarquee.Checked = parameters.marquee;
			menuItemTopMost.Checked = parameters.topMost;
			menuItemFixedPosition.Checked = parameters.fixedPosition;
			// Site and item actions are enabled only when the manager holds at least one feed;
			// paste stays enabled so a first feed can be added.
			if(0 < manager.RSSCount)
			{
				menuItemSiteDelete.Enabled = true;
				menuItemSiteUrl.Enabled = true;
				menuItemSummaryUrl.Enabled = true;
				menuItemOpenRSSList.Enabled = true;
			}
			else
			{
				menuItemSiteDelete.Enabled = false;
				menuItemSiteUrl.Enabled = false;
				menuItemSummaryUrl.Enabled = false;
				menuItemOpenRSSList.Enabled = false;
			}
		}

		/// <summary>
		/// Runs on its own thread after the window is hidden. Every refreshInterval seconds it
		/// advances one item and shows it as the tray tip, until isTasktrayEnable is cleared or
		/// a later minimize has started another tray thread. The step and the tip run on the UI
		/// thread, so they never meet the refresh timer's step.
		/// </summary>
		private void tasktrayThread()
		{
			string record = "";
			isTasktrayEnable = true;
			while(isTasktrayEnable && threadTasktray == Thread.CurrentThread)
			{
				// Invoke blocks this thread until the UI thread has run the step, and the sleep
				// stays outside it so the UI is not held during the wait.
				this.Invoke((MethodInvoker)delegate
				{
					manager.GoForward();
					record = manager.GetItem();
					// The tip is kept to 60 characters plus "...", which is 63 in all, the longest
					// text NotifyIcon accepts.
					if(60 < record.Length)
					{
						record = record.Substring(0, 60) + "...";
					}
					this.notifyIconDrop.Text = record;
				});
				Thread.Sleep(parameters.refreshInterval * 1000);
			}
		}

		private void menuItemTasktrayRestore_Click(object sender, System.EventArgs e)
		{
			// The window is shown with a border, which is then removed again.
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			Show();
			// Clearing the flag lets the tray thread leave its loop after its current sleep.
			isTasktrayEnable = false;
			notifyIconDrop.Text = "DropTicker";
			menuItemTasktrayRestore.Enabled = false;
			this.FormBorderStyle = FormBorderStyle.None;
			if(parameters.topMost)
			{
				this.TopMost = true;
			}
		}

		private void menuItemTasktrayQuit_Click(object sender, System.EventArgs e)
		{
			isTasktrayEnable = false;
			Close();
		}

		private void menuItemQuit_Click(object sender, System.EventArgs e)
		{
			// Closing then runs Terminate, which stores these values again from the same window.
			parameters.savedPositionX = Left;
			parameters.savedPositionY = Top;
			parameters.savedWidth = Width + 8;
			Close();
		}

		private void menuItemSiteUrl_Click(object sender, System.EventArgs e)
		{
			// The second argument keeps the link on the clipboard after the program exits.
			System.Windows.Forms.Clipboard.SetDataObject(siteLink, true);
		}

		private void menuItemSummaryUrl_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetDataObject(summaryLink, true);
		}

		private void labelTitle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				contextmenuDrop.Show((Label)sender, new Point(e.X, e.Y));
			}
		}

		private void menuItemTaskTraySummaryOpen_Click(object sender, System.EventArgs e)
		{
			// Opens the current item the same way as a left click on the summary label.
			if(summaryLink != "")
			{
				if(!summaryLink.StartsWith("http://") && !summaryLink.StartsWith("https://"))
				{
					summaryLink = "http://" + summaryLink;
				}
				string url = GetLaunchUrl(summaryLink);
				if(url != null)
				{
					if(parameters.bootupApplicationEnable == true)
					{
						Process.Start(parameters.bootupApplication, url);
					}
					else
					{
						Process.Start(url);
					}
				}
			}
		}

		private void timerReload_Tick(object sender, System.EventArgs e)
		{
			// The timer keeps ticking when automatic reload is off, but then nothing is done.
			if(parameters.reload)
			{
				labelSiteTitle.Text = "";
				manager.Loading = true;
				loadingCount = 0;
				timerLoadingMonitor.Start();
				manager.Reload();
			}
		}

		private void timerMarquee_Tick(object sender, System.EventArgs e)
		{
			// Each tick moves the summary 5 pixels left until it is within 5 pixels of the
			// toolbox. From a width of 496 with a 91 pixel toolbox, 80 ticks bring Left to 96, and
			// it then snaps to 91; at 25 ms that is 2 seconds.
			if(panelToolbox.Width + 5 < labelSiteSummary.Left)
			{
				labelSiteSummary.Left = labelSiteSummary.Left - 5;
			}
			else
			{
				labelSiteSummary.Left = panelToolbox.Width;
				if(parameters.marquee == true)
				{
					timerMarquee.Stop();
				}
				// When the scroll ends, the paint style set for the marquee is switched off and
				// the refresh timer starts, so the next item comes one refresh interval after the
				// scroll stops.
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
				this.Refresh();
				timerRefresh.Start();
			}
		}


		private void timerLoadingMonitor_Tick(object sender, System.EventArgs e)
		{
			if(manager.Loading == false)
			{
				// When the load ends with an error, the count of loaded feeds out of those
				// requested is shown for half a second before the summary appears.
				if(manager.Error)
				{
					labelSiteTitle.Text = "";
					string record = "";
					if(0 <= manager.LoadCount && 0 < manager.RequestCount)
					{
						record = "読み込みエラー [" + manager.LoadCount.ToString() + "/" + manager.RequestCount.ToString() + "] ";
					}
					else
					{
						record = "読み込みエラー [0/1] ";
					}
					labelSiteSummary.Text = record;
					record = null;
					this.Refresh();
					// The sleeps run on the UI thread, so the window does not respond during them.
					Thread.Sleep(500);
				}
				labelReload.Enabled = true;
				this.Refresh();
				Thread.Sleep(500);
				// UpdateSummary also stops this monitor timer, so polling ends here.
				UpdateSummary();
				timerRefresh.Start();
			}
			else
			{
				if(manager.Error)
				{
					labelSiteTitle.Text = "";
					string record = "";
					if(0 <= manager.LoadCount && 0 < manager.RequestCount)
					{
						record = "読み込みエラー [" + manager.LoadCount.ToString() + "/" + manager.RequestCount.ToString() + "] ";
					}
					else
					{
						record = "読み込みエラー [0/1] ";
					}
					labelSiteSummary.Text = record;
					record = null;
					this.Refresh();
					Thread.Sleep(100);
				}
				else
				{
					labelSiteTitle.Text = "";
					// The counter shows the feed now loading: with LoadCount 2 and RequestCount 5
					// it reads [3/5].
					string record = "読み込み中 [" + ( manager.LoadCount + 1).ToString() + "/" + manager.RequestCount.ToString() + "] ";
					// One dot is added for every 5 ticks, so the row grows to 20 dots and then
					// starts again from empty.
					record += new string('.', loadingCount / 5);
					if(loadingCount < 100)
					{
						loadingCount++;
					}
					else
					{
						loadingCount = 0;
					}
					labelSiteSummary.Text = record;
					record = null;
				}
			}
		}

		private void timerRefresh_Tick(object sender, System.EventArgs e)
		{
			manager.GoForward();
			UpdateSummary();
		}

		private void UpdateSummary()
		{
			string name = null;
			string link = null;
			string desc = null;
			int rsslist_no = -1;
			int rsslist_count = -1;
			string sumdesc = null;
			int summary_no = -1;
			int summary_count = -1;

			// Polling stops here, and not in the caller, so each path that shows an item also ends
			// the monitor.
			timerLoadingMonitor.Stop();

			manager.GetSite(out name, out link, out desc, out rsslist_no, out rsslist_count);
			siteLink = link;
			// The item's title and link are written straight into the fields that the click, copy
			// and resize handlers read.
			manager.GetItem(out summaryTitle, out summaryLink, out sumdesc, out summary_no, out summary_count);
			// A valid item index and a non-zero count are needed to show the "[site/total] name -
			// (item/total)" header; indexes are shown counting from one.
			if(0 <= summary_no && 0 < summary_count)
			{
				name = "[" + (rsslist_no + 1).ToString() + "/" + rsslist_count.ToString() + "] " + name;
				name += " - (" + (summary_no + 1).ToString() + "/" + summary_count.ToString() + ")";
			}
			else
			{
				name = "[0/0] 表示可能なサイトがありません";
			}
			labelSiteTitle.Text = name;
			if(desc != "")
			{
				// Descriptions are wrapped to 400 pixels with the title font so the tooltip stays
				// narrow.
				desc = MeasureStringLinefeed(desc, labelTitle.Font, 400);
				tooltipDrop.SetToolTip(labelSiteTitle, link + "\r\n" + desc);
			}
			else
			{
				tooltipDrop.SetToolTip(labelSiteTitle, link);
			}

			timerRefresh.Stop();
			if(parameters.marquee == true)
			{
				// In marquee mode the summary starts at the right edge of the window, and
				// timerMarquee_Tick scrolls it left.
				labelSiteSummary.Left = this.Width;
			}
			// The no-measure limit here divides by font size + 2, while the resize handler uses +
			// 3: for 387 pixels at 9 points that is 35 characters.
			if(summaryTitle.Length < labelSiteSummary.Width / (labelSiteSummary.Font.Size + 2))
			{
				labelSiteSummary.Text = summaryTitle;
			}
			else
			{
				labelSiteSummary.Text = MeasureString(summaryTitle, labelSiteSummary.Font, labelSiteSummary.Width - 10);
			}

			if(sumdesc != "")
			{
				sumdesc = MeasureStringLinefeed(sumdesc, labelTitle.Font, 400);
				tooltipDrop.SetToolTip(labelSiteSummary, summaryTitle + "\r\n\r\n" + sumdesc);
			}
			else
			{
				tooltipDrop.SetToolTip(labelSiteSummary, summaryTitle);
			}

            // Restarting the reload timer after each item resets its countdown, so reloads are
            // measured from the last change on screen.
            this.timerReload.Start();
			if(parameters.marquee == true)
			{
				// Double buffering is turned on while the label scrolls, and timerMarquee_Tick
				// turns AllPaintingInWmPaint off when the scroll ends.
				this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
				timerMarquee.Start();
			}
			else
			{
				timerRefresh.Start();
			}

			name = null;
			desc = null;

			GC.Collect();
		}

		private void menuItemPasteUrl_Click(object sender, System.EventArgs e)
		{
			IDataObject iData = Clipboard.GetDataObject();
			if(iData.GetDataPresent(DataFormats.Text))
			{
				string url = (string)iData.GetData(DataFormats.Text);
				if(url != null && url.StartsWith("http://"))
				{
					timerRefresh.Stop();
					labelSiteSummary.Left = panelToolbox.Width;
					labelSiteTitle.Text = "";
					labelSiteSummary.Text = "読み込み中... [1/1]";
					manager.Loading = true;
					loadingCount = 0;
					timerLoadingMonitor.Start();
					manager.Reload(url);
				}
				url = null;
			}
		}

		private void labelMinimize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseHover = false;
		}

		private void labelQuit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseHover = false;
		}

		private void labelTitle_MouseHover(object sender, System.EventArgs e)
		{
			Stealth_MouseHover();
		}

		private void labelMinimize_MouseHover(object sender, System.EventArgs e)
		{
			Stealth_MouseHover();
		}

		private void labelQuit_MouseHover(object sender, System.EventArgs e)
		{
			Stealth_MouseHover();
		}

		private void Stealth_MouseHover()
		{
			// A hover arms the fade only when stealth is on, no mouse button is held and no hover
			// is already pending.
			if(parameters.stealthEnabled == false) return;
			if(0 < (Control.MouseButtons & System.Windows.Forms.MouseButtons.Left)) return;
			if(0 < (Control.MouseButtons & System.Windows.Forms.MouseButtons.Right)) return;
			if(0 < (Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle)) return;
			if(this.mouseHover == true) return;
			this.mouseHover = true;
			this.mouseHoverX = Cursor.Position.X;
			this.mouseHoverY = Cursor.Position.Y;
			// stealthInterval is in milliseconds and is how long the cursor must stay still before
			// the fade.
			this.timerStealthOn.Interval = parameters.stealthInterval;
			this.timerStealthOn.Start();
		}

		private void timerStealthOn_Tick(object sender, System.EventArgs e)
		{
			if(this.mouseHover == true)
			{
				// If the cursor has moved since the hover began, nothing happens and the timer
				// stays running for the next check.
				if(Cursor.Position.X == this.mouseHoverX && Cursor.Position.Y == this.mouseHoverY)
				{
					if(parameters.topMost == true)
					{
						this.TopMost = false;
					}
					// The fade lowers opacity by 10 points every 100 ms on the UI thread: from 80
					// that is 9 steps, about 0.9 seconds.
					for(int ctrl = parameters.opacity; ctrl >= 0; ctrl -= 10)
					{
						this.Opacity = ctrl / 100.0f;
						Thread.Sleep(100);
					}
					this.Opacity = 0;
					// With TopMost dropped and the window sent to the back, windows behind it can
					// be used while it is invisible.
					this.SendToBack();
					this.SendToBack();
					this.timerStealthOn.Stop();
					// The window reappears after 3 seconds, whatever the cursor does.
					this.timerStealthOff.Interval = 3000;
					this.timerStealthOff.Start();
				}
			}
		}
		
		private void timerStealthOff_Tick(object sender, System.EventArgs e)
		{
			if(parameters.topMost == true)
			{
				this.TopMost = true;
			}
			// The fade-in climbs in steps of 10 points, and the exact percentage is set
			// afterwards: with 85 the loop stops at 80, then 0.85 is applied.
			for(int ctrl = 0; ctrl <= parameters.opacity; ctrl += 10)
			{
				this.Opacity = ctrl / 100.0f;
				Thread.Sleep(100);
			}
			this.Opacity = parameters.opacity / 100.0f;
			timerStealthOff.Stop();
			// Clearing the flag allows the next hover to start another fade.
			this.mouseHover = false;
		}

		private void notifyIconDrop_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click only restores the window while it is in tray mode.
			if(isTasktrayEnable)
			{
				this.FormBorderStyle = FormBorderStyle.FixedSingle;
				Show();
				isTasktrayEnable = false;
				notifyIconDrop.Text = "DropTicker";
				menuItemTasktrayRestore.Enabled = false;
				this.FormBorderStyle = FormBorderStyle.None;
				if(parameters.topMost)
				{
					this.TopMost = true;
				}
			}
		}

		/// <summary>
		/// A double click on the title fades the window at once, without the hover wait, if stealth
		/// is on and no fade is pending.
		/// </summary>
		private void labelTitle_DoubleClick(object sender, System.EventArgs e)
		{
			if(parameters.stealthEnabled == false) return;
			if(this.mouseHover == true) return;
			this.mouseHover = true;
			if(parameters.topMost == true)
			{
				this.TopMost = false;
			}
			for(int ctrl = parameters.opacity; ctrl >= 0; ctrl -= 10)
			{
				this.Opacity = ctrl / 100.0f;
				Thread.Sleep(100);
			}
			this.Opacity = 0;
			this.SendToBack();
			this.SendToBack();
			this.timerStealthOff.Interval = 3000;
			this.timerStealthOff.Start();
		}

		private void formDrop_Closed(object sender, System.EventArgs e)
		{
		}

		private void formDrop_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Terminate();
		}

		private void labelTitle_MouseEnter(object sender, System.EventArgs e)
		{
			// In fixed mode with stealth on, merely entering the title fades the window, since it
			// cannot be dragged then.
			if(parameters.fixedPosition == false || parameters.stealthEnabled == false) return;
			this.mouseHover = true;
			if(parameters.topMost == true)
			{
				this.TopMost = false;
			}
			for(int ctrl = parameters.opacity; ctrl >= 0; ctrl -= 10)
			{
				this.Opacity = ctrl / 100.0f;
				Thread.Sleep(100);
			}
			this.Opacity = 0;
			this.SendToBack();
			this.SendToBack();
			this.timerStealthOff.Interval = 3000;
			this.timerStealthOff.Start();
		}

		private void formDrop_Load(object sender, System.EventArgs e)
		{
		}

		private void labelReload_Click(object sender, System.EventArgs e)
		{
			// All four timers are stopped and UserStopped is set on the manager before a new load
			// starts, so no timer steps during the reload.
			timerMarquee.Stop();
			timerRefresh.Stop();
			timerReload.Stop();
			timerLoadingMonitor.Stop();
			manager.UserStopped = true;
			labelSiteSummary.Left = panelToolbox.Width;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			labelSiteTitle.Text = "";
			manager.Loading = true;
			loadingCount = 0;
			timerLoadingMonitor.Start();
			// The reload button stays disabled until timerLoadingMonitor_Tick sees the load
			// finish.
			labelReload.Enabled = false;
			manager.Reload();
			GC.Collect();
		}

		private void labelStop_Click(object sender, System.EventArgs e)
		{
			timerMarquee.Stop();
			timerRefresh.Stop();
			timerReload.Stop();
			timerLoadingMonitor.Stop();
			manager.UserStopped = true;
			labelSiteSummary.Left = panelToolbox.Width;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			manager.UserStopped = true;
			labelSiteTitle.Text = "";
			labelSiteSummary.Text = "";
			// The reload button is enabled so a new load can be started by hand.
			labelReload.Enabled = true;
		}

		private void labelSetup_Click(object sender, System.EventArgs e)
		{
			timerMarquee.Stop();
			timerRefresh.Stop();
			timerReload.Stop();
			timerLoadingMonitor.Stop();
			manager.UserStopped = true;
			labelSiteSummary.Left = panelToolbox.Width;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			// TopMost is dropped while the modal editor is open, so the ticker does not cover it;
			// it is restored after the editor closes.
			if(parameters.topMost == true)
			{
				this.TopMost = false;
			}
			formEdit edit = new formEdit(manager, parameters);
			edit.ShowDialog();
			// Edited settings are applied whether or not the editor reports changes.
			SetParameters();
			// When the editor reports changes, the feeds are loaded again; otherwise the current
			// item is shown again and the refresh timer restarts.
			if(edit.editUpdate == true)
			{
				labelSiteTitle.Text = "";
				manager.Loading = true;
				loadingCount = 0;
				labelReload.Enabled = false;
				timerLoadingMonitor.Start();
				manager.Reload();
			}
			else
			{
				UpdateSummary();
				timerRefresh.Enabled = false;
				timerRefresh.Enabled = true;
				timerRefresh.Start();
			}
			edit.Dispose();
			edit=null;
			if(parameters.topMost == true)
			{
				this.TopMost = true;
			}
			GC.Collect();
		}

		private void labelSummaryBack_Click(object sender, System.EventArgs e)
		{
			timerMarquee.Stop();
			timerRefresh.Stop();
			timerReload.Stop();
			timerLoadingMonitor.Stop();
			manager.UserStopped = true;
			labelSiteSummary.Left = panelToolbox.Width;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			// Moves back one item; UpdateSummary then shows it and restarts the timers for the
			// current mode.
			manager.GoBack();
			UpdateSummary();
			timerRefresh.Start();
		}

		private void labelSummaryForward_Click(object sender, System.EventArgs e)
		{
			timerMarquee.Stop();
			timerRefresh.Stop();
			timerReload.Stop();
			timerLoadingMonitor.Stop();
			manager.UserStopped = true;
			labelSiteSummary.Left = panelToolbox.Width;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			manager.GoForward();
			UpdateSummary();
			timerRefresh.Start();
		}

		private void menuItemOpenRSSList_Click(object sender, System.EventArgs e)
		{
			string fname = Application.StartupPath + @"\rsslist.xml";
			bool result;

			// The manager writes rsslist.xml, and rsslist.html from the same folder is then opened
			// in the configured browser or the default handler.
			result = manager.WriteRSSList(fname);
			fname = System.IO.Path.Combine(Application.StartupPath, "rsslist.html");
			if(result == true)
			{
				if(parameters.bootupApplicationEnable == true)
				{
					Process.Start(parameters.bootupApplication, fname);
				}	
				else
				{
					Process.Start(fname);
				}
			}
			else
			{
				// The message is shown when writing the list fails, and no page is opened.
				MessageBox.Show("記事一覧の作成に失敗しました。", "DropTicker", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
