/*
 * A Windows Forms backup tool: Main starts WinMain, which sets up the UI thread and runs Form1.
 * The form collects files and folders from dialogs, drag and drop or a loaded list. GetFiles
 * expands them on a pool thread into the shared static file and folder lists. InitCopy snapshots
 * those lists and hands them to Copy, which runs on another pool thread and copies each file into
 * the destination. Worker threads report back through ShowProgress, which queues UpdateUI on the
 * UI thread; UpdateUI picks the state of every control from the flags hasErrored, foldersComplete
 * and complete.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The native module handle that WinMain's parameters point to. It holds nothing.
/// </summary>
internal struct HINSTANCE__
{
}

unsafe internal class Module 
{
		[System.STAThread]
		static int Main()
		{
			return WinMain(null, null, null, 0);
		}

        public  unsafe static int WinMain(HINSTANCE__ * hInstance, HINSTANCE__ * hPrevInstance, sbyte * lpCmdLine, int nCmdShow)
		{
			// Windows Forms needs a single-threaded apartment for drag and drop, the clipboard and
			// the common dialogs, so this has to be set before the form is created and Run starts
			// the message loop.
			// Under Mono the set throws on a running thread, even one that is already STA.
			if(System.Threading.Thread.CurrentThread.GetApartmentState() != System.Threading.ApartmentState.STA)
				System.Threading.Thread.CurrentThread.ApartmentState = System.Threading.ApartmentState.STA; 
			// Visual styles apply only to controls created after this call, so it comes before the
			// form is built.
			System.Windows.Forms.Application.EnableVisualStyles(); 
			System.Windows.Forms.Application.DoEvents(); 
			// Run blocks on the message loop until the form closes, so WinMain returns 0 only
			// after that.
			System.Windows.Forms.Application.Run(new Backup.Form1()); 
			return(0);
		}
}

namespace Backup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rboxCD;
		private System.Windows.Forms.RadioButton rboxDirCopy;
		private System.Windows.Forms.RadioButton rboxConsolidate;
		private System.Windows.Forms.ComboBox cboxTime;
		private System.Windows.Forms.Label lblAutobackup;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.CheckBox cboxSetForget;
		private System.Windows.Forms.CheckBox cboxSubDirectories;
		private System.Windows.Forms.CheckBox cboxOverwrite;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.FolderBrowserDialog saveFolder;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.StatusBarPanel statusbarpanelTotalFiles;
		private System.Windows.Forms.GroupBox gboxFilestoBackup;
		private System.Windows.Forms.GroupBox gboxDestinationFolder;
		private System.Windows.Forms.ListBox listboxFilestoBackup;
		private System.Windows.Forms.ListBox listBoxDestinationFolder;
		private System.Windows.Forms.Button btnAddFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnDestination;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.MenuItem menuItemSelectAll;
		private System.Windows.Forms.MenuItem menuItemRemove;
		private System.Windows.Forms.MenuItem menuItemShow;
		private System.Windows.Forms.MenuItem menuItemHide;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.ContextMenu contextMenuFiles;
		private System.Windows.Forms.ContextMenu contextMenuMain;
		private System.Windows.Forms.MenuItem menuItemSpacer1;
		private System.Windows.Forms.MenuItem menuItemSpacer2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuItemLoad;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemSpacer3;
		private System.Windows.Forms.MenuItem menuItemexitMain;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.StatusBarPanel statusbarpanelTotalFolders;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The scan adds every expanded path here. InitCopy later copies it to an array, so Copy
		/// reads a snapshot while the live list can still change.
		/// </summary>
		public static System.Collections.ArrayList fileList = new System.Collections.ArrayList(1024);
		public static System.Collections.ArrayList folderList = new System.Collections.ArrayList(1024);
		/// <summary>
		/// Pool threads write through these synchronized wrappers. The wrappers share storage with
		/// fileList and folderList, so clearing either view empties both.
		/// </summary>
		public static System.Collections.ArrayList syncfileList = System.Collections.ArrayList.Synchronized(fileList);
		public static System.Collections.ArrayList syncfolderList = System.Collections.ArrayList.Synchronized(folderList);
		/// <summary>
		/// The counts are raised on the scan thread and shown by ListFiles. btnDelete_Click resets
		/// them before a rescan; browsing or dropping adds to the current totals.
		/// </summary>
		public static int fileCount = 0, folderCount = 0;
		/// <summary>
		/// Set by a worker thread on a failed copy or scan. UpdateUI checks it first, restores the
		/// controls and clears it again.
		/// </summary>
		private bool hasErrored;
		/// <summary>
		/// Copy clears this when it starts, and CopyCallback or SetDestination sets it again.
		/// timer1_Tick starts a copy only while it is true.
		/// </summary>
		private bool complete;
		/// <summary>
		/// False while GetFiles is scanning, which makes UpdateUI lock the controls and show the
		/// wait cursor.
		/// </summary>
		private bool foldersComplete;
		private bool filecountFlag;
		private bool dragNdrop;
		private bool filesOnly;
		private bool filelistLoad;
		/// <summary>
		/// Holds the listed entries as they stood when InitCopy ran. Copy uses it to keep the
		/// folder layout in Directory Copy mode.
		/// </summary>
		private string[] directoryData;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Safe to call from any thread. From a worker the update is queued with BeginInvoke and
		/// the caller does not wait, so UpdateUI reads the flags as they stand when it runs, not
		/// when it was queued.
		/// </summary>
		public void ShowProgress()
		{
			if (this.InvokeRequired == true)
				this.BeginInvoke(new UpdateUI_Delegate(UpdateUI));
			else
				this.UpdateUI();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

		/// <summary>
		/// Called through SerializeDelegate, so the file is written on a pool thread from an array
		/// copied on the UI thread. Each entry becomes one line, and a null array gives an empty
		/// file.
		/// </summary>
		private void Serialize(string filename, string[] data) 
		{
				System.IO.FileStream fs = System.IO.File.Create(filename);
				System.IO.StreamWriter writer = new System.IO.StreamWriter(fs);
				if (data != null)
				{
					foreach (string line in data)
						writer.WriteLine(line);
				}
				writer.Close();
		}

		/// <summary>
		/// Each line of the file becomes one list entry, so the result has as many items as the
		/// file has lines.
		/// </summary>
		private string[] Deserialize(string filename)
		{
				System.Collections.ArrayList lines = new System.Collections.ArrayList();
				System.IO.FileStream fs = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.IO.StreamReader reader = new System.IO.StreamReader(fs);
				string line;
				while ((line = reader.ReadLine()) != null)
					lines.Add(line);
				reader.Close();
				return (string[])lines.ToArray(typeof(string));
		}

		private void menuItemSave_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The items are copied out first, so the worker never touches the ListBox.
				string[] data = new string[listboxFilestoBackup.Items.Count];
				listboxFilestoBackup.Items.CopyTo(data, 0);
				SerializeDelegate sd = new SerializeDelegate(this.Serialize);
				// No callback is given: the write finishes on its own after the dialog is
				// disposed, and its result is never collected.
				sd.BeginInvoke(saveFileDialog.FileName, data, null, null);
			}
			saveFileDialog.Dispose();
		}

		private void menuItemLoad_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				DeserializeDelegate dd = new DeserializeDelegate(this.Deserialize);
				// The delegate is passed as the state so DeserializeCallback can call EndInvoke on
				// it.
				dd.BeginInvoke(openFileDialog1.FileName, new AsyncCallback(DeserializeCallback), dd);
			}
		}

		private void DeserializeCallback(IAsyncResult ar)
		{
			// The callback arrives on a pool thread. Invoke runs it again on the UI thread and
			// waits, and that pass does the work. An exception from Deserialize is rethrown at
			// EndInvoke on the UI thread.
			if(this.InvokeRequired == true)
			{
				this.Invoke(new DeserializeCallbackDelegate(DeserializeCallback), new object[] {ar});
				return;
			}
			DeserializeDelegate caller = ar.AsyncState as DeserializeDelegate;
			string[] data = caller.EndInvoke(ar);
			// The loaded list replaces the old one. With nothing selected, btnDelete_Click clears
			// both lists and the counts and hands the whole list to GetFiles.
			listboxFilestoBackup.Items.Clear();
			listboxFilestoBackup.Items.AddRange(data);
			btnDelete_Click(this, System.EventArgs.Empty);
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("2Backup copies the files and folders you list to a destination folder, once or every few minutes.", "About 2Backup");
		}

		/// <summary>
		/// Branches are tried in order: error, scan running, copy in progress, last step reached,
		/// then idle or first step. A new state must keep its place in this chain. The error branch
		/// leaves cboxTime as it is.
		/// </summary>
		private void UpdateUI()
		{
			if(hasErrored == true)
			{
				this.Cursor = Cursors.Default;
				progressBar1.Visible = false;
				btnDelete.Enabled = false;
				btnStart.Enabled = true;
				btnBrowse.Enabled = true;
				btnAddFolder.Enabled = true;
				btnDestination.Enabled = true;
				rboxCD.Enabled = true;
				rboxConsolidate.Enabled = true;
				rboxDirCopy.Enabled = true;
				cboxOverwrite.Enabled = true;
				cboxSubDirectories.Enabled = true;
				cboxSetForget.Enabled = true;
				hasErrored = false;
						
			}
			else if(foldersComplete == false)
			{
				this.Cursor = Cursors.WaitCursor;
				btnDelete.Enabled = false;
				btnStart.Enabled = false;
				btnBrowse.Enabled = false;
				btnAddFolder.Enabled = false;
				btnDestination.Enabled = false;
				rboxCD.Enabled = false;
				rboxConsolidate.Enabled = false;
				rboxDirCopy.Enabled = false;
				cboxTime.Enabled = false;
				cboxOverwrite.Enabled = false;
				cboxSubDirectories.Enabled = false;
				cboxTime.Enabled = false;
				cboxSetForget.Enabled = false;
			}
			else if(progressBar1.Visible == true && progressBar1.Value < progressBar1.Maximum - 1)
			{
				progressBar1.Enabled = true;
				progressBar1.Visible = true;
				progressBar1.PerformStep();
				if(progressBar1.Value == (progressBar1.Maximum - 1))
					progressBar1.PerformStep();
				btnDelete.Enabled = false;
				btnStart.Enabled = false;
				btnBrowse.Enabled = false;
				btnAddFolder.Enabled = false;
				btnDestination.Enabled = false;
				rboxCD.Enabled = false;
				rboxConsolidate.Enabled = false;
				rboxDirCopy.Enabled = false;
				cboxTime.Enabled = false;
				cboxOverwrite.Enabled = false;
				cboxSubDirectories.Enabled = false;
				cboxTime.Enabled = false;
				cboxSetForget.Enabled = false;
			}
			else if(progressBar1.Visible == true)
			{
				this.Cursor = Cursors.Default;
				progressBar1.Enabled = false;
				progressBar1.Visible = false;
				btnDelete.Enabled = false;
				btnStart.Enabled = true;
				btnBrowse.Enabled = true;
				btnAddFolder.Enabled = true;
				btnDestination.Enabled = true;
				rboxCD.Enabled = true;
				rboxConsolidate.Enabled = true;
				rboxDirCopy.Enabled = true;
				cboxTime.Enabled = true;
				cboxOverwrite.Enabled = true;
				cboxSubDirectories.Enabled = true;
				cboxTime.Enabled = true;
				cboxSetForget.Enabled = true;
			}
			else if (progressBar1.Visible == false)
			{
				if(foldersComplete == true && complete == true)
				{
					this.Cursor = Cursors.Default;
					progressBar1.Visible = false;

					// Set and forget with an interval picked: the inputs stay locked while the
					// timer waits. Only the interval box stays usable while the set-and-forget box
					// is enabled.
					if(cboxSetForget.Checked == true && cboxTime.SelectedIndex != -1)
					{
						btnDelete.Enabled = false;
						btnStart.Enabled = false;
						btnBrowse.Enabled = false;
						btnAddFolder.Enabled = false;
						btnDestination.Enabled = false;
						rboxCD.Enabled = false;
						rboxConsolidate.Enabled = false;
						rboxDirCopy.Enabled = false;
						
						if(cboxSetForget.Enabled == true)
						{
							cboxTime.Enabled = true;
						}
						else
						{
							cboxTime.Enabled = false;
						}
						cboxOverwrite.Enabled = false;
						cboxSubDirectories.Enabled = false;
						listboxFilestoBackup.ClearSelected();
						listBoxDestinationFolder.ClearSelected();
					}
					else
					{
						// Start is only offered when there is something to copy and somewhere to
						// copy it.
						if(listboxFilestoBackup.Items.Count > 0 && listBoxDestinationFolder.Items.Count > 0)
						{
							btnStart.Enabled = true;
							cboxOverwrite.Enabled = true;
							rboxCD.Enabled = true;
							rboxConsolidate.Enabled = true;
							rboxDirCopy.Enabled = true;
							cboxSetForget.Enabled = true;
							btnDestination.Enabled = true;
							btnBrowse.Enabled = true;
							btnAddFolder.Enabled = true;
							cboxSubDirectories.Enabled = true;
							listboxFilestoBackup.ClearSelected();
							listBoxDestinationFolder.ClearSelected();
						
							if(listboxFilestoBackup.Items.Count > 0)
							{
								btnDelete.Enabled = true;
							}
							else
							{
								btnDelete.Enabled = false;
							}

						}
						else
						{
							btnStart.Enabled = false;
							rboxCD.Enabled = false;
							rboxConsolidate.Enabled = false;
							rboxDirCopy.Enabled = false;
							cboxTime.Enabled = false;
							cboxSetForget.Enabled = false;
							// With either list empty, set and forget is switched off, so a timer
							// cannot fire with nothing to do.
							cboxSetForget.Checked = false;
							btnDestination.Enabled = true;
							btnBrowse.Enabled = true;
							btnAddFolder.Enabled = true;
							cboxSubDirectories.Enabled = true;
							listboxFilestoBackup.ClearSelected();
							listBoxDestinationFolder.ClearSelected();

							if(listboxFilestoBackup.Items.Count > 0)
							{
								btnDelete.Enabled = true;
							}
							else
							{
								btnDelete.Enabled = false;
							}
						}
					}
				}
				else if(complete == false)
				{
					this.Cursor = Cursors.WaitCursor;
					progressBar1.Visible = true;
					progressBar1.PerformStep();
					btnDelete.Enabled = false;
					btnStart.Enabled = false;
					btnBrowse.Enabled = false;
					btnAddFolder.Enabled = false;
					btnDestination.Enabled = false;
					rboxCD.Enabled = false;
					rboxConsolidate.Enabled = false;
					rboxDirCopy.Enabled = false;
					cboxTime.Enabled = false;
					cboxOverwrite.Enabled = false;
					cboxSubDirectories.Enabled = false;
					cboxTime.Enabled = false;
					cboxSetForget.Enabled = false;
				}

			}
		}

		delegate void ReadFilesDelegate(string[] data, string initialFolder);
		delegate void GetFilesDelegate(string[] listboxData, bool subDirs);
		delegate void CopyDelegate(string[] fileList, string destinationPath, bool overwrite, bool cdBackup, bool consolidate, bool directoryCopy);
		delegate void CopyCallbackDelegate(IAsyncResult ar);

		delegate void SerializeDelegate(string filename, string[] data);
		delegate string[] DeserializeDelegate(string filename);
		delegate void DeserializeCallbackDelegate(IAsyncResult ar);
		delegate void UpdateUI_Delegate();

		/// <summary>
		/// Needs at least one destination, because setting index 0 on an empty list throws.
		/// Selecting it makes listBoxDestinationFolder.Text return that folder. The timer is
		/// stopped so no tick can start a second copy, and CopyCallback turns it on again.
		/// </summary>
		private void InitCopy()
		{
			listBoxDestinationFolder.SelectedIndex = 0;
			progressBar1.Maximum = fileCount;
			progressBar1.Value = 0;
			timer1.Enabled = false;

			
			// The synchronized list is copied into a string array, so the worker gets a fixed,
			// typed input.
			object[] objArray = syncfileList.ToArray();
			string[] stringArray = new string[syncfileList.Count];
			objArray.CopyTo(stringArray, 0);

			directoryData = new string[listboxFilestoBackup.Items.Count];
			listboxFilestoBackup.Items.CopyTo(directoryData, 0);

			CopyDelegate cd = new CopyDelegate(this.Copy);
			cd.BeginInvoke(stringArray, listBoxDestinationFolder.Text, cboxOverwrite.Checked, rboxCD.Checked, rboxConsolidate.Checked, rboxDirCopy.Checked, new AsyncCallback(CopyCallback), cd);
		}

		/// <summary>
		/// Runs on a pool thread. Cdbackup keeps the full path below the drive root. Directory Copy
		/// keeps the path below the listed folder. Otherwise every file lands flat in the
		/// destination, so files with the same name meet at one target.
		/// </summary>
		private void Copy(string[] fileList, string destinationPath, bool overwrite, bool cdBackup, bool consolidate, bool directoryCopy)
		{
			complete = false;
			string status = null;
			foreach(string file in fileList)
			{
				// Consolidate, and a listed file in Directory Copy, go straight into the destination.
				string target = System.IO.Path.Combine(destinationPath, System.IO.Path.GetFileName(file));
				if(cdBackup == true)
					target = System.IO.Path.Combine(destinationPath, file.Substring(System.IO.Path.GetPathRoot(file).Length));
				else if(directoryCopy == true && System.Array.IndexOf(directoryData, file) == -1)
				{
					foreach(string entry in directoryData)
					{
						string folder = entry.TrimEnd(System.IO.Path.DirectorySeparatorChar);
						if(file.StartsWith(folder + System.IO.Path.DirectorySeparatorChar))
							target = System.IO.Path.Combine(System.IO.Path.Combine(destinationPath, System.IO.Path.GetFileName(folder)), file.Substring(folder.Length + 1));
					}
				}
				try
				{
					// The target folder is created first because File.Copy does not create missing
					// folders. Without overwrite, File.Copy throws when the target already exists.
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
					System.IO.File.Copy(file, target, overwrite);
				}
				catch(System.Exception ex)
				{
					// The copy stops at the first failure.
					hasErrored = true;
					status = "Backup stopped at " + file + ": " + ex.Message;
					ShowProgress();
					break;
				}
				ShowProgress();
			}
			// Unless a failure stopped it, the status tells when the copy ended.
			if(status == null)
				status = "Backup ended " + System.DateTime.Now;
			// BeginInvoke queues ShowStatus behind the ShowProgress updates already posted, so the
			// status appears after the last progress step.
			this.BeginInvoke(new ShowStatusDelegate(ShowStatus), new object[] {status});
		}

		delegate void ShowStatusDelegate(string status);

		private void ShowStatus(string status)
		{
			// The panel is narrow: its tooltip holds the whole text.
			statusBarPanel1.Text = status;
			statusBarPanel1.ToolTipText = status;
		}

		/// <summary>
		/// Marshalled to the UI thread like DeserializeCallback. Copy catches each file error
		/// itself, so EndInvoke here only completes the call.
		/// </summary>
		private void CopyCallback(IAsyncResult ar)
		{
			if(this.InvokeRequired == true)
			{
				this.Invoke(new CopyCallbackDelegate(CopyCallback), new object[] {ar});
				return;
			}
			CopyDelegate caller = ar.AsyncState as CopyDelegate;
			caller.EndInvoke(ar);
			complete = true;
			// Set and forget: the next copy starts when the picked number of minutes has passed.
			if(cboxSetForget.Checked == true && cboxTime.SelectedIndex != -1)
			{
				// The list item is read as minutes: picking 5 gives 5 * 60000 = 300000 ms.
				timer1.Interval = System.Convert.ToInt32(cboxTime.SelectedItem) * 60000;
				timer1.Enabled = true;
			}
			ShowProgress();
		}

		private void btnDestination_Click(object sender, System.EventArgs e)
		{
			if(saveFolder.ShowDialog() == DialogResult.OK)
				SetDestination(saveFolder.SelectedPath);
		}

		private void listBoxDestinationFolder_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
			// Only the first dropped path counts, and only if it is a folder; dropped files are
			// ignored.
			if(System.IO.Directory.Exists(paths[0]))
				SetDestination(paths[0]);
		}

		private void SetDestination(string folder)
		{
			// InitCopy backs up to the first destination only, so a new one replaces the old.
			listBoxDestinationFolder.Items.Clear();
			listBoxDestinationFolder.Items.Add(folder);
			// Both flags are set so UpdateUI takes the idle branch and enables Start once files
			// are listed.
			foldersComplete = true;
			complete = true;
			ShowProgress();
		}

		/// <summary>
		/// Runs on a pool thread. Folders are expanded through ReadFolder and plain files are added
		/// directly; an entry that is neither is not counted. Callers start it after clearing the
		/// file ListBox, or to add to it.
		/// </summary>
		private void GetFiles(string[] listboxData, bool subDirs)
		{
			foldersComplete = false;
			ShowProgress();
			string error = null;
			try
			{
				foreach(string entry in listboxData)
				{
					if(System.IO.Directory.Exists(entry))
						ReadFolder(entry, subDirs);
					else if(System.IO.File.Exists(entry))
					{
						syncfileList.Add(entry);
						fileCount++;
					}
				}
			}
			catch(System.Exception ex)
			{
				// A folder that can't be read ends the scan. The exception stays here: EndInvoke
				// in GetFilesCallback would rethrow it on a pool thread and end the program.
				hasErrored = true;
				error = ex.Message;
			}
			// Every entry handed in is listed again, as btnDelete_Click emptied the list.
			this.BeginInvoke(new ListFilesDelegate(ListFiles), new object[] {listboxData, error});
			foldersComplete = true;
			complete = true;
			ShowProgress();
		}

		/// <summary>
		/// Depth first: a folder's own files are added before any of its subfolders are read. Each
		/// folder visited adds one to folderCount.
		/// </summary>
		private void ReadFolder(string folder, bool subDirs)
		{
			syncfolderList.Add(folder);
			folderCount++;
			// Directory.GetFiles throws on a folder that cannot be read; the exception goes up to
			// GetFiles.
			foreach(string file in System.IO.Directory.GetFiles(folder))
			{
				syncfileList.Add(file);
				fileCount++;
			}
			if(subDirs == true)
			{
				foreach(string subFolder in System.IO.Directory.GetDirectories(folder))
					ReadFolder(subFolder, true);
			}
		}

		delegate void ListFilesDelegate(string[] listboxData, string error);

		private void ListFiles(string[] listboxData, string error)
		{
			// Runs on the UI thread. It appends, so entries already listed stay, and the counters
			// show the running totals.
			listboxFilestoBackup.Items.AddRange(listboxData);
			statusbarpanelTotalFiles.Text = "Files: " + fileCount;
			statusbarpanelTotalFolders.Text = "Folders: " + folderCount;
			if(error != null)
				ShowStatus(error);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				GetFilesDelegate gfd = new GetFilesDelegate(this.GetFiles);
				// FileNames holds every file picked when the dialog allows several. They are added
				// to the current list and counts.
				gfd.BeginInvoke(openFileDialog1.FileNames, cboxSubDirectories.Checked, new AsyncCallback(GetFilesCallback), gfd);
			}
		}

		private void btnAddFolder_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				GetFilesDelegate gfd = new GetFilesDelegate(this.GetFiles);
				gfd.BeginInvoke(new string[] {folderBrowserDialog1.SelectedPath}, cboxSubDirectories.Checked, new AsyncCallback(GetFilesCallback), gfd);
			}
		}

		private void listboxFilestoBackup_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			GetFilesDelegate gfd = new GetFilesDelegate(this.GetFiles);
			// A drop can mix files and folders; GetFiles sorts them out by checking each path.
			gfd.BeginInvoke((string[])e.Data.GetData(DataFormats.FileDrop), cboxSubDirectories.Checked, new AsyncCallback(GetFilesCallback), gfd);
		}

		/// <summary>
		/// Not marshalled: EndInvoke runs on the pool thread, and only finishes the call because
		/// GetFiles catches its own exceptions.
		/// </summary>
		private void GetFilesCallback(IAsyncResult ar)
		{
			GetFilesDelegate caller = ar.AsyncState as GetFilesDelegate;
			caller.EndInvoke(ar);
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			progressBar1.Maximum = listboxFilestoBackup.Items.Count;
			InitCopy();
		}

		/// <summary>
		/// Removes the selected entries, then rescans everything left from scratch: the ListBox,
		/// both shared lists and both counts are emptied, and GetFiles fills them again.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if(listboxFilestoBackup.SelectedIndices.Count > 0)
			{
				// Each pass removes the highest selected item, so the indices of the selected items
				// below it stay as they are. The loop runs until no selection is left.
				do
				{
					// For selected indices 1, 3 and 4 the passes remove 4, then 3, then 1.
					listboxFilestoBackup.Items.RemoveAt(listboxFilestoBackup.SelectedIndices[listboxFilestoBackup.SelectedIndices.Count - 1]);

				}while(listboxFilestoBackup.SelectedIndices.Count > 0);
			}
			GetFilesDelegate gfd = new GetFilesDelegate(this.GetFiles);
			string[] listboxData = new string[listboxFilestoBackup.Items.Count];
			listboxFilestoBackup.Items.CopyTo(listboxData, 0);
			listboxFilestoBackup.Items.Clear();

			dragNdrop = true;

			syncfileList.Clear();
			syncfolderList.Clear();
			fileCount = folderCount = 0;

			if(cboxSubDirectories.Checked == true)
				gfd.BeginInvoke(listboxData, true, new AsyncCallback(GetFilesCallback), gfd);
			else
				gfd.BeginInvoke(listboxData, false, new AsyncCallback(GetFilesCallback), gfd);

			foldersComplete = true;
			complete = true;
			ShowProgress();
		}
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{	
			base.Show();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			progressBar1.Visible = false;
		}

		private void listboxFilestoBackup_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
				e.Effect = DragDropEffects.Copy;	
		}

		private void listboxFilestoBackup_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(listboxFilestoBackup.SelectedItems.Count > 0)
				btnDelete.Enabled = true;
			else
				btnDelete.Enabled = false;
		}
		
		private void btnDelete_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(listboxFilestoBackup.SelectedItems.Count > 0)
				btnDelete.Enabled = true;
			else
				btnDelete.Enabled = false;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{			
			// A tick that comes while a copy is still running is skipped; the next tick tries
			// again.
			if(complete == true)
				InitCopy();
		}

		/// <summary>
		/// Picking an interval turns overwrite on, because repeated copies hit the same targets and
		/// File.Copy without overwrite would throw on the second run.
		/// </summary>
		private void cboxTime_TextChanged(object sender, System.EventArgs e)
		{
			cboxOverwrite.Checked = true;
		}

		private void cboxSetForget_CheckedChanged(object sender, System.EventArgs e)
		{	
			if(cboxSetForget.Checked == true)
			{
				lblAutobackup.Enabled = true;
				cboxTime.Enabled = true;
				cboxOverwrite.Checked = true;
			}
			else
			{
				// Turning set and forget off stops the timer, and the flags are set so UpdateUI
				// re-enables the controls for a manual run.
				btnStart.Enabled = true;
				timer1.Enabled = false;
				lblAutobackup.Enabled = false;
				cboxTime.Enabled = false;
				cboxOverwrite.Checked = false;
				foldersComplete = true;
				complete = true;
				ShowProgress();
			}
		}
	
		private void menuItemShow_Click(object sender, System.EventArgs e)
		{
			base.Show();		
		}

		private void menuItemHide_Click(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
			base.WindowState = FormWindowState.Normal;
			base.Hide();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Selects each item in turn. BeginUpdate and EndUpdate keep the ListBox from redrawing for
		/// every item.
		/// </summary>
		private void menuItemSelectAll_Click(object sender, System.EventArgs e)
		{
			btnDelete.Enabled = true;
			int j, count = listboxFilestoBackup.Items.Count;

			listboxFilestoBackup.BeginUpdate();
			for(j = 0; j < count; ++j)
				listboxFilestoBackup.SelectedIndex = j;
			listboxFilestoBackup.EndUpdate();
			
		}

		/// <summary>
		/// When every item is selected the list is cleared at once. Otherwise the loop removes
		/// exactly as many items as were selected, the highest index first, as in btnDelete_Click.
		/// </summary>
		private void menuItemRemove_Click(object sender, System.EventArgs e)
		{
			uint j;
			int count = listboxFilestoBackup.SelectedIndices.Count;

			if(listboxFilestoBackup.SelectedIndices.Count == listboxFilestoBackup.Items.Count)
			{
				listboxFilestoBackup.Items.Clear();
			}

			else if(count > 0)
			{
				j = (uint)count;
				do
				{
					listboxFilestoBackup.Items.RemoveAt(listboxFilestoBackup.SelectedIndices[listboxFilestoBackup.SelectedIndices.Count - 1]);
					j -= 1;
				}while(j > 0);
			}
			// The selection is gone, so this counts again from what is left.
			btnDelete_Click(sender, e);
		}

		private void contextMenuFiles_Popup(object sender, System.EventArgs e)
		{
			// Select All and Remove have nothing to act on in an empty list, so both are disabled.
			if(listboxFilestoBackup.Items.Count == 0)
			{
				menuItemSelectAll.Enabled = false;
				menuItemRemove.Enabled = false;
			}
			else
			{
				menuItemSelectAll.Enabled = true;
				menuItemRemove.Enabled = true;
			}
		}

		private void menuItemexitMain_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		private void listBoxDestinationFolder_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
				e.Effect = DragDropEffects.Copy;		
		}
	}
}
