namespace ORCA_Bridge
{
    partial class frmConnectAPI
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
            this.txtWsServer = new System.Windows.Forms.TextBox();
            this.lblWsServer = new System.Windows.Forms.Label();
            this.txtApiServer = new System.Windows.Forms.TextBox();
            this.lblApiServer = new System.Windows.Forms.Label();
            this.txtApiPort = new System.Windows.Forms.TextBox();
            this.lblApiPort = new System.Windows.Forms.Label();
            this.txtApiUser = new System.Windows.Forms.TextBox();
            this.lblApiUser = new System.Windows.Forms.Label();
            this.txtApiKey = new System.Windows.Forms.TextBox();
            this.lblApiKey = new System.Windows.Forms.Label();
            this.txtPem = new System.Windows.Forms.TextBox();
            this.lblPem = new System.Windows.Forms.Label();
            this.txtPassPem = new System.Windows.Forms.TextBox();
            this.lblPassPem = new System.Windows.Forms.Label();
            this.txtPathJson = new System.Windows.Forms.TextBox();
            this.lblPathJson = new System.Windows.Forms.Label();
            this.chkCloud = new System.Windows.Forms.CheckBox();
            this.chkOnpre = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWsServer
            // 
            this.lblWsServer.Location = new System.Drawing.Point(40, 33);
            this.lblWsServer.Name = "lblWsServer";
            this.lblWsServer.Size = new System.Drawing.Size(170, 20);
            this.lblWsServer.Text = "プッシュ通知URL";
            // 
            // txtWsServer
            // 
            this.txtWsServer.Location = new System.Drawing.Point(220, 30);
            this.txtWsServer.Name = "txtWsServer";
            this.txtWsServer.Size = new System.Drawing.Size(420, 23);
            this.txtWsServer.TabIndex = 0;
            // 
            // lblApiServer
            // 
            this.lblApiServer.Location = new System.Drawing.Point(40, 69);
            this.lblApiServer.Name = "lblApiServer";
            this.lblApiServer.Size = new System.Drawing.Size(170, 20);
            this.lblApiServer.Text = "APIサーバー";
            // 
            // txtApiServer
            // 
            this.txtApiServer.Location = new System.Drawing.Point(220, 66);
            this.txtApiServer.Name = "txtApiServer";
            this.txtApiServer.Size = new System.Drawing.Size(420, 23);
            this.txtApiServer.TabIndex = 1;
            // 
            // lblApiPort
            // 
            this.lblApiPort.Location = new System.Drawing.Point(40, 105);
            this.lblApiPort.Name = "lblApiPort";
            this.lblApiPort.Size = new System.Drawing.Size(170, 20);
            this.lblApiPort.Text = "ポート";
            // 
            // txtApiPort
            // 
            this.txtApiPort.Location = new System.Drawing.Point(220, 102);
            this.txtApiPort.Name = "txtApiPort";
            this.txtApiPort.Size = new System.Drawing.Size(420, 23);
            this.txtApiPort.TabIndex = 2;
            // 
            // lblApiUser
            // 
            this.lblApiUser.Location = new System.Drawing.Point(40, 141);
            this.lblApiUser.Name = "lblApiUser";
            this.lblApiUser.Size = new System.Drawing.Size(170, 20);
            this.lblApiUser.Text = "APIユーザー";
            // 
            // txtApiUser
            // 
            this.txtApiUser.Location = new System.Drawing.Point(220, 138);
            this.txtApiUser.Name = "txtApiUser";
            this.txtApiUser.Size = new System.Drawing.Size(420, 23);
            this.txtApiUser.TabIndex = 3;
            // 
            // lblApiKey
            // 
            this.lblApiKey.Location = new System.Drawing.Point(40, 177);
            this.lblApiKey.Name = "lblApiKey";
            this.lblApiKey.Size = new System.Drawing.Size(170, 20);
            this.lblApiKey.Text = "APIキー";
            // 
            // txtApiKey
            // 
            this.txtApiKey.Location = new System.Drawing.Point(220, 174);
            this.txtApiKey.Name = "txtApiKey";
            this.txtApiKey.Size = new System.Drawing.Size(420, 23);
            this.txtApiKey.TabIndex = 4;
            this.txtApiKey.PasswordChar = '*';
            // 
            // lblPem
            // 
            this.lblPem.Location = new System.Drawing.Point(40, 213);
            this.lblPem.Name = "lblPem";
            this.lblPem.Size = new System.Drawing.Size(170, 20);
            this.lblPem.Text = "証明書ファイル";
            // 
            // txtPem
            // 
            this.txtPem.Location = new System.Drawing.Point(220, 210);
            this.txtPem.Name = "txtPem";
            this.txtPem.Size = new System.Drawing.Size(420, 23);
            this.txtPem.TabIndex = 5;
            // 
            // lblPassPem
            // 
            this.lblPassPem.Location = new System.Drawing.Point(40, 249);
            this.lblPassPem.Name = "lblPassPem";
            this.lblPassPem.Size = new System.Drawing.Size(170, 20);
            this.lblPassPem.Text = "証明書パスワード";
            // 
            // txtPassPem
            // 
            this.txtPassPem.Location = new System.Drawing.Point(220, 246);
            this.txtPassPem.Name = "txtPassPem";
            this.txtPassPem.Size = new System.Drawing.Size(420, 23);
            this.txtPassPem.TabIndex = 6;
            this.txtPassPem.PasswordChar = '*';
            // 
            // lblPathJson
            // 
            this.lblPathJson.Location = new System.Drawing.Point(40, 285);
            this.lblPathJson.Name = "lblPathJson";
            this.lblPathJson.Size = new System.Drawing.Size(170, 20);
            this.lblPathJson.Text = "帳票データ出力パス";
            // 
            // txtPathJson
            // 
            this.txtPathJson.Location = new System.Drawing.Point(220, 282);
            this.txtPathJson.Name = "txtPathJson";
            this.txtPathJson.Size = new System.Drawing.Size(420, 23);
            this.txtPathJson.TabIndex = 7;
            // 
            // chkCloud
            // 
            this.chkCloud.Location = new System.Drawing.Point(220, 318);
            this.chkCloud.Name = "chkCloud";
            this.chkCloud.Size = new System.Drawing.Size(420, 24);
            this.chkCloud.TabIndex = 8;
            this.chkCloud.Text = "クラウド接続（証明書を使用）";
            // 
            // chkOnpre
            // 
            this.chkOnpre.Location = new System.Drawing.Point(220, 350);
            this.chkOnpre.Name = "chkOnpre";
            this.chkOnpre.Size = new System.Drawing.Size(420, 24);
            this.chkOnpre.TabIndex = 9;
            this.chkOnpre.Text = "オンプレミス版（/api/ のパス）";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(540, 392);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 32);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmConnectAPI
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 452);
            this.Controls.Add(this.lblWsServer);
            this.Controls.Add(this.txtWsServer);
            this.Controls.Add(this.lblApiServer);
            this.Controls.Add(this.txtApiServer);
            this.Controls.Add(this.lblApiPort);
            this.Controls.Add(this.txtApiPort);
            this.Controls.Add(this.lblApiUser);
            this.Controls.Add(this.txtApiUser);
            this.Controls.Add(this.lblApiKey);
            this.Controls.Add(this.txtApiKey);
            this.Controls.Add(this.lblPem);
            this.Controls.Add(this.txtPem);
            this.Controls.Add(this.lblPassPem);
            this.Controls.Add(this.txtPassPem);
            this.Controls.Add(this.lblPathJson);
            this.Controls.Add(this.txtPathJson);
            this.Controls.Add(this.chkCloud);
            this.Controls.Add(this.chkOnpre);
            this.Controls.Add(this.btnSave);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F);
            this.ForeColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConnectAPI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.frmConnectAPI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblWsServer;
        private System.Windows.Forms.TextBox txtWsServer;
        private System.Windows.Forms.Label lblApiServer;
        private System.Windows.Forms.TextBox txtApiServer;
        private System.Windows.Forms.Label lblApiPort;
        private System.Windows.Forms.TextBox txtApiPort;
        private System.Windows.Forms.Label lblApiUser;
        private System.Windows.Forms.TextBox txtApiUser;
        private System.Windows.Forms.Label lblApiKey;
        private System.Windows.Forms.TextBox txtApiKey;
        private System.Windows.Forms.Label lblPem;
        private System.Windows.Forms.TextBox txtPem;
        private System.Windows.Forms.Label lblPassPem;
        private System.Windows.Forms.TextBox txtPassPem;
        private System.Windows.Forms.Label lblPathJson;
        private System.Windows.Forms.TextBox txtPathJson;
        private System.Windows.Forms.CheckBox chkCloud;
        private System.Windows.Forms.CheckBox chkOnpre;
        private System.Windows.Forms.Button btnSave;
    }
}
