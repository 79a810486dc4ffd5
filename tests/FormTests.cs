/*
 * Reads the forms' private fields and invokes their private event handlers through reflection, so
 * no user input is needed. formDrop reads its config and OPML from files beside the program, so
 * Start writes both there before constructing it. formEdit takes a manager whose category list
 * Edit fills first. Opening a link runs the configured application, which Recorder sets to a shell
 * script that saves its argument to a file; Recorded then polls that file. Tree flattens the
 * editor's tree into one string, so one assertion checks names, icons and tags.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DropTicker;
using Xunit;

namespace DropTicker.Tests
{
	// The two forms, driven through the handlers that their InitializeComponent wires.
	public class FormTests
	{
		/// <summary>
		/// The directory that Start writes the config and list files into, so these tests overwrite
		/// any files of those names there.
		/// </summary>
		static readonly string AppPath = myUtility.GetAppPath();

		static T Get<T>(object form, string name)
		{
			// Looks up a non-public instance field by name; a misspelled name gives a null
			// FieldInfo, and the call then throws.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static void Call(object form, string name, params object[] args)
		{
			// Looks up and invokes a non-public instance method the same way; an exception raised
			// inside the handler arrives wrapped in a TargetInvocationException.
			form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		static void Click(object form, string name)
		{
			// Handlers are called with a null sender and EventArgs.Empty, so a handler driven this
			// way must not rely on either.
			Call(form, name, null, EventArgs.Empty);
		}

		// A program set as the application for links: it records the argument it is started with.
		static string Recorder(myParameters parameters)
		{
			// The script writes its first argument, with no trailing newline, to a file named
			// after itself plus ".out".
			string script = Files.Write("recorder.sh", "#!/bin/sh\nprintf '%s' \"$1\" > \"$0.out\"\n");
			// The previous output is deleted so that Recorded waits for this launch rather than
			// reading an older result.
			File.Delete(script + ".out");
			// The script needs execute permission before the form can start it.
			Process.Start("chmod", "+x " + script).WaitForExit();
			parameters.bootupApplicationEnable = true;
			parameters.bootupApplication = script;
			// Returns the path the script will write, for Recorded to poll.
			return script + ".out";
		}

		static string Recorded(string output)
		{
			// Waits up to 100 polls of 50 ms, about five seconds, for the file to appear.
			for (int i = 0; i < 100 && !File.Exists(output); i++) Thread.Sleep(50);
			// The extra pause gives the script time to finish writing after the file is created.
			Thread.Sleep(100);
			return File.ReadAllText(output);
		}

		static formDrop Start(string opml)
		{
			return Start(opml, new myParameters());
		}

		static formDrop Start(string opml, myParameters config)
		{
			// Writes the config and the OPML under the names that the formDrop constructor reads
			// beside the program, as the start test shows.
			myUtility.WriteConfig(Path.Combine(AppPath, "DropTickerConfig.xml"), config);
			File.WriteAllText(Path.Combine(AppPath, "DropTickerOpml.xml"), File.ReadAllText(opml));
			return new formDrop();
		}

		static formEdit Edit(myRSSManager manager, myParameters parameters)
		{
			// Category 0 is enabled and holds A with the date limit; category 1 is disabled and
			// holds disabled B with the count limit, so every flag differs between the two.
			manager.opmllist.Add(new myOPML("DropTicker Default", true));
			((myOPML)manager.opmllist[0]).AddItem("A", "http://127.0.0.1:1/a", true, true, false);
			manager.opmllist.Add(new myOPML("Off", false));
			((myOPML)manager.opmllist[1]).AddItem("B", "http://127.0.0.1:1/b", false, false, true);
			return new formEdit(manager, parameters);
		}

		static string Tree(formEdit edit)
		{
			string s = "";
			foreach (TreeNode category in Get<TreeView>(edit, "treeViewEdit").Nodes)
			{
				// Each node gives its text and ImageIndex, and site nodes add their Tag; site A
				// renders as "A0 10" plus its link, that is icon 0 for enabled, then the date and
				// count flags as digits.
				s += category.Text + category.ImageIndex + "(";
				foreach (TreeNode site in category.Nodes) s += site.Text + site.ImageIndex + " " + site.Tag + ";";
				s += ")";
			}
			return s;
		}

		[Fact]
		public void StartReadsTheListBesideTheExeAndPutsTheDefaultCategoryFirst()
		{
			myParameters config = new myParameters();
			config.savedPositionX = 30;
			config.savedPositionY = 40;
			config.savedWidth = 600;
			// The list names only the Tech category, yet the default category is expected first.
			using (formDrop form = Start(Files.Opml("start.opml", "<outline title=\"Tech\">" + Files.Feed("A", "http://127.0.0.1:1/a", null) + "</outline>"), config))
			{
				myRSSManager manager = Get<myRSSManager>(form, "manager");
				Assert.Equal("DropTicker Default", ((myOPML)manager.opmllist[0]).Title);
				Assert.Equal("Tech", ((myOPML)manager.opmllist[1]).Title);
				// The saved position and width from the config become the form's Left, Top and
				// Width.
				Assert.Equal("30,40,600", form.Left + "," + form.Top + "," + form.Width);
			}
		}

		[Fact]
		public void TheStripShowsStepsOpensAndSavesOnQuit()
		{
			string a = Files.Rss2("strip-a.xml", "A", Files.Item("a1", null), Files.Item("a2", null));
			// Feed B uses scheme-less links and one https link, to check how links are passed on
			// when opened.
			string b = Files.Write("strip-b.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>B</title><link>ex.jp</link>"
				+ "<item><title>b1</title><link>https://secure.example/s/1</link></item><item><title>b2</title><link>ex.jp</link></item></channel></rss>");
			using (formDrop form = Start(Files.Opml("strip.opml", Files.Feed("A", a, "100") + Files.Feed("B", b, "100"))))
			{
				myRSSManager manager = Get<myRSSManager>(form, "manager");
				// Reload loads in the background; Wait blocks until Loading clears, and only then
				// does UpdateSummary refresh the labels.
				manager.Reload();
				Files.Wait(manager);
				Call(form, "UpdateSummary");
				Label site = Get<Label>(form, "labelSiteTitle");
				Label summary = Get<Label>(form, "labelSiteSummary");
				// The site label reads "[site/sites] title - (item/items)", and the summary label
				// shows the item title.
				Assert.Equal("[1/2] A - (1/2)|a1", site.Text + "|" + summary.Text);
				Click(form, "labelSummaryForward_Click");
				Assert.Equal("[1/2] A - (2/2)|a2", site.Text + "|" + summary.Text);
				Click(form, "labelSiteForward_Click");
				Assert.Equal("[2/2] B - (1/2)|b1", site.Text + "|" + summary.Text);
				// Stepping back from B's first item lands on A's last item, crossing the site
				// boundary.
				Click(form, "labelSummaryBack_Click");
				Assert.Equal("[1/2] A - (2/2)", site.Text);

				string output = Recorder(Get<myParameters>(form, "parameters"));
				// A left-button MouseUp on the summary opens the current item's link, here a2,
				// with the recorder.
				Call(form, "labelSiteSummary_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.Equal(Files.Site + "a2", Recorded(output));
				Click(form, "labelSiteForward_Click");
				output = Recorder(Get<myParameters>(form, "parameters"));
				Call(form, "labelSiteSummary_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				// The https link is passed on unchanged.
				Assert.Equal("https://secure.example/s/1", Recorded(output));
				Click(form, "labelSummaryForward_Click");
				foreach (string handler in new string[] { "labelSiteTitle_MouseUp", "labelSiteSummary_MouseUp", "menuItemTaskTraySummaryOpen_Click" })
				{
					output = Recorder(Get<myParameters>(form, "parameters"));
					Call(form, handler, null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
					Assert.Equal("http://ex.jp/", Recorded(output));
				}
				output = Recorder(Get<myParameters>(form, "parameters"));
				Click(form, "menuItemOpenRSSList_Click");
				// The list command opens rsslist.html in the startup directory; the XML written
				// beside it is removed afterwards.
				Assert.Equal(Path.Combine(Application.StartupPath, "rsslist.html"), Recorded(output));
				File.Delete(Path.Combine(Application.StartupPath, "rsslist.xml"));

				// Closing writes the config and the list beside the program; the stored width is
				// the form width plus 8, and each feed keeps its DropTickerParam value.
				Call(form, "formDrop_Closing", null, new System.ComponentModel.CancelEventArgs());
				Assert.Equal(form.Width + 8, myUtility.ReadConfig(Path.Combine(AppPath, "DropTickerConfig.xml")).savedWidth);
				Assert.Contains("DropTickerParam=\"100\"", File.ReadAllText(Path.Combine(AppPath, "DropTickerOpml.xml")));
			}
		}

		[Fact]
		public void DraggingTheTitleMovesTheStripUnlessItsPositionIsFixed()
		{
			using (formDrop form = Start(Files.Opml("drag.opml", "")))
			{
				form.Location = new System.Drawing.Point(100, 100);
				// Pressed at (10,5) and moved to (30,25): the 20-pixel offset on both axes moves
				// the form from (100,100) to (120,120).
				Call(form, "labelTitle_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
				Call(form, "labelTitle_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
				Assert.Equal(new System.Drawing.Point(120, 120), form.Location);
				// Once the position is fixed, a further drag leaves the location where it was.
				Click(form, "menuItemFixedPosition_Click");
				Call(form, "labelTitle_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 50, 45, 0));
				Assert.Equal(new System.Drawing.Point(120, 120), form.Location);
			}
		}

		[Fact]
		public void ADoubleClickOnTheTitleFadesTheStripOut()
		{
			using (formDrop form = Start(Files.Opml("stealth.opml", "")))
			{
				// A double-click sets the opacity to zero at once and starts timerStealthOff.
				Click(form, "labelTitle_DoubleClick");
				Assert.Equal(0, form.Opacity);
				Assert.True(Get<System.Windows.Forms.Timer>(form, "timerStealthOff").Enabled);
			}
		}

		[Fact]
		public void TheSiteListShowsTheTreeAndItsUpdateWritesItBack()
		{
			myRSSManager manager = new myRSSManager(new myParameters());
			using (formEdit edit = Edit(manager, new myParameters()))
			{
				// Off and B show icon 1, and B's tag starts with "01" for its count limit,
				// matching the flags Edit set.
				Assert.Equal("DropTicker Default0(A0 10http://127.0.0.1:1/a;)Off1(B1 01http://127.0.0.1:1/b;)", Tree(edit));
				TreeView tree = Get<TreeView>(edit, "treeViewEdit");
				// With a category selected, buttonSiteAdd_Click adds the typed name and link as a
				// site in it.
				tree.SelectedNode = tree.Nodes[0];
				Get<TextBox>(edit, "textSiteName").Text = "C";
				Get<TextBox>(edit, "textSiteLink").Text = "http://127.0.0.1:1/c";
				Click(edit, "buttonSiteAdd_Click");
				// Setting the Off category's icon to 0 marks it enabled in the tree, and the
				// update then copies that into the manager.
				tree.Nodes[1].ImageIndex = 0;
				Click(edit, "buttonUpdateEdit_Click");
				// The update writes the tree back into manager.opmllist and sets editUpdate; the
				// first item of the default category then reads C.
				Assert.True(edit.editUpdate);
				Assert.Equal("C", ((myOPMLItem)((myOPML)manager.opmllist[0]).items[0]).Title);
				Assert.True(((myOPML)manager.opmllist[1]).Enabled);
			}
		}

		[Fact]
		public void ASiteDroppedOnACategoryIsAppendedToIt()
		{
			using (formEdit edit = Edit(new myRSSManager(new myParameters()), new myParameters()))
			{
				TreeView tree = Get<TreeView>(edit, "treeViewEdit");
				// The form is shown and pumped once so that the tree nodes have layout bounds for
				// the drop point.
				edit.Show();
				Application.DoEvents();
				System.Drawing.Rectangle off = tree.Nodes[1].Bounds;
				// The drop point is just inside the left edge of the Off row, halfway down, given
				// in screen coordinates as DragEventArgs carries them.
				System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(off.X + 2, off.Y + off.Height / 2));
				DataObject data = new DataObject();
				// The dragged node is site A from the default category, stored under the TreeNode
				// type.
				data.SetData(typeof(TreeNode), tree.Nodes[0].Nodes[0]);
				Call(edit, "treeViewEdit_DragDrop", tree, new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Move));
				// A is appended after B in Off and keeps its own icon and tag; only the part from
				// Off onward is compared.
				Assert.Equal("Off1(B1 01http://127.0.0.1:1/b;A0 10http://127.0.0.1:1/a;)", Tree(edit).Substring(Tree(edit).IndexOf("Off")));
			}
		}

		[Fact]
		public void LoadingAListReplacesTheTreeAndLeavesTheApplicationBox()
		{
			using (formEdit edit = Edit(new myRSSManager(new myParameters()), new myParameters()))
			{
				string path = Files.Opml("load.opml", "<outline title=\"Tech\">" + Files.Feed("T", "http://127.0.0.1:1/t", "011") + "</outline>");
				// The open-file dialog is modal, so buttonOPMLLoad_Click blocks; this timer keeps
				// running on the same message loop and answers the dialog for the test.
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
				answer.Interval = 100;
				answer.Tick += delegate
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
					{
						// The file dialog and the message box are recognised by their type names.
						if (dialog.GetType().Name == "DialogForm")
						{
							// Types the path into the editable combo box and clicks Open.
							dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
							dialog.Controls.OfType<Button>().First(c => c.Text == "Open").PerformClick();
						}
						else if (dialog.GetType().Name == "MessageBoxForm")
						{
							dialog.Close();
						}
					}
				};
				answer.Start();
				Click(edit, "buttonOPMLLoad_Click");
				answer.Stop();
				// The loaded list replaces the tree: the default category is kept but empty, and
				// T's param "011" shows as icon 1 with tag "11", meaning disabled with both
				// limits.
				Assert.Equal("DropTicker Default0()Tech0(T1 11http://127.0.0.1:1/t;)", Tree(edit));
				// The application box stays empty after the load.
				Assert.Equal("", Get<TextBox>(edit, "textBootupApplication").Text);
			}
		}

		[Fact]
		public void SettingsAndDesignUpdatesStoreTheirValues()
		{
			myParameters parameters = new myParameters();
			using (formEdit edit = Edit(new myRSSManager(parameters), parameters))
			{
				Get<NumericUpDown>(edit, "updownRefresh").Value = 5;
				Get<CheckBox>(edit, "checkMarquee").Checked = false;
				Get<TextBox>(edit, "textBootupApplication").Text = "/usr/bin/browser";
				// The setup update copies the refresh interval, the marquee flag and the
				// application path into the shared parameters.
				Click(edit, "buttonUpdateSetup_Click");
				Assert.Equal("5|False|/usr/bin/browser", parameters.refreshInterval + "|" + parameters.marquee + "|" + parameters.bootupApplication);
				// These changes leave editUpdate false; a change to the site days sets it, as the
				// next step shows.
				Assert.False(edit.editUpdate);
				Get<NumericUpDown>(edit, "updownSiteDays").Value = 3;
				Click(edit, "buttonUpdateSetup_Click");
				Assert.True(edit.editUpdate);

				Get<ColorComboBox>(edit, "colorcomboTitleBackColor").Text = "Red";
				Get<TextBox>(edit, "textSummaryFont").Text = "Serif, 12";
				// Design values are stored as the entered strings, here the color name and the
				// font text.
				Click(edit, "buttonUpdateDesign_Click");
				Assert.Equal("Red|Serif, 12", parameters.titleBackColor + "|" + parameters.summaryFont);
			}
		}

		[Fact]
		public void TheVersionLinkOpensTheAuthorsPage()
		{
			myParameters parameters = new myParameters();
			string output = Recorder(parameters);
			using (formEdit edit = Edit(new myRSSManager(parameters), parameters))
			{
				// The link handler is called with a null sender and null arguments, and it still
				// opens its page through the configured application.
				Call(edit, "linkVersion_LinkClicked", null, null);
				Assert.Equal("http://author-site.example", Recorded(output));
			}
		}
	}
}
