namespace Selrelix.FlashLoader.View
{
	partial class FlashLoaderMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashLoaderMain));
			this.guiTSC_MainContainer = new System.Windows.Forms.ToolStripContainer();
			this.guiSS_StatusStrip = new System.Windows.Forms.StatusStrip();
			this.guiTSL_DeviceInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.guiTSL_Mode = new System.Windows.Forms.ToolStripStatusLabel();
			this.guiTSL_ConnectionInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.guiPB_MainProgress = new System.Windows.Forms.ProgressBar();
			this.guiLB_Messages = new Selrelix.Util.EventMonitor.EventMonitorListBox();
			this.guiP_FlashMode = new System.Windows.Forms.Panel();
			this.guiL_ApplicationInformation = new System.Windows.Forms.Label();
			this.guiB_StartApp = new System.Windows.Forms.Button();
			this.guiL_DeviceID = new System.Windows.Forms.Label();
			this.guiB_Erase = new System.Windows.Forms.Button();
			this.guiB_Load = new System.Windows.Forms.Button();
			this.guiP_CancelMode = new System.Windows.Forms.Panel();
			this.guiB_Cancel = new System.Windows.Forms.Button();
			this.guiP_SystemMode = new System.Windows.Forms.Panel();
			this.guiB_FlashModeEnter = new System.Windows.Forms.Button();
			this.guiTS_FlashArea = new System.Windows.Forms.ToolStrip();
			this.guiTSL_Area = new System.Windows.Forms.ToolStripLabel();
			this.guiTSCB_FlashArea = new System.Windows.Forms.ToolStripComboBox();
			this.guiTS_Connection = new System.Windows.Forms.ToolStrip();
			this.guiTSSB_SettingsMenu = new System.Windows.Forms.ToolStripSplitButton();
			this.guiTSMI_Timeout = new System.Windows.Forms.ToolStripMenuItem();
			this.guiTSTB_Timeout = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.guiTSMI_Sync = new System.Windows.Forms.ToolStripMenuItem();
			this.guiTSTB_Sync = new System.Windows.Forms.ToolStripTextBox();
			this.guiTSB_OpenConnection = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.guiTSTB_Address = new System.Windows.Forms.ToolStripTextBox();
			this.guiTSTB_LocationPrefix = new System.Windows.Forms.ToolStripTextBox();
			this.guiTSB_DetectDevice = new System.Windows.Forms.ToolStripButton();
			this.guiTSB_ForceFlash = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.guiTSB_SerialNumber = new System.Windows.Forms.ToolStripButton();
			this.guiTSB_AppTypes = new System.Windows.Forms.ToolStripButton();
			this.guiTSB_MacAddress = new System.Windows.Forms.ToolStripButton();
			this.guiIL_MainformImages = new System.Windows.Forms.ImageList(this.components);
			this.guiTSC_MainContainer.BottomToolStripPanel.SuspendLayout();
			this.guiTSC_MainContainer.ContentPanel.SuspendLayout();
			this.guiTSC_MainContainer.TopToolStripPanel.SuspendLayout();
			this.guiTSC_MainContainer.SuspendLayout();
			this.guiSS_StatusStrip.SuspendLayout();
			this.guiP_FlashMode.SuspendLayout();
			this.guiP_CancelMode.SuspendLayout();
			this.guiP_SystemMode.SuspendLayout();
			this.guiTS_FlashArea.SuspendLayout();
			this.guiTS_Connection.SuspendLayout();
			this.SuspendLayout();
			// 
			// guiTSC_MainContainer
			// 
			this.guiTSC_MainContainer.BottomToolStripPanel.Controls.Add(this.guiSS_StatusStrip);
			this.guiTSC_MainContainer.ContentPanel.Controls.Add(this.guiPB_MainProgress);
			this.guiTSC_MainContainer.ContentPanel.Controls.Add(this.guiLB_Messages);
			this.guiTSC_MainContainer.ContentPanel.Controls.Add(this.guiP_FlashMode);
			this.guiTSC_MainContainer.ContentPanel.Controls.Add(this.guiP_CancelMode);
			this.guiTSC_MainContainer.ContentPanel.Controls.Add(this.guiP_SystemMode);
			this.guiTSC_MainContainer.ContentPanel.Margin = new System.Windows.Forms.Padding(2);
			this.guiTSC_MainContainer.ContentPanel.Size = new System.Drawing.Size(609, 220);
			this.guiTSC_MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.guiTSC_MainContainer.LeftToolStripPanelVisible = false;
			this.guiTSC_MainContainer.Location = new System.Drawing.Point(0, 0);
			this.guiTSC_MainContainer.Margin = new System.Windows.Forms.Padding(2);
			this.guiTSC_MainContainer.Name = "guiTSC_MainContainer";
			this.guiTSC_MainContainer.RightToolStripPanelVisible = false;
			this.guiTSC_MainContainer.Size = new System.Drawing.Size(609, 292);
			this.guiTSC_MainContainer.TabIndex = 2;
			this.guiTSC_MainContainer.Text = "toolStripContainer1";
			this.guiTSC_MainContainer.TopToolStripPanel.Controls.Add(this.guiTS_FlashArea);
			this.guiTSC_MainContainer.TopToolStripPanel.Controls.Add(this.guiTS_Connection);
			this.guiTSC_MainContainer.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// guiSS_StatusStrip
			// 
			this.guiSS_StatusStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.guiSS_StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.guiTSL_DeviceInfo,
				this.guiTSL_Mode,
				this.guiTSL_ConnectionInfo});
			this.guiSS_StatusStrip.Location = new System.Drawing.Point(0, 0);
			this.guiSS_StatusStrip.Name = "guiSS_StatusStrip";
			this.guiSS_StatusStrip.Size = new System.Drawing.Size(609, 22);
			this.guiSS_StatusStrip.SizingGrip = false;
			this.guiSS_StatusStrip.TabIndex = 1;
			this.guiSS_StatusStrip.Text = "statusStrip1";
			// 
			// guiTSL_DeviceInfo
			// 
			this.guiTSL_DeviceInfo.AutoSize = false;
			this.guiTSL_DeviceInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.guiTSL_DeviceInfo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.guiTSL_DeviceInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.guiTSL_DeviceInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.guiTSL_DeviceInfo.Name = "guiTSL_DeviceInfo";
			this.guiTSL_DeviceInfo.Size = new System.Drawing.Size(250, 17);
			this.guiTSL_DeviceInfo.Text = "device";
			// 
			// guiTSL_Mode
			// 
			this.guiTSL_Mode.AutoSize = false;
			this.guiTSL_Mode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.guiTSL_Mode.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.guiTSL_Mode.Name = "guiTSL_Mode";
			this.guiTSL_Mode.Size = new System.Drawing.Size(150, 17);
			this.guiTSL_Mode.Text = "mode";
			// 
			// guiTSL_ConnectionInfo
			// 
			this.guiTSL_ConnectionInfo.AutoSize = false;
			this.guiTSL_ConnectionInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.guiTSL_ConnectionInfo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.guiTSL_ConnectionInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.guiTSL_ConnectionInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.guiTSL_ConnectionInfo.Name = "guiTSL_ConnectionInfo";
			this.guiTSL_ConnectionInfo.Size = new System.Drawing.Size(210, 17);
			this.guiTSL_ConnectionInfo.Text = "connection";
			// 
			// guiPB_MainProgress
			// 
			this.guiPB_MainProgress.Location = new System.Drawing.Point(18, 102);
			this.guiPB_MainProgress.Name = "guiPB_MainProgress";
			this.guiPB_MainProgress.Size = new System.Drawing.Size(571, 29);
			this.guiPB_MainProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.guiPB_MainProgress.TabIndex = 1;
			// 
			// guiLB_Messages
			// 
			this.guiLB_Messages.EventNumber = 20;
			this.guiLB_Messages.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.guiLB_Messages.FormattingEnabled = true;
			this.guiLB_Messages.ItemHeight = 14;
			this.guiLB_Messages.Location = new System.Drawing.Point(18, 137);
			this.guiLB_Messages.Name = "guiLB_Messages";
			this.guiLB_Messages.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.guiLB_Messages.Size = new System.Drawing.Size(571, 102);
			this.guiLB_Messages.TabIndex = 6;
			// 
			// guiP_FlashMode
			// 
			this.guiP_FlashMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.guiP_FlashMode.Controls.Add(this.guiL_ApplicationInformation);
			this.guiP_FlashMode.Controls.Add(this.guiB_StartApp);
			this.guiP_FlashMode.Controls.Add(this.guiL_DeviceID);
			this.guiP_FlashMode.Controls.Add(this.guiB_Erase);
			this.guiP_FlashMode.Controls.Add(this.guiB_Load);
			this.guiP_FlashMode.Location = new System.Drawing.Point(18, 10);
			this.guiP_FlashMode.Name = "guiP_FlashMode";
			this.guiP_FlashMode.Size = new System.Drawing.Size(571, 86);
			this.guiP_FlashMode.TabIndex = 7;
			// 
			// guiL_ApplicationInformation
			// 
			this.guiL_ApplicationInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.guiL_ApplicationInformation.AutoEllipsis = true;
			this.guiL_ApplicationInformation.Location = new System.Drawing.Point(374, 38);
			this.guiL_ApplicationInformation.Name = "guiL_ApplicationInformation";
			this.guiL_ApplicationInformation.Size = new System.Drawing.Size(188, 20);
			this.guiL_ApplicationInformation.TabIndex = 6;
			// 
			// guiB_StartApp
			// 
			this.guiB_StartApp.Enabled = false;
			this.guiB_StartApp.Image = ((System.Drawing.Image)(resources.GetObject("guiB_StartApp.Image")));
			this.guiB_StartApp.Location = new System.Drawing.Point(374, 7);
			this.guiB_StartApp.Name = "guiB_StartApp";
			this.guiB_StartApp.Size = new System.Drawing.Size(185, 28);
			this.guiB_StartApp.TabIndex = 5;
			this.guiB_StartApp.Text = "Start Application";
			this.guiB_StartApp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.guiB_StartApp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.guiB_StartApp.UseVisualStyleBackColor = true;
			this.guiB_StartApp.Click += new System.EventHandler(this.guiB_StartApp_Click);
			// 
			// guiL_DeviceID
			// 
			this.guiL_DeviceID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.guiL_DeviceID.AutoEllipsis = true;
			this.guiL_DeviceID.Location = new System.Drawing.Point(384, 66);
			this.guiL_DeviceID.Name = "guiL_DeviceID";
			this.guiL_DeviceID.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.guiL_DeviceID.Size = new System.Drawing.Size(178, 16);
			this.guiL_DeviceID.TabIndex = 6;
			this.guiL_DeviceID.Text = "Dev. ID:";
			// 
			// guiB_Erase
			// 
			this.guiB_Erase.Image = ((System.Drawing.Image)(resources.GetObject("guiB_Erase.Image")));
			this.guiB_Erase.Location = new System.Drawing.Point(10, 7);
			this.guiB_Erase.Name = "guiB_Erase";
			this.guiB_Erase.Size = new System.Drawing.Size(180, 70);
			this.guiB_Erase.TabIndex = 0;
			this.guiB_Erase.Text = "Erase Flash";
			this.guiB_Erase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.guiB_Erase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.guiB_Erase.UseVisualStyleBackColor = true;
			this.guiB_Erase.Click += new System.EventHandler(this.guiB_Erase_Click);
			// 
			// guiB_Load
			// 
			this.guiB_Load.Image = ((System.Drawing.Image)(resources.GetObject("guiB_Load.Image")));
			this.guiB_Load.Location = new System.Drawing.Point(192, 7);
			this.guiB_Load.Name = "guiB_Load";
			this.guiB_Load.Size = new System.Drawing.Size(180, 70);
			this.guiB_Load.TabIndex = 0;
			this.guiB_Load.Text = "Programm Flash";
			this.guiB_Load.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.guiB_Load.UseVisualStyleBackColor = true;
			this.guiB_Load.Click += new System.EventHandler(this.guiB_Load_Click);
			// 
			// guiP_CancelMode
			// 
			this.guiP_CancelMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.guiP_CancelMode.Controls.Add(this.guiB_Cancel);
			this.guiP_CancelMode.Location = new System.Drawing.Point(18, 10);
			this.guiP_CancelMode.Name = "guiP_CancelMode";
			this.guiP_CancelMode.Size = new System.Drawing.Size(571, 86);
			this.guiP_CancelMode.TabIndex = 10;
			// 
			// guiB_Cancel
			// 
			this.guiB_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.guiB_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("guiB_Cancel.Image")));
			this.guiB_Cancel.Location = new System.Drawing.Point(374, 53);
			this.guiB_Cancel.Name = "guiB_Cancel";
			this.guiB_Cancel.Size = new System.Drawing.Size(190, 28);
			this.guiB_Cancel.TabIndex = 0;
			this.guiB_Cancel.Text = " Cancel";
			this.guiB_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.guiB_Cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.guiB_Cancel.UseVisualStyleBackColor = true;
			this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);
			// 
			// guiP_SystemMode
			// 
			this.guiP_SystemMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.guiP_SystemMode.Controls.Add(this.guiB_FlashModeEnter);
			this.guiP_SystemMode.Location = new System.Drawing.Point(18, 10);
			this.guiP_SystemMode.Name = "guiP_SystemMode";
			this.guiP_SystemMode.Size = new System.Drawing.Size(571, 86);
			this.guiP_SystemMode.TabIndex = 9;
			// 
			// guiB_FlashModeEnter
			// 
			this.guiB_FlashModeEnter.Image = ((System.Drawing.Image)(resources.GetObject("guiB_FlashModeEnter.Image")));
			this.guiB_FlashModeEnter.Location = new System.Drawing.Point(10, 7);
			this.guiB_FlashModeEnter.Name = "guiB_FlashModeEnter";
			this.guiB_FlashModeEnter.Size = new System.Drawing.Size(130, 70);
			this.guiB_FlashModeEnter.TabIndex = 8;
			this.guiB_FlashModeEnter.Text = "Enter Flash Mode";
			this.guiB_FlashModeEnter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.guiB_FlashModeEnter.UseVisualStyleBackColor = true;
			this.guiB_FlashModeEnter.Click += new System.EventHandler(this.guiB_FlashModeEnter_Click);
			// 
			// guiTS_FlashArea
			// 
			this.guiTS_FlashArea.CanOverflow = false;
			this.guiTS_FlashArea.Dock = System.Windows.Forms.DockStyle.None;
			this.guiTS_FlashArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.guiTSL_Area,
				this.guiTSCB_FlashArea});
			this.guiTS_FlashArea.Location = new System.Drawing.Point(3, 0);
			this.guiTS_FlashArea.Name = "guiTS_FlashArea";
			this.guiTS_FlashArea.Size = new System.Drawing.Size(191, 25);
			this.guiTS_FlashArea.TabIndex = 1;
			// 
			// guiTSL_Area
			// 
			this.guiTSL_Area.Name = "guiTSL_Area";
			this.guiTSL_Area.Size = new System.Drawing.Size(58, 22);
			this.guiTSL_Area.Text = "Flash Area";
			// 
			// guiTSCB_FlashArea
			// 
			this.guiTSCB_FlashArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.guiTSCB_FlashArea.Name = "guiTSCB_FlashArea";
			this.guiTSCB_FlashArea.Size = new System.Drawing.Size(121, 25);
			this.guiTSCB_FlashArea.SelectedIndexChanged += new System.EventHandler(this.guiTSCB_FlashArea_SelectedIndexChanged);
			// 
			// guiTS_Connection
			// 
			this.guiTS_Connection.Dock = System.Windows.Forms.DockStyle.None;
			this.guiTS_Connection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.guiTSSB_SettingsMenu,
				this.guiTSB_OpenConnection,
				this.toolStripSeparator1,
				this.guiTSTB_Address,
				this.guiTSTB_LocationPrefix,
				this.guiTSB_DetectDevice,
				this.guiTSB_ForceFlash,
				this.toolStripSeparator2,
				this.guiTSB_SerialNumber,
				this.guiTSB_AppTypes,
				this.guiTSB_MacAddress});
			this.guiTS_Connection.Location = new System.Drawing.Point(3, 0);
			this.guiTS_Connection.Name = "guiTS_Connection";
			this.guiTS_Connection.Size = new System.Drawing.Size(306, 25);
			this.guiTS_Connection.TabIndex = 0;
			this.guiTS_Connection.Text = "MAC Address";
			// 
			// guiTSSB_SettingsMenu
			// 
			this.guiTSSB_SettingsMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSSB_SettingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.guiTSMI_Timeout,
				this.guiTSTB_Timeout,
				this.toolStripSeparator3,
				this.guiTSMI_Sync,
				this.guiTSTB_Sync});
			this.guiTSSB_SettingsMenu.Enabled = false;
			this.guiTSSB_SettingsMenu.Image = ((System.Drawing.Image)(resources.GetObject("guiTSSB_SettingsMenu.Image")));
			this.guiTSSB_SettingsMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSSB_SettingsMenu.Name = "guiTSSB_SettingsMenu";
			this.guiTSSB_SettingsMenu.Size = new System.Drawing.Size(32, 22);
			this.guiTSSB_SettingsMenu.Text = "Settings";
			this.guiTSSB_SettingsMenu.ButtonClick += new System.EventHandler(this.guiTSSB_SettingsMenu_ButtonClick);
			this.guiTSSB_SettingsMenu.DropDownOpening += new System.EventHandler(this.guiTSSB_SettingsMenu_DropDownOpening);
			this.guiTSSB_SettingsMenu.DropDownClosed += new System.EventHandler(this.guiTSSB_SettingsMenu_DropDownClosed);
			// 
			// guiTSMI_Timeout
			// 
			this.guiTSMI_Timeout.Enabled = false;
			this.guiTSMI_Timeout.Name = "guiTSMI_Timeout";
			this.guiTSMI_Timeout.Size = new System.Drawing.Size(165, 22);
			this.guiTSMI_Timeout.Text = "Timeout [ms]:";
			// 
			// guiTSTB_Timeout
			// 
			this.guiTSTB_Timeout.BackColor = System.Drawing.Color.WhiteSmoke;
			this.guiTSTB_Timeout.Name = "guiTSTB_Timeout";
			this.guiTSTB_Timeout.Size = new System.Drawing.Size(100, 21);
			this.guiTSTB_Timeout.Leave += new System.EventHandler(this.guiTSTB_Timeout_Validated);
			this.guiTSTB_Timeout.Validated += new System.EventHandler(this.guiTSTB_Timeout_Validated);
			this.guiTSTB_Timeout.VisibleChanged += new System.EventHandler(this.guiTSTB_Timeout_Validated);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
			// 
			// guiTSMI_Sync
			// 
			this.guiTSMI_Sync.Enabled = false;
			this.guiTSMI_Sync.Name = "guiTSMI_Sync";
			this.guiTSMI_Sync.Size = new System.Drawing.Size(165, 22);
			this.guiTSMI_Sync.Text = "Synchronization:";
			// 
			// guiTSTB_Sync
			// 
			this.guiTSTB_Sync.BackColor = System.Drawing.Color.WhiteSmoke;
			this.guiTSTB_Sync.Name = "guiTSTB_Sync";
			this.guiTSTB_Sync.Size = new System.Drawing.Size(100, 21);
			this.guiTSTB_Sync.Validated += new System.EventHandler(this.guiTSTB_Sync_Validated);
			// 
			// guiTSB_OpenConnection
			// 
			this.guiTSB_OpenConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_OpenConnection.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_OpenConnection.Image")));
			this.guiTSB_OpenConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_OpenConnection.Name = "guiTSB_OpenConnection";
			this.guiTSB_OpenConnection.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_OpenConnection.Text = "Open Kommunication";
			this.guiTSB_OpenConnection.Click += new System.EventHandler(this.guiTSB_OpenConnection_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// guiTSTB_Address
			// 
			this.guiTSTB_Address.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.guiTSTB_Address.Name = "guiTSTB_Address";
			this.guiTSTB_Address.Size = new System.Drawing.Size(80, 25);
			this.guiTSTB_Address.Text = "0xFFFFFFFF";
			// 
			// guiTSTB_LocationPrefix
			// 
			this.guiTSTB_LocationPrefix.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.guiTSTB_LocationPrefix.Name = "guiTSTB_LocationPrefix";
			this.guiTSTB_LocationPrefix.Size = new System.Drawing.Size(30, 25);
			this.guiTSTB_LocationPrefix.Validated += new System.EventHandler(this.guiTSTB_LocationPrefix_Validated);
			// 
			// guiTSB_DetectDevice
			// 
			this.guiTSB_DetectDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_DetectDevice.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_DetectDevice.Image")));
			this.guiTSB_DetectDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_DetectDevice.Name = "guiTSB_DetectDevice";
			this.guiTSB_DetectDevice.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_DetectDevice.Text = "Detect Device";
			this.guiTSB_DetectDevice.Click += new System.EventHandler(this.guiTSB_DetectDevice_Click);
			// 
			// guiTSB_ForceFlash
			// 
			this.guiTSB_ForceFlash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_ForceFlash.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_ForceFlash.Image")));
			this.guiTSB_ForceFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_ForceFlash.Name = "guiTSB_ForceFlash";
			this.guiTSB_ForceFlash.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_ForceFlash.Text = "Force Flash";
			this.guiTSB_ForceFlash.Click += new System.EventHandler(this.guiTSB_ForceFlash_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// guiTSB_SerialNumber
			// 
			this.guiTSB_SerialNumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_SerialNumber.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_SerialNumber.Image")));
			this.guiTSB_SerialNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_SerialNumber.Name = "guiTSB_SerialNumber";
			this.guiTSB_SerialNumber.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_SerialNumber.Text = "Unique ID";
			this.guiTSB_SerialNumber.Click += new System.EventHandler(this.guiTSB_SerialNumber_Click);
			// 
			// guiTSB_AppTypes
			// 
			this.guiTSB_AppTypes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_AppTypes.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_AppTypes.Image")));
			this.guiTSB_AppTypes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_AppTypes.Name = "guiTSB_AppTypes";
			this.guiTSB_AppTypes.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_AppTypes.Text = "Application Types";
			this.guiTSB_AppTypes.Click += new System.EventHandler(this.guiTSB_AppTypes_Click);
			// 
			// guiTSB_MacAddress
			// 
			this.guiTSB_MacAddress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.guiTSB_MacAddress.Image = ((System.Drawing.Image)(resources.GetObject("guiTSB_MacAddress.Image")));
			this.guiTSB_MacAddress.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.guiTSB_MacAddress.Name = "guiTSB_MacAddress";
			this.guiTSB_MacAddress.Size = new System.Drawing.Size(23, 22);
			this.guiTSB_MacAddress.Text = "MAC Address";
			this.guiTSB_MacAddress.Click += new System.EventHandler(this.guiTSB_MacAddress_Click);
			// 
			// guiIL_MainformImages
			// 
			this.guiIL_MainformImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("guiIL_MainformImages.ImageStream")));
			this.guiIL_MainformImages.TransparentColor = System.Drawing.Color.Transparent;
			this.guiIL_MainformImages.Images.SetKeyName(0, "Connection.ico");
			this.guiIL_MainformImages.Images.SetKeyName(1, "noConnection.ico");
			this.guiIL_MainformImages.Images.SetKeyName(2, "ConnectionOK.ico");
			this.guiIL_MainformImages.Images.SetKeyName(3, "ConnectionWarning.ico");
			this.guiIL_MainformImages.Images.SetKeyName(4, "ConnectionError.ico");
			// 
			// FlashLoaderMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(609, 292);
			this.Controls.Add(this.guiTSC_MainContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.Name = "FlashLoaderMain";
			this.Text = "FLASH Loader";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.guiTSC_MainContainer.BottomToolStripPanel.ResumeLayout(false);
			this.guiTSC_MainContainer.BottomToolStripPanel.PerformLayout();
			this.guiTSC_MainContainer.ContentPanel.ResumeLayout(false);
			this.guiTSC_MainContainer.TopToolStripPanel.ResumeLayout(false);
			this.guiTSC_MainContainer.TopToolStripPanel.PerformLayout();
			this.guiTSC_MainContainer.ResumeLayout(false);
			this.guiTSC_MainContainer.PerformLayout();
			this.guiSS_StatusStrip.ResumeLayout(false);
			this.guiSS_StatusStrip.PerformLayout();
			this.guiP_FlashMode.ResumeLayout(false);
			this.guiP_CancelMode.ResumeLayout(false);
			this.guiP_SystemMode.ResumeLayout(false);
			this.guiTS_FlashArea.ResumeLayout(false);
			this.guiTS_FlashArea.PerformLayout();
			this.guiTS_Connection.ResumeLayout(false);
			this.guiTS_Connection.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ToolStripContainer guiTSC_MainContainer;
		private System.Windows.Forms.StatusStrip guiSS_StatusStrip;
		private System.Windows.Forms.ToolStripStatusLabel guiTSL_ConnectionInfo;
		private System.Windows.Forms.ToolStripStatusLabel guiTSL_Mode;
		private System.Windows.Forms.ImageList guiIL_MainformImages;
		private System.Windows.Forms.Button guiB_Load;
		private System.Windows.Forms.Button guiB_Erase;
		private System.Windows.Forms.ProgressBar guiPB_MainProgress;
		private System.Windows.Forms.Button guiB_StartApp;
		private Selrelix.Util.EventMonitor.EventMonitorListBox guiLB_Messages;
		private System.Windows.Forms.Button guiB_FlashModeEnter;
		private System.Windows.Forms.Panel guiP_FlashMode;
		private System.Windows.Forms.ToolStrip guiTS_Connection;
		private System.Windows.Forms.ToolStripButton guiTSB_OpenConnection;
		private System.Windows.Forms.ToolStripButton guiTSB_DetectDevice;
		private System.Windows.Forms.ToolStripButton guiTSB_ForceFlash;
		private System.Windows.Forms.ToolStripButton guiTSB_SerialNumber;
		private System.Windows.Forms.Label guiL_DeviceID;
		private System.Windows.Forms.ToolStripStatusLabel guiTSL_DeviceInfo;
		private System.Windows.Forms.Label guiL_ApplicationInformation;
		private System.Windows.Forms.Panel guiP_SystemMode;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripTextBox guiTSTB_Address;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripTextBox guiTSTB_LocationPrefix;
		private System.Windows.Forms.ToolStrip guiTS_FlashArea;
		private System.Windows.Forms.ToolStripLabel guiTSL_Area;
		private System.Windows.Forms.ToolStripComboBox guiTSCB_FlashArea;
		private System.Windows.Forms.ToolStripSplitButton guiTSSB_SettingsMenu;
		private System.Windows.Forms.ToolStripMenuItem guiTSMI_Timeout;
		private System.Windows.Forms.ToolStripTextBox guiTSTB_Timeout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem guiTSMI_Sync;
		private System.Windows.Forms.ToolStripTextBox guiTSTB_Sync;
		private System.Windows.Forms.ToolStripButton guiTSB_AppTypes;
		private System.Windows.Forms.ToolStripButton guiTSB_MacAddress;
		private System.Windows.Forms.Panel guiP_CancelMode;
		private System.Windows.Forms.Button guiB_Cancel;
	}
}
