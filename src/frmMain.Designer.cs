namespace ORCA_Bridge
{
    partial class frmMain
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
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnInsurrance = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.pnlMenu.Controls.Add(this.btnBack);
            this.pnlMenu.Controls.Add(this.btnInsurrance);
            this.pnlMenu.Controls.Add(this.btnRegister);
            this.pnlMenu.Controls.Add(this.btnSetting);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Padding = new System.Windows.Forms.Padding(10);
            this.pnlMenu.Size = new System.Drawing.Size(220, 640);
            // 
            // btnSetting
            // 
            this.btnSetting.BackColor = System.Drawing.Color.White;
            this.btnSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSetting.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnSetting.ForeColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(200, 52);
            this.btnSetting.TabIndex = 0;
            this.btnSetting.Text = "設定";
            this.btnSetting.UseVisualStyleBackColor = false;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.White;
            this.btnRegister.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRegister.Enabled = false;
            this.btnRegister.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnRegister.ForeColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(200, 52);
            this.btnRegister.TabIndex = 1;
            this.btnRegister.Text = "ユーザ プログラム登録";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnInsurrance
            // 
            this.btnInsurrance.BackColor = System.Drawing.Color.White;
            this.btnInsurrance.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnInsurrance.Enabled = false;
            this.btnInsurrance.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnInsurrance.ForeColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnInsurrance.Name = "btnInsurrance";
            this.btnInsurrance.Size = new System.Drawing.Size(200, 52);
            this.btnInsurrance.TabIndex = 2;
            this.btnInsurrance.Text = "保険種別";
            this.btnInsurrance.UseVisualStyleBackColor = false;
            this.btnInsurrance.Click += new System.EventHandler(this.btnInsurrance_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.White;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBack.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(200, 52);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "メニューに戻る";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Name = "pnlContent";
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1100, 640);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlMenu);
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ORCAブリッヂ";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnInsurrance;
        private System.Windows.Forms.Button btnBack;
    }
}
