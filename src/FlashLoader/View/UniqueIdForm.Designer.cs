namespace Selrelix.FlashLoader.View
{
    partial class UniqueIdForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniqueIdForm));
            this.guiTB_Autorisation = new System.Windows.Forms.TextBox();
            this.guiTB_NewUniqueID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiTB_ActualUniqueID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // guiTB_Autorisation
            // 
            this.guiTB_Autorisation.Location = new System.Drawing.Point(50, 65);
            this.guiTB_Autorisation.Name = "guiTB_Autorisation";
            this.guiTB_Autorisation.Size = new System.Drawing.Size(162, 20);
            this.guiTB_Autorisation.TabIndex = 5;
            this.guiTB_Autorisation.UseSystemPasswordChar = true;
            this.guiTB_Autorisation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTB_Autorisation_KeyPress);
            // 
            // guiTB_NewUniqueID
            // 
            this.guiTB_NewUniqueID.Location = new System.Drawing.Point(50, 39);
            this.guiTB_NewUniqueID.Name = "guiTB_NewUniqueID";
            this.guiTB_NewUniqueID.Size = new System.Drawing.Size(162, 20);
            this.guiTB_NewUniqueID.TabIndex = 4;
            this.guiTB_NewUniqueID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.guiTB_NewUniqueID_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "New";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "PWD";
            // 
            // guiB_OK
            // 
            this.guiB_OK.Location = new System.Drawing.Point(83, 91);
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Size = new System.Drawing.Size(75, 23);
            this.guiB_OK.TabIndex = 8;
            this.guiB_OK.Text = "OK";
            this.guiB_OK.UseVisualStyleBackColor = true;
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            // 
            // guiTB_ActualUniqueID
            // 
            this.guiTB_ActualUniqueID.Enabled = false;
            this.guiTB_ActualUniqueID.Location = new System.Drawing.Point(50, 13);
            this.guiTB_ActualUniqueID.Name = "guiTB_ActualUniqueID";
            this.guiTB_ActualUniqueID.ReadOnly = true;
            this.guiTB_ActualUniqueID.Size = new System.Drawing.Size(162, 20);
            this.guiTB_ActualUniqueID.TabIndex = 4;
            this.guiTB_ActualUniqueID.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Actual";
            // 
            // UniqueIdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 123);
            this.Controls.Add(this.guiB_OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.guiTB_Autorisation);
            this.Controls.Add(this.guiTB_ActualUniqueID);
            this.Controls.Add(this.guiTB_NewUniqueID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UniqueIdForm";
            this.Text = "Device ID";
            this.Shown += new System.EventHandler(this.UniqueIdForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox guiTB_Autorisation;
        private System.Windows.Forms.TextBox guiTB_NewUniqueID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button guiB_OK;
        private System.Windows.Forms.TextBox guiTB_ActualUniqueID;
        private System.Windows.Forms.Label label3;
    }
}
