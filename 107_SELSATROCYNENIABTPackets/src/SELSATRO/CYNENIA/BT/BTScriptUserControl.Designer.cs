namespace SELSATRO.CYNENIA.BT
{
    partial class BTScriptUserControl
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
            this.addScriptButton = new System.Windows.Forms.Button();
            this.deleteScriptButton = new System.Windows.Forms.Button();
            this.btScriptDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileLocationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartColumn = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.btScriptDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // addScriptButton
            // 
            this.addScriptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addScriptButton.Location = new System.Drawing.Point(588, 22);
            this.addScriptButton.Name = "addScriptButton";
            this.addScriptButton.Size = new System.Drawing.Size(75, 23);
            this.addScriptButton.TabIndex = 1;
            this.addScriptButton.Text = "Add";
            this.addScriptButton.UseVisualStyleBackColor = true;
            this.addScriptButton.Click += new System.EventHandler(this.addScriptButton_Click);
            // 
            // deleteScriptButton
            // 
            this.deleteScriptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteScriptButton.Location = new System.Drawing.Point(588, 109);
            this.deleteScriptButton.Name = "deleteScriptButton";
            this.deleteScriptButton.Size = new System.Drawing.Size(75, 23);
            this.deleteScriptButton.TabIndex = 2;
            this.deleteScriptButton.Text = "Remove";
            this.deleteScriptButton.UseVisualStyleBackColor = true;
            this.deleteScriptButton.Click += new System.EventHandler(this.deleteScriptButton_Click);
            // 
            // btScriptDataGridView
            // 
            this.btScriptDataGridView.AllowDrop = true;
            this.btScriptDataGridView.AllowUserToAddRows = false;
            this.btScriptDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btScriptDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.btScriptDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.btScriptDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileNameColumn,
            this.FileLocationColumn,
            this.DescriptionColumn,
            this.StartColumn});
            this.btScriptDataGridView.Location = new System.Drawing.Point(4, 4);
            this.btScriptDataGridView.Name = "btScriptDataGridView";
            this.btScriptDataGridView.RowHeadersVisible = false;
            this.btScriptDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.btScriptDataGridView.Size = new System.Drawing.Size(565, 332);
            this.btScriptDataGridView.TabIndex = 3;
            this.btScriptDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btScriptDataGridView_CellContentClick);
            this.btScriptDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.btScriptDataGridView_DragDrop);
            this.btScriptDataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.btScriptDataGridView_DragOver);
            this.btScriptDataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btScriptDataGridView_MouseDown);
            this.btScriptDataGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btScriptDataGridView_MouseMove);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::SELSATRO.CYNENIA.BT.Properties.Resources.Run;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::SELSATRO.CYNENIA.BT.Properties.Resources.Stop;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.FillWeight = 92.7242F;
            this.FileNameColumn.HeaderText = "File Name";
            this.FileNameColumn.Name = "FileNameColumn";
            this.FileNameColumn.ReadOnly = true;
            // 
            // FileLocationColumn
            // 
            this.FileLocationColumn.FillWeight = 92.7242F;
            this.FileLocationColumn.HeaderText = "File Location";
            this.FileLocationColumn.Name = "FileLocationColumn";
            this.FileLocationColumn.ReadOnly = true;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.FillWeight = 92.7242F;
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            // 
            // StartColumn
            // 
            this.StartColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.StartColumn.FillWeight = 121.8274F;
            this.StartColumn.HeaderText = "";
            this.StartColumn.Image = global::SELSATRO.CYNENIA.BT.Properties.Resources.Run;
            this.StartColumn.Name = "StartColumn";
            this.StartColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StartColumn.Width = 60;
            // 
            // BTScriptUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btScriptDataGridView);
            this.Controls.Add(this.deleteScriptButton);
            this.Controls.Add(this.addScriptButton);
            this.Name = "BTScriptUserControl";
            this.Size = new System.Drawing.Size(673, 339);
            this.Load += new System.EventHandler(this.BTScriptUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btScriptDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button addScriptButton;
        private System.Windows.Forms.Button deleteScriptButton;
        private System.Windows.Forms.DataGridView btScriptDataGridView;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileLocationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescriptionColumn;
        private System.Windows.Forms.DataGridViewImageColumn StartColumn;
    }
}
