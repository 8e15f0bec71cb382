/*
 * Runs the main window of a flash loader. It picks a communication interface, detects a target
 * device, and drives erase, program, verify and start operations through a FlashControl built over
 * one EmbeddedORBClient. Long operations run on the UI thread as polling loops that call
 * Application.DoEvents. This lets the Cancel button clear the shared a_bInfinityLoop flag while
 * they run, and enableCancel re-arms that flag and swaps in the cancel panel. Operations finish in
 * detectDevice and updateDisplay, which re-read the device and set panels, buttons and status
 * labels for the current mode. Bootloader version 2 or later takes the writeApplication path, and
 * older ones take loadApplication.
 */
using System;
using System.Windows.Forms;
using System.IO;

using EROA.FlashLoader;

using Selrelix.Util.EventMonitor;
using Selrelix.Util.Conversion;
using Selrelix.Util.Data.ApplicationFile;

using Selrelix.EROA.EmbeddedORB;
using Selrelix.EROA.EmbeddedORB.Communication;
using Selrelix.EROA.GUI.ConnectionWindow;

using Selrelix.FlashLoader.Control.FlashControl;

namespace Selrelix.FlashLoader.View
{
	public partial class FlashLoaderMain : System.Windows.Forms.Form
	{
		#region property-setting

		/// <summary>
		/// Used at startup for both ORB timeouts; the settings menu later shows and edits the same
		/// value under its millisecond label.
		/// </summary>
		private const int FLASH_LOADER_DEFAULT_TIMEOUT = 300;

		/// <summary>
		/// Accesses assembly title attribute and if none available, returns parent process source path
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes ( typeof ( System.Reflection.AssemblyTitleAttribute ), false ) ;

				if ( attributes.Length > 0 ) 
				{
					System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
					// An empty Title is handled like a missing attribute: both fall back to the
					// file name, without extension, of the executing assembly's CodeBase.
					if ( titleAttribute.Title != "" )
						return titleAttribute.Title;
				}
				return ( System.IO.Path.GetFileNameWithoutExtension ( System.Reflection.Assembly.GetExecutingAssembly().CodeBase ) );
			}
		}

		/// <summary>
		/// Accesses assembly product version
		/// </summary>
		public string AssemblyVersion
		{
			get
			{
				// Returns the four-part assembly version, which MainForm_Load puts into the window
				// title.
				return ( System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() ) ;
			}
		}

		/// <summary>
		/// Accesses assembly description attribute
		/// </summary>		
		public string AssemblyDescription
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes ( typeof ( System.Reflection.AssemblyDescriptionAttribute ), false ) ;
				if ( attributes.Length == 0 )
					return ( "" ) ;
				return ( ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description ) ;
			}
		}

		/// <summary>
		/// Accesses assembly product attribute
		/// </summary>		
		public string AssemblyProduct
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes ( typeof ( System.Reflection.AssemblyProductAttribute ), false ) ;
				if ( attributes.Length == 0 )
					return ( "" ) ;
				return ( ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product ) ;
			}
		}

		/// <summary>
		/// Accesses assembly copyright attribute
		/// </summary>
		public string AssemblyCopyright
		{
			get
			{
				// An absent attribute yields an empty string, which MainForm_Load places into the
				// window title as it is.
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes ( typeof ( System.Reflection.AssemblyCopyrightAttribute ), false ) ;
				if ( attributes.Length == 0 )
					return ( "" ) ;
				return ( ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright ) ;
			}
		}

		/// <summary>
		/// Accesses assembly company attribute
		/// </summary>	
		public string AssemblyCompany
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes ( typeof ( System.Reflection.AssemblyCompanyAttribute ), false ) ;
				if ( attributes.Length == 0 )
					return ( "" ) ;
				return ( ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company ) ;
			}
		}

		#endregion

		#region member-varibles

		/// <summary>
		/// Single ORB client shared with FlashControl; the connection window or command line
		/// supplies its interface, and the settings menu edits its timeouts.
		/// </summary>
		private EmbeddedORBClient a_oORB =  null;
		private FlashControl a_oFlashControl = null;
		private ConnectionWindow a_oConnectionWindow = null;

		/// <summary>
		/// The three helper dialogs are built once in the constructor and reused for every
		/// ShowDialog call, so any state they hold carries over between openings.
		/// </summary>
		private UniqueIdForm a_oUniqueIdForm = null;
		private AppTypesForm a_oAppTypesForm = null;
		private MacAddressForm a_oMacAddressForm = null;

		/// <summary>
		/// Shared cancel flag: enableCancel sets it true before a long operation, guiB_Cancel_Click
		/// sets it false, and each polling loop stops once it reads false. The loops call
		/// Application.DoEvents so the Cancel click gets handled while they run.
		/// </summary>
		private bool a_bInfinityLoop = true;

		#endregion

		#region constructors/destructors

		/// <summary>
		/// Initializes a new instance of the FlashLoaderMain class.
		/// </summary>
		public FlashLoaderMain()
		{
			// Required by the WinForms Designer
			InitializeComponent();
			// Mono lays a ToolStripTextBox out at the width of its text; keep the designed width.
			guiTSTB_LocationPrefix.Control.MinimumSize = new System.Drawing.Size(30, 0);

			// Created without an interface; one is assigned later, and updateDisplay treats a null
			// CommunicationInterface as no connection.
			a_oORB = new EmbeddedORBClient(null, 0);
			a_oORB.InterfaceTimeoutRelay = true;
			a_oORB.InterfaceTimeout = FLASH_LOADER_DEFAULT_TIMEOUT;
			a_oORB.Timeout = FLASH_LOADER_DEFAULT_TIMEOUT;

			a_oFlashControl = new FlashControl(a_oORB);
			a_oConnectionWindow = new ConnectionWindow();

			a_oUniqueIdForm = new UniqueIdForm(guiLB_Messages, a_oFlashControl);
            a_oAppTypesForm = new AppTypesForm(guiLB_Messages, a_oFlashControl);
			a_oMacAddressForm = new MacAddressForm(guiLB_Messages, a_oFlashControl);
									
			// Stays hidden until updateDisplay finds the target in flash mode and fills the area
			// list.
			guiTS_FlashArea.Visible = false;
		}

		#endregion

		#region cancel-operations

		/// <summary>
		/// enables the cancel button
		/// </summary>
		private void enableCancel()
		{
			// Disabling the whole top tool strip panel blocks connection, detection and area
			// changes while a loop runs; updateDisplay turns it back on.
			guiTSC_MainContainer.TopToolStripPanel.Enabled = false;

			guiP_FlashMode.Visible = false;
			guiP_SystemMode.Visible = true;
			// The cancel panel has the same location and size as the other two and was added to
			// the content panel before the system panel, so it covers it.
			guiP_CancelMode.Visible = true;
			guiB_Cancel.Focus();

			// Re-arms the flag so a Cancel from an earlier operation does not stop the next one.
			a_bInfinityLoop = true;
  		}

		#endregion
		
		#region modal windows

		#region device managent

		/// <summary>
		/// updates the display
		/// </summary>
		private void updateDisplay()
		{	
			guiTSL_DeviceInfo.Text = a_oFlashControl.DeviceInformation;

			guiTSC_MainContainer.TopToolStripPanel.Enabled = true;
			
			// With no interface the device-level tools are greyed out; the connection button is
			// left usable.
			if (a_oORB.CommunicationInterface == null)
			{
				guiTSTB_Address.Enabled = false;
				guiTSB_DetectDevice.Enabled = false;
                guiTSB_ForceFlash.Enabled = false;
                guiTSSB_SettingsMenu.Enabled = false;
                
				guiTSL_ConnectionInfo.Text = "no connection";
			}
			else
			{
				guiTSTB_Address.Enabled = true;
				guiTSB_DetectDevice.Enabled = true;
                guiTSB_ForceFlash.Enabled = true;
                guiTSSB_SettingsMenu.Enabled = true;
				
				guiTSL_ConnectionInfo.Text = a_oConnectionWindow.ConnectionInformation;
			}
			
			// Hidden here and shown again only at the end of the flash-mode branch, once the area
			// list has been filled without an exception.
			guiTS_FlashArea.Visible = false;
			
			// Mode picks which of the overlapping panels is visible; the cancel panel is hidden in
			// every branch, so this also ends the cancel state set by enableCancel.
			if (a_oFlashControl.Mode == FlashControlMode.NoConnection)
			{
				guiTSL_Mode.Text           = "TARGET : not connected";

				guiP_CancelMode.Visible    = false;
				guiP_FlashMode.Visible     = false;
				guiP_SystemMode.Visible    = false;
					
				guiTSB_SerialNumber.Enabled = false;
				guiTSB_MacAddress.Enabled = false;
				guiTSB_AppTypes.Enabled = false;
			}
			else if ( a_oFlashControl.Mode == FlashControlMode.SystemConnection )
			{
				guiTSL_Mode.Text = "TARGET : normal operation";

				guiP_CancelMode.Visible    = false;
				guiP_FlashMode.Visible     = false;
				guiP_SystemMode.Visible    = true;
				
				guiTSB_SerialNumber.Enabled = false;
				guiTSB_MacAddress.Enabled = false;
				guiTSB_AppTypes.Enabled = false;
			}
			else
			{
				guiTSL_Mode.Text        = "TARGET : flash mode";

				guiP_CancelMode.Visible = false;
				guiP_FlashMode.Visible  = true;
				guiP_SystemMode.Visible = false;

				guiTSB_SerialNumber.Enabled = true;
                				
				// Shows the unique ID in hex and decimal, so an ID of 255 gives "Dev. ID:
				// 0xFF/255".
				guiL_DeviceID.Text = "Dev. ID: 0x" + a_oFlashControl.UniqueId.ToString("X") + "/" + a_oFlashControl.UniqueId;
								
				byte[] t_abtMacAddress;
				byte[] t_abtApplicationTypes;
				sApplicationData t_stApplicationData;
				
				// Each optional property is read in its own try, so a read that throws only
				// disables its matching button and does not affect the others.
				try
				{
					t_abtMacAddress = a_oFlashControl.MacAddress;
					guiTSB_MacAddress.Enabled = true;
				}
				catch (Exception ) { guiTSB_MacAddress.Enabled = false; }
				
				try
				{
					t_abtApplicationTypes = a_oFlashControl.ApplicationTypes;
					guiTSB_AppTypes.Enabled = true;
				}
				catch (Exception ) { guiTSB_AppTypes.Enabled = false; }
				
				try
				{
					t_stApplicationData = a_oFlashControl.ApplicationData;
					guiL_ApplicationInformation.Text = t_stApplicationData.Name + " [" + t_stApplicationData.Version + ", " + t_stApplicationData.Date + "]";
					
					guiB_StartApp.Enabled = true;
				}
				catch (Exception)
				{
					guiL_ApplicationInformation.Text = "";
					guiB_StartApp.Enabled = false;
				}
				
				try
				{
					// Cleared first so repeated calls do not pile up duplicate entries.
					guiTSCB_FlashArea.Items.Clear();
					
					// Size is divided by 1024 for the label, so an area of 65536 bytes shows as
					// "64 KB".
					foreach (AreaInfo areaInfo in a_oFlashControl.FlashAreas)
						guiTSCB_FlashArea.Items.Add(areaInfo.Name + " [" + (areaInfo.Size / 1024) + " KB]");
						
					// Setting SelectedIndex raises SelectedIndexChanged; that handler finds it
					// equal to ActiveArea and does nothing, so this does not recurse into
					// updateDisplay. If anything here throws, the area strip stays hidden.
					guiTSCB_FlashArea.SelectedIndex = a_oFlashControl.ActiveArea;
					guiTS_FlashArea.Visible = true;
				}
				catch (Exception) {}
			}
		}

		protected void openCommunicationInterface()
		{
			try
			{
				// Whatever interface the window holds after the dialog closes is handed to the
				// ORB; updateDisplay then shows whether it is null.
				a_oConnectionWindow.ShowDialog(this);
				a_oORB.CommunicationInterface = a_oConnectionWindow.CommunicationInterface; 
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent ( EventType.ERROR, exception.Message );
			}

			updateDisplay();
		}

		/// <summary>
		/// detects the device
		/// </summary>
		protected void detectDevice()
		{
			// Failure counter that also drives the progress bar, whose maximum is set to 20 below.
			byte t_btTimeout = 0;

			// Detection ends only when two successive successful reads report the same
			// DeviceInformation; a failure clears this, so the matching reads must be back to
			// back.
			string t_osLastDeviceInformation = "";
			bool t_bDetectionRunning = true;
			
			enableCancel();
			
			guiPB_MainProgress.Visible = true;
			guiPB_MainProgress.Maximum = 20;
			guiPB_MainProgress.Value = 0;

			guiLB_Messages.setEvent(EventType.MESSAGE, "Detect device...") ;

			do
			{
				// Lets the Cancel click and repaints be processed between attempts.
				Application.DoEvents();

				try
				{
					// The address box is parsed as hex, and each attempt passes 2000 as its
					// timeout argument.
					a_oFlashControl.detectDevice(NumberConversion.hexStringToInt(guiTSTB_Address.Text), 2000);

					// Example: the first success reads "A", which differs from the empty start
					// value, so it sleeps 1000 ms and remembers "A"; a second success reading "A"
					// matches and ends the loop.
					if (t_osLastDeviceInformation == a_oFlashControl.DeviceInformation)
					{
						guiPB_MainProgress.Value = 20;
						guiLB_Messages.setEvent(EventType.MESSAGE, "Connection established: " + a_oFlashControl.DeviceInformation);
						t_bDetectionRunning = false;
				
						System.Threading.Thread.Sleep(200);
					}
					else
						System.Threading.Thread.Sleep(1000);

					t_osLastDeviceInformation = a_oFlashControl.DeviceInformation;
				}
				catch (Exception)
				{
					t_osLastDeviceInformation = "";

					// Pre-increment: the error is logged on the 21st failure since the last log,
					// then the counter restarts at 0, so the bar value stays inside 0..20.
					if ((++t_btTimeout) > 20)
					{
						guiLB_Messages.setEvent ( EventType.ERROR, "Communication error. Check connection..." );
						t_btTimeout = 0;
					}

					guiPB_MainProgress.Value = t_btTimeout;
					System.Threading.Thread.Sleep(500);
				}
			}
			while (a_bInfinityLoop && t_bDetectionRunning);

			// A false flag here means Cancel was clicked; a successful detection leaves it true.
			if (!a_bInfinityLoop)
			{
				guiLB_Messages.setEvent(EventType.MESSAGE, "Detection canceled!");
			}
			
			updateDisplay();
			guiPB_MainProgress.Value = 0;
		}

		/// <summary>
		/// gets the device status
		/// </summary>
		private bool getStatus(int p_iTimeOut)
		{
			// Starting at 1/1 means a Status read that throws keeps the loop running instead of
			// counting as finished.
			FlashControlStatus t_stStatus;
			t_stStatus.Status1 = 1;
			t_stStatus.Status2 = 1;
			
			do
			{
				try
				{
					t_stStatus = a_oFlashControl.Status;
				}
 				catch (Exception) {}

				Application.DoEvents();
 				// p_iTimeOut is the pause between polls, not an overall limit; the loop ends only
 				// when both values reach 0 or Cancel is clicked.
 				System.Threading.Thread.Sleep ( p_iTimeOut );
			}
			while ( a_bInfinityLoop && (t_stStatus.Status1 != 0 || t_stStatus.Status2 != 0));
			
			// True only when the target reported 0/0 and Cancel was not clicked, so false from
			// this method means the wait was cancelled.
			return ( a_bInfinityLoop && t_stStatus.Status1 == 0 && t_stStatus.Status2 == 0 );
		}

		/// <summary>
		/// gets the device status
		/// </summary>
		private void checkStatus()
		{
			FlashControlStatus t_stStatus;
			t_stStatus.Status1 = 1;
			t_stStatus.Status2 = 1;
			
			guiPB_MainProgress.Visible = true;
			guiPB_MainProgress.Value = 0;
			
			do
			{
				try
				{
					t_stStatus = a_oFlashControl.Status;
					
					// Status2 serves as the bar maximum and Status1 as its value, e.g. 30 of 120.
					// A value above the maximum throws inside the try, so that poll's display
					// update is skipped while the new status still drives the loop.
					guiPB_MainProgress.Maximum = t_stStatus.Status2;
					guiPB_MainProgress.Value = t_stStatus.Status1;
				}
 				catch (Exception) {}

				Application.DoEvents();
 				System.Threading.Thread.Sleep ( 50 );
			}
			while ( a_bInfinityLoop && (t_stStatus.Status1 != 0 || t_stStatus.Status2 != 0));
			
			// On cancel the bar is shown full briefly; otherwise a fresh detectDevice follows,
			// which re-arms the flag through enableCancel.
			if (!a_bInfinityLoop)
			{
				guiPB_MainProgress.Maximum = 1;
				guiPB_MainProgress.Value = 1;
				System.Threading.Thread.Sleep(200);
			}
			else
				detectDevice();
				
			guiPB_MainProgress.Value = 0;
		}

		/// <summary>
		/// erases the application
		/// </summary>
		private void eraseApplication()
		{
			int t_iAreaCount;
			int t_iCount;
			try
			{
				// Read before enableCancel, so a failure here leaves the panels and tool strip as
				// they were.
				t_iAreaCount = a_oFlashControl.AreaNumber;

				enableCancel();

				guiPB_MainProgress.Maximum = t_iAreaCount;
				guiPB_MainProgress.Value = 0;
		
				for (t_iCount = 0; t_iCount < t_iAreaCount; t_iCount++)
				{
					try
					{
						// Each area is made active in turn, and getStatus waits for the target to
						// report 0/0 before moving to the next.
						a_oFlashControl.ActiveArea = t_iCount;
					
						getStatus(50);
						
						// With 3 areas the bar shows 0, 1 and 2 after each area, and 3 after the
						// loop.
						if (a_bInfinityLoop)
							guiPB_MainProgress.Value = t_iCount;
						else
						{
							// Pushing the counter to the end exits the for loop after a cancel.
							t_iCount = t_iAreaCount;
						}
					}
 					catch (Exception exception)
 					{
 						throw exception;
 					}
				}
			
				if (a_bInfinityLoop)
				{
					guiPB_MainProgress.Value = t_iAreaCount;
				
					guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");

					System.Threading.Thread.Sleep(250);
					guiPB_MainProgress.Value = 0;
				}
			}
			catch (Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// writes the application to the flash
		/// </summary>
		private void writeApplication(string p_osApplicationFilePath)
		{
			ApplicationFile t_oApplicationFile = new ApplicationFile();
			t_oApplicationFile.loadFile(p_osApplicationFilePath);

			sApplicationData t_stApplicationData;
			
			// Bootloader version 2 and later reports its accepted application types; the file's
			// type byte must match one of them, or programming stops before anything is erased.
			if ( a_oFlashControl.EmbeddedBootloaderVersion >= 2 )
			{
				try
				{
					bool t_bDescriptorFound = false;
					byte[] t_abtApplicationTypes = a_oFlashControl.ApplicationTypes;
					
					// Accumulates a match with OR over every descriptor; an empty list leaves it
					// false and counts as a mismatch.
					foreach ( byte t_bDescriptor in t_abtApplicationTypes )
						t_bDescriptorFound |= (t_bDescriptor == t_oApplicationFile.a_bType);
					
					if ( !t_bDescriptorFound )
					{
						throw new Exception ( "Application type mismatch!" );
					}
				}
				catch (Exception exception)
				{
					// A failed ApplicationTypes read lands here too and is handled like a
					// mismatch.
					guiLB_Messages.setEvent( EventType.ERROR, exception.Message );
					guiLB_Messages.setEvent(EventType.MESSAGE, "Programming failed!");
					return;
				}
			}
			
			t_stApplicationData.Name = t_oApplicationFile.ApplicationName;
			t_stApplicationData.Version = t_oApplicationFile.ApplicationVersion;
			t_stApplicationData.Date = t_oApplicationFile.ApplicationDate;

			// Declining the confirmation returns before any erase.
			if (MessageBox.Show("Do you really want to program " + p_osApplicationFilePath + " [" + t_stApplicationData.Name + " - " + t_stApplicationData.Version + "]?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			
			try
			{
				// eraseFlash erases and waits through checkStatus, then eraseApplication walks
				// each area; both finish before any packet is written.
				eraseFlash();

				// eraseApplication re-arms the cancel flag, so a cancel during the erase is
				// checked here, before the area walk and programming.
				if (!a_bInfinityLoop)
				{
					guiLB_Messages.setEvent(EventType.ERROR, "Erasing canceled. Further programming not possible!");
					return;
				}

				eraseApplication();
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent(EventType.MESSAGE, "Failed!");
				this.Enabled = true;

				throw exception;
			}

			Application.DoEvents();
			guiLB_Messages.setEvent(EventType.MESSAGE, "Programming " + p_osApplicationFilePath + " [" + t_stApplicationData.Name + " - " + t_stApplicationData.Version + "]");
			
			guiPB_MainProgress.Visible = true;
			guiPB_MainProgress.Maximum = t_oApplicationFile.ApplicationDataPackets.Count;
			guiPB_MainProgress.Value = 0;
			
			// After a Cancel the remaining packets are still iterated but not sent, while DoEvents
			// keeps the window responsive.
			foreach (byte[] t_abtApplicationPacket in t_oApplicationFile.ApplicationDataPackets)
			{
				if (a_bInfinityLoop)
				{
					try
					{
						// After each packet getStatus polls every 10 ms until the target reports
						// 0/0, so packets go out one at a time; a false result means Cancel and
						// resets the bar.
						a_oFlashControl.writeApplicationData(t_abtApplicationPacket, 8);
						
						if ( getStatus(10) )
						{
							guiPB_MainProgress.Value += 1;
						}
						else
							guiPB_MainProgress.Value = 0;
					}
					catch (Exception exception)
					{
						guiLB_Messages.setEvent(EventType.ERROR, "Programming failed!");
						this.Enabled = true;

						throw exception;
					}
				}

				Application.DoEvents();
			}
			
			if (!a_bInfinityLoop)
			{
				guiLB_Messages.setEvent(EventType.ERROR, "Programming canceled. Further verification not possible!");
			}
			else
			{
				try
				{
					// Verification runs only when every packet was sent; verifyFlash ends in
					// checkStatus and, unless cancelled, in detectDevice.
					verifyFlash(t_stApplicationData);

					if (!a_bInfinityLoop)
					{
						guiLB_Messages.setEvent(EventType.ERROR, "Verifying canceled. Program may be corrupted!");
						return;
					}

				}
				catch (Exception exception)
				{
					guiLB_Messages.setEvent(EventType.ERROR, "Verifying failed!");

					throw exception;
				}
			}
		}

		/// <summary>
		/// veryfies the application data
		/// </summary>
		/// <param name="p_stApplicationData">the application data</param>
		private void verifyApplication(sApplicationData p_stApplicationData)
		{
			// Uses a 0..1 bar as a done indicator and disables the whole form while the single
			// verify request runs, then restores the form and re-detects.
			guiPB_MainProgress.Visible = true;
			guiPB_MainProgress.Maximum = 1;
			guiPB_MainProgress.Value = 0;
			this.Enabled = false;

			guiLB_Messages.setEvent(EventType.MESSAGE, "Verifying...");
			Application.DoEvents();

			try
			{
				a_oFlashControl.verifyApplicationData(p_stApplicationData);
				
				if (getStatus(50))
				{
					guiPB_MainProgress.Value = 1;
					guiLB_Messages.setEvent(EventType.MESSAGE, "OK!");
				}
				else
				{
					guiPB_MainProgress.Value = 0;
				}
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent ( EventType.ERROR, exception.Message );
			}

			Application.DoEvents();
			System.Threading.Thread.Sleep(250);
			guiPB_MainProgress.Value = 0;
			guiPB_MainProgress.Visible = false;
			this.Enabled = true;
			
			detectDevice();
		}
		
		/// <summary>
		/// loads the application into the flash
		/// </summary>
		private void loadApplication(string p_osApplicationFilePath)
		{
			// Path for bootloaders below version 2: no application type check, no per-area erase
			// and no status wait between packets, so the packets are written back to back.
			ApplicationFile t_oApplicationFile = new ApplicationFile();
			t_oApplicationFile.loadFile ( p_osApplicationFilePath );

			sApplicationData t_stApplicationData;
			
			t_stApplicationData.Name = t_oApplicationFile.ApplicationName;
			t_stApplicationData.Version = t_oApplicationFile.ApplicationVersion;
			t_stApplicationData.Date = t_oApplicationFile.ApplicationDate;

			if (MessageBox.Show("Do you really want to program " + p_osApplicationFilePath + " [" + t_stApplicationData.Name + " - " + t_stApplicationData.Version + "]?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			
			try
			{
				eraseFlash();

				// The flag read here reflects a Cancel during eraseFlash's checkStatus or its
				// following detectDevice.
				if (!a_bInfinityLoop)
				{
					guiLB_Messages.setEvent(EventType.ERROR, "Erasing canceled. Further programming not possible!");
					return;
				}

			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent(EventType.ERROR, "Erasing failed!");
				throw exception;
			}

			guiLB_Messages.setEvent(EventType.MESSAGE, "Programming " + p_osApplicationFilePath + " [" + t_stApplicationData.Name + " - " + t_stApplicationData.Version + "]");
			
			guiPB_MainProgress.Visible = true;
			guiPB_MainProgress.Maximum = t_oApplicationFile.ApplicationDataPackets.Count;
			guiPB_MainProgress.Value = 0;
			
			foreach (byte[] t_abtApplicationPacket in t_oApplicationFile.ApplicationDataPackets)
			{
				if (a_bInfinityLoop)
				{
					try
					{
						a_oFlashControl.writeApplicationData(t_abtApplicationPacket, 8);
						guiPB_MainProgress.Value += 1;
						Application.DoEvents();
					}
					catch (Exception exception)
					{
						guiLB_Messages.setEvent(EventType.ERROR, exception.Message);
						guiLB_Messages.setEvent(EventType.ERROR, "Programming failed!");

						throw exception;
					}
				}
			}
			
			if (!a_bInfinityLoop)
			{
				guiLB_Messages.setEvent(EventType.ERROR, "Programming canceled. Further verification not possible!");
			}
			else
			{
				try
				{
					verifyFlash(t_stApplicationData);

					if (!a_bInfinityLoop)
					{
						guiLB_Messages.setEvent(EventType.ERROR, "Verifying canceled. Program may be corrupted!");
						return;
					}

				}
				catch (Exception exception)
				{
					guiLB_Messages.setEvent(EventType.ERROR, "Verifying failed!");
					throw exception;
				}
			}
		}
      
		/// <summary>
		/// deletes the flash
		/// </summary>
		private void eraseFlash()
		{
			guiLB_Messages.setEvent(EventType.MESSAGE, "Erasing...");
			
			try
			{
				// The erase command is sent first; the cancel panel appears only after it is
				// accepted, so a command that throws never leaves the window in cancel mode.
				a_oFlashControl.eraseApplication();
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent ( EventType.ERROR, exception.Message );
				throw exception;
			}

			enableCancel();
			// Polls until the status reaches 0/0, then re-detects the device unless cancelled.
			checkStatus();
		}

		/// <summary>
		/// verifies the flash
		/// </summary>
		/// <param name="p_stApplicationData">the application data</param>
		private void verifyFlash(sApplicationData p_stApplicationData)
		{
			try
			{
				guiLB_Messages.setEvent(EventType.MESSAGE, "Verify...");
				// Sends the name, version and date taken from the file; checkStatus then polls
				// until the target reports 0/0.
				a_oFlashControl.verifyApplicationData(p_stApplicationData);
				checkStatus();
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent ( EventType.ERROR, exception.Message );
                throw exception;
			}
		}

		#endregion

		#endregion

		#region formular events

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Element 0 is the program path, so any real argument makes the length at least 2.
			string[] t_psCommandList = System.Environment.GetCommandLineArgs();

			// check command line arguments
			// "-lp" counts as the prefix switch only when a value follows it.
			if (t_psCommandList.Length > 2 && t_psCommandList[1].Equals("-lp"))
			{
				a_oFlashControl.LocationPrefix = t_psCommandList[2];
				// Drops "-lp" and its value but keeps the program path: [app, -lp, P, a, b]
				// becomes [app, a, b], and P becomes the LocationPrefix.
				t_psCommandList = new string[System.Environment.GetCommandLineArgs().Length - 2];
				t_psCommandList[0] = System.Environment.GetCommandLineArgs()[0];

				for (int t_iCount = 3; t_iCount < System.Environment.GetCommandLineArgs().Length; t_iCount++)
					t_psCommandList[t_iCount - 2] = System.Environment.GetCommandLineArgs()[t_iCount];
			}

			// Any remaining argument builds the connection from the command line without the
			// dialog; with none, the connection window opens at startup.
			if (t_psCommandList.Length > 1)
			{
				try
				{
					a_oConnectionWindow.createCommandLineConnection(t_psCommandList); 
					a_oORB.CommunicationInterface = a_oConnectionWindow.CommunicationInterface; 
				}
				catch (Exception exception)
				{
					guiLB_Messages.setEvent ( EventType.ERROR, exception.Message );
				}

				updateDisplay();
			}
			else
			{
				openCommunicationInterface();
			}

			this.Text = String.Format("{0} (Version {1}) - {2}", AssemblyTitle, AssemblyVersion, AssemblyCopyright);

			// Filled after the command line is applied, so the box shows the prefix from -lp when
			// one was given.
			guiTSTB_LocationPrefix.Text = a_oFlashControl.LocationPrefix;
		}
				
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		
		/// <summary>
		/// load button clicked
		/// </summary>
		private void guiB_Load_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog t_oFileDialog = new OpenFileDialog();
			t_oFileDialog.Filter = "Selrelix Application File | *.bta";
			t_oFileDialog.FilterIndex = 0;
			
			// A cancelled file dialog skips programming but still falls through to the
			// re-detection below.
			if (t_oFileDialog.ShowDialog(this) == DialogResult.OK)
			{
                try
                {
                	// The bootloader version chooses between the type-checked, per-area path and
                	// the older direct one.
                	if ( a_oFlashControl.EmbeddedBootloaderVersion >= 2 )
                		writeApplication(t_oFileDialog.FileName);
                	else
                		loadApplication(t_oFileDialog.FileName);
                }
                catch(Exception exception)
                {
                	// Exceptions from either path end here as a single message; a declined
                	// confirmation or a Cancel returns without one.
                	guiLB_Messages.setEvent(EventType.ERROR, exception.Message);
                }
			}

			detectDevice();
			updateDisplay();
		}

		private void guiB_Erase_Click(object sender, System.EventArgs e)
		{
			try
			{
				// eraseFlash already ends in detectDevice when not cancelled, so the detectDevice
				// in the catch covers only the failure path.
				eraseFlash();
			}
			catch (Exception )
			{
				guiLB_Messages.setEvent ( EventType.ERROR, "Erasing failed!" );
				detectDevice();
			}

			updateDisplay();
		}

		private void guiB_StartApp_Click(object sender, System.EventArgs e)
		{
			// Disabled for the blocking call, which gets 10000 as its timeout argument; the
			// DoEvents before it lets the status message paint first.
			this.Enabled = false;

			try
			{
				guiLB_Messages.setEvent(EventType.MESSAGE, "Starting Application...");
				Application.DoEvents();
				a_oFlashControl.startApplication ( 10000 );
				guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
			}
			catch (Exception )
			{
				guiLB_Messages.setEvent(EventType.ERROR, "No Application available");
			}

			this.Enabled = true;
			detectDevice();
			updateDisplay();
		}
		
		private void guiB_FlashModeEnter_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;

			try
			{
				guiLB_Messages.setEvent(EventType.MESSAGE, "Entering flash mode...");
				Application.DoEvents();
                // Same pattern as starting the application: the form stays disabled for this
                // blocking call and re-detects afterwards.
                a_oFlashControl.enterFlashMode(10000);
				guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
			}
			catch (Exception exception)
			{
				guiLB_Messages.setEvent(EventType.ERROR, exception.Message);
			}

			this.Enabled = true;
			detectDevice();
			updateDisplay();
		}
		
		/// <summary>
		/// showes the open connection modal window
		/// </summary>
		private void guiTSB_OpenConnection_Click(object sender, System.EventArgs e)
		{
			openCommunicationInterface();
		}
		
		private void guiTSB_DetectDevice_Click(object sender, System.EventArgs e)
		{
			detectDevice();
			updateDisplay();
		}
		
		private void guiTSB_ForceFlash_Click(object sender, System.EventArgs e)
		{
			// The address box is parsed as hex and passed to the form; the using block disposes
			// the form once the modal dialog closes.
			using (ForceFlashForm t_oForceFlashForm = new ForceFlashForm(guiLB_Messages, a_oFlashControl, NumberConversion.hexStringToInt(guiTSTB_Address.Text)))
				t_oForceFlashForm.ShowDialog();

			detectDevice();
			updateDisplay();
		}
		
		private void guiTSB_SerialNumber_Click(object sender, System.EventArgs e)
		{
			a_oUniqueIdForm.ShowDialog();

			// After the dialog, waits with Cancel available until the target reports 0/0 and
			// re-detects, then refreshes the display.
			enableCancel();
			checkStatus();
			updateDisplay();
		}
		
		private void guiTSTB_LocationPrefix_Validated(object sender, System.EventArgs e)
		{
			// Applied only when the box's Validated event fires, after focus leaves it.
			a_oFlashControl.LocationPrefix = guiTSTB_LocationPrefix.Text;
		}
		
		private void guiTSCB_FlashArea_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The guard keeps updateDisplay, which sets SelectedIndex itself, from re-entering
			// this handler in a loop.
			if (guiTSCB_FlashArea.SelectedIndex != a_oFlashControl.ActiveArea)
			{
				a_oFlashControl.ActiveArea = guiTSCB_FlashArea.SelectedIndex;
				updateDisplay();
			}
		}

		#region settings menu

		private void guiTSSB_SettingsMenu_ButtonClick(object sender, System.EventArgs e)
		{
		    // Clicking the button part opens the same drop-down as the arrow.
		    guiTSSB_SettingsMenu.ShowDropDown();
		}
		
		private void guiTSSB_SettingsMenu_DropDownClosed(object sender, System.EventArgs e)
		{
	        // Closing the menu applies both boxes, so typed values take effect when the drop-down
	        // closes.
	        guiTSTB_Timeout_Validated(sender, e);
	        guiTSTB_Sync_Validated(sender, e);
		}
		
		private void guiTSSB_SettingsMenu_DropDownOpening(object sender, System.EventArgs e)
		{
	        // Refreshes the boxes from the ORB each time the menu opens, so they show current
	        // values rather than old edits.
	        guiTSTB_Timeout.Text = a_oORB.Timeout.ToString();
        
	        // Synchronization exists only on ORB_CommunicationSync interfaces; for any other
	        // interface the box shows N/A and is disabled.
	        if (a_oORB.CommunicationInterface is ORB_CommunicationSync)
	        {
		        guiTSTB_Sync.Text = ((ORB_CommunicationSync) a_oORB.CommunicationInterface).Synchronization.ToString();
		        guiTSTB_Sync.Enabled = true;
	        }
	        else
	        {
		        guiTSTB_Sync.Text = "N/A";
		        guiTSTB_Sync.Enabled = false;
	        }
		}
		
		/// <summary>
		/// Wired to Leave, Validated and VisibleChanged as well as menu close, so it can run
		/// several times per edit; each run ends by rewriting the box from the ORB, so repeats
		/// re-apply the same value.
		/// </summary>
		private void guiTSTB_Timeout_Validated(object sender, System.EventArgs e)
		{
	        try
	        {
		        int t_iTimeout = Int32.Parse(guiTSTB_Timeout.Text);
        		
		        // Zero, negative values and unparsable text all end in the catch; the ORB keeps
		        // its previous timeout and the box is reset to it.
		        if (t_iTimeout > 0)
		        {
			        a_oORB.Timeout = t_iTimeout;
			        a_oORB.InterfaceTimeout = t_iTimeout;
		        }
		        else
			        throw new System.Exception("Timeout must be greater 0.");
	        }
	        catch (System.Exception exception)
	        {
		        guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB timeout: " + exception.Message);
	        }
			
	        guiTSTB_Timeout.Text = a_oORB.Timeout.ToString();
		}
		
		private void guiTSTB_Sync_Validated(object sender, System.EventArgs e)
		{
	        // For any other interface type nothing is applied and the box is left unchanged.
	        if (a_oORB.CommunicationInterface is ORB_CommunicationSync)
	        {
		        try
		        {				
			        int t_iSync = Int32.Parse(guiTSTB_Sync.Text);
			        
			        // 0 is accepted here, unlike the timeout; -1 or text that fails to parse is
			        // reported and the box is reset from the interface.
			        if (t_iSync >= 0)
				        ((ORB_CommunicationSync) a_oORB.CommunicationInterface).Synchronization = t_iSync;
			        else
				        throw new System.Exception("Sync must be greater or equal 0.");
		        }
		        catch (System.Exception exception)
		        {
			        guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB sync: " + exception.Message);
		        }
				
		        guiTSTB_Sync.Text = ((ORB_CommunicationSync) a_oORB.CommunicationInterface).Synchronization.ToString();
	        }
		}
		
		#endregion
		
		private void guiTSB_AppTypes_Click(object sender, System.EventArgs e)
		{
			a_oAppTypesForm.ShowDialog();

			// Same follow-up as the unique ID dialog: wait for 0/0 with Cancel available,
			// re-detect, then refresh.
			enableCancel();
			checkStatus();
			updateDisplay();
		}

		private void guiTSB_MacAddress_Click(object sender, System.EventArgs e)
		{
			a_oMacAddressForm.ShowDialog();

			// Same follow-up as the other device dialogs before the display refresh.
			enableCancel();
			checkStatus();
			updateDisplay();
		}

		private void guiB_Cancel_Click(object sender, System.EventArgs e)
		{
			// Only clears the flag; a running loop notices at its next check, after the current
			// device call or sleep returns.
			a_bInfinityLoop = false;
		}
		
		#endregion
	}
}
