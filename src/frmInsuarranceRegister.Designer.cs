namespace ORCA_Bridge
{
    partial class frmInsuarranceRegister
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
            System.Windows.Forms.DataGridViewCellStyle deleteCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInsuarranceRegister));
            this.dgInsuarrance = new System.Windows.Forms.DataGridView();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.GROUP_CODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GROUP_TYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GROUP_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GROUP_NUMBER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgInsuarrance)).BeginInit();
            this.SuspendLayout();
            // 
            // dgInsuarrance
            // 
            this.dgInsuarrance.BackgroundColor = System.Drawing.Color.White;
            this.dgInsuarrance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInsuarrance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GROUP_CODE,
            this.GROUP_TYPE,
            this.GROUP_NAME,
            this.GROUP_NUMBER,
            this.colDelete});
            this.dgInsuarrance.Location = new System.Drawing.Point(31, 154);
            this.dgInsuarrance.Name = "dgInsuarrance";
            this.dgInsuarrance.Size = new System.Drawing.Size(561, 197);
            this.dgInsuarrance.TabIndex = 0;
            this.dgInsuarrance.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInsuarrance_CellContentClick);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(63, 9, 245);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(407, 371);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(87, 30);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "戻る";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(505, 371);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(87, 30);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "登録";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(31, 22);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(463, 126);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            // 
            // GROUP_CODE
            // 
            this.GROUP_CODE.DataPropertyName = "GROUP_CODE";
            this.GROUP_CODE.FillWeight = 120F;
            this.GROUP_CODE.HeaderText = "保険の種類";
            this.GROUP_CODE.Name = "GROUP_CODE";
            this.GROUP_CODE.Width = 195;
            // 
            // GROUP_TYPE
            // 
            this.GROUP_TYPE.DataPropertyName = "GROUP_TYPE";
            this.GROUP_TYPE.HeaderText = "GROUP_TYPE";
            this.GROUP_TYPE.Name = "GROUP_TYPE";
            this.GROUP_TYPE.Visible = false;
            // 
            // GROUP_NAME
            // 
            this.GROUP_NAME.DataPropertyName = "GROUP_NAME";
            this.GROUP_NAME.FillWeight = 150F;
            this.GROUP_NAME.HeaderText = "保険種別名";
            this.GROUP_NAME.Name = "GROUP_NAME";
            this.GROUP_NAME.Width = 225;
            // 
            // GROUP_NUMBER
            // 
            this.GROUP_NUMBER.DataPropertyName = "GROUP_NUMBER";
            this.GROUP_NUMBER.HeaderText = "GROUP_NUMBER";
            this.GROUP_NUMBER.Name = "GROUP_NUMBER";
            this.GROUP_NUMBER.Visible = false;
            this.GROUP_NUMBER.Width = 120;
            // 
            // colDelete
            // 
            deleteCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            deleteCellStyle.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            deleteCellStyle.Font = new System.Drawing.Font("MS Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            deleteCellStyle.ForeColor = System.Drawing.Color.White;
            this.colDelete.DefaultCellStyle = deleteCellStyle;
            this.colDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.colDelete.HeaderText = "";
            this.colDelete.Name = "colDelete";
            this.colDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDelete.Text = "削除";
            this.colDelete.ToolTipText = "削除";
            this.colDelete.UseColumnTextForButtonValue = true;
            this.colDelete.Width = 80;
            // 
            // frmInsuarranceRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 426);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dgInsuarrance);
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInsuarranceRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ORCAブリッヂ （保険種別）";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmInsuarranceRegister_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgInsuarrance)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgInsuarrance;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn GROUP_CODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn GROUP_TYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn GROUP_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn GROUP_NUMBER;
        private System.Windows.Forms.DataGridViewButtonColumn colDelete;
    }
}
