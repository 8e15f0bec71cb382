namespace Selrelix.FlashLoader.View
{
    partial class ForceFlashForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForceFlashForm));
            this.label1 = new System.Windows.Forms.Label();
            this.guiB_Cancel = new System.Windows.Forms.Button();
            this.guiPB_ProgressPicture = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_ProgressPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Please reset device.";
            // 
            // guiB_Cancel
            // 
            this.guiB_Cancel.Location = new System.Drawing.Point(79, 78);
            this.guiB_Cancel.Name = "guiB_Cancel";
            this.guiB_Cancel.Size = new System.Drawing.Size(75, 23);
            this.guiB_Cancel.TabIndex = 8;
            this.guiB_Cancel.Text = "Cancel";
            this.guiB_Cancel.UseVisualStyleBackColor = true;
            this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);
            // 
            // guiPB_ProgressPicture
            // 
            this.guiPB_ProgressPicture.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_ProgressPicture.Image")));
            this.guiPB_ProgressPicture.Location = new System.Drawing.Point(108, 32);
            this.guiPB_ProgressPicture.Name = "guiPB_ProgressPicture";
            this.guiPB_ProgressPicture.Size = new System.Drawing.Size(17, 19);
            this.guiPB_ProgressPicture.TabIndex = 9;
            this.guiPB_ProgressPicture.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(157, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Trying to establish connection...";
            // 
            // ForceFlashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 109);
            this.Controls.Add(this.guiPB_ProgressPicture);
            this.Controls.Add(this.guiB_Cancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ForceFlashForm";
            this.Text = "Force Flash Connection";
            this.Load += new System.EventHandler(this.ForceFlashForm_Load);
            this.Activated += new System.EventHandler(this.ForceFlashForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_ProgressPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button guiB_Cancel;
        private System.Windows.Forms.PictureBox guiPB_ProgressPicture;
        private System.Windows.Forms.Label label2;
    }
}
