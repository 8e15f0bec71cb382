/*
 * Dialog that shows and reprograms twelve application type bytes held by a FlashControl. On load
 * it reads ApplicationTypes and fills one hex text box per byte. On OK it asks for confirmation,
 * passes the password box text to the controller, parses each box back into a byte and writes the
 * array. The order of boxes in a_oAppTypes fixes the byte index in both directions, and failures
 * are reported to the event monitor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Selrelix.Util.Conversion;
using Selrelix.Util.EventMonitor;
using Selrelix.FlashLoader.Control.FlashControl;

namespace Selrelix.FlashLoader.View
{
  public class AppTypesForm : Form
  {
    private TextBox guiTB_Autorisation;
    private Label label2;
    private Button guiB_OK;
    private TextBox guiTB_AppTypes_0;
    private TextBox guiTB_AppTypes_1;
    private TextBox guiTB_AppTypes_2;
    private TextBox guiTB_AppTypes_3;
    private TextBox guiTB_AppTypes_4;
    private TextBox guiTB_AppTypes_5;
    private TextBox guiTB_AppTypes_6;
    private TextBox guiTB_AppTypes_7;
    private TextBox guiTB_AppTypes_8;
    private TextBox guiTB_AppTypes_9;
    private TextBox guiTB_AppTypes_10;
    private TextBox guiTB_AppTypes_11;

    private FlashControl a_oFlashControl = null;
    private IEventMonitor a_oEventMonitor = null;

    /// <summary>
    /// Text boxes in byte order: element n shows and supplies byte n of the application types
    /// array.
    /// </summary>
    private ArrayList a_oAppTypes = new ArrayList();
    
    private System.ComponentModel.IContainer components = null;

    public AppTypesForm(IEventMonitor p_oEventMonitor, FlashControl p_oFlashControl)
    {
      // InitializeComponent must run first, since it creates the boxes that are added to the list
      // below.
      InitializeComponent();
      a_oAppTypes.Add(guiTB_AppTypes_0);
      a_oAppTypes.Add(guiTB_AppTypes_1);
      a_oAppTypes.Add(guiTB_AppTypes_2);
      a_oAppTypes.Add(guiTB_AppTypes_3);
      a_oAppTypes.Add(guiTB_AppTypes_4);
      a_oAppTypes.Add(guiTB_AppTypes_5);
      a_oAppTypes.Add(guiTB_AppTypes_6);
      a_oAppTypes.Add(guiTB_AppTypes_7);
      a_oAppTypes.Add(guiTB_AppTypes_8);
      a_oAppTypes.Add(guiTB_AppTypes_9);
      a_oAppTypes.Add(guiTB_AppTypes_10);
      a_oAppTypes.Add(guiTB_AppTypes_11);

      a_oEventMonitor = p_oEventMonitor;
      a_oFlashControl = p_oFlashControl;
    }

    private void updateDisplay()
    {
      try
      {
        byte[] abtAppTypes = a_oFlashControl.ApplicationTypes;
        byte i = 0;

        foreach(TextBox oTB in a_oAppTypes )
        {
          // Hex without padding, so byte 10 shows as 0xA and 255 as 0xFF; if the array holds fewer
          // bytes than there are boxes, the index exception is reported and the earlier boxes keep
          // their new text.
          oTB.Text = "0x" + abtAppTypes[i++].ToString("X");
        }
        
      }
      catch(Exception ex)
      {
        a_oEventMonitor.setEvent(EventType.ERROR, ex.Message);
      }
    }

    private void programmApplicationTypes()
    {
      byte[] abtAppTypes = new byte[12];

      if (MessageBox.Show("Do you really want to program the Application Types?", ""
        , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
      {
        try
        {
          a_oEventMonitor.setEvent(EventType.MESSAGE, "Program Application Types...");
          // Authorisation is set before the write, so the controller already has the password when
          // ApplicationTypes is assigned.
          a_oFlashControl.Autorisation = guiTB_Autorisation.Text;
          
          byte i = 0;

          foreach(TextBox oTB in a_oAppTypes )
          {
            // The array is assigned only after all twelve boxes are converted; an exception from
            // any box skips the write and logs both error messages.
            abtAppTypes[i++] = (byte)NumberConversion.hexStringToInt(oTB.Text);
          }

          a_oFlashControl.ApplicationTypes = abtAppTypes;
          a_oEventMonitor.setEvent(EventType.MESSAGE, "Done!");
        }
        catch (System.Exception e)
        {
          a_oEventMonitor.setEvent(EventType.ERROR, "Application Types not programed!");
          a_oEventMonitor.setEvent(EventType.ERROR, e.Message);
        }
      }
    }
    
    #region Event Handling
    private void guiB_OK_Click(object sender, EventArgs e)
    {
      // The form closes after the attempt whether it was cancelled, succeeded or failed, so the
      // outcome is visible only through the event monitor.
      programmApplicationTypes();
      Close();
    }

    private void AppTypesForm_Load(object sender, System.EventArgs e)
    {
      updateDisplay();
    }
    #endregion

    #region Windows Form Desinger Code
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppTypesForm));
      this.guiTB_Autorisation = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.guiB_OK = new System.Windows.Forms.Button();
      this.guiTB_AppTypes_0 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_1 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_2 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_3 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_4 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_5 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_6 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_7 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_8 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_9 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_10 = new System.Windows.Forms.TextBox();
      this.guiTB_AppTypes_11 = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // guiTB_Autorisation
      // 
      this.guiTB_Autorisation.Location = new System.Drawing.Point(58, 78);
      this.guiTB_Autorisation.Name = "guiTB_Autorisation";
      this.guiTB_Autorisation.Size = new System.Drawing.Size(210, 20);
      this.guiTB_Autorisation.TabIndex = 12;
      this.guiTB_Autorisation.UseSystemPasswordChar = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(13, 81);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(33, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "PWD";
      // 
      // guiB_OK
      // 
      this.guiB_OK.Location = new System.Drawing.Point(16, 105);
      this.guiB_OK.Name = "guiB_OK";
      this.guiB_OK.Size = new System.Drawing.Size(252, 23);
      this.guiB_OK.TabIndex = 13;
      this.guiB_OK.Text = "OK";
      this.guiB_OK.UseVisualStyleBackColor = true;
      this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
      // 
      // guiTB_AppTypes_0
      // 
      this.guiTB_AppTypes_0.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_0.Location = new System.Drawing.Point(16, 16);
      this.guiTB_AppTypes_0.MaxLength = 4;
      this.guiTB_AppTypes_0.Name = "guiTB_AppTypes_0";
      this.guiTB_AppTypes_0.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_0.TabIndex = 0;
      this.guiTB_AppTypes_0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_1
      // 
      this.guiTB_AppTypes_1.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_1.Location = new System.Drawing.Point(59, 16);
      this.guiTB_AppTypes_1.MaxLength = 4;
      this.guiTB_AppTypes_1.Name = "guiTB_AppTypes_1";
      this.guiTB_AppTypes_1.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_1.TabIndex = 1;
      this.guiTB_AppTypes_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_2
      // 
      this.guiTB_AppTypes_2.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_2.Location = new System.Drawing.Point(102, 16);
      this.guiTB_AppTypes_2.MaxLength = 4;
      this.guiTB_AppTypes_2.Name = "guiTB_AppTypes_2";
      this.guiTB_AppTypes_2.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_2.TabIndex = 2;
      this.guiTB_AppTypes_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_3
      // 
      this.guiTB_AppTypes_3.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_3.Location = new System.Drawing.Point(145, 16);
      this.guiTB_AppTypes_3.MaxLength = 4;
      this.guiTB_AppTypes_3.Name = "guiTB_AppTypes_3";
      this.guiTB_AppTypes_3.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_3.TabIndex = 3;
      this.guiTB_AppTypes_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_4
      // 
      this.guiTB_AppTypes_4.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_4.Location = new System.Drawing.Point(188, 16);
      this.guiTB_AppTypes_4.MaxLength = 4;
      this.guiTB_AppTypes_4.Name = "guiTB_AppTypes_4";
      this.guiTB_AppTypes_4.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_4.TabIndex = 4;
      this.guiTB_AppTypes_4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_5
      // 
      this.guiTB_AppTypes_5.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_5.Location = new System.Drawing.Point(231, 16);
      this.guiTB_AppTypes_5.MaxLength = 4;
      this.guiTB_AppTypes_5.Name = "guiTB_AppTypes_5";
      this.guiTB_AppTypes_5.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_5.TabIndex = 5;
      this.guiTB_AppTypes_5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_6
      // 
      this.guiTB_AppTypes_6.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_6.Location = new System.Drawing.Point(16, 42);
      this.guiTB_AppTypes_6.MaxLength = 4;
      this.guiTB_AppTypes_6.Name = "guiTB_AppTypes_6";
      this.guiTB_AppTypes_6.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_6.TabIndex = 6;
      this.guiTB_AppTypes_6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_7
      // 
      this.guiTB_AppTypes_7.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_7.Location = new System.Drawing.Point(58, 43);
      this.guiTB_AppTypes_7.MaxLength = 4;
      this.guiTB_AppTypes_7.Name = "guiTB_AppTypes_7";
      this.guiTB_AppTypes_7.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_7.TabIndex = 7;
      this.guiTB_AppTypes_7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_8
      // 
      this.guiTB_AppTypes_8.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_8.Location = new System.Drawing.Point(102, 42);
      this.guiTB_AppTypes_8.MaxLength = 4;
      this.guiTB_AppTypes_8.Name = "guiTB_AppTypes_8";
      this.guiTB_AppTypes_8.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_8.TabIndex = 8;
      this.guiTB_AppTypes_8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_9
      // 
      this.guiTB_AppTypes_9.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_9.Location = new System.Drawing.Point(145, 42);
      this.guiTB_AppTypes_9.MaxLength = 4;
      this.guiTB_AppTypes_9.Name = "guiTB_AppTypes_9";
      this.guiTB_AppTypes_9.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_9.TabIndex = 9;
      this.guiTB_AppTypes_9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_10
      // 
      this.guiTB_AppTypes_10.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_10.Location = new System.Drawing.Point(188, 42);
      this.guiTB_AppTypes_10.MaxLength = 4;
      this.guiTB_AppTypes_10.Name = "guiTB_AppTypes_10";
      this.guiTB_AppTypes_10.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_10.TabIndex = 10;
      this.guiTB_AppTypes_10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // guiTB_AppTypes_11
      // 
      this.guiTB_AppTypes_11.BackColor = System.Drawing.SystemColors.Window;
      this.guiTB_AppTypes_11.Location = new System.Drawing.Point(231, 43);
      this.guiTB_AppTypes_11.MaxLength = 4;
      this.guiTB_AppTypes_11.Name = "guiTB_AppTypes_11";
      this.guiTB_AppTypes_11.Size = new System.Drawing.Size(37, 20);
      this.guiTB_AppTypes_11.TabIndex = 11;
      this.guiTB_AppTypes_11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // AppTypesForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(281, 140);
      this.Controls.Add(this.guiTB_AppTypes_11);
      this.Controls.Add(this.guiTB_AppTypes_10);
      this.Controls.Add(this.guiTB_AppTypes_9);
      this.Controls.Add(this.guiTB_AppTypes_8);
      this.Controls.Add(this.guiTB_AppTypes_7);
      this.Controls.Add(this.guiTB_AppTypes_6);
      this.Controls.Add(this.guiTB_AppTypes_5);
      this.Controls.Add(this.guiTB_AppTypes_4);
      this.Controls.Add(this.guiTB_AppTypes_3);
      this.Controls.Add(this.guiTB_AppTypes_2);
      this.Controls.Add(this.guiTB_AppTypes_1);
      this.Controls.Add(this.guiB_OK);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.guiTB_Autorisation);
      this.Controls.Add(this.guiTB_AppTypes_0);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "AppTypesForm";
      this.Text = "Application Types";
      this.Load += new System.EventHandler(this.AppTypesForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
