/*
 * Tests drive the backup form through reflection. Each test resets the form's static lists and
 * counts, opens a fresh window, and feeds sources and destinations by calling the drag-drop
 * handlers directly with file-drop data. It then pumps the message loop until the list, the
 * status-bar totals or the status text show the result. Test files live under a per-instance temp
 * folder that Dispose removes through bash.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Backup;
using Xunit;

// The form's lists and counts are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests : IDisposable
{
	/// <summary>
	/// Used by Get and Call to reach the form's non-public instance fields and methods.
	/// </summary>
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test gets its own folder. The "N"
	/// format gives a GUID without hyphens.
	/// </summary>
	readonly string root = Path.Combine(Path.GetTempPath(), "2backup-" + Guid.NewGuid().ToString("N"));
	Form1 form;

	public void Dispose()
	{
		// The form is still null if a test never opened one. It is already disposed after the
		// exit-menu test or the explicit Dispose in the list test.
		if (form != null && !form.IsDisposed)
			form.Dispose();
		Shell("rm -rf " + root);
	}

	/// <summary>
	/// The command is wrapped in double quotes for bash -c, so it must not contain double quotes
	/// itself. The call blocks until bash exits.
	/// </summary>
	static void Shell(string command)
	{
		System.Diagnostics.Process.Start("bash", "-c \"" + command + "\"").WaitForExit();
	}

	Form1 Open()
	{
		// These members are static and would carry entries and totals over from the previous test.
		Form1.syncfileList.Clear();
		Form1.syncfolderList.Clear();
		Form1.fileCount = Form1.folderCount = 0;
		form = new Form1();
		form.Show();
		// Lets the messages queued by Show, including the Load event, be handled before the test
		// continues.
		Application.DoEvents();
		return form;
	}

	T Get<T>(string field) { return (T)typeof(Form1).GetField(field, Private).GetValue(form); }
	void Call(string method, params object[] args) { typeof(Form1).GetMethod(method, Private).Invoke(form, args); }
	ListBox Sources { get { return Get<ListBox>("listboxFilestoBackup"); } }

	string Make(string relative, string text = "x")
	{
		string path = Path.Combine(root, relative);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	/// <summary>
	/// Polls for up to 10 seconds, pumping messages so that work posted back to the UI thread can
	/// run. On timeout it returns quietly and leaves the caller's asserts to fail. The last
	/// DoEvents handles messages queued just as the condition turned true.
	/// </summary>
	static void Until(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		Application.DoEvents();
	}

	void Drop(string handler, params string[] paths)
	{
		// This is not a real drag: the handler gets a null sender and Copy as both the allowed and
		// the chosen effect.
		DataObject data = new DataObject(DataFormats.FileDrop, paths);
		Call(handler, null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
	}

	// Waits for a scan to list the entries, then checks the list and the totals.
	void AssertListed(int files, int folders, params string[] entries)
	{
		// Waits on the files total as well as the count, since the entries can appear before the
		// totals are updated.
		Until(() => Sources.Items.Count == entries.Length && Get<StatusBarPanel>("statusbarpanelTotalFiles").Text == "Files: " + files);
		Assert.Equal(entries, Sources.Items.Cast<string>());
		Assert.Equal("Files: " + files, Get<StatusBarPanel>("statusbarpanelTotalFiles").Text);
		Assert.Equal("Folders: " + folders, Get<StatusBarPanel>("statusbarpanelTotalFolders").Text);
	}

	string Backup()
	{
		StatusBarPanel status = Get<StatusBarPanel>("statusBarPanel1");
		// Clearing the status first lets Until tell a fresh message from the previous run's.
		status.Text = "";
		Call("btnStart_Click", null, EventArgs.Empty);
		Until(() => status.Text != "" && Get<bool>("complete"));
		return status.Text;
	}

	[Fact]
	public void WindowOpensWithMenusAndTrayHidesShowsAndExits()
	{
		Open();
		Assert.Equal("2Backup", form.Text);
		Assert.Equal(new[] { "File", "Help" }, form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
		Assert.True(Get<NotifyIcon>("notifyIcon1").Visible);
		Call("menuItemHide_Click", null, EventArgs.Empty);
		Assert.False(form.Visible);
		Call("menuItemShow_Click", null, EventArgs.Empty);
		Assert.True(form.Visible);
		Call("menuItemExit_Click", null, EventArgs.Empty);
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void DroppedSourcesAreCountedWithAndWithoutSubfolders()
	{
		Make("tree/a.txt");
		Make("tree/sub/b.txt");
		Make("tree/sub/deeper/c.txt");
		string loose = Make("loose.txt");
		string tree = Path.Combine(root, "tree"), missing = Path.Combine(root, "missing");
		Open();
		// The missing path is listed but counts as nothing. Without subfolders, tree gives 1
		// folder and a.txt plus loose.txt give 2 files.
		Drop("listboxFilestoBackup_DragDrop", tree, loose, missing);
		AssertListed(2, 1, tree, loose, missing);
		// Delete with nothing selected counts the list again, now with subfolders.
		Get<CheckBox>("cboxSubDirectories").Checked = true;
		Call("btnDelete_Click", null, EventArgs.Empty);
		// With subfolders on, the files are a, b, c and loose (4), and the folders are tree, sub
		// and deeper (3).
		AssertListed(4, 3, tree, loose, missing);
	}

	[Fact]
	public void UnreadableFolderEndsTheScanWithTheReasonShown()
	{
		// Past the system's path limit a folder can't be read, even by root.
		string name = new string('d', 100);
		// 45 nested names of 100 characters make a path of more than 4500 characters below root.
		Shell("mkdir -p " + root + " && cd " + root + " && for i in {1..45}; do mkdir " + name + " && cd " + name + "; done");
		Open();
		Get<CheckBox>("cboxSubDirectories").Checked = true;
		Drop("listboxFilestoBackup_DragDrop", Path.Combine(root, name));
		Until(() => Get<StatusBarPanel>("statusBarPanel1").Text != "");
		Assert.Contains("too long", Get<StatusBarPanel>("statusBarPanel1").Text);
		// After the error the entry stays listed and Add Folder is enabled again.
		Assert.Equal(1, Sources.Items.Count);
		Assert.True(Get<Button>("btnAddFolder").Enabled);
	}

	[Fact]
	public void DeleteAndRemoveTakeOffExactlyTheSelectedEntries()
	{
		string[] files = { Make("1.txt"), Make("2.txt"), Make("3.txt"), Make("4.txt") };
		Open();
		Drop("listboxFilestoBackup_DragDrop", files);
		AssertListed(4, 0, files);
		Sources.SetSelected(0, true);
		Sources.SetSelected(2, true);
		Call("menuItemRemove_Click", null, EventArgs.Empty);
		// Removing indexes 0 and 2 leaves files[1] and files[3]. In the shortened list, index 1 is
		// files[3].
		AssertListed(2, 0, files[1], files[3]);
		Sources.SetSelected(1, true);
		Call("btnDelete_Click", null, EventArgs.Empty);
		AssertListed(1, 0, files[1]);
	}

	[Fact]
	public void EachLayoutGivesItsTree()
	{
		string top = Make("src/top.txt"), deep = Make("src/in/deep.txt"), loose = Make("loose.txt");
		Open();
		Get<CheckBox>("cboxSubDirectories").Checked = true;
		Drop("listboxFilestoBackup_DragDrop", Path.Combine(root, "src"), loose);
		AssertListed(3, 2, Path.Combine(root, "src"), loose);
		// Directory Copy keeps each source under its own name. Consolidate puts every file
		// directly in the destination. CD Backup rebuilds the full source path, with the leading
		// separator cut off by Substring(1).
		string[][] layouts = {
			new[] { "rboxDirCopy", "src/top.txt", "src/in/deep.txt", "loose.txt" },
			new[] { "rboxConsolidate", "top.txt", "deep.txt", "loose.txt" },
			new[] { "rboxCD", top.Substring(1), deep.Substring(1), loose.Substring(1) } };
		foreach (string[] layout in layouts)
		{
			// A separate destination per layout keeps one layout's copies out of the next one's
			// listing.
			string destination = Path.Combine(root, "to-" + layout[0]);
			Directory.CreateDirectory(destination);
			Drop("listBoxDestinationFolder_DragDrop", destination);
			Get<RadioButton>(layout[0]).Checked = true;
			Assert.StartsWith("Backup ended", Backup());
			string[] copied = Directory.GetFiles(destination, "*", SearchOption.AllDirectories);
			Assert.Equal(layout.Skip(1).Select(p => Path.Combine(destination, p)).OrderBy(p => p), copied.OrderBy(p => p));
		}
	}

	[Fact]
	public void ExistingTargetStopsTheCopyUnlessOverwriteAndSetAndForgetRepeats()
	{
		string file = Make("src/file.txt", "first");
		string destination = Path.Combine(root, "to");
		Directory.CreateDirectory(destination);
		Open();
		Drop("listboxFilestoBackup_DragDrop", file);
		AssertListed(1, 0, file);
		Drop("listBoxDestinationFolder_DragDrop", destination);
		Assert.StartsWith("Backup ended", Backup());
		File.WriteAllText(file, "second");
		// Overwrite is unchecked, so the second run halts at the existing target and the copy
		// keeps "first".
		Assert.StartsWith("Backup stopped at " + file, Backup());
		Assert.Equal("first", File.ReadAllText(Path.Combine(destination, "file.txt")));

		Get<CheckBox>("cboxSetForget").Checked = true;
		Get<ComboBox>("cboxTime").SelectedIndex = 0;
		// With Set and Forget on, the target is replaced although Overwrite is still unchecked.
		Assert.StartsWith("Backup ended", Backup());
		Assert.Equal("second", File.ReadAllText(Path.Combine(destination, "file.txt")));
		Timer timer = Get<Timer>("timer1");
		Assert.True(timer.Enabled);
		// Index 0 is "1" minute, so 1 × 60000 ms.
		Assert.Equal(60000, timer.Interval);
		Get<CheckBox>("cboxSetForget").Checked = false;
		Assert.False(timer.Enabled);
	}

	void Load(string listFile)
	{
		// Runs Deserialize through its delegate's BeginInvoke, with DeserializeCallback as the
		// completion callback and the delegate itself passed as the async state.
		Type type = typeof(Form1).GetNestedType("DeserializeDelegate", BindingFlags.NonPublic);
		Delegate read = Delegate.CreateDelegate(type, form, typeof(Form1).GetMethod("Deserialize", Private));
		AsyncCallback done = (AsyncCallback)Delegate.CreateDelegate(typeof(AsyncCallback), form, typeof(Form1).GetMethod("DeserializeCallback", Private));
		type.GetMethod("BeginInvoke").Invoke(read, new object[] { listFile, done, read });
	}

	[Fact]
	public void SavedListLoadsBackAndEmptyFileEmptiesTheList()
	{
		string file = Make("src/a.txt");
		Make("src/b.txt");
		string folder = Path.Combine(root, "src"), listFile = Path.Combine(root, "list.txt");
		Open();
		Drop("listboxFilestoBackup_DragDrop", folder, file);
		AssertListed(3, 1, folder, file);
		Call("Serialize", listFile, Sources.Items.Cast<string>().ToArray());
		// The form is disposed and reopened with cleared statics, so the entries that come back
		// can only come from the saved file.
		form.Dispose();

		Open();
		Load(listFile);
		AssertListed(3, 1, folder, file);
		// An empty list file loads as an empty list with both totals at zero.
		File.WriteAllText(listFile, "");
		Load(listFile);
		AssertListed(0, 0);
	}
}
