/*
 * Builds a tabbed settings window for the ticker: a tree editor for categories and their sites,
 * general and article-limit settings, colour and font choices, and an about page. The constructor
 * copies values from the passed myParameters into the controls and copies the manager's OPML list
 * into a private working list. TreeViewSet turns that list into a two-level tree in which each
 * site node packs its two limit flags and its link into its Tag string. Edits stay in the tree
 * until a tab's update button writes them back. TreeViewGet rebuilds the working list from the
 * tree before it replaces the manager's list or is saved as OPML, and the setup and design buttons
 * assign control values into the parameters object. The public editUpdate flag is raised when the
 * site list or the date limits change.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DropTicker
{
	/// <summary>
	/// formEdit.cs の概略の説明です。
	/// </summary>
	public class formEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPageEdit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TreeView treeViewEdit;
		private System.Windows.Forms.ImageList imagelistEdit;
		private System.Windows.Forms.TextBox textSiteLink;
		private System.Windows.Forms.TextBox textSiteName;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonSiteDelete;
		private System.Windows.Forms.Button buttonSiteUpdate;
		private System.Windows.Forms.Button buttonSiteAdd;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Working copy of the categories that the tree is built from and read back into. It is
		/// separate from manager.opmllist, so tree edits, OPML loads and OPML saves leave the
		/// manager's list alone until buttonUpdateEdit_Click replaces it.
		/// </summary>
		private ArrayList opmllist = new ArrayList();
		/// <summary>
		/// Owner of the list the constructor copies from and buttonUpdateEdit_Click writes back to.
		/// Its IsExistOpml is also used after an OPML file is loaded.
		/// </summary>
		private myRSSManager manager;
		/// <summary>
		/// Settings object passed to the constructor. The setup and design update buttons assign
		/// its fields straight from the controls, and the version link reads it.
		/// </summary>
		private myParameters parameters;
		private Button buttonOPMLLoad;
		private GroupBox groupboxOPML;
		private Button buttonOPMLSave;
		private Label labelOPML;
		private GroupBox groupboxGroup;
		private GroupBox groupboxSite;
		/// <summary>
		/// Names captured by treeViewEdit_MouseDown when a node is clicked. The rename handlers
		/// pass them to IsExistTreeNode so that a node keeping its own name isn't reported as a
		/// duplicate, and they put them back into the textboxes when a rename is refused.
		/// </summary>
		private string originalCategoryName = "";
		private string originalSiteName = "";
		/// <summary>
		/// Screen position of the cursor, recorded when the context menu pops up.
		/// menuItemDelete_Click converts it back to tree coordinates to find the node the menu was
		/// opened over.
		/// </summary>
		private int menuSourceX;
		private int menuSourceY;
		private TabControl tabDrop;
		private TabPage tabPageSetup;
		private ColorComboBox colorcomboTitleBackColor;
		private ColorComboBox colorcomboTitleForeColor;
		private ColorComboBox colorcomboSiteBackColor;
		private ColorComboBox colorcomboSiteForeColor;
		private ColorComboBox colorcomboSummaryBackColor;
		private ColorComboBox colorcomboSummaryForeColor;
		private ColorComboBox colorcomboSelectionColor;
		private TextBox textCategoryName;
		private TabPage tabPageVersion;
		private CheckBox checkCategory;
		private Button buttonCategoryDelete;
		private Button buttonGategoryAdd;
		private Button buttonCategoryUpdate;
		private Label label13;
		private Label label14;
		private GroupBox groupVersion;
		private LinkLabel linkVersion;
		private Label label15;
		private ContextMenu contextmenuEdit;
		private MenuItem menuItemDelete;
		private Button buttonUpdateSetup;
		private Button buttonUpdateEdit;
		private PictureBox pictureBox1;
		/// <summary>
		/// Raised by buttonUpdateEdit_Click, and by buttonUpdateSetup_Click when the date-limit
		/// switch or either day count changes. Nothing in this class sets it back to false.
		/// </summary>
		public bool editUpdate = false;
		private ToolTip tooltipEdit;
		private Label label19;
		private Label label17;
		private Label label16;
		private Label label12;
		private Label label11;
		private Label label10;
		private NumericUpDown updownMarquee;
		private Label labelCheckboxReload;
		private CheckBox checkAutoReload;
		private NumericUpDown updownOpaque;
		private Button buttonBootupApplication;
		private CheckBox checkBootupApplication;
		private Label label18;
		private TextBox textBootupApplication;
		private Label label9;
		private Label label7;
		private CheckBox checkMarquee;
		private NumericUpDown updownReload;
		private Label label6;
		private NumericUpDown updownRefresh;
		private Label label5;
		private Label label8;
		private GroupBox groupboxGeneral;
		private Label label20;
		private Label label21;
		private CheckBox checkCheckDaysEnabled;
		private NumericUpDown updownSiteDays;
		private NumericUpDown updownItemDays;
		private Label label22;
		private TabPage tabPageDesign;
		private GroupBox groupboxColor;
		private Label labelColorComboSelect;
		private Label labelColorComboSummaryFore;
		private Label labelColorComboSiteFore;
		private Button buttonSummaryFont;
		private TextBox textSummaryFont;
		private Button buttonSiteFont;
		private TextBox textSiteFont;
		private Label labelColorSummary;
		private Label labelColorToolbar;
		private Label labelColorSite;
		private Label labelColorTitle;
		private Label labelTextSiteFont;
		private Label labelTextSummaryFont;
		private Label labelColorComboTitleFore;
		private Label labelColorComboTitleBack;
		private Label labelColorComboSummaryBack;
		private Label labelColorComboSiteBack;
		private GroupBox groupLimitation;
		private Label label23;
		private Label label24;
		private Label label25;
		private Label label26;
		private NumericUpDown updownStealth;
		private CheckBox checkCheckCountEnabled;
		private Label label27;
		private CheckBox checkStealthEnabled;
		private Label label28;
		private CheckBox checkboxLimitByDate;
		private CheckBox checkboxLimitByCount;
		private NumericUpDown updownItemCount;
		private Label label29;
		private Button buttonUpdateDesign;

		/// <summary>
		/// Designer layout runs first, then the seven colour combo boxes are created in code and
		/// placed, then the controls are filled from Parameters and the manager's list, and last
		/// the tree is built. The order matters: the combos must exist before their Text is set
		/// from the parameters, and opmllist must be filled before TreeViewSet reads it.
		/// </summary>
		public formEdit( myRSSManager Manager, myParameters Parameters )
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			int form_x;
			int form_y;
			// Vertical layout for the Design tab: group_y is the first row, form_yMargin the row
			// pitch and group_yMargin a two-row step. The extra offsets (-15, -5, +5) open gaps
			// between the title, site, summary and selection blocks. Worked through, the rows are:
			// title back 80, title fore 105, site back 140, site fore 165, site font 190, summary
			// back 225, summary fore 250, summary font 275, selection 310.
			int group_y = 80;
			int form_yMargin = 25;
			int group_yMargin = form_yMargin + 25;
			
			form_x = 140;
			form_y = 21;
			// Each combo gets a Name equal to its field name, because colorSelectedIndexChanged
			// switches on that Name to decide which preview label to repaint.
			this.colorcomboTitleBackColor = new ColorComboBox();
			this.colorcomboTitleBackColor.Location = new System.Drawing.Point( 136, group_y );
			this.colorcomboTitleBackColor.Name = "colorcomboTitleBackColor";
			this.colorcomboTitleBackColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboTitleBackColor.TabIndex = 0;
			// Index 1 is only a starting choice; further down, the constructor overwrites each
			// combo's Text with the saved colour name.
			this.colorcomboTitleBackColor.SelectedIndex = 1;
			this.colorcomboTitleBackColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboTitleBackColor.Leave += new System.EventHandler(this.colorLeave);
			this.colorcomboTitleForeColor = new ColorComboBox();
			this.colorcomboTitleForeColor.Location = new System.Drawing.Point( 136, group_y + form_yMargin );
			this.colorcomboTitleForeColor.Name = "colorcomboTitleForeColor";
			this.colorcomboTitleForeColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboTitleForeColor.TabIndex = 0;
			this.colorcomboTitleForeColor.SelectedIndex = 1;
			this.colorcomboTitleForeColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboTitleForeColor.Leave += new System.EventHandler(this.colorLeave);

			this.colorcomboSiteBackColor = new ColorComboBox();
			this.colorcomboSiteBackColor.Location = new System.Drawing.Point( 136, group_y + group_yMargin + (form_yMargin-15) );
			this.colorcomboSiteBackColor.Name = "colorcomboSiteBackColor";
			this.colorcomboSiteBackColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboSiteBackColor.TabIndex = 0;
			this.colorcomboSiteBackColor.SelectedIndex = 1;
			this.colorcomboSiteBackColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboSiteBackColor.Leave += new System.EventHandler(this.colorLeave);
			this.colorcomboSiteForeColor = new ColorComboBox();
			this.colorcomboSiteForeColor.Location = new System.Drawing.Point( 136, group_y + (form_yMargin*3) + (form_yMargin-15) );
			this.colorcomboSiteForeColor.Name = "colorcomboSiteForeColor";
			this.colorcomboSiteForeColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboSiteForeColor.TabIndex = 0;
			this.colorcomboSiteForeColor.SelectedIndex = 1;
			this.colorcomboSiteForeColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboSiteForeColor.Leave += new System.EventHandler(this.colorLeave);
			this.colorcomboSummaryBackColor = new ColorComboBox();
			this.colorcomboSummaryBackColor.Location = new System.Drawing.Point( 136, group_y + (form_yMargin*5) + (form_yMargin-5) );
			this.colorcomboSummaryBackColor.Name = "colorcomboSummaryBackColor";
			this.colorcomboSummaryBackColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboSummaryBackColor.TabIndex = 0;
			this.colorcomboSummaryBackColor.SelectedIndex = 1;
			this.colorcomboSummaryBackColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboSummaryBackColor.Leave += new System.EventHandler(this.colorLeave);
			this.colorcomboSummaryForeColor = new ColorComboBox();
			this.colorcomboSummaryForeColor.Location = new System.Drawing.Point( 136, group_y + (form_yMargin*6) + (form_yMargin-5) );
			this.colorcomboSummaryForeColor.Name = "colorcomboSummaryForeColor";
			this.colorcomboSummaryForeColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboSummaryForeColor.TabIndex = 0;
			this.colorcomboSummaryForeColor.SelectedIndex = 1;
			this.colorcomboSummaryForeColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboSummaryForeColor.Leave += new System.EventHandler(this.colorLeave);

			this.colorcomboSelectionColor = new ColorComboBox();
			this.colorcomboSelectionColor.Location = new System.Drawing.Point( 136, group_y + (form_yMargin*8) + (form_yMargin+5) );
			this.colorcomboSelectionColor.Name = "colorcomboSelectionColor";
			this.colorcomboSelectionColor.Size = new System.Drawing.Size( form_x, form_y );
			this.colorcomboSelectionColor.TabIndex = 0;
			this.colorcomboSelectionColor.SelectedIndex = 1;
			this.colorcomboSelectionColor.SelectedIndexChanged += new System.EventHandler(this.colorSelectedIndexChanged);
			this.colorcomboSelectionColor.Leave += new System.EventHandler(this.colorLeave);

			// The combos are added to the colour group box here, and the matching captions, font
			// boxes and font buttons below are moved to the same rows so each caption lines up
			// with its control.
			this.groupboxColor.Controls.Add( this.colorcomboTitleBackColor );
			this.groupboxColor.Controls.Add( this.colorcomboTitleForeColor );
			this.groupboxColor.Controls.Add( this.colorcomboSiteBackColor );
			this.groupboxColor.Controls.Add( this.colorcomboSiteForeColor );
			this.groupboxColor.Controls.Add( this.colorcomboSummaryBackColor );
			this.groupboxColor.Controls.Add( this.colorcomboSummaryForeColor );
			this.groupboxColor.Controls.Add( this.colorcomboSelectionColor );

			this.labelColorComboTitleBack.Top = group_y;
			this.labelColorComboTitleFore.Top = group_y + form_yMargin;

			this.labelColorComboSiteBack.Top = group_y + group_yMargin + (form_yMargin-15);
			this.labelColorComboSiteFore.Top = group_y + (form_yMargin*3) + (form_yMargin-15);
			this.labelTextSiteFont.Top = group_y + (form_yMargin*4) + (form_yMargin-15);
			this.textSiteFont.Top = group_y + (form_yMargin*4) + (form_yMargin-15);
			this.buttonSiteFont.Top = group_y + (form_yMargin*4) + (form_yMargin-15);

			this.labelColorComboSummaryBack.Top = group_y + (form_yMargin*5) + (form_yMargin-5);
			this.labelColorComboSummaryFore.Top = group_y + (form_yMargin*6) + (form_yMargin-5);
			this.labelTextSummaryFont.Top = group_y + (form_yMargin*7) + (form_yMargin-5);
			this.textSummaryFont.Top = group_y + (form_yMargin*7) + (form_yMargin-5);
			this.buttonSummaryFont.Top = group_y + (form_yMargin*7) + (form_yMargin-5);

			this.labelColorComboSelect.Top = group_y + (form_yMargin*8) + (form_yMargin+5);
			

			// Stored for the event handlers: the manager for the site list, and parameters for
			// every update button and for the link on the version tab.
			manager = Manager;
			parameters = Parameters;

			//設定情報
			checkAutoReload.Checked = parameters.reload;
			// Assigning a NumericUpDown Value outside its Minimum/Maximum throws
			// ArgumentOutOfRangeException. Each saved value must therefore lie in the range set in
			// InitializeComponent, for example 15 to 360 for the reload interval.
			updownReload.Value = parameters.reloadInterval;
			// A dependent control starts disabled when its switch is off; the CheckedChanged
			// handlers keep the same rule after the form is shown.
			if( checkAutoReload.Checked == false )
			{
				updownReload.Enabled = false;
			}
			updownRefresh.Value = parameters.refreshInterval;
			checkStealthEnabled.Checked = parameters.stealthEnabled;
			// stealthInterval is kept in milliseconds but shown in seconds with one decimal, so
			// 1500 becomes 1.5. buttonUpdateSetup_Click multiplies by 1000 to turn it back.
			updownStealth.Value = ((decimal)parameters.stealthInterval / 1000);

			checkCheckDaysEnabled.Checked = parameters.checkDaysEnabled;
			updownSiteDays.Value = parameters.siteDays;
			updownItemDays.Value = parameters.itemDays;
			checkCheckCountEnabled.Checked = parameters.checkCountEnabled;
			updownItemCount.Value = parameters.itemCount;
			if( parameters.checkDaysEnabled == false )
			{
				updownSiteDays.Enabled = false;
				updownItemDays.Enabled = false;
			}
			if( parameters.checkCountEnabled == false )
			{
				updownItemCount.Enabled = false;
			}
			
			checkMarquee.Checked = parameters.marquee;
			updownMarquee.Value = parameters.marqueeInterval;
			if( checkMarquee.Checked == false )
			{
				updownMarquee.Enabled = false;
			}
			updownOpaque.Value = parameters.opacity;
			checkBootupApplication.Checked = parameters.bootupApplicationEnable;
			textBootupApplication.Text = parameters.bootupApplication;
			if( checkBootupApplication.Checked == false )
			{
				textBootupApplication.Enabled = false;
				buttonBootupApplication.Enabled = false;
			}

			//デザイン情報
			colorcomboTitleForeColor.Text = parameters.titleForeColor;
			// Colours travel as names in both directions: the saved string goes into Text here,
			// and buttonUpdateDesign_Click reads Text back.
			colorcomboTitleBackColor.Text = parameters.titleBackColor;
			colorcomboSiteBackColor.Text = parameters.siteBackColor;
			colorcomboSiteForeColor.Text = parameters.siteForeColor;
			colorcomboSummaryBackColor.Text = parameters.summaryBackColor;
			colorcomboSummaryForeColor.Text = parameters.summaryForeColor;
			colorcomboSelectionColor.Text = parameters.selectionColor;
			// The font string saved by the font buttons (name, size, then optional Bold/Italic) is
			// turned back into a Font by myUtility.GetFont, so each textbox shows a sample in its
			// font. The raw string is kept as the textbox Text.
			textSiteFont.Font = myUtility.GetFont( parameters.siteFont );
			textSummaryFont.Font = myUtility.GetFont( parameters.summaryFont );
			textSiteFont.Text = parameters.siteFont;
			textSummaryFont.Text = parameters.summaryFont;
			
			//OPMLサイト編集情報を作成
			//treeView初期化
			if( 0 < manager.opmllist.Count )
			{
				//UI編集用のOPMLリストを作成する
				for( int i=0; i<manager.opmllist.Count; i++ )
				{
					// Each element is appended to the form's own list, so adding, removing or
					// reordering entries here does not change manager.opmllist.
					opmllist.Add( manager.opmllist[i] );
				}
			}
			
			// TreeViewSet clears and rebuilds the tree from opmllist, so it has to run after the
			// copy loop.
			this.TreeViewSet();

			this.Refresh();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The combo boxes are created in the constructor rather than in InitializeComponent,
			// so they are disposed here explicitly, next to the designer's component container.
			if( disposing )
			{
				this.colorcomboSelectionColor.Dispose();
				this.colorcomboSiteBackColor.Dispose();
				this.colorcomboSiteForeColor.Dispose();
				this.colorcomboSummaryBackColor.Dispose();
				this.colorcomboSummaryForeColor.Dispose();
				this.colorcomboTitleBackColor.Dispose();
				this.colorcomboTitleForeColor.Dispose();
				this.colorcomboSelectionColor = null;
				this.colorcomboSiteBackColor = null;
				this.colorcomboSiteForeColor = null;
				this.colorcomboSummaryBackColor = null;
				this.colorcomboSummaryForeColor = null;
				this.colorcomboTitleBackColor = null;
				this.colorcomboTitleForeColor = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formEdit));
			this.tabDrop = new System.Windows.Forms.TabControl();
			this.tabPageEdit = new System.Windows.Forms.TabPage();
			this.buttonUpdateEdit = new System.Windows.Forms.Button();
			this.groupboxSite = new System.Windows.Forms.GroupBox();
			this.checkboxLimitByCount = new System.Windows.Forms.CheckBox();
			this.checkboxLimitByDate = new System.Windows.Forms.CheckBox();
			this.buttonSiteDelete = new System.Windows.Forms.Button();
			this.buttonSiteUpdate = new System.Windows.Forms.Button();
			this.buttonSiteAdd = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textSiteLink = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textSiteName = new System.Windows.Forms.TextBox();
			this.groupboxGroup = new System.Windows.Forms.GroupBox();
			this.buttonCategoryDelete = new System.Windows.Forms.Button();
			this.buttonGategoryAdd = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.textCategoryName = new System.Windows.Forms.TextBox();
			this.buttonCategoryUpdate = new System.Windows.Forms.Button();
			this.groupboxOPML = new System.Windows.Forms.GroupBox();
			this.checkCategory = new System.Windows.Forms.CheckBox();
			this.labelOPML = new System.Windows.Forms.Label();
			this.buttonOPMLSave = new System.Windows.Forms.Button();
			this.buttonOPMLLoad = new System.Windows.Forms.Button();
			this.treeViewEdit = new System.Windows.Forms.TreeView();
			this.imagelistEdit = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.tabPageSetup = new System.Windows.Forms.TabPage();
			this.groupLimitation = new System.Windows.Forms.GroupBox();
			this.label24 = new System.Windows.Forms.Label();
			this.updownItemCount = new System.Windows.Forms.NumericUpDown();
			this.label25 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.checkCheckCountEnabled = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.updownSiteDays = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.checkCheckDaysEnabled = new System.Windows.Forms.CheckBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.updownItemDays = new System.Windows.Forms.NumericUpDown();
			this.label19 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.buttonUpdateSetup = new System.Windows.Forms.Button();
			this.groupboxGeneral = new System.Windows.Forms.GroupBox();
			this.label29 = new System.Windows.Forms.Label();
			this.updownStealth = new System.Windows.Forms.NumericUpDown();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.checkStealthEnabled = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.updownMarquee = new System.Windows.Forms.NumericUpDown();
			this.labelCheckboxReload = new System.Windows.Forms.Label();
			this.checkAutoReload = new System.Windows.Forms.CheckBox();
			this.updownOpaque = new System.Windows.Forms.NumericUpDown();
			this.buttonBootupApplication = new System.Windows.Forms.Button();
			this.checkBootupApplication = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBootupApplication = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.checkMarquee = new System.Windows.Forms.CheckBox();
			this.updownReload = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.updownRefresh = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPageDesign = new System.Windows.Forms.TabPage();
			this.buttonUpdateDesign = new System.Windows.Forms.Button();
			this.groupboxColor = new System.Windows.Forms.GroupBox();
			this.labelColorComboSelect = new System.Windows.Forms.Label();
			this.labelColorComboSummaryFore = new System.Windows.Forms.Label();
			this.labelColorComboSiteFore = new System.Windows.Forms.Label();
			this.buttonSummaryFont = new System.Windows.Forms.Button();
			this.textSummaryFont = new System.Windows.Forms.TextBox();
			this.buttonSiteFont = new System.Windows.Forms.Button();
			this.textSiteFont = new System.Windows.Forms.TextBox();
			this.labelColorSummary = new System.Windows.Forms.Label();
			this.labelColorToolbar = new System.Windows.Forms.Label();
			this.labelColorSite = new System.Windows.Forms.Label();
			this.labelColorTitle = new System.Windows.Forms.Label();
			this.labelTextSiteFont = new System.Windows.Forms.Label();
			this.labelTextSummaryFont = new System.Windows.Forms.Label();
			this.labelColorComboTitleFore = new System.Windows.Forms.Label();
			this.labelColorComboTitleBack = new System.Windows.Forms.Label();
			this.labelColorComboSummaryBack = new System.Windows.Forms.Label();
			this.labelColorComboSiteBack = new System.Windows.Forms.Label();
			this.tabPageVersion = new System.Windows.Forms.TabPage();
			this.groupVersion = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label15 = new System.Windows.Forms.Label();
			this.linkVersion = new System.Windows.Forms.LinkLabel();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.contextmenuEdit = new System.Windows.Forms.ContextMenu();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.tooltipEdit = new System.Windows.Forms.ToolTip(this.components);
			this.tabDrop.SuspendLayout();
			this.tabPageEdit.SuspendLayout();
			this.groupboxSite.SuspendLayout();
			this.groupboxGroup.SuspendLayout();
			this.groupboxOPML.SuspendLayout();
			this.tabPageSetup.SuspendLayout();
			this.groupLimitation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updownItemCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownSiteDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownItemDays)).BeginInit();
			this.groupboxGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updownStealth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownMarquee)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownOpaque)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownReload)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updownRefresh)).BeginInit();
			this.tabPageDesign.SuspendLayout();
			this.groupboxColor.SuspendLayout();
			this.tabPageVersion.SuspendLayout();
			this.groupVersion.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabDrop
			// 
			this.tabDrop.Controls.Add(this.tabPageEdit);
			this.tabDrop.Controls.Add(this.tabPageDesign);
			this.tabDrop.Controls.Add(this.tabPageSetup);
			this.tabDrop.Controls.Add(this.tabPageVersion);
			this.tabDrop.Location = new System.Drawing.Point(0, 0);
			this.tabDrop.Name = "tabDrop";
			this.tabDrop.SelectedIndex = 0;
			this.tabDrop.Size = new System.Drawing.Size(632, 448);
			this.tabDrop.TabIndex = 0;
			// 
			// tabPageEdit
			// 
			this.tabPageEdit.Controls.Add(this.buttonUpdateEdit);
			this.tabPageEdit.Controls.Add(this.groupboxSite);
			this.tabPageEdit.Controls.Add(this.groupboxGroup);
			this.tabPageEdit.Controls.Add(this.groupboxOPML);
			this.tabPageEdit.Controls.Add(this.treeViewEdit);
			this.tabPageEdit.Controls.Add(this.label3);
			this.tabPageEdit.Location = new System.Drawing.Point(4, 21);
			this.tabPageEdit.Name = "tabPageEdit";
			this.tabPageEdit.Size = new System.Drawing.Size(624, 423);
			this.tabPageEdit.TabIndex = 0;
			this.tabPageEdit.Text = "サイト編集";
			// 
			// buttonUpdateEdit
			// 
			this.buttonUpdateEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUpdateEdit.Location = new System.Drawing.Point(520, 392);
			this.buttonUpdateEdit.Name = "buttonUpdateEdit";
			this.buttonUpdateEdit.Size = new System.Drawing.Size(88, 24);
			this.buttonUpdateEdit.TabIndex = 19;
			this.buttonUpdateEdit.Text = "更新";
			this.buttonUpdateEdit.Click += new System.EventHandler(this.buttonUpdateEdit_Click);
			// 
			// groupboxSite
			// 
			this.groupboxSite.Controls.Add(this.checkboxLimitByCount);
			this.groupboxSite.Controls.Add(this.checkboxLimitByDate);
			this.groupboxSite.Controls.Add(this.buttonSiteDelete);
			this.groupboxSite.Controls.Add(this.buttonSiteUpdate);
			this.groupboxSite.Controls.Add(this.buttonSiteAdd);
			this.groupboxSite.Controls.Add(this.label2);
			this.groupboxSite.Controls.Add(this.textSiteLink);
			this.groupboxSite.Controls.Add(this.label1);
			this.groupboxSite.Controls.Add(this.textSiteName);
			this.groupboxSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupboxSite.Location = new System.Drawing.Point(288, 120);
			this.groupboxSite.Name = "groupboxSite";
			this.groupboxSite.Size = new System.Drawing.Size(328, 160);
			this.groupboxSite.TabIndex = 18;
			this.groupboxSite.TabStop = false;
			this.groupboxSite.Text = "サイトの編集";
			// 
			// checkboxLimitByCount
			// 
			this.checkboxLimitByCount.Location = new System.Drawing.Point(72, 104);
			this.checkboxLimitByCount.Name = "checkboxLimitByCount";
			this.checkboxLimitByCount.Size = new System.Drawing.Size(192, 16);
			this.checkboxLimitByCount.TabIndex = 20;
			this.checkboxLimitByCount.Text = "読込記事を記事数で制限";
			// 
			// checkboxLimitByDate
			// 
			this.checkboxLimitByDate.Location = new System.Drawing.Point(72, 80);
			this.checkboxLimitByDate.Name = "checkboxLimitByDate";
			this.checkboxLimitByDate.Size = new System.Drawing.Size(192, 16);
			this.checkboxLimitByDate.TabIndex = 19;
			this.checkboxLimitByDate.Text = "読込記事を更新日付で制限";
			// 
			// buttonSiteDelete
			// 
			this.buttonSiteDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSiteDelete.Location = new System.Drawing.Point(272, 128);
			this.buttonSiteDelete.Name = "buttonSiteDelete";
			this.buttonSiteDelete.Size = new System.Drawing.Size(40, 24);
			this.buttonSiteDelete.TabIndex = 7;
			this.buttonSiteDelete.Text = "削除";
			this.buttonSiteDelete.Click += new System.EventHandler(this.buttonSiteDelete_Click);
			// 
			// buttonSiteUpdate
			// 
			this.buttonSiteUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSiteUpdate.Location = new System.Drawing.Point(224, 128);
			this.buttonSiteUpdate.Name = "buttonSiteUpdate";
			this.buttonSiteUpdate.Size = new System.Drawing.Size(40, 24);
			this.buttonSiteUpdate.TabIndex = 6;
			this.buttonSiteUpdate.Text = "更新";
			this.buttonSiteUpdate.Click += new System.EventHandler(this.buttonSiteUpdate_Click);
			// 
			// buttonSiteAdd
			// 
			this.buttonSiteAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSiteAdd.Location = new System.Drawing.Point(176, 128);
			this.buttonSiteAdd.Name = "buttonSiteAdd";
			this.buttonSiteAdd.Size = new System.Drawing.Size(40, 24);
			this.buttonSiteAdd.TabIndex = 5;
			this.buttonSiteAdd.Text = "新規";
			this.buttonSiteAdd.Click += new System.EventHandler(this.buttonSiteAdd_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "リンク先";
			// 
			// textSiteLink
			// 
			this.textSiteLink.AllowDrop = true;
			this.textSiteLink.Location = new System.Drawing.Point(72, 48);
			this.textSiteLink.Name = "textSiteLink";
			this.textSiteLink.Size = new System.Drawing.Size(248, 19);
			this.textSiteLink.TabIndex = 3;
			this.textSiteLink.Text = "";
			this.textSiteLink.DragDrop += new System.Windows.Forms.DragEventHandler(this.textSiteLink_DragDrop);
			this.textSiteLink.DragEnter += new System.Windows.Forms.DragEventHandler(this.textSiteLink_DragEnter);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "サイト名";
			// 
			// textSiteName
			// 
			this.textSiteName.Location = new System.Drawing.Point(72, 24);
			this.textSiteName.Name = "textSiteName";
			this.textSiteName.Size = new System.Drawing.Size(248, 19);
			this.textSiteName.TabIndex = 1;
			this.textSiteName.Text = "";
			// 
			// groupboxGroup
			// 
			this.groupboxGroup.Controls.Add(this.buttonCategoryDelete);
			this.groupboxGroup.Controls.Add(this.buttonGategoryAdd);
			this.groupboxGroup.Controls.Add(this.label4);
			this.groupboxGroup.Controls.Add(this.textCategoryName);
			this.groupboxGroup.Controls.Add(this.buttonCategoryUpdate);
			this.groupboxGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupboxGroup.Location = new System.Drawing.Point(288, 32);
			this.groupboxGroup.Name = "groupboxGroup";
			this.groupboxGroup.Size = new System.Drawing.Size(328, 80);
			this.groupboxGroup.TabIndex = 17;
			this.groupboxGroup.TabStop = false;
			this.groupboxGroup.Text = "カテゴリの編集";
			// 
			// buttonCategoryDelete
			// 
			this.buttonCategoryDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCategoryDelete.Location = new System.Drawing.Point(272, 48);
			this.buttonCategoryDelete.Name = "buttonCategoryDelete";
			this.buttonCategoryDelete.Size = new System.Drawing.Size(40, 24);
			this.buttonCategoryDelete.TabIndex = 14;
			this.buttonCategoryDelete.Text = "削除";
			this.buttonCategoryDelete.Click += new System.EventHandler(this.buttonCategoryDelete_Click);
			// 
			// buttonGategoryAdd
			// 
			this.buttonGategoryAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonGategoryAdd.Location = new System.Drawing.Point(176, 48);
			this.buttonGategoryAdd.Name = "buttonGategoryAdd";
			this.buttonGategoryAdd.Size = new System.Drawing.Size(40, 24);
			this.buttonGategoryAdd.TabIndex = 12;
			this.buttonGategoryAdd.Text = "新規";
			this.buttonGategoryAdd.Click += new System.EventHandler(this.buttonGategoryAdd_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "カテゴリ名";
			// 
			// textCategoryName
			// 
			this.textCategoryName.Location = new System.Drawing.Point(72, 24);
			this.textCategoryName.Name = "textCategoryName";
			this.textCategoryName.Size = new System.Drawing.Size(248, 19);
			this.textCategoryName.TabIndex = 10;
			this.textCategoryName.Text = "";
			// 
			// buttonCategoryUpdate
			// 
			this.buttonCategoryUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCategoryUpdate.Location = new System.Drawing.Point(224, 48);
			this.buttonCategoryUpdate.Name = "buttonCategoryUpdate";
			this.buttonCategoryUpdate.Size = new System.Drawing.Size(40, 24);
			this.buttonCategoryUpdate.TabIndex = 13;
			this.buttonCategoryUpdate.Text = "更新";
			this.buttonCategoryUpdate.Click += new System.EventHandler(this.buttonCategoryUpdate_Click);
			// 
			// groupboxOPML
			// 
			this.groupboxOPML.Controls.Add(this.checkCategory);
			this.groupboxOPML.Controls.Add(this.labelOPML);
			this.groupboxOPML.Controls.Add(this.buttonOPMLSave);
			this.groupboxOPML.Controls.Add(this.buttonOPMLLoad);
			this.groupboxOPML.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupboxOPML.Location = new System.Drawing.Point(288, 288);
			this.groupboxOPML.Name = "groupboxOPML";
			this.groupboxOPML.Size = new System.Drawing.Size(328, 96);
			this.groupboxOPML.TabIndex = 16;
			this.groupboxOPML.TabStop = false;
			this.groupboxOPML.Text = "OPMLファイルの入出力";
			// 
			// checkCategory
			// 
			this.checkCategory.Location = new System.Drawing.Point(24, 48);
			this.checkCategory.Name = "checkCategory";
			this.checkCategory.Size = new System.Drawing.Size(192, 16);
			this.checkCategory.TabIndex = 18;
			this.checkCategory.Text = "保存の際にカテゴリを出力する";
			// 
			// labelOPML
			// 
			this.labelOPML.Location = new System.Drawing.Point(8, 24);
			this.labelOPML.Name = "labelOPML";
			this.labelOPML.Size = new System.Drawing.Size(272, 24);
			this.labelOPML.TabIndex = 17;
			this.labelOPML.Text = "サイト一覧をOPMLファイルとして読込、保存します。";
			// 
			// buttonOPMLSave
			// 
			this.buttonOPMLSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOPMLSave.Location = new System.Drawing.Point(272, 64);
			this.buttonOPMLSave.Name = "buttonOPMLSave";
			this.buttonOPMLSave.Size = new System.Drawing.Size(40, 24);
			this.buttonOPMLSave.TabIndex = 16;
			this.buttonOPMLSave.Text = "保存";
			this.buttonOPMLSave.Click += new System.EventHandler(this.buttonOPMLSave_Click);
			// 
			// buttonOPMLLoad
			// 
			this.buttonOPMLLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOPMLLoad.Location = new System.Drawing.Point(224, 64);
			this.buttonOPMLLoad.Name = "buttonOPMLLoad";
			this.buttonOPMLLoad.Size = new System.Drawing.Size(40, 24);
			this.buttonOPMLLoad.TabIndex = 15;
			this.buttonOPMLLoad.Text = "読込";
			this.buttonOPMLLoad.Click += new System.EventHandler(this.buttonOPMLLoad_Click);
			// 
			// treeViewEdit
			// 
			this.treeViewEdit.AllowDrop = true;
			this.treeViewEdit.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.treeViewEdit.ImageList = this.imagelistEdit;
			this.treeViewEdit.Location = new System.Drawing.Point(16, 32);
			this.treeViewEdit.Name = "treeViewEdit";
			this.treeViewEdit.Size = new System.Drawing.Size(264, 384);
			this.treeViewEdit.TabIndex = 9;
			this.tooltipEdit.SetToolTip(this.treeViewEdit, "ドラッグアンドドロップによる移動、右クリックメニューとDeleteキーで削除が出来ます。");
			this.treeViewEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewEdit_MouseDown);
			this.treeViewEdit.Click += new System.EventHandler(this.treeViewEdit_Click);
			this.treeViewEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewEdit_MouseUp);
			this.treeViewEdit.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewEdit_DragOver);
			this.treeViewEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewEdit_KeyUp);
			this.treeViewEdit.DoubleClick += new System.EventHandler(this.treeViewEdit_DoubleClick);
			this.treeViewEdit.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewEdit_ItemDrag);
			this.treeViewEdit.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewEdit_DragDrop);
			// 
			// imagelistEdit
			// 
			this.imagelistEdit.ImageSize = new System.Drawing.Size(17, 17);
			this.imagelistEdit.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistEdit.ImageStream")));
			this.imagelistEdit.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "サイト一覧";
			// 
			// tabPageSetup
			// 
			this.tabPageSetup.Controls.Add(this.groupLimitation);
			this.tabPageSetup.Controls.Add(this.buttonUpdateSetup);
			this.tabPageSetup.Controls.Add(this.groupboxGeneral);
			this.tabPageSetup.Location = new System.Drawing.Point(4, 21);
			this.tabPageSetup.Name = "tabPageSetup";
			this.tabPageSetup.Size = new System.Drawing.Size(624, 423);
			this.tabPageSetup.TabIndex = 1;
			this.tabPageSetup.Text = "設定";
			// 
			// groupLimitation
			// 
			this.groupLimitation.Controls.Add(this.label24);
			this.groupLimitation.Controls.Add(this.updownItemCount);
			this.groupLimitation.Controls.Add(this.label25);
			this.groupLimitation.Controls.Add(this.label23);
			this.groupLimitation.Controls.Add(this.checkCheckCountEnabled);
			this.groupLimitation.Controls.Add(this.label17);
			this.groupLimitation.Controls.Add(this.updownSiteDays);
			this.groupLimitation.Controls.Add(this.label16);
			this.groupLimitation.Controls.Add(this.checkCheckDaysEnabled);
			this.groupLimitation.Controls.Add(this.label22);
			this.groupLimitation.Controls.Add(this.label21);
			this.groupLimitation.Controls.Add(this.label20);
			this.groupLimitation.Controls.Add(this.updownItemDays);
			this.groupLimitation.Controls.Add(this.label19);
			this.groupLimitation.Controls.Add(this.label26);
			this.groupLimitation.Location = new System.Drawing.Point(320, 16);
			this.groupLimitation.Name = "groupLimitation";
			this.groupLimitation.Size = new System.Drawing.Size(288, 232);
			this.groupLimitation.TabIndex = 4;
			this.groupLimitation.TabStop = false;
			this.groupLimitation.Text = "読込記事の制限";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(240, 160);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(40, 16);
			this.label24.TabIndex = 35;
			this.label24.Text = "件まで";
			this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// updownItemCount
			// 
			this.updownItemCount.Location = new System.Drawing.Point(192, 160);
			this.updownItemCount.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.updownItemCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updownItemCount.Name = "updownItemCount";
			this.updownItemCount.ReadOnly = true;
			this.updownItemCount.Size = new System.Drawing.Size(48, 19);
			this.updownItemCount.TabIndex = 34;
			this.updownItemCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownItemCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(32, 160);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(88, 16);
			this.label25.TabIndex = 33;
			this.label25.Text = "記事数";
			this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label25, "1～50件の範囲で指定します。");
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(32, 136);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(232, 16);
			this.label23.TabIndex = 32;
			this.label23.Text = "読み込む記事を記事数で制限する";
			// 
			// checkCheckCountEnabled
			// 
			this.checkCheckCountEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkCheckCountEnabled.Location = new System.Drawing.Point(16, 136);
			this.checkCheckCountEnabled.Name = "checkCheckCountEnabled";
			this.checkCheckCountEnabled.Size = new System.Drawing.Size(16, 16);
			this.checkCheckCountEnabled.TabIndex = 31;
			this.checkCheckCountEnabled.Text = "checkBox1";
			this.checkCheckCountEnabled.CheckedChanged += new System.EventHandler(this.checkCheckCountEnabled_CheckedChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(32, 72);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(152, 16);
			this.label17.TabIndex = 25;
			this.label17.Text = "サイトの最終更新日付";
			this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label17, "1～99日の範囲で指定します。");
			// 
			// updownSiteDays
			// 
			this.updownSiteDays.Location = new System.Drawing.Point(192, 72);
			this.updownSiteDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.updownSiteDays.Name = "updownSiteDays";
			this.updownSiteDays.ReadOnly = true;
			this.updownSiteDays.Size = new System.Drawing.Size(48, 19);
			this.updownSiteDays.TabIndex = 24;
			this.updownSiteDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownSiteDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(32, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(232, 16);
			this.label16.TabIndex = 23;
			this.label16.Text = "読み込む記事を日付で制限する";
			// 
			// checkCheckDaysEnabled
			// 
			this.checkCheckDaysEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkCheckDaysEnabled.Location = new System.Drawing.Point(16, 32);
			this.checkCheckDaysEnabled.Name = "checkCheckDaysEnabled";
			this.checkCheckDaysEnabled.Size = new System.Drawing.Size(16, 16);
			this.checkCheckDaysEnabled.TabIndex = 22;
			this.checkCheckDaysEnabled.Text = "checkBox1";
			this.checkCheckDaysEnabled.CheckedChanged += new System.EventHandler(this.checkCheckDaysEnabled_CheckedChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(32, 48);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(208, 16);
			this.label22.TabIndex = 30;
			this.label22.Text = "（日付が取得できる場合のみ有効）";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(240, 104);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(32, 16);
			this.label21.TabIndex = 29;
			this.label21.Text = "日前";
			this.label21.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(240, 72);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(32, 16);
			this.label20.TabIndex = 28;
			this.label20.Text = "日前";
			this.label20.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// updownItemDays
			// 
			this.updownItemDays.Location = new System.Drawing.Point(192, 104);
			this.updownItemDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.updownItemDays.Name = "updownItemDays";
			this.updownItemDays.ReadOnly = true;
			this.updownItemDays.Size = new System.Drawing.Size(48, 19);
			this.updownItemDays.TabIndex = 27;
			this.updownItemDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownItemDays.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(32, 104);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 16);
			this.label19.TabIndex = 26;
			this.label19.Text = "記事毎の日付";
			this.label19.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label19, "1～99日の範囲で指定します。");
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(16, 192);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(256, 24);
			this.label26.TabIndex = 36;
			this.label26.Text = "※実際にはサイト毎にどの制限を適用するかを設定する必要があります";
			// 
			// buttonUpdateSetup
			// 
			this.buttonUpdateSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUpdateSetup.Location = new System.Drawing.Point(520, 392);
			this.buttonUpdateSetup.Name = "buttonUpdateSetup";
			this.buttonUpdateSetup.Size = new System.Drawing.Size(88, 24);
			this.buttonUpdateSetup.TabIndex = 3;
			this.buttonUpdateSetup.Text = "更新";
			this.buttonUpdateSetup.Click += new System.EventHandler(this.buttonUpdateSetup_Click);
			// 
			// groupboxGeneral
			// 
			this.groupboxGeneral.Controls.Add(this.label29);
			this.groupboxGeneral.Controls.Add(this.updownStealth);
			this.groupboxGeneral.Controls.Add(this.label28);
			this.groupboxGeneral.Controls.Add(this.label27);
			this.groupboxGeneral.Controls.Add(this.checkStealthEnabled);
			this.groupboxGeneral.Controls.Add(this.label12);
			this.groupboxGeneral.Controls.Add(this.label11);
			this.groupboxGeneral.Controls.Add(this.label10);
			this.groupboxGeneral.Controls.Add(this.updownMarquee);
			this.groupboxGeneral.Controls.Add(this.labelCheckboxReload);
			this.groupboxGeneral.Controls.Add(this.checkAutoReload);
			this.groupboxGeneral.Controls.Add(this.updownOpaque);
			this.groupboxGeneral.Controls.Add(this.buttonBootupApplication);
			this.groupboxGeneral.Controls.Add(this.checkBootupApplication);
			this.groupboxGeneral.Controls.Add(this.label18);
			this.groupboxGeneral.Controls.Add(this.textBootupApplication);
			this.groupboxGeneral.Controls.Add(this.label9);
			this.groupboxGeneral.Controls.Add(this.label7);
			this.groupboxGeneral.Controls.Add(this.checkMarquee);
			this.groupboxGeneral.Controls.Add(this.updownReload);
			this.groupboxGeneral.Controls.Add(this.label6);
			this.groupboxGeneral.Controls.Add(this.updownRefresh);
			this.groupboxGeneral.Controls.Add(this.label5);
			this.groupboxGeneral.Controls.Add(this.label8);
			this.groupboxGeneral.Location = new System.Drawing.Point(16, 16);
			this.groupboxGeneral.Name = "groupboxGeneral";
			this.groupboxGeneral.Size = new System.Drawing.Size(296, 328);
			this.groupboxGeneral.TabIndex = 0;
			this.groupboxGeneral.TabStop = false;
			this.groupboxGeneral.Text = "全般";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(248, 184);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(16, 16);
			this.label29.TabIndex = 26;
			this.label29.Text = "秒";
			this.label29.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// updownStealth
			// 
			this.updownStealth.DecimalPlaces = 1;
			this.updownStealth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.updownStealth.Location = new System.Drawing.Point(200, 184);
			this.updownStealth.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.updownStealth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.updownStealth.Name = "updownStealth";
			this.updownStealth.ReadOnly = true;
			this.updownStealth.Size = new System.Drawing.Size(48, 19);
			this.updownStealth.TabIndex = 25;
			this.updownStealth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownStealth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(40, 184);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(160, 16);
			this.label28.TabIndex = 24;
			this.label28.Text = "発動までのカーソル静止時間";
			this.label28.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(40, 160);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(248, 16);
			this.label27.TabIndex = 23;
			this.label27.Text = "ステルス機能（最背面移動・透明化）を有効化";
			this.tooltipEdit.SetToolTip(this.label27, "タイトル部分、最小化・終了ボタン上で一定時間マウスを静止するとウィンドウを透明化・最背面に移動します。");
			// 
			// checkStealthEnabled
			// 
			this.checkStealthEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkStealthEnabled.Location = new System.Drawing.Point(24, 160);
			this.checkStealthEnabled.Name = "checkStealthEnabled";
			this.checkStealthEnabled.Size = new System.Drawing.Size(16, 16);
			this.checkStealthEnabled.TabIndex = 22;
			this.checkStealthEnabled.Text = "checkBox2";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(248, 216);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(16, 16);
			this.label12.TabIndex = 21;
			this.label12.Text = "％";
			this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(248, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(16, 16);
			this.label11.TabIndex = 20;
			this.label11.Text = "秒";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(248, 48);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(16, 16);
			this.label10.TabIndex = 19;
			this.label10.Text = "分";
			this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// updownMarquee
			// 
			this.updownMarquee.Location = new System.Drawing.Point(200, 128);
			this.updownMarquee.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.updownMarquee.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updownMarquee.Name = "updownMarquee";
			this.updownMarquee.ReadOnly = true;
			this.updownMarquee.Size = new System.Drawing.Size(48, 19);
			this.updownMarquee.TabIndex = 18;
			this.updownMarquee.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownMarquee.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelCheckboxReload
			// 
			this.labelCheckboxReload.Location = new System.Drawing.Point(40, 24);
			this.labelCheckboxReload.Name = "labelCheckboxReload";
			this.labelCheckboxReload.Size = new System.Drawing.Size(208, 16);
			this.labelCheckboxReload.TabIndex = 17;
			this.labelCheckboxReload.Text = "指定時間毎に自動的にリロードする";
			// 
			// checkAutoReload
			// 
			this.checkAutoReload.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkAutoReload.Location = new System.Drawing.Point(24, 24);
			this.checkAutoReload.Name = "checkAutoReload";
			this.checkAutoReload.Size = new System.Drawing.Size(16, 16);
			this.checkAutoReload.TabIndex = 16;
			this.checkAutoReload.Text = "checkAutoReload";
			this.checkAutoReload.CheckedChanged += new System.EventHandler(this.checkAutoReload_CheckedChanged);
			// 
			// updownOpaque
			// 
			this.updownOpaque.Location = new System.Drawing.Point(200, 216);
			this.updownOpaque.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.updownOpaque.Name = "updownOpaque";
			this.updownOpaque.ReadOnly = true;
			this.updownOpaque.Size = new System.Drawing.Size(48, 19);
			this.updownOpaque.TabIndex = 15;
			this.updownOpaque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownOpaque.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// buttonBootupApplication
			// 
			this.buttonBootupApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBootupApplication.Location = new System.Drawing.Point(248, 288);
			this.buttonBootupApplication.Name = "buttonBootupApplication";
			this.buttonBootupApplication.Size = new System.Drawing.Size(22, 18);
			this.buttonBootupApplication.TabIndex = 14;
			this.buttonBootupApplication.Text = "...";
			this.buttonBootupApplication.Click += new System.EventHandler(this.buttonBootupApplication_Click);
			// 
			// checkBootupApplication
			// 
			this.checkBootupApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBootupApplication.Location = new System.Drawing.Point(24, 248);
			this.checkBootupApplication.Name = "checkBootupApplication";
			this.checkBootupApplication.Size = new System.Drawing.Size(248, 24);
			this.checkBootupApplication.TabIndex = 13;
			this.checkBootupApplication.Text = "関連付けられたアプリケーション以外で開く";
			this.checkBootupApplication.CheckedChanged += new System.EventHandler(this.checkBootupApplication_CheckedChanged);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(40, 272);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(136, 16);
			this.label18.TabIndex = 12;
			this.label18.Text = "起動するアプリケーション";
			// 
			// textBootupApplication
			// 
			this.textBootupApplication.Location = new System.Drawing.Point(40, 288);
			this.textBootupApplication.Name = "textBootupApplication";
			this.textBootupApplication.ReadOnly = true;
			this.textBootupApplication.Size = new System.Drawing.Size(208, 19);
			this.textBootupApplication.TabIndex = 11;
			this.textBootupApplication.Text = "textStartingApp";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(40, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(104, 16);
			this.label9.TabIndex = 9;
			this.label9.Text = "マーキー表示速度";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label9, "10段階(1～10)で指定します。");
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(40, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "マーキー（流れる文字）表示の使用";
			// 
			// checkMarquee
			// 
			this.checkMarquee.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkMarquee.Location = new System.Drawing.Point(24, 112);
			this.checkMarquee.Name = "checkMarquee";
			this.checkMarquee.Size = new System.Drawing.Size(16, 16);
			this.checkMarquee.TabIndex = 5;
			this.checkMarquee.Text = "checkMarquee";
			this.checkMarquee.CheckedChanged += new System.EventHandler(this.checkMarquee_CheckedChanged);
			// 
			// updownReload
			// 
			this.updownReload.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.updownReload.Location = new System.Drawing.Point(200, 48);
			this.updownReload.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.updownReload.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.updownReload.Name = "updownReload";
			this.updownReload.ReadOnly = true;
			this.updownReload.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.updownReload.Size = new System.Drawing.Size(48, 19);
			this.updownReload.TabIndex = 4;
			this.updownReload.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownReload.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(40, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 3;
			this.label6.Text = "リロード間隔";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label6, "15分～180分の範囲で指定します。");
			// 
			// updownRefresh
			// 
			this.updownRefresh.Location = new System.Drawing.Point(200, 80);
			this.updownRefresh.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.updownRefresh.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.updownRefresh.Name = "updownRefresh";
			this.updownRefresh.ReadOnly = true;
			this.updownRefresh.Size = new System.Drawing.Size(48, 19);
			this.updownRefresh.TabIndex = 2;
			this.updownRefresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updownRefresh.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "次の記事に切り替えるまでの時間";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label5, "3秒～60秒の範囲で指定します。");
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(24, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 7;
			this.label8.Text = "背景の透過";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.tooltipEdit.SetToolTip(this.label8, "20%～100%の範囲で指定します。");
			// 
			// tabPageDesign
			// 
			this.tabPageDesign.Controls.Add(this.buttonUpdateDesign);
			this.tabPageDesign.Controls.Add(this.groupboxColor);
			this.tabPageDesign.Location = new System.Drawing.Point(4, 21);
			this.tabPageDesign.Name = "tabPageDesign";
			this.tabPageDesign.Size = new System.Drawing.Size(624, 423);
			this.tabPageDesign.TabIndex = 3;
			this.tabPageDesign.Text = "デザイン";
			// 
			// buttonUpdateDesign
			// 
			this.buttonUpdateDesign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUpdateDesign.Location = new System.Drawing.Point(520, 392);
			this.buttonUpdateDesign.Name = "buttonUpdateDesign";
			this.buttonUpdateDesign.Size = new System.Drawing.Size(88, 24);
			this.buttonUpdateDesign.TabIndex = 4;
			this.buttonUpdateDesign.Text = "更新";
			this.buttonUpdateDesign.Click += new System.EventHandler(this.buttonUpdateDesign_Click);
			// 
			// groupboxColor
			// 
			this.groupboxColor.Controls.Add(this.labelColorComboSelect);
			this.groupboxColor.Controls.Add(this.labelColorComboSummaryFore);
			this.groupboxColor.Controls.Add(this.labelColorComboSiteFore);
			this.groupboxColor.Controls.Add(this.buttonSummaryFont);
			this.groupboxColor.Controls.Add(this.textSummaryFont);
			this.groupboxColor.Controls.Add(this.buttonSiteFont);
			this.groupboxColor.Controls.Add(this.textSiteFont);
			this.groupboxColor.Controls.Add(this.labelColorSummary);
			this.groupboxColor.Controls.Add(this.labelColorToolbar);
			this.groupboxColor.Controls.Add(this.labelColorSite);
			this.groupboxColor.Controls.Add(this.labelColorTitle);
			this.groupboxColor.Controls.Add(this.labelTextSiteFont);
			this.groupboxColor.Controls.Add(this.labelTextSummaryFont);
			this.groupboxColor.Controls.Add(this.labelColorComboTitleFore);
			this.groupboxColor.Controls.Add(this.labelColorComboTitleBack);
			this.groupboxColor.Controls.Add(this.labelColorComboSummaryBack);
			this.groupboxColor.Controls.Add(this.labelColorComboSiteBack);
			this.groupboxColor.Location = new System.Drawing.Point(16, 16);
			this.groupboxColor.Name = "groupboxColor";
			this.groupboxColor.Size = new System.Drawing.Size(296, 345);
			this.groupboxColor.TabIndex = 2;
			this.groupboxColor.TabStop = false;
			this.groupboxColor.Text = "色・フォント設定";
			// 
			// labelColorComboSelect
			// 
			this.labelColorComboSelect.Location = new System.Drawing.Point(24, 296);
			this.labelColorComboSelect.Name = "labelColorComboSelect";
			this.labelColorComboSelect.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboSelect.TabIndex = 29;
			this.labelColorComboSelect.Text = "選択時の文字色";
			// 
			// labelColorComboSummaryFore
			// 
			this.labelColorComboSummaryFore.Location = new System.Drawing.Point(24, 240);
			this.labelColorComboSummaryFore.Name = "labelColorComboSummaryFore";
			this.labelColorComboSummaryFore.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboSummaryFore.TabIndex = 28;
			this.labelColorComboSummaryFore.Text = "記事の文字色";
			// 
			// labelColorComboSiteFore
			// 
			this.labelColorComboSiteFore.Location = new System.Drawing.Point(24, 160);
			this.labelColorComboSiteFore.Name = "labelColorComboSiteFore";
			this.labelColorComboSiteFore.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboSiteFore.TabIndex = 27;
			this.labelColorComboSiteFore.Text = "サイト名の文字色";
			// 
			// buttonSummaryFont
			// 
			this.buttonSummaryFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSummaryFont.Location = new System.Drawing.Point(252, 264);
			this.buttonSummaryFont.Name = "buttonSummaryFont";
			this.buttonSummaryFont.Size = new System.Drawing.Size(22, 18);
			this.buttonSummaryFont.TabIndex = 26;
			this.buttonSummaryFont.Text = "...";
			this.buttonSummaryFont.Click += new System.EventHandler(this.buttonSummaryFont_Click);
			// 
			// textSummaryFont
			// 
			this.textSummaryFont.AutoSize = false;
			this.textSummaryFont.Location = new System.Drawing.Point(136, 264);
			this.textSummaryFont.Name = "textSummaryFont";
			this.textSummaryFont.ReadOnly = true;
			this.textSummaryFont.Size = new System.Drawing.Size(116, 19);
			this.textSummaryFont.TabIndex = 25;
			this.textSummaryFont.Text = "textboxSummaryFont";
			this.textSummaryFont.WordWrap = false;
			// 
			// buttonSiteFont
			// 
			this.buttonSiteFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSiteFont.Location = new System.Drawing.Point(252, 184);
			this.buttonSiteFont.Name = "buttonSiteFont";
			this.buttonSiteFont.Size = new System.Drawing.Size(22, 18);
			this.buttonSiteFont.TabIndex = 24;
			this.buttonSiteFont.Text = "...";
			this.buttonSiteFont.Click += new System.EventHandler(this.buttonSiteFont_Click);
			// 
			// textSiteFont
			// 
			this.textSiteFont.AutoSize = false;
			this.textSiteFont.Location = new System.Drawing.Point(136, 184);
			this.textSiteFont.Name = "textSiteFont";
			this.textSiteFont.ReadOnly = true;
			this.textSiteFont.Size = new System.Drawing.Size(116, 19);
			this.textSiteFont.TabIndex = 23;
			this.textSiteFont.Text = "textboxSiteFont";
			this.textSiteFont.WordWrap = false;
			// 
			// labelColorSummary
			// 
			this.labelColorSummary.BackColor = System.Drawing.SystemColors.Control;
			this.labelColorSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelColorSummary.Location = new System.Drawing.Point(87, 39);
			this.labelColorSummary.Name = "labelColorSummary";
			this.labelColorSummary.Size = new System.Drawing.Size(187, 25);
			this.labelColorSummary.TabIndex = 22;
			this.labelColorSummary.Text = "記事の内容";
			this.labelColorSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelColorToolbar
			// 
			this.labelColorToolbar.BackColor = System.Drawing.SystemColors.Control;
			this.labelColorToolbar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelColorToolbar.Location = new System.Drawing.Point(24, 39);
			this.labelColorToolbar.Name = "labelColorToolbar";
			this.labelColorToolbar.Size = new System.Drawing.Size(64, 25);
			this.labelColorToolbar.TabIndex = 21;
			// 
			// labelColorSite
			// 
			this.labelColorSite.BackColor = System.Drawing.Color.LightSteelBlue;
			this.labelColorSite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelColorSite.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelColorSite.Location = new System.Drawing.Point(87, 24);
			this.labelColorSite.Name = "labelColorSite";
			this.labelColorSite.Size = new System.Drawing.Size(187, 16);
			this.labelColorSite.TabIndex = 20;
			this.labelColorSite.Text = "サイト名";
			this.labelColorSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelColorTitle
			// 
			this.labelColorTitle.BackColor = System.Drawing.Color.LightSlateGray;
			this.labelColorTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelColorTitle.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelColorTitle.Location = new System.Drawing.Point(24, 24);
			this.labelColorTitle.Name = "labelColorTitle";
			this.labelColorTitle.Size = new System.Drawing.Size(64, 16);
			this.labelColorTitle.TabIndex = 19;
			this.labelColorTitle.Text = "DropTicker";
			this.labelColorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTextSiteFont
			// 
			this.labelTextSiteFont.Location = new System.Drawing.Point(24, 184);
			this.labelTextSiteFont.Name = "labelTextSiteFont";
			this.labelTextSiteFont.Size = new System.Drawing.Size(104, 16);
			this.labelTextSiteFont.TabIndex = 18;
			this.labelTextSiteFont.Text = "サイト名のフォント";
			this.labelTextSiteFont.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelTextSummaryFont
			// 
			this.labelTextSummaryFont.Location = new System.Drawing.Point(24, 264);
			this.labelTextSummaryFont.Name = "labelTextSummaryFont";
			this.labelTextSummaryFont.Size = new System.Drawing.Size(88, 16);
			this.labelTextSummaryFont.TabIndex = 17;
			this.labelTextSummaryFont.Text = "記事のフォント";
			this.labelTextSummaryFont.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelColorComboTitleFore
			// 
			this.labelColorComboTitleFore.Location = new System.Drawing.Point(24, 104);
			this.labelColorComboTitleFore.Name = "labelColorComboTitleFore";
			this.labelColorComboTitleFore.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboTitleFore.TabIndex = 16;
			this.labelColorComboTitleFore.Text = "タイトルの文字色";
			// 
			// labelColorComboTitleBack
			// 
			this.labelColorComboTitleBack.Location = new System.Drawing.Point(24, 80);
			this.labelColorComboTitleBack.Name = "labelColorComboTitleBack";
			this.labelColorComboTitleBack.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboTitleBack.TabIndex = 15;
			this.labelColorComboTitleBack.Text = "タイトルの背景色";
			// 
			// labelColorComboSummaryBack
			// 
			this.labelColorComboSummaryBack.Location = new System.Drawing.Point(24, 216);
			this.labelColorComboSummaryBack.Name = "labelColorComboSummaryBack";
			this.labelColorComboSummaryBack.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboSummaryBack.TabIndex = 11;
			this.labelColorComboSummaryBack.Text = "記事の背景色";
			// 
			// labelColorComboSiteBack
			// 
			this.labelColorComboSiteBack.Location = new System.Drawing.Point(24, 136);
			this.labelColorComboSiteBack.Name = "labelColorComboSiteBack";
			this.labelColorComboSiteBack.Size = new System.Drawing.Size(96, 16);
			this.labelColorComboSiteBack.TabIndex = 12;
			this.labelColorComboSiteBack.Text = "サイト名の背景色";
			// 
			// tabPageVersion
			// 
			this.tabPageVersion.Controls.Add(this.groupVersion);
			this.tabPageVersion.Location = new System.Drawing.Point(4, 21);
			this.tabPageVersion.Name = "tabPageVersion";
			this.tabPageVersion.Size = new System.Drawing.Size(624, 423);
			this.tabPageVersion.TabIndex = 2;
			this.tabPageVersion.Text = "バージョン情報";
			// 
			// groupVersion
			// 
			this.groupVersion.Controls.Add(this.pictureBox1);
			this.groupVersion.Controls.Add(this.label15);
			this.groupVersion.Controls.Add(this.linkVersion);
			this.groupVersion.Controls.Add(this.label13);
			this.groupVersion.Controls.Add(this.label14);
			this.groupVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupVersion.Location = new System.Drawing.Point(168, 104);
			this.groupVersion.Name = "groupVersion";
			this.groupVersion.Size = new System.Drawing.Size(264, 176);
			this.groupVersion.TabIndex = 2;
			this.groupVersion.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(120, 72);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(48, 40);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(176, 24);
			this.label15.TabIndex = 3;
			this.label15.Text = "version 1.0.4";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkVersion
			// 
			this.linkVersion.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkVersion.Location = new System.Drawing.Point(24, 136);
			this.linkVersion.Name = "linkVersion";
			this.linkVersion.Size = new System.Drawing.Size(224, 24);
			this.linkVersion.TabIndex = 2;
			this.linkVersion.TabStop = true;
			this.linkVersion.Text = "http://author-site.example/";
			this.linkVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVersion_LinkClicked);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(32, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(208, 16);
			this.label13.TabIndex = 0;
			this.label13.Text = "DropTicker";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(32, 112);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(208, 16);
			this.label14.TabIndex = 1;
			this.label14.Text = "Copyright (C) 2004  Sample Author";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonClose
			// 
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(528, 456);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 24);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "閉じる";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// contextmenuEdit
			// 
			this.contextmenuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDelete});
			this.contextmenuEdit.Popup += new System.EventHandler(this.contextmenuEdit_Popup);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Index = 0;
			this.menuItemDelete.Text = "削除";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// formEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(632, 486);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.tabDrop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DropTicker";
			this.Activated += new System.EventHandler(this.formEdit_Activated);
			this.tabDrop.ResumeLayout(false);
			this.tabPageEdit.ResumeLayout(false);
			this.groupboxSite.ResumeLayout(false);
			this.groupboxGroup.ResumeLayout(false);
			this.groupboxOPML.ResumeLayout(false);
			this.tabPageSetup.ResumeLayout(false);
			this.groupLimitation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.updownItemCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownSiteDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownItemDays)).EndInit();
			this.groupboxGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.updownStealth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownMarquee)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownOpaque)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownReload)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updownRefresh)).EndInit();
			this.tabPageDesign.ResumeLayout(false);
			this.groupboxColor.ResumeLayout(false);
			this.tabPageVersion.ResumeLayout(false);
			this.groupVersion.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region ツリービュー操作
		/// <summary>
		/// Starts a drag for site nodes only; top-level category nodes have no Parent and cannot be
		/// dragged. The node is selected and the tree focused first, so the drag visibly starts
		/// from it.
		/// </summary>
		private void treeViewEdit_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeView tView = (TreeView)sender;
			
			tView.SelectedNode = (TreeNode)e.Item;
			tView.Focus();
			
			if ( tView.SelectedNode.Parent != null )
			{
				// DoDragDrop returns when the drop is finished. treeViewEdit_DragDrop inserts a
				// clone rather than the node itself, so on a Move result the original is removed
				// here. When the drop handler reports None, the original stays where it was.
				DragDropEffects dde = tView.DoDragDrop(e.Item, DragDropEffects.All);
				if( (dde & DragDropEffects.Move) == DragDropEffects.Move )
				{
					((TreeNode)e.Item).Remove();
				}
			}
			
		}

		/// <summary>
		/// Moves a dragged site by inserting a clone of it. Dropped onto a site, the clone lands in
		/// that site's category next to it; dropped onto a category, it is appended to that
		/// category. A drop on empty space, on the dragged node itself, or on one of its own
		/// descendants is refused with None, which leaves the source node in place.
		/// </summary>
		private void treeViewEdit_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if( e.Data.GetDataPresent(typeof(TreeNode)) )
			{
				int sourceIndex;
				int targetIndex;
				int nextIndex;

				TreeView tView = (TreeView)sender;
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				TreeNode targetNode;

				Point pt = tView.PointToClient(new Point(e.X, e.Y));
				targetNode = tView.GetNodeAt(pt);
				
				// Dropping on a site: the code records that site's index and the index of the node
				// after it, takes the dragged node's own index, and switches the target to the
				// site's category, which becomes the parent of the clone.
				if( targetNode != null && targetNode.Parent != null )
				{
					targetIndex = targetNode.Index;
					if( targetNode.NextNode != null )
					{
						nextIndex = targetNode.NextNode.Index;
					}
					else
					{
						nextIndex = -1;
					}
					sourceIndex = node.Index;
					targetNode = targetNode.Parent;
				}
				else
				{
					// -1 marks a drop on a category or on empty space; in that case the clone is
					// appended rather than positioned.
					targetIndex	= -1;
					sourceIndex = -1;
					nextIndex = -1;
				}

				if( targetNode != null && targetNode != node && !IsChildNode(node, targetNode))
				{
					TreeNode targetCopy = (TreeNode)node.Clone();

					//同階層のUpはreplaceだとなぜか上手くいかないので、無理やり
					if( targetIndex == -1 )
					{
						targetNode.Nodes.Add(targetCopy);
					}
					else if( sourceIndex < targetIndex )
					{
						// Moving down: the clone goes in front of the node after the target, so
						// once treeViewEdit_ItemDrag removes the original, the clone sits right
						// after the target. With A B C D and A dropped on C: sourceIndex 0,
						// targetIndex 2, nextIndex 3. Inserting gives A B C A' D, and removing A
						// leaves B C A' D.
						if( nextIndex != -1 )
						{
							targetNode.Nodes.Insert(nextIndex, targetCopy);
						}
						else
						{
							targetNode.Nodes.Add(targetCopy);
						}
					}
					else
					{
						// Moving up: the clone takes the target's index and pushes the target
						// down. With A B C D and D dropped on B, inserting at 1 gives A D' B C D,
						// and removing D leaves A D' B C.
						targetNode.Nodes.Insert(targetIndex, targetCopy);
					}
					targetNode.Expand();
					// Selecting the clone keeps it highlighted after the original is removed.
					tView.SelectedNode = targetCopy;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Accepts only TreeNode data whose source allows Move. While the drag moves, it selects
		/// the node under the cursor as a visual cue, skipping the dragged node and its
		/// descendants, where a drop would be refused.
		/// </summary>
		private void treeViewEdit_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
			{
				if( (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move )
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
				
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			
			if( e.Effect != DragDropEffects.None )
			{
				TreeView tView = (TreeView)sender;
				Point pt = tView.PointToClient(new Point(e.X, e.Y));
				TreeNode targetNode = tView.GetNodeAt(pt);
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if( targetNode != null && targetNode != node && !IsChildNode(node, targetNode) )
				{
					tView.SelectedNode = targetNode;
				}
			}
		}
		
		/// <summary>
		/// Walks up from child through its Parent chain and returns true when it reaches parent, so
		/// the result is true for any descendant, not only direct children. The walk returns false
		/// once Parent becomes null.
		/// </summary>
		private static bool IsChildNode(System.Windows.Forms.TreeNode parent, System.Windows.Forms.TreeNode child )
		{
			if ( child.Parent == parent )
			{
				return true;
			}
			else if ( child.Parent != null )
			{
				return IsChildNode( parent, child.Parent );
			}

			return false;
		}

		/// <summary>
		/// Sets the selected icon to match the normal one, so a node keeps its enabled or disabled
		/// icon while it is selected. Click carries no location, so the node is found by converting
		/// the current cursor position to tree coordinates.
		/// </summary>
		private void treeViewEdit_Click(object sender, System.EventArgs e)
		{
			TreeView tView = (TreeView)sender;

			TreeNode node = tView.GetNodeAt(tView.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));
			
			if( node != null )
			{
				node.SelectedImageIndex = node.ImageIndex;
			}
		}

		
		/// <summary>
		/// Toggles the clicked node between image 0 and image 1. TreeViewSet and TreeViewGet treat
		/// image 1 as disabled and any other index as enabled, so a double-click switches a
		/// category or a site on and off.
		/// </summary>
		private void treeViewEdit_DoubleClick(object sender, System.EventArgs e)
		{
			TreeView tView = (TreeView)sender;
			TreeNode node = tView.GetNodeAt(tView.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));

			if( node != null )
			{
				if( node.ImageIndex == 0 )
				{
					node.ImageIndex = 1;
				}
				else if( node.ImageIndex == 1 )
				{
					node.ImageIndex = 0;
				}
				node.SelectedImageIndex = node.ImageIndex;
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region 色設定動作
		/// <summary>
		/// Repaints the preview label for the combo that changed, identified by the Name assigned
		/// in the constructor. The summary background also colours the toolbar preview beside it.
		/// </summary>
		private void colorSelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch( ((Control)sender).Name )
			{
				case "colorcomboTitleBackColor":
					labelColorTitle.BackColor = System.Drawing.Color.FromName(colorcomboTitleBackColor.Text);
					labelColorTitle.Refresh();
					break;
				case "colorcomboTitleForeColor":
					labelColorTitle.ForeColor = System.Drawing.Color.FromName(colorcomboTitleForeColor.Text);
					labelColorTitle.Refresh();
					break;
				case "colorcomboSiteBackColor":
					labelColorSite.BackColor = System.Drawing.Color.FromName(colorcomboSiteBackColor.Text);
					labelColorSite.Refresh();
					break;
				case "colorcomboSiteForeColor":
					labelColorSite.ForeColor = System.Drawing.Color.FromName(colorcomboSiteForeColor.Text);
					labelColorSite.Refresh();
					break;
				case "colorcomboSummaryBackColor":
					labelColorSummary.BackColor = System.Drawing.Color.FromName(colorcomboSummaryBackColor.Text);
					labelColorToolbar.BackColor = System.Drawing.Color.FromName(colorcomboSummaryBackColor.Text);
					labelColorSummary.Refresh();
					labelColorToolbar.Refresh();
					break;
				case "colorcomboSummaryForeColor":
					labelColorSummary.ForeColor = System.Drawing.Color.FromName(colorcomboSummaryForeColor.Text);
					labelColorSummary.Refresh();
					break;
			}
			this.Refresh();
		}

		/// <summary>
		/// Opens a font dialog seeded with the current site font, limited to 8 to 11 points, with
		/// colour and effects hidden. On accept, the chosen font goes into the textbox and the
		/// preview, and its description string becomes the text that buttonUpdateDesign_Click
		/// saves.
		/// </summary>
		private void buttonSiteFont_Click(object sender, System.EventArgs e)
		{
			FontDialog fontDlg = new FontDialog();
			fontDlg.Font = textSiteFont.Font;
			fontDlg.Color = textSiteFont.ForeColor;
			fontDlg.MaxSize = 11;
			fontDlg.MinSize = 8;
			fontDlg.FontMustExist = true;
			fontDlg.AllowVerticalFonts = false;
			fontDlg.ShowColor = false;
			fontDlg.ShowEffects = false;
			if( fontDlg.ShowDialog() != DialogResult.Cancel )
			{
				string fontText;
				// Builds the saved description as name, size, then optional flags. A 9-point bold
				// font named X gives "X, 9, Bold"; a bold italic font gets both flags, in that
				// order.
				fontText = fontDlg.Font.Name + ", " + fontDlg.Font.Size;
				if( fontDlg.Font.Bold == true )
				{
					fontText += ", Bold";
				}
				if( fontDlg.Font.Italic == true )
				{
					fontText += ", Italic";
				}
				textSiteFont.Text = fontText;
				textSiteFont.Font = fontDlg.Font;
				textSiteFont.ForeColor = fontDlg.Color;
				labelColorSite.Font = fontDlg.Font;
				labelColorSite.Refresh();
				labelColorSite.Refresh();
			}
		}

		/// <summary>
		/// Works like buttonSiteFont_Click, but for the summary font and with an upper limit of 18
		/// points.
		/// </summary>
		private void buttonSummaryFont_Click(object sender, System.EventArgs e)
		{
			FontDialog fontDlg = new FontDialog();
			fontDlg.Font = textSummaryFont.Font;
			fontDlg.Color = textSummaryFont.ForeColor;
			fontDlg.MaxSize = 18;
			fontDlg.MinSize = 8;
			fontDlg.FontMustExist = true;
			fontDlg.AllowVerticalFonts = false;
			fontDlg.ShowColor = false;
			fontDlg.ShowEffects = false;
			if( fontDlg.ShowDialog() != DialogResult.Cancel )
			{
				string fontText;
				fontText = fontDlg.Font.Name + ", " + fontDlg.Font.Size;
				if( fontDlg.Font.Bold == true )
				{
					fontText += ", Bold";
				}
				if( fontDlg.Font.Italic == true )
				{
					fontText += ", Italic";
				}
				textSummaryFont.Text = fontText;
				textSummaryFont.Font = fontDlg.Font;
				textSummaryFont.ForeColor = fontDlg.Color;
				labelColorSummary.Font = fontDlg.Font;
				labelColorSummary.Refresh();
			}
		}

		/// <summary>
		/// Runs when focus leaves a colour combo. If the text left no item selected, an error is
		/// shown and focus is put back on that combo.
		/// </summary>
		private void colorLeave(object sender, System.EventArgs e)
		{
			if( ((ColorComboBox)sender).SelectedItem == null )
			{
				if( MessageBox.Show("色が選択されていません。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error) == DialogResult.OK )
				{
					((Control)sender).Select();	
				}
			}
		}
		#endregion
		
		#region 設定値動作
		/// <summary>
		/// Each of these handlers enables the controls that depend on its check box only while the
		/// box is checked, matching the state set in the constructor.
		/// </summary>
		private void checkAutoReload_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkAutoReload.Checked == false )
			{
				updownReload.Enabled = false;
			}
			else
			{
				updownReload.Enabled = true;
			}
		}
		private void checkCheckDaysEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkCheckDaysEnabled.Checked == false )
			{
				updownSiteDays.Enabled = false;
				updownItemDays.Enabled = false;
			}
			else
			{
				updownSiteDays.Enabled = true;
				updownItemDays.Enabled = true;
			}
		}
		private void checkCheckCountEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkCheckCountEnabled.Checked == false )
			{
				updownItemCount.Enabled = false;
			}
			else
			{
				updownItemCount.Enabled = true;
			}
		}
		private void checkMarquee_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkMarquee.Checked == false )
			{
				updownMarquee.Enabled = false;
			}
			else
			{
				updownMarquee.Enabled = true;
			}
		}
		private void checkBootupApplication_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkBootupApplication.Checked == false )
			{
				textBootupApplication.Enabled = false;
				buttonBootupApplication.Enabled = false;
			}
			else
			{
				textBootupApplication.Enabled = true;
				buttonBootupApplication.Enabled = true;
			}
		}
		#endregion

		#region アプリケーション指定
		/// <summary>
		/// Lets the user pick an executable. If a path is already set, the dialog opens on that
		/// file name.
		/// </summary>
		private void buttonBootupApplication_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgOpenFile = new OpenFileDialog();

			//現在設定されているファイル名を取り出してセットする
			if( textBootupApplication.Text != "" )
			{
				// The dialog opens in the folder of the current application.
				dlgOpenFile.FileName = Path.GetFileName(textBootupApplication.Text);
				// GetFullPath resolves a relative path against the process's current directory
				// before the folder is taken from it.
				dlgOpenFile.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(textBootupApplication.Text));
			}
			dlgOpenFile.Filter = "実行ファイル(*.exe)|*.exe";
			dlgOpenFile.FilterIndex = 1;
			dlgOpenFile.Title = "起動するアプリケーションを選択してください";
			dlgOpenFile.RestoreDirectory = true;

			if( dlgOpenFile.ShowDialog() == DialogResult.OK )
			{
				textBootupApplication.Text = dlgOpenFile.FileName;
			}
		}
		#endregion
		
		#region OPMLファイル操作
		/// <summary>
		/// TreeViewGet runs first, so the written file reflects the tree as currently edited, even
		/// if the edit tab's update button has not been pressed. The category check box decides
		/// whether categories are written.
		/// </summary>
		private void buttonOPMLSave_Click(object sender, System.EventArgs e)
		{
			TreeViewGet();

			string fileName = "";

			SaveFileDialog dlgSaveFile = new SaveFileDialog();

			dlgSaveFile.FileName = "DropTickerExport.opml";
			dlgSaveFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
			dlgSaveFile.Filter = "OPMLファイル(*.opml)|*.opml|XMLファイル(*.xml)|*.xml";
			dlgSaveFile.FilterIndex = 1;
			dlgSaveFile.Title = "保存先のファイルを選択してください";
			dlgSaveFile.RestoreDirectory = true;

			if( dlgSaveFile.ShowDialog() == DialogResult.OK )
			{
				fileName = dlgSaveFile.FileName;
				// myOPMLWriter reports success as a bool, and that result alone chooses which
				// message is shown.
				bool successed = myOPMLWriter.OPMLWriter( fileName , opmllist, checkCategory.Checked, false );
				if( successed == true )
				{
					//出力成功のダイアログ
					MessageBox.Show("OPMLファイルを出力しました。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Information);
				}
				else
				{
					//出力失敗のダイアログ
					MessageBox.Show("OPMLファイルを出力に失敗しました。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
			}

		}
		
		/// <summary>
		/// Replaces the working list with the contents of the chosen OPML file and redraws the
		/// tree. The manager's list is left alone until the edit tab's update button is pressed.
		/// </summary>
		private void buttonOPMLLoad_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgOpenFile = new OpenFileDialog();

			if( textBootupApplication.Text != "" )
			{
				dlgOpenFile.FileName = "";
				dlgOpenFile.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
			}
			dlgOpenFile.Filter = "OPMLファイル(*.opml)|*.opml|XMLファイル(*.xml)|*.xml";
			dlgOpenFile.FilterIndex = 1;
			dlgOpenFile.Title = "読込元のOPMLファイルを選択して下さい。";
			dlgOpenFile.RestoreDirectory = true;

			if( dlgOpenFile.ShowDialog() == DialogResult.OK )
			{
				// The list is cleared before reading, so an empty result after ReadFile is taken
				// as a failed load.
				opmllist.Clear();
				myOPMLReader.ReadFile( dlgOpenFile.FileName, opmllist );
				if( opmllist.Count > 0 )
				{
					//ロード成功のダイアログ
					MessageBox.Show("OPMLファイルを読み込みました。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Information);
				}
				else
				{
					//ロード失敗のダイアログ
					MessageBox.Show("OPMLファイルの読み込みに失敗しました。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				//初期読込のOPMLがなくても中途保存されているのでチェックが必要
				if( !manager.IsExistOpml( opmllist, "DropTicker Default" ) )
				{
					// The default category is put back at the front when the file lacks it, so the
					// loaded tree still holds the category that the delete handlers refuse to
					// remove.
					opmllist.Insert( 0, new myOPML( "DropTicker Default", true ) );
				}
				TreeViewSet();
			}
		}
		#endregion
		
		#region カテゴリ操作
		/// <summary>
		/// Adds a new, empty top-level category after checking that the name is non-empty and not
		/// already used by any category or site. The node keeps its default image index, so
		/// TreeViewGet counts it as enabled.
		/// </summary>
		private void buttonGategoryAdd_Click(object sender, System.EventArgs e)
		{
			//エラーチェック
			if( textCategoryName.Text == null || textCategoryName.Text == "" )
			{
				MessageBox.Show("カテゴリ名を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			//ツリー直下だけじゃなくてサブカテゴリも調べないといけないんだよね、念のため
			if( this.IsExistTreeNode( textCategoryName.Text, "" ) == true )
			{
				MessageBox.Show("既に同名のカテゴリ、サイトが存在します。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			TreeNode tNode = new TreeNode(textCategoryName.Text);
			treeViewEdit.Nodes.Add(tNode);
			tNode = null;
		}
		
		/// <summary>
		/// Renames the selected category. originalCategoryName is passed so that keeping the same
		/// name isn't flagged as a duplicate. On a clash, the textbox is reset to the name it had
		/// when the node was clicked.
		/// </summary>
		private void buttonCategoryUpdate_Click(object sender, System.EventArgs e)
		{
			//エラーチェック
			if( textCategoryName.Text == null || textCategoryName.Text == "" )
			{
				MessageBox.Show("カテゴリ名を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			//ツリー直下だけじゃなくてサブカテゴリも調べないといけないんだよね、念のため
			if( this.IsExistTreeNode( textCategoryName.Text, originalCategoryName ) == true )
			{
				MessageBox.Show("既に同名のカテゴリ、サイトが存在します。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				textCategoryName.Text = originalCategoryName;
				return;
			}
			this.treeViewEdit.Select();
			this.treeViewEdit.SelectedNode.Text = textCategoryName.Text;
		}
		
		/// <summary>
		/// Removes the selected category together with all its sites, but never the default
		/// category. treeViewEdit_MouseDown disables this button when a site or the default
		/// category is clicked.
		/// </summary>
		private void buttonCategoryDelete_Click(object sender, System.EventArgs e)
		{
			this.treeViewEdit.Select();
			if(  textCategoryName.Text != "" && this.treeViewEdit.SelectedNode.Text != "DropTicker Default" )
			{
				treeViewEdit.SelectedNode.Remove();
				textCategoryName.Text = "";
			}
		}
		#endregion
		
		#region サイト操作
		/// <summary>
		/// Creates a site node whose Tag packs the two limit flags before the link: date limit on,
		/// count limit off and link L give "10L". If a site is selected, the new node is inserted
		/// at that site's index in its category, just before it. If a category is selected, that
		/// category is used as the parent.
		/// </summary>
		private void buttonSiteAdd_Click(object sender, System.EventArgs e)
		{
			//エラーチェック
			if( textSiteName.Text == null || textSiteName.Text == "" )
			{
				MessageBox.Show("サイト名を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			if( textSiteLink.Text == null || textSiteLink.Text == "" )
			{
				MessageBox.Show("リンク先を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			//ツリー直下だけじゃなくてサブカテゴリも調べないといけないんだよね、念のため
			if( this.IsExistTreeNode( textSiteName.Text, "" ) == true )
			{
				MessageBox.Show("既に同名のカテゴリ、サイトが存在します。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			TreeNode tNode = new TreeNode(textSiteName.Text);
			string tag = "";
			if( this.checkboxLimitByDate.Checked == true )
			{
				tag += "1";
			}
			else
			{
				tag += "0";
			}
			if( this.checkboxLimitByCount.Checked == true )
			{
				tag += "1";
			}
			else
			{
				tag += "0";
			}
			tag += textSiteLink.Text;
			tNode.Tag = tag;
			this.treeViewEdit.Focus();
			TreeNode pNode = this.treeViewEdit.SelectedNode;
			if( this.treeViewEdit.SelectedNode.Parent != null )
			{
				pNode = this.treeViewEdit.SelectedNode.Parent;
			}
			pNode.Nodes.Insert(treeViewEdit.SelectedNode.Index, tNode);
			tNode = null;
			pNode = null;
		}
		
		/// <summary>
		/// Applies the name, the limit flags and the link to the selected node, but only when that
		/// node is a site (it has a Parent). The Tag is rebuilt in the same flag, flag, link form
		/// used everywhere else.
		/// </summary>
		private void buttonSiteUpdate_Click(object sender, System.EventArgs e)
		{
			//エラーチェック
			if( textSiteName.Text == null || textSiteName.Text == "" )
			{
				MessageBox.Show("サイト名を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			if( textSiteLink.Text == null || textSiteLink.Text == "" )
			{
				MessageBox.Show("リンク先を設定してください。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			if( treeViewEdit.SelectedNode != null )
			{
				if( treeViewEdit.SelectedNode.Parent != null )
				{
					//ツリー直下だけじゃなくてサブカテゴリも調べないといけないんだよね、念のため
					if( this.IsExistTreeNode( textSiteName.Text, originalSiteName ) == true )
					{
						MessageBox.Show("既に同名のカテゴリ、サイトが存在します。", "DropTicker", MessageBoxButtons.OK , MessageBoxIcon.Error);
						textSiteName.Text = originalSiteName;
						return;
					}
					this.treeViewEdit.Select();
					this.treeViewEdit.SelectedNode.Text = textSiteName.Text;
					string tag = "";
					if( this.checkboxLimitByDate.Checked == true )
					{
						tag += "1";
					}
					else
					{
						tag += "0";
					}
					if( this.checkboxLimitByCount.Checked == true )
					{
						tag += "1";
					}
					else
					{
						tag += "0";
					}
					tag += textSiteLink.Text;
					this.treeViewEdit.SelectedNode.Tag = tag;
				}
			}
		}
		
		/// <summary>
		/// Deletes the selected site when both site fields are filled and the selected node is a
		/// site. The fields are then cleared, so a second press does nothing.
		/// </summary>
		private void buttonSiteDelete_Click(object sender, System.EventArgs e)
		{
			if( textSiteName.Text != "" && textSiteLink.Text != "" )
			{
				this.treeViewEdit.Select();
				if( treeViewEdit.SelectedNode != null && treeViewEdit.SelectedNode.Parent != null )
				{
					treeViewEdit.SelectedNode.Remove();
					textSiteName.Text = "";
					textSiteLink.Text = "";
				}
			}
		}
		#endregion

		#region バージョン情報
		/// <summary>
		/// Opens the address with the external application from the setup tab when that option is
		/// saved as enabled, and otherwise through Process.Start's default handler. It reads
		/// parameters, so changes on the setup tab that have not been applied with its update
		/// button are not used.
		/// </summary>
		private void linkVersion_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			linkVersion.LinkVisited = true;
			if( parameters.bootupApplicationEnable == true )
			{
				System.Diagnostics.Process.Start(parameters.bootupApplication, "http://author-site.example");
			}
			else
			{
				System.Diagnostics.Process.Start("http://author-site.example");
			}
		}
		#endregion

		#region サイトリンクテキストボックス対応
		/// <summary>
		/// Accepts a drop on the link box only when the data offers the UniformResourceLocator
		/// format; any other data gets the no-drop effect.
		/// </summary>
		private void textSiteLink_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//リンク匡の上にドラッグアンドドロップされたデータがURLならドロップを許可する
			if( e.Data.GetDataPresent("UniformResourceLocator") )
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void textSiteLink_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The link is read from the plain text format of the same drop and replaces whatever
			// the textbox held.
			string droppedUrl = e.Data.GetData(DataFormats.Text).ToString();

			textSiteLink.Text = droppedUrl;
		}
		#endregion
		
		#region ツリービューのキー操作・右クリックメニュー対応
		/// <summary>
		/// Delete removes the selected node with all its children, except the default category.
		/// </summary>
		private void treeViewEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//DropTicker Defaultは消さない
			if( e.KeyCode == Keys.Delete && this.treeViewEdit.SelectedNode.Text != "DropTicker Default")
			{
				this.treeViewEdit.SelectedNode.Remove();
			}
		}

		/// <summary>
		/// A right-click opens the context menu at the click point. The delete item locates its
		/// node by the position stored in contextmenuEdit_Popup, not by SelectedNode.
		/// </summary>
		private void treeViewEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Right )
			{
				this.contextmenuEdit.Show(this.treeViewEdit, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Converts the screen position stored at popup time back to tree coordinates to find the
		/// node the menu was opened over, then removes that node unless it is the default category.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			TreeNode selectedNode = this.treeViewEdit.GetNodeAt(this.treeViewEdit.PointToClient(new Point(menuSourceX, menuSourceY)));
			if( selectedNode != null && selectedNode.Text != "DropTicker Default" )
			{
				selectedNode.Remove();
			}
		}

		private void contextmenuEdit_Popup(object sender, System.EventArgs e)
		{
			this.menuSourceX = Cursor.Position.X;
			this.menuSourceY = Cursor.Position.Y;
		}
		#endregion
		
		#region 編集タブのOPML操作
		/// <summary>
		/// Expands every category whenever the form becomes active, so all sites are visible each
		/// time the window regains focus.
		/// </summary>
		private void formEdit_Activated(object sender, System.EventArgs e)
		{
			this.treeViewEdit.ExpandAll();
		}

		/// <summary>
		/// Rebuilds opmllist from the two-level tree: each top-level node becomes a myOPML, and
		/// each of its children becomes an item of it. Deeper nodes are not read. opmllist[i] lines
		/// up with Nodes[i] because the list is cleared first and one entry is appended per
		/// top-level node, in order.
		/// </summary>
		private void TreeViewGet()
		{
			//Allでサイト情報を取り出す時、openml編集時に再取得してセットする
			this.opmllist.Clear();
			bool opmlEnabled = true;
			bool siteEnabled = true;
			bool limitByDate = false;
			bool limitByCount = false;
			for( int i=0; i<this.treeViewEdit.Nodes.Count; i++ )
			{
				// Image index 1 means disabled; any other index, including a new node's default,
				// counts as enabled.
				if( this.treeViewEdit.Nodes[i].ImageIndex == 1 )
				{
					opmlEnabled = false;
				}
				else
				{
					opmlEnabled = true;
				}
				this.opmllist.Add(new myOPML(this.treeViewEdit.Nodes[i].Text, opmlEnabled));
				for( int j=0; j<this.treeViewEdit.Nodes[i].Nodes.Count; j++ )
				{
					if( this.treeViewEdit.Nodes[i].Nodes[j].ImageIndex == 1 )
					{
						siteEnabled = false;
					}
					else
					{
						siteEnabled = true;
					}
					// The Tag layout is flag, flag, link. For "01L", the date limit is off, the
					// count limit is on, and the link is "L", taken from index 2 to the end.
					if(this.treeViewEdit.Nodes[i].Nodes[j].Tag.ToString()[0] == '1' )
					{
						limitByDate = true;
					}
					else
					{
						limitByDate = false;
					}
					if(this.treeViewEdit.Nodes[i].Nodes[j].Tag.ToString()[1] == '1' )
					{
						limitByCount = true;
					}
					else
					{
						limitByCount = false;
					}
					((myOPML)this.opmllist[i]).AddItem( this.treeViewEdit.Nodes[i].Nodes[j].Text, this.treeViewEdit.Nodes[i].Nodes[j].Tag.ToString().Substring(2, this.treeViewEdit.Nodes[i].Nodes[j].Tag.ToString().Length-2), siteEnabled, limitByDate, limitByCount );
				}
			}
		}
		
		/// <summary>
		/// Fills the edit boxes from the node under the mouse and enables only the buttons that
		/// apply. For a site, it fills the category, the site name, the link and the limit flags;
		/// for a category, it fills the category name and clears the site fields. Both names are
		/// also stored as the originals used by the rename checks.
		/// </summary>
		private void treeViewEdit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeView tView = (TreeView)sender;

			TreeNode node = tView.GetNodeAt(tView.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));
			
			//現在地に応じた表示・選択中は編集ボタンを活性化させる
			if( node != null && node.Parent != null )
			{
				this.textCategoryName.Text = node.Parent.Text;
				this.originalCategoryName = node.Parent.Text;
				this.textSiteName.Text = node.Text;
				this.originalSiteName  = node.Text;
				string tag = "";
				if( node.Tag != null )
				{
					tag = node.Tag.ToString();
				}
				if( tag != null )
				{
					// The link is everything after the two flag characters of the Tag.
					this.textSiteLink.Text = tag.Substring(2, tag.Length-2);
					if( tag[0] == '1' )
					{
						checkboxLimitByDate.Checked = true;
					}
					else
					{
						checkboxLimitByDate.Checked = false;
					}
					if( tag[1] == '1' )
					{
						checkboxLimitByCount.Checked = true;
					}
					else
					{
						checkboxLimitByCount.Checked = false;
					}
				}
				else
				{
					this.textSiteLink.Text = "";
					checkboxLimitByDate.Checked = true;
					checkboxLimitByCount.Checked = false;
				}
				this.buttonCategoryUpdate.Enabled = false;
				this.buttonCategoryDelete.Enabled = false;
				this.buttonSiteUpdate.Enabled = true;
				this.buttonSiteDelete.Enabled = true;
			}
			else if( node != null )
			{
				this.textCategoryName.Text = node.Text;
				this.originalCategoryName = node.Text;
				this.textSiteName.Text = "";
				this.originalSiteName  = "";
				this.textSiteLink.Text = "";
				// The default category can't be renamed or deleted, so its update and delete
				// buttons are disabled.
				if( node.Text == "DropTicker Default" )
				{
					this.buttonCategoryUpdate.Enabled = false;
					this.buttonCategoryDelete.Enabled = false;
				}
				else
				{
					this.buttonCategoryUpdate.Enabled = true;
					this.buttonCategoryDelete.Enabled = true;
				}
				this.buttonSiteUpdate.Enabled = false;
				this.buttonSiteDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Copies the setup tab's controls into parameters. Decimal values are converted to int,
		/// and the stealth delay in seconds is scaled back to milliseconds, so 1.5 becomes 1500.
		/// </summary>
		private void buttonUpdateSetup_Click(object sender, System.EventArgs e)
		{
			//設定情報
			parameters.reload = checkAutoReload.Checked;
			parameters.reloadInterval = Convert.ToInt32(updownReload.Value);
			parameters.refreshInterval = Convert.ToInt32(updownRefresh.Value);
			parameters.stealthEnabled = checkStealthEnabled.Checked;
			parameters.stealthInterval = Convert.ToInt32(updownStealth.Value * 1000);
			// The old date-limit settings are compared before being overwritten, because only a
			// change to them raises editUpdate. The count limit and the other settings are saved
			// without raising it.
			if(    parameters.checkDaysEnabled != checkCheckDaysEnabled.Checked
			    || parameters.siteDays != Convert.ToInt32(updownSiteDays.Value)
			    || parameters.itemDays != Convert.ToInt32(updownItemDays.Value) )
			{
				// 設定が変更されていた場合は、強制的に再度読み直すように設定する。
				this.editUpdate = true;
			}
			parameters.checkDaysEnabled = checkCheckDaysEnabled.Checked;
			parameters.siteDays = Convert.ToInt32(updownSiteDays.Value);
			parameters.itemDays = Convert.ToInt32(updownItemDays.Value);
			parameters.checkCountEnabled = checkCheckCountEnabled.Checked;
			parameters.itemCount = Convert.ToInt32(updownItemCount.Value);
			parameters.marquee = checkMarquee.Checked;
			parameters.marqueeInterval = Convert.ToInt32(updownMarquee.Value);
			parameters.opacity = Convert.ToInt32(updownOpaque.Value);
			parameters.bootupApplicationEnable = checkBootupApplication.Checked;
			if( textBootupApplication.Text == "" )
			{
				parameters.bootupApplication = "";
			}
			else
			{
				parameters.bootupApplication = textBootupApplication.Text;
			}
		}
		/// <summary>
		/// Stores each colour as its combo's text, and each font as the description string shown in
		/// its textbox.
		/// </summary>
		private void buttonUpdateDesign_Click(object sender, System.EventArgs e)
		{
			parameters.titleForeColor = colorcomboTitleForeColor.Text;
			parameters.titleBackColor = colorcomboTitleBackColor.Text;
			parameters.siteForeColor = colorcomboSiteForeColor.Text;
			parameters.siteBackColor = colorcomboSiteBackColor.Text;
			parameters.summaryForeColor = colorcomboSummaryForeColor.Text;
			parameters.summaryBackColor = colorcomboSummaryBackColor.Text;
			parameters.selectionColor = colorcomboSelectionColor.Text;
			parameters.siteFont = textSiteFont.Text;
			parameters.summaryFont = textSummaryFont.Text;
		}

		/// <summary>
		/// 全てのOPML編集情報から全てのサイト情報を更新します
		/// </summary>
		private void buttonUpdateEdit_Click(object sender, System.EventArgs e)
		{
			// Replaces the manager's list with a fresh read of the tree. The manager's list is
			// cleared, TreeViewGet rebuilds the working list, and every entry is appended to the
			// manager's list.
			manager.opmllist.Clear();
			this.TreeViewGet();
			for( int i=0; i<this.opmllist.Count; i++ )
			{
				manager.opmllist.Add( this.opmllist[i] );
			}
			// editUpdate is raised on every press, whether or not the tree changed.
			this.editUpdate = true;
		}
		
		#endregion
		#region OPMLUI操作関数
		/// <summary>
		/// OPML編集情報からツリーノード情報を作成　また制限はUIのタグ情報に格納し行う（書き換え専用の予定）
		/// </summary>
		private void TreeViewSet()
		{
			//URLの文字列はtagに格納しBaseSiteクラスの形式で保存（中途編集用・属性の仕方は'10http://www..'）
			treeViewEdit.Nodes.Clear();
			// Each myOPML becomes a top-level node with an empty Tag and image 0 or 1 from
			// Enabled. Each of its items becomes a child whose Tag packs LimitByDate, LimitByCount
			// and Link; for example, true, false and link L give "10L". Nodes[i] is indexed right
			// after Add, which works because the tree was cleared first.
			for( int i=0; i<opmllist.Count; i++ )
			{
				treeViewEdit.Nodes.Add(((myOPML)opmllist[i]).Title);
				treeViewEdit.Nodes[i].Tag = "";
				if( ((myOPML)opmllist[i]).Enabled )
				{
					treeViewEdit.Nodes[i].ImageIndex = 0;
				}
				else
				{
					treeViewEdit.Nodes[i].ImageIndex = 1;
				}

				for( int j=0; j<((myOPML)opmllist[i]).items.Count; j++ )
				{
					treeViewEdit.Nodes[i].Nodes.Add(((myOPMLItem)((myOPML)opmllist[i]).items[j]).Title);
					string tag = "";
					if( ((myOPMLItem)((myOPML)opmllist[i]).items[j]).LimitByDate == true )
					{
						tag += "1";
					}
					else
					{
						tag += "0";
					}
					if( ((myOPMLItem)((myOPML)opmllist[i]).items[j]).LimitByCount == true )
					{
						tag += "1";
					}
					else
					{
						tag += "0";
					}
					tag += ((myOPMLItem)((myOPML)opmllist[i]).items[j]).Link;
					treeViewEdit.Nodes[i].Nodes[j].Tag = tag;
					if( ((myOPMLItem)((myOPML)opmllist[i]).items[j]).Enabled )
					{
						treeViewEdit.Nodes[i].Nodes[j].ImageIndex = 0;
					}
					else
					{
						treeViewEdit.Nodes[i].Nodes[j].ImageIndex = 1;
					}
				}
				//保存状況を元に作る
				if( treeViewEdit.Nodes[i].IsExpanded == true )
				{
					treeViewEdit.Nodes[i].Expand();
				}
			}
		}
		
		/// <summary>
		/// Looks for newTitle among top-level nodes and their direct children. A match whose name
		/// equals originalTitle is treated as the node being renamed and is not counted: at the top
		/// level it ends the search with false, and among children it only ends that category's
		/// scan. Passing "" as originalTitle, as the add handlers do, makes any match count,
		/// because empty names are rejected before this is called.
		/// </summary>
		private bool IsExistTreeNode( string newTitle, string originalTitle )
		{
			bool isExist = false;
			if( treeViewEdit.Nodes.Count > 0 )
			{
				for( int i=0; i<treeViewEdit.Nodes.Count; i++ )
				{
					if( treeViewEdit.Nodes[i].Text == newTitle )
					{
						if( newTitle == originalTitle )
						{
							break;
						}
						isExist = true;
						break;
					}
					if( treeViewEdit.Nodes[i].Nodes.Count > 0 )
					{
						for( int j=0; j<treeViewEdit.Nodes[i].Nodes.Count; j++ )
						{
							if( treeViewEdit.Nodes[i].Nodes[j].Text == newTitle )
							{
								if( newTitle == originalTitle )
								{
									break;
								}
								isExist = true;
								break;
							}
						}
					}
					if( isExist == true )
					{
						break;
					}
				}
			}
			return isExist;
		}

		#endregion
	}
}
