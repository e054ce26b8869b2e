namespace GalleRex.Elvivia.MotionLabelInputAssist
{
    partial class InputAssistForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputAssistForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button_Register = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_AxisType = new System.Windows.Forms.Label();
            this.label_AxisName = new System.Windows.Forms.Label();
            this.label_StructType = new System.Windows.Forms.Label();
            this.label_description = new System.Windows.Forms.Label();
            this.label_list = new System.Windows.Forms.Label();
            this.DataGrid_Item = new GalleRex.Elvivia.MotionLabelInputAssist.Common.UnFocusDataGridView();
            this.comboBox_Struct = new GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G(this.components);
            this.comboBox_AxisItem = new GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G(this.components);
            this.comboBox_AxisType = new GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Item)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Register
            // 
            resources.ApplyResources(this.button_Register, "button_Register");
            this.button_Register.Name = "button_Register";
            this.button_Register.UseVisualStyleBackColor = true;
            this.button_Register.Click += new System.EventHandler(this.button_Register_Click);
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_AxisType
            // 
            resources.ApplyResources(this.label_AxisType, "label_AxisType");
            this.label_AxisType.Name = "label_AxisType";
            // 
            // label_AxisName
            // 
            resources.ApplyResources(this.label_AxisName, "label_AxisName");
            this.label_AxisName.Name = "label_AxisName";
            // 
            // label_StructType
            // 
            resources.ApplyResources(this.label_StructType, "label_StructType");
            this.label_StructType.Name = "label_StructType";
            // 
            // label_description
            // 
            this.label_description.ForeColor = System.Drawing.Color.DarkCyan;
            resources.ApplyResources(this.label_description, "label_description");
            this.label_description.Name = "label_description";
            // 
            // label_list
            // 
            this.label_list.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label_list, "label_list");
            this.label_list.Name = "label_list";
            // 
            // DataGrid_Item
            // 
            this.DataGrid_Item.AllowUserToAddRows = false;
            this.DataGrid_Item.AllowUserToDeleteRows = false;
            this.DataGrid_Item.AllowUserToResizeRows = false;
            resources.ApplyResources(this.DataGrid_Item, "DataGrid_Item");
            this.DataGrid_Item.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGrid_Item.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGrid_Item.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGrid_Item.MultiSelect = false;
            this.DataGrid_Item.Name = "DataGrid_Item";
            this.DataGrid_Item.ReadOnly = true;
            this.DataGrid_Item.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.DataGrid_Item.RowHeadersVisible = false;
            this.DataGrid_Item.RowTemplate.Height = 21;
            this.DataGrid_Item.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGrid_Item.StandardTab = true;
            this.DataGrid_Item.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_Item_CellClick);
            this.DataGrid_Item.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_Item_CellDoubleClick);
            // 
            // comboBox_Struct
            // 
            resources.ApplyResources(this.comboBox_Struct, "comboBox_Struct");
            this.comboBox_Struct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Struct.FormattingEnabled = true;
            this.comboBox_Struct.IntValue = 0;
            this.comboBox_Struct.ItemName = null;
            this.comboBox_Struct.Name = "comboBox_Struct";
            this.comboBox_Struct.ReadOnly = false;
            this.comboBox_Struct.SelectedIndexChanged += new System.EventHandler(this.comboBox_Struct_SelectedIndexChanged);
            // 
            // comboBox_AxisItem
            // 
            resources.ApplyResources(this.comboBox_AxisItem, "comboBox_AxisItem");
            this.comboBox_AxisItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AxisItem.FormattingEnabled = true;
            this.comboBox_AxisItem.IntValue = 0;
            this.comboBox_AxisItem.ItemName = null;
            this.comboBox_AxisItem.Name = "comboBox_AxisItem";
            this.comboBox_AxisItem.ReadOnly = false;
            this.comboBox_AxisItem.SelectedIndexChanged += new System.EventHandler(this.comboBox_AxisItem_SelectedIndexChanged);
            // 
            // comboBox_AxisType
            // 
            resources.ApplyResources(this.comboBox_AxisType, "comboBox_AxisType");
            this.comboBox_AxisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AxisType.FormattingEnabled = true;
            this.comboBox_AxisType.IntValue = 0;
            this.comboBox_AxisType.ItemName = null;
            this.comboBox_AxisType.Name = "comboBox_AxisType";
            this.comboBox_AxisType.ReadOnly = false;
            this.comboBox_AxisType.SelectedIndexChanged += new System.EventHandler(this.comboBox_AxisType_SelectedIndexChanged);
            // 
            // InputAssistForm
            // 
            this.AcceptButton = this.button_Close;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.label_StructType);
            this.Controls.Add(this.label_AxisName);
            this.Controls.Add(this.label_list);
            this.Controls.Add(this.label_description);
            this.Controls.Add(this.label_AxisType);
            this.Controls.Add(this.DataGrid_Item);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Register);
            this.Controls.Add(this.comboBox_Struct);
            this.Controls.Add(this.comboBox_AxisItem);
            this.Controls.Add(this.comboBox_AxisType);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputAssistForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputAssistForm_FormClosing);
            this.Load += new System.EventHandler(this.InputAssistForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Item)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G comboBox_AxisType;
        private GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G comboBox_AxisItem;
        private GalleRex.Elvivia.MotionLabelInputAssist.Common.CustomComboBox_M2G comboBox_Struct;
        private System.Windows.Forms.Button button_Register;
        private System.Windows.Forms.Button button_Close;
        private GalleRex.Elvivia.MotionLabelInputAssist.Common.UnFocusDataGridView DataGrid_Item;
        private System.Windows.Forms.Label label_AxisType;
        private System.Windows.Forms.Label label_AxisName;
        private System.Windows.Forms.Label label_StructType;
        private System.Windows.Forms.Label label_description;
        private System.Windows.Forms.Label label_list;
    }
}
