namespace ORCA_Bridge
{
    partial class frmAddOrEdit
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
            this.lblCategoryNameCaption = new System.Windows.Forms.Label();
            this.lblCategoryName = new System.Windows.Forms.Label();
            this.lblScreenName = new System.Windows.Forms.Label();
            this.txtScreenName = new System.Windows.Forms.TextBox();
            this.lblExtend = new System.Windows.Forms.Label();
            this.cboExtend = new System.Windows.Forms.ComboBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblNameFile = new System.Windows.Forms.Label();
            this.txtNameFile = new System.Windows.Forms.TextBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cboEncoding = new System.Windows.Forms.ComboBox();
            this.lblWriteMode = new System.Windows.Forms.Label();
            this.cboWriteMode = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.chkStatus = new System.Windows.Forms.CheckBox();
            this.lstKeys = new System.Windows.Forms.ListBox();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnRemoveItem = new System.Windows.Forms.Button();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.colKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCategoryNameCaption
            // 
            this.lblCategoryNameCaption.Location = new System.Drawing.Point(20, 23);
            this.lblCategoryNameCaption.Name = "lblCategoryNameCaption";
            this.lblCategoryNameCaption.Size = new System.Drawing.Size(190, 20);
            this.lblCategoryNameCaption.Text = "通知区分";
            // 
            // lblCategoryName
            // 
            this.lblCategoryName.Location = new System.Drawing.Point(210, 20);
            this.lblCategoryName.Name = "lblCategoryName";
            this.lblCategoryName.Size = new System.Drawing.Size(560, 23);
            // 
            // lblScreenName
            // 
            this.lblScreenName.Location = new System.Drawing.Point(20, 55);
            this.lblScreenName.Name = "lblScreenName";
            this.lblScreenName.Size = new System.Drawing.Size(190, 20);
            this.lblScreenName.Text = "名称";
            // 
            // txtScreenName
            // 
            this.txtScreenName.Location = new System.Drawing.Point(210, 52);
            this.txtScreenName.Name = "txtScreenName";
            this.txtScreenName.Size = new System.Drawing.Size(560, 23);
            this.txtScreenName.TabIndex = 0;
            // 
            // lblExtend
            // 
            this.lblExtend.Location = new System.Drawing.Point(20, 87);
            this.lblExtend.Name = "lblExtend";
            this.lblExtend.Size = new System.Drawing.Size(190, 20);
            this.lblExtend.Text = "種類";
            // 
            // cboExtend
            // 
            this.cboExtend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExtend.Location = new System.Drawing.Point(210, 84);
            this.cboExtend.Name = "cboExtend";
            this.cboExtend.Size = new System.Drawing.Size(160, 23);
            this.cboExtend.TabIndex = 1;
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(20, 119);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(190, 20);
            this.lblPath.Text = "プログラム／出力フォルダ";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(210, 116);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(560, 23);
            this.txtPath.TabIndex = 2;
            // 
            // lblNameFile
            // 
            this.lblNameFile.Location = new System.Drawing.Point(20, 151);
            this.lblNameFile.Name = "lblNameFile";
            this.lblNameFile.Size = new System.Drawing.Size(190, 20);
            this.lblNameFile.Text = "ファイル名";
            // 
            // txtNameFile
            // 
            this.txtNameFile.Location = new System.Drawing.Point(210, 148);
            this.txtNameFile.Name = "txtNameFile";
            this.txtNameFile.Size = new System.Drawing.Size(560, 23);
            this.txtNameFile.TabIndex = 3;
            // 
            // lblFormat
            // 
            this.lblFormat.Location = new System.Drawing.Point(20, 183);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(190, 20);
            this.lblFormat.Text = "出力形式／引数";
            // 
            // txtFormat
            // 
            this.txtFormat.Location = new System.Drawing.Point(210, 180);
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new System.Drawing.Size(560, 23);
            this.txtFormat.TabIndex = 4;
            // 
            // lblEncoding
            // 
            this.lblEncoding.Location = new System.Drawing.Point(20, 215);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(190, 20);
            this.lblEncoding.Text = "文字コード";
            // 
            // cboEncoding
            // 
            this.cboEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncoding.Location = new System.Drawing.Point(210, 212);
            this.cboEncoding.Name = "cboEncoding";
            this.cboEncoding.Size = new System.Drawing.Size(160, 23);
            this.cboEncoding.TabIndex = 5;
            // 
            // lblWriteMode
            // 
            this.lblWriteMode.Location = new System.Drawing.Point(20, 247);
            this.lblWriteMode.Name = "lblWriteMode";
            this.lblWriteMode.Size = new System.Drawing.Size(190, 20);
            this.lblWriteMode.Text = "書込み（1 上書き、2 追記）";
            // 
            // cboWriteMode
            // 
            this.cboWriteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWriteMode.Location = new System.Drawing.Point(210, 244);
            this.cboWriteMode.Name = "cboWriteMode";
            this.cboWriteMode.Size = new System.Drawing.Size(160, 23);
            this.cboWriteMode.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(20, 279);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(190, 20);
            this.lblStatus.Text = "有効";
            // 
            // chkStatus
            // 
            this.chkStatus.Location = new System.Drawing.Point(210, 276);
            this.chkStatus.Name = "chkStatus";
            this.chkStatus.Size = new System.Drawing.Size(560, 23);
            this.chkStatus.TabIndex = 7;
            // 
            // lstKeys
            // 
            this.lstKeys.Location = new System.Drawing.Point(20, 316);
            this.lstKeys.Name = "lstKeys";
            this.lstKeys.Size = new System.Drawing.Size(300, 250);
            this.lstKeys.TabIndex = 8;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Location = new System.Drawing.Point(330, 398);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(90, 30);
            this.btnAddItem.TabIndex = 9;
            this.btnAddItem.Text = "追加 →";
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Location = new System.Drawing.Point(330, 438);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(90, 30);
            this.btnRemoveItem.TabIndex = 10;
            this.btnRemoveItem.Text = "← 削除";
            this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.BackgroundColor = System.Drawing.Color.White;
            this.grdItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKey,
            this.colFormat});
            this.grdItems.Location = new System.Drawing.Point(430, 316);
            this.grdItems.Name = "grdItems";
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Size = new System.Drawing.Size(340, 250);
            this.grdItems.TabIndex = 11;
            // 
            // colKey
            // 
            this.colKey.HeaderText = "項目";
            this.colKey.Name = "colKey";
            this.colKey.ReadOnly = true;
            this.colKey.Width = 200;
            // 
            // colFormat
            // 
            this.colFormat.HeaderText = "書式";
            this.colFormat.Name = "colFormat";
            this.colFormat.Width = 120;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(570, 583);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Location = new System.Drawing.Point(680, 583);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 32);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "登録";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmAddOrEdit
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 633);
            this.Controls.Add(this.lblCategoryNameCaption);
            this.Controls.Add(this.lblCategoryName);
            this.Controls.Add(this.lblScreenName);
            this.Controls.Add(this.txtScreenName);
            this.Controls.Add(this.lblExtend);
            this.Controls.Add(this.cboExtend);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblNameFile);
            this.Controls.Add(this.txtNameFile);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.txtFormat);
            this.Controls.Add(this.lblEncoding);
            this.Controls.Add(this.cboEncoding);
            this.Controls.Add(this.lblWriteMode);
            this.Controls.Add(this.cboWriteMode);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.chkStatus);
            this.Controls.Add(this.lstKeys);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.btnRemoveItem);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("MS Gothic", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddOrEdit";
            this.ShowInTaskbar = false;
            this.Text = "ORCAブリッヂ （ユーザ プログラム登録）";
            this.Load += new System.EventHandler(this.frmAddOrEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblCategoryNameCaption;
        private System.Windows.Forms.Label lblCategoryName;
        private System.Windows.Forms.Label lblScreenName;
        private System.Windows.Forms.TextBox txtScreenName;
        private System.Windows.Forms.Label lblExtend;
        private System.Windows.Forms.ComboBox cboExtend;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblNameFile;
        private System.Windows.Forms.TextBox txtNameFile;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.TextBox txtFormat;
        private System.Windows.Forms.Label lblEncoding;
        private System.Windows.Forms.ComboBox cboEncoding;
        private System.Windows.Forms.Label lblWriteMode;
        private System.Windows.Forms.ComboBox cboWriteMode;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox chkStatus;
        private System.Windows.Forms.ListBox lstKeys;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Button btnRemoveItem;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFormat;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
