namespace ORCA_Bridge
{
    partial class frmActivation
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

        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnActive = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(30, 30);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "アクティベーションパスワード";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(30, 56);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(340, 23);
            this.txtPassword.TabIndex = 0;
            // 
            // btnActive
            // 
            this.btnActive.BackColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnActive.ForeColor = System.Drawing.Color.White;
            this.btnActive.Location = new System.Drawing.Point(130, 100);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(150, 32);
            this.btnActive.TabIndex = 1;
            this.btnActive.Text = "アクティベーション";
            this.btnActive.UseVisualStyleBackColor = false;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(290, 100);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 32);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "終了";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmActivation
            // 
            this.AcceptButton = this.btnActive;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnActive);
            this.Controls.Add(this.btnExit);
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActivation";
            this.Text = "ORCAブリッヂ （アクティベーション）";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnActive;
        private System.Windows.Forms.Button btnExit;
    }
}
