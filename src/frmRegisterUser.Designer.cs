namespace ORCA_Bridge
{
    partial class frmRegisterUser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegisterUser));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cboScreens = new System.Windows.Forms.ComboBox();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRegister = new System.Windows.Forms.Button();
            this.grdList = new System.Windows.Forms.DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsRegister = new System.Data.DataSet();
            this.colStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExtend = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colScript_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colButton = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colCategoriesId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAutoId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tblMain.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRegister)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.tblMain.Controls.Add(this.tableLayoutPanel6, 1, 5);
            this.tblMain.Controls.Add(this.grdList, 1, 3);
            this.tblMain.Name = "tblMain";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cboScreens, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnAddNew, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel5_Paint);
            // 
            // cboScreens
            // 
            resources.ApplyResources(this.cboScreens, "cboScreens");
            this.cboScreens.FormattingEnabled = true;
            this.cboScreens.Name = "cboScreens";
            this.cboScreens.SelectedIndexChanged += new System.EventHandler(this.cboScreens_SelectedIndexChanged);
            // 
            // btnAddNew
            // 
            this.btnAddNew.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            resources.ApplyResources(this.btnAddNew, "btnAddNew");
            this.btnAddNew.ForeColor = System.Drawing.Color.White;
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.btnRegister, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.FromArgb(63, 169, 245);
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // grdList
            // 
            this.grdList.AllowUserToAddRows = false;
            this.grdList.AllowUserToDeleteRows = false;
            this.grdList.AllowUserToResizeColumns = false;
            this.grdList.AllowUserToResizeRows = false;
            this.grdList.AutoGenerateColumns = false;
            this.grdList.BackgroundColor = System.Drawing.Color.White;
            this.grdList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatus,
            this.colName,
            this.colExtend,
            this.colScript_value,
            this.colButton,
            this.btnDelete,
            this.colCategoriesId,
            this.colAutoId});
            this.grdList.DataSource = this.bindingSource;
            resources.ApplyResources(this.grdList, "grdList");
            this.grdList.Name = "grdList";
            this.grdList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdList_CellContentClick);
            this.grdList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdList_DataError);
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(ORCA_Bridge.Models.M12_IMPORT);
            // 
            // dsRegister
            // 
            this.dsRegister.DataSetName = "dsRegister";
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "STATUS_CHECK";
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "SCREEN_NAME";
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colExtend
            // 
            this.colExtend.DataPropertyName = "EXTEND";
            resources.ApplyResources(this.colExtend, "colExtend");
            this.colExtend.Name = "colExtend";
            this.colExtend.ReadOnly = true;
            this.colExtend.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colScript_value
            // 
            this.colScript_value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colScript_value.DataPropertyName = "SCRIPT_FILE";
            resources.ApplyResources(this.colScript_value, "colScript_value");
            this.colScript_value.Name = "colScript_value";
            this.colScript_value.ReadOnly = true;
            this.colScript_value.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colButton
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            this.colButton.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colButton, "colButton");
            this.colButton.Name = "colButton";
            this.colButton.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colButton.Text = "編集";
            this.colButton.UseColumnTextForButtonValue = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseColumnTextForButtonValue = true;
            // 
            // colCategoriesId
            // 
            this.colCategoriesId.DataPropertyName = "CATEGORIES_ID";
            resources.ApplyResources(this.colCategoriesId, "colCategoriesId");
            this.colCategoriesId.Name = "colCategoriesId";
            this.colCategoriesId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colAutoId
            // 
            this.colAutoId.DataPropertyName = "SCREEN_ID";
            resources.ApplyResources(this.colAutoId, "colAutoId");
            this.colAutoId.Name = "colAutoId";
            this.colAutoId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // frmRegisterUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.tblMain);
            this.ForeColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegisterUser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmRegisterUser_Load);
            this.tblMain.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRegister)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.DataGridView grdList;
        private System.Windows.Forms.Button btnAddNew;
        private System.Data.DataSet dsRegister;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ComboBox cboScreens;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExtend;
        private System.Windows.Forms.DataGridViewTextBoxColumn colScript_value;
        private System.Windows.Forms.DataGridViewButtonColumn colButton;
        private System.Windows.Forms.DataGridViewButtonColumn btnDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCategoriesId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAutoId;
    }
}
