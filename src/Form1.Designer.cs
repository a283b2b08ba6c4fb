namespace Backup
{
	public partial class Form1
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuItemLoad = new System.Windows.Forms.MenuItem();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemSpacer3 = new System.Windows.Forms.MenuItem();
			this.menuItemexitMain = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.gboxFilestoBackup = new System.Windows.Forms.GroupBox();
			this.listboxFilestoBackup = new System.Windows.Forms.ListBox();
			this.contextMenuFiles = new System.Windows.Forms.ContextMenu();
			this.menuItemSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemSpacer1 = new System.Windows.Forms.MenuItem();
			this.menuItemRemove = new System.Windows.Forms.MenuItem();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.gboxDestinationFolder = new System.Windows.Forms.GroupBox();
			this.listBoxDestinationFolder = new System.Windows.Forms.ListBox();
			this.btnDestination = new System.Windows.Forms.Button();
			this.rboxDirCopy = new System.Windows.Forms.RadioButton();
			this.rboxConsolidate = new System.Windows.Forms.RadioButton();
			this.rboxCD = new System.Windows.Forms.RadioButton();
			this.cboxSubDirectories = new System.Windows.Forms.CheckBox();
			this.cboxOverwrite = new System.Windows.Forms.CheckBox();
			this.cboxSetForget = new System.Windows.Forms.CheckBox();
			this.lblAutobackup = new System.Windows.Forms.Label();
			this.cboxTime = new System.Windows.Forms.ComboBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusbarpanelTotalFiles = new System.Windows.Forms.StatusBarPanel();
			this.statusbarpanelTotalFolders = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuMain = new System.Windows.Forms.ContextMenu();
			this.menuItemShow = new System.Windows.Forms.MenuItem();
			this.menuItemHide = new System.Windows.Forms.MenuItem();
			this.menuItemSpacer2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.saveFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.gboxFilestoBackup.SuspendLayout();
			this.gboxDestinationFolder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusbarpanelTotalFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusbarpanelTotalFolders)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuFile,
				this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemLoad,
				this.menuItemSave,
				this.menuItemSpacer3,
				this.menuItemexitMain});
			this.menuFile.Text = "File";
			// 
			// menuItemLoad
			// 
			this.menuItemLoad.Index = 0;
			this.menuItemLoad.Text = "Load List...";
			this.menuItemLoad.Click += new System.EventHandler(this.menuItemLoad_Click);
			// 
			// menuItemSave
			// 
			this.menuItemSave.Index = 1;
			this.menuItemSave.Text = "Save List...";
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			// 
			// menuItemSpacer3
			// 
			this.menuItemSpacer3.Index = 2;
			this.menuItemSpacer3.Text = "-";
			// 
			// menuItemexitMain
			// 
			this.menuItemexitMain.Index = 3;
			this.menuItemexitMain.Text = "Exit";
			this.menuItemexitMain.Click += new System.EventHandler(this.menuItemexitMain_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemAbout});
			this.menuHelp.Text = "Help";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 0;
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// gboxFilestoBackup
			// 
			this.gboxFilestoBackup.Controls.Add(this.listboxFilestoBackup);
			this.gboxFilestoBackup.Controls.Add(this.btnBrowse);
			this.gboxFilestoBackup.Controls.Add(this.btnAddFolder);
			this.gboxFilestoBackup.Controls.Add(this.btnDelete);
			this.gboxFilestoBackup.Location = new System.Drawing.Point(8, 8);
			this.gboxFilestoBackup.Size = new System.Drawing.Size(440, 184);
			this.gboxFilestoBackup.Text = "Files to Back Up";
			// 
			// listboxFilestoBackup
			// 
			this.listboxFilestoBackup.AllowDrop = true;
			this.listboxFilestoBackup.ContextMenu = this.contextMenuFiles;
			this.listboxFilestoBackup.Location = new System.Drawing.Point(8, 20);
			this.listboxFilestoBackup.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listboxFilestoBackup.Size = new System.Drawing.Size(424, 121);
			this.listboxFilestoBackup.DragDrop += new System.Windows.Forms.DragEventHandler(this.listboxFilestoBackup_DragDrop);
			this.listboxFilestoBackup.DragEnter += new System.Windows.Forms.DragEventHandler(this.listboxFilestoBackup_DragEnter);
			this.listboxFilestoBackup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listboxFilestoBackup_MouseUp);
			// 
			// contextMenuFiles
			// 
			this.contextMenuFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemSelectAll,
				this.menuItemSpacer1,
				this.menuItemRemove});
			this.contextMenuFiles.Popup += new System.EventHandler(this.contextMenuFiles_Popup);
			// 
			// menuItemSelectAll
			// 
			this.menuItemSelectAll.Index = 0;
			this.menuItemSelectAll.Text = "Select All";
			this.menuItemSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
			// 
			// menuItemSpacer1
			// 
			this.menuItemSpacer1.Index = 1;
			this.menuItemSpacer1.Text = "-";
			// 
			// menuItemRemove
			// 
			this.menuItemRemove.Index = 2;
			this.menuItemRemove.Text = "Remove";
			this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(8, 148);
			this.btnBrowse.Size = new System.Drawing.Size(100, 28);
			this.btnBrowse.Text = "Add Files...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnAddFolder
			// 
			this.btnAddFolder.Location = new System.Drawing.Point(116, 148);
			this.btnAddFolder.Size = new System.Drawing.Size(100, 28);
			this.btnAddFolder.Text = "Add Folder...";
			this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(332, 148);
			this.btnDelete.Size = new System.Drawing.Size(100, 28);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDelete_MouseUp);
			// 
			// gboxDestinationFolder
			// 
			this.gboxDestinationFolder.Controls.Add(this.listBoxDestinationFolder);
			this.gboxDestinationFolder.Controls.Add(this.btnDestination);
			this.gboxDestinationFolder.Location = new System.Drawing.Point(8, 200);
			this.gboxDestinationFolder.Size = new System.Drawing.Size(440, 60);
			this.gboxDestinationFolder.Text = "Destination Folder";
			// 
			// listBoxDestinationFolder
			// 
			this.listBoxDestinationFolder.AllowDrop = true;
			this.listBoxDestinationFolder.Location = new System.Drawing.Point(8, 22);
			this.listBoxDestinationFolder.Size = new System.Drawing.Size(316, 30);
			this.listBoxDestinationFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxDestinationFolder_DragDrop);
			this.listBoxDestinationFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxDestinationFolder_DragEnter);
			// 
			// btnDestination
			// 
			this.btnDestination.Location = new System.Drawing.Point(332, 22);
			this.btnDestination.Size = new System.Drawing.Size(100, 28);
			this.btnDestination.Text = "Destination...";
			this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
			// 
			// rboxDirCopy
			// 
			this.rboxDirCopy.Checked = true;
			this.rboxDirCopy.Enabled = false;
			this.rboxDirCopy.Location = new System.Drawing.Point(16, 268);
			this.rboxDirCopy.Size = new System.Drawing.Size(128, 24);
			this.rboxDirCopy.Text = "Directory Copy";
			// 
			// rboxConsolidate
			// 
			this.rboxConsolidate.Enabled = false;
			this.rboxConsolidate.Location = new System.Drawing.Point(152, 268);
			this.rboxConsolidate.Size = new System.Drawing.Size(112, 24);
			this.rboxConsolidate.Text = "Consolidate";
			// 
			// rboxCD
			// 
			this.rboxCD.Enabled = false;
			this.rboxCD.Location = new System.Drawing.Point(272, 268);
			this.rboxCD.Size = new System.Drawing.Size(112, 24);
			this.rboxCD.Text = "CD Backup";
			// 
			// cboxSubDirectories
			// 
			this.cboxSubDirectories.Location = new System.Drawing.Point(16, 296);
			this.cboxSubDirectories.Size = new System.Drawing.Size(136, 24);
			this.cboxSubDirectories.Text = "Include Subfolders";
			// 
			// cboxOverwrite
			// 
			this.cboxOverwrite.Location = new System.Drawing.Point(152, 296);
			this.cboxOverwrite.Size = new System.Drawing.Size(112, 24);
			this.cboxOverwrite.Text = "Overwrite";
			// 
			// cboxSetForget
			// 
			this.cboxSetForget.Enabled = false;
			this.cboxSetForget.Location = new System.Drawing.Point(272, 296);
			this.cboxSetForget.Size = new System.Drawing.Size(128, 24);
			this.cboxSetForget.Text = "Set and Forget";
			this.cboxSetForget.CheckedChanged += new System.EventHandler(this.cboxSetForget_CheckedChanged);
			// 
			// lblAutobackup
			// 
			this.lblAutobackup.Enabled = false;
			this.lblAutobackup.Location = new System.Drawing.Point(16, 330);
			this.lblAutobackup.Size = new System.Drawing.Size(104, 20);
			this.lblAutobackup.Text = "Every (minutes):";
			// 
			// cboxTime
			// 
			this.cboxTime.Enabled = false;
			this.cboxTime.Items.AddRange(new object[] {
				"1",
				"5",
				"15",
				"30",
				"60",
				"120",
				"240",
				"480",
				"1440"});
			this.cboxTime.Location = new System.Drawing.Point(124, 328);
			this.cboxTime.Size = new System.Drawing.Size(80, 21);
			this.cboxTime.TextChanged += new System.EventHandler(this.cboxTime_TextChanged);
			// 
			// btnStart
			// 
			this.btnStart.Enabled = false;
			this.btnStart.Location = new System.Drawing.Point(348, 324);
			this.btnStart.Size = new System.Drawing.Size(100, 28);
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 360);
			this.progressBar1.Size = new System.Drawing.Size(440, 16);
			this.progressBar1.Step = 1;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 384);
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusbarpanelTotalFiles,
				this.statusbarpanelTotalFolders});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(456, 22);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// statusbarpanelTotalFiles
			// 
			this.statusbarpanelTotalFiles.Text = "Files: 0";
			this.statusbarpanelTotalFiles.Width = 90;
			// 
			// statusbarpanelTotalFolders
			// 
			this.statusbarpanelTotalFolders.Text = "Folders: 0";
			this.statusbarpanelTotalFolders.Width = 90;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenuMain;
			this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
			this.notifyIcon1.Text = "2Backup";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenuMain
			// 
			this.contextMenuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemShow,
				this.menuItemHide,
				this.menuItemSpacer2,
				this.menuItemExit});
			// 
			// menuItemShow
			// 
			this.menuItemShow.Index = 0;
			this.menuItemShow.Text = "Show";
			this.menuItemShow.Click += new System.EventHandler(this.menuItemShow_Click);
			// 
			// menuItemHide
			// 
			this.menuItemHide.Index = 1;
			this.menuItemHide.Text = "Hide";
			this.menuItemHide.Click += new System.EventHandler(this.menuItemHide_Click);
			// 
			// menuItemSpacer2
			// 
			this.menuItemSpacer2.Index = 2;
			this.menuItemSpacer2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 3;
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Multiselect = true;
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(456, 406);
			this.Controls.Add(this.gboxFilestoBackup);
			this.Controls.Add(this.gboxDestinationFolder);
			this.Controls.Add(this.rboxDirCopy);
			this.Controls.Add(this.rboxConsolidate);
			this.Controls.Add(this.rboxCD);
			this.Controls.Add(this.cboxSubDirectories);
			this.Controls.Add(this.cboxOverwrite);
			this.Controls.Add(this.cboxSetForget);
			this.Controls.Add(this.lblAutobackup);
			this.Controls.Add(this.cboxTime);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.statusBar1);
			this.Menu = this.mainMenu1;
			this.Text = "2Backup";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.gboxFilestoBackup.ResumeLayout(false);
			this.gboxDestinationFolder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusbarpanelTotalFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusbarpanelTotalFolders)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
