namespace Selrelix.FlashLoader.View
{
    partial class MacAddressForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacAddressForm));
            this.guiTB_Autorisation = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiMTB_MacAddress = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // guiTB_Autorisation
            // 
            this.guiTB_Autorisation.Location = new System.Drawing.Point(50, 43);
            this.guiTB_Autorisation.Name = "guiTB_Autorisation";
            this.guiTB_Autorisation.Size = new System.Drawing.Size(108, 20);
            this.guiTB_Autorisation.TabIndex = 3;
            this.guiTB_Autorisation.UseSystemPasswordChar = true;
            this.guiTB_Autorisation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTB_Autorisation_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "MAC";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "PWD";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // guiB_OK
            // 
            this.guiB_OK.Location = new System.Drawing.Point(58, 69);
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Size = new System.Drawing.Size(75, 23);
            this.guiB_OK.TabIndex = 4;
            this.guiB_OK.Text = "OK";
            this.guiB_OK.UseVisualStyleBackColor = true;
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            // 
            // guiMTB_MacAddress
            // 
            this.guiMTB_MacAddress.Location = new System.Drawing.Point(50, 17);
            this.guiMTB_MacAddress.Mask = "AA:AA:AA:AA:AA:AA";
            this.guiMTB_MacAddress.Name = "guiMTB_MacAddress";
            this.guiMTB_MacAddress.Size = new System.Drawing.Size(108, 20);
            this.guiMTB_MacAddress.TabIndex = 1;
            this.guiMTB_MacAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiMTB_MacAddress_KeyPress);
            // 
            // MacAddressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(190, 101);
            this.Controls.Add(this.guiMTB_MacAddress);
            this.Controls.Add(this.guiB_OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.guiTB_Autorisation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MacAddressForm";
            this.Text = "MAC Address";
            this.Shown += new System.EventHandler(this.MacAddressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox guiTB_Autorisation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button guiB_OK;
        private System.Windows.Forms.MaskedTextBox guiMTB_MacAddress;
    }
}
