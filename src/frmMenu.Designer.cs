namespace ORCA_Bridge
{
    partial class frmMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMenu));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.picBackground_M01 = new System.Windows.Forms.PictureBox();
            this.tlpButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnActivition = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnSetAPI = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground_M01)).BeginInit();
            this.tlpButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpMain.Controls.Add(this.picBackground_M01, 1, 1);
            this.tlpMain.Controls.Add(this.tlpButton, 2, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpMain.Size = new System.Drawing.Size(1033, 606);
            this.tlpMain.TabIndex = 4;
            // 
            // picBackground_M01
            // 
            this.picBackground_M01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBackground_M01.Image = global::ORCA_Bridge.Properties.Resources.rgb_tate;
            this.picBackground_M01.Location = new System.Drawing.Point(158, 155);
            this.picBackground_M01.Margin = new System.Windows.Forms.Padding(4);
            this.picBackground_M01.Name = "picBackground_M01";
            this.picBackground_M01.Size = new System.Drawing.Size(353, 295);
            this.picBackground_M01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBackground_M01.TabIndex = 0;
            this.picBackground_M01.TabStop = false;
            // 
            // tlpButton
            // 
            this.tlpButton.ColumnCount = 3;
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 282F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButton.Controls.Add(this.btnActivition, 1, 1);
            this.tlpButton.Controls.Add(this.btnExit, 1, 4);
            this.tlpButton.Controls.Add(this.btnRegister, 1, 3);
            this.tlpButton.Controls.Add(this.btnSetAPI, 1, 2);
            this.tlpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButton.Location = new System.Drawing.Point(519, 155);
            this.tlpButton.Margin = new System.Windows.Forms.Padding(4);
            this.tlpButton.Name = "tlpButton";
            this.tlpButton.RowCount = 6;
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpButton.Size = new System.Drawing.Size(353, 295);
            this.tlpButton.TabIndex = 1;
            // 
            // btnActivition
            // 
            this.btnActivition.BackColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnActivition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnActivition.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnActivition.ForeColor = System.Drawing.Color.White;
            this.btnActivition.Location = new System.Drawing.Point(38, 34);
            this.btnActivition.Name = "btnActivition";
            this.btnActivition.Size = new System.Drawing.Size(276, 52);
            this.btnActivition.TabIndex = 2;
            this.btnActivition.Text = "アクティベーション";
            this.btnActivition.UseVisualStyleBackColor = false;
            this.btnActivition.Click += new System.EventHandler(this.btnActivition_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.White;
            this.btnExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExit.BackgroundImage")));
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExit.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(38, 208);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(276, 52);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "閉じる";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.Silver;
            this.btnRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRegister.Enabled = false;
            this.btnRegister.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(38, 150);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(276, 52);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.Text = "ユーザ プログラム登録";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnSetAPI
            // 
            this.btnSetAPI.BackColor = System.Drawing.Color.FromArgb(0, 86, 153);
            this.btnSetAPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSetAPI.Font = new System.Drawing.Font("MS Gothic", 10.75F, System.Drawing.FontStyle.Bold);
            this.btnSetAPI.ForeColor = System.Drawing.Color.White;
            this.btnSetAPI.Location = new System.Drawing.Point(38, 92);
            this.btnSetAPI.Name = "btnSetAPI";
            this.btnSetAPI.Size = new System.Drawing.Size(276, 52);
            this.btnSetAPI.TabIndex = 1;
            this.btnSetAPI.Text = "設定";
            this.btnSetAPI.UseVisualStyleBackColor = false;
            this.btnSetAPI.Click += new System.EventHandler(this.btnSetAPI_Click);
            // 
            // frmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(67, 69, 81);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1033, 606);
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMenu";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ORCAブリッヂ";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBackground_M01)).EndInit();
            this.tlpButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.PictureBox picBackground_M01;
        private System.Windows.Forms.TableLayoutPanel tlpButton;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnSetAPI;
        private System.Windows.Forms.Button btnActivition;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer timer1;
    }
}
