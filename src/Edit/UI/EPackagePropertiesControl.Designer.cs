namespace EmfAddin.Edit.UI
{
    partial class EPackagePropertiesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nsPrefixTextBox = new System.Windows.Forms.TextBox();
            this.nsPrefixLabel = new System.Windows.Forms.Label();
            this.nsUriTextBox = new System.Windows.Forms.TextBox();
            this.nsUriLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(60, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(360, 20);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 3);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name";
            // 
            // nsPrefixTextBox
            // 
            this.nsPrefixTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nsPrefixTextBox.Location = new System.Drawing.Point(60, 26);
            this.nsPrefixTextBox.Name = "nsPrefixTextBox";
            this.nsPrefixTextBox.Size = new System.Drawing.Size(360, 20);
            this.nsPrefixTextBox.TabIndex = 4;
            this.nsPrefixTextBox.TextChanged += new System.EventHandler(this.NsPrefixTextChanged);
            // 
            // nsPrefixLabel
            // 
            this.nsPrefixLabel.AutoSize = true;
            this.nsPrefixLabel.Location = new System.Drawing.Point(3, 29);
            this.nsPrefixLabel.Name = "nsPrefixLabel";
            this.nsPrefixLabel.Size = new System.Drawing.Size(51, 13);
            this.nsPrefixLabel.TabIndex = 3;
            this.nsPrefixLabel.Text = "NS Prefix";
            // 
            // nsUriTextBox
            // 
            this.nsUriTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nsUriTextBox.Location = new System.Drawing.Point(60, 52);
            this.nsUriTextBox.Name = "nsUriTextBox";
            this.nsUriTextBox.Size = new System.Drawing.Size(360, 20);
            this.nsUriTextBox.TabIndex = 6;
            this.nsUriTextBox.TextChanged += new System.EventHandler(this.NsUriTextChanged);
            // 
            // nsUriLabel
            // 
            this.nsUriLabel.AutoSize = true;
            this.nsUriLabel.Location = new System.Drawing.Point(3, 55);
            this.nsUriLabel.Name = "nsUriLabel";
            this.nsUriLabel.Size = new System.Drawing.Size(44, 13);
            this.nsUriLabel.TabIndex = 5;
            this.nsUriLabel.Text = "NS URI";
            // 
            // EPackagePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nsUriTextBox);
            this.Controls.Add(this.nsUriLabel);
            this.Controls.Add(this.nsPrefixTextBox);
            this.Controls.Add(this.nsPrefixLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Name = "EPackagePropertiesControl";
            this.Size = new System.Drawing.Size(423, 74);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nsPrefixTextBox;
        private System.Windows.Forms.Label nsPrefixLabel;
        private System.Windows.Forms.TextBox nsUriTextBox;
        private System.Windows.Forms.Label nsUriLabel;
    }
}
