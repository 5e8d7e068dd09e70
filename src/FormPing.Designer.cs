namespace AC1Play
{
    partial class FormPing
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            listViewResults = new System.Windows.Forms.ListView();
            columnIP = new System.Windows.Forms.ColumnHeader();
            columnName = new System.Windows.Forms.ColumnHeader();
            columnResult = new System.Windows.Forms.ColumnHeader();
            Timer_Auto = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // listViewResults
            // 
            listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnIP, columnName, columnResult });
            listViewResults.FullRowSelect = true;
            listViewResults.GridLines = true;
            listViewResults.HideSelection = false;
            listViewResults.Location = new System.Drawing.Point(12, 12);
            listViewResults.Name = "listViewResults";
            listViewResults.Size = new System.Drawing.Size(410, 217);
            listViewResults.TabIndex = 0;
            listViewResults.UseCompatibleStateImageBehavior = false;
            listViewResults.View = System.Windows.Forms.View.Details;
            // 
            // columnIP
            // 
            columnIP.Text = "Địa chỉ IP";
            columnIP.Width = 110;
            // 
            // columnName
            // 
            columnName.Text = "Tên user";
            columnName.Width = 130;
            // 
            // columnResult
            // 
            columnResult.Text = "Trạng thái kết nối";
            columnResult.Width = 150;
            // 
            // Timer_Auto
            // 
            Timer_Auto.Interval = 3000;
            Timer_Auto.Tick += Timer_Auto_Tick;
            // 
            // FormPing
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(434, 241);
            Controls.Add(listViewResults);
            Font = new System.Drawing.Font("Tahoma", 10F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(450, 280);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(450, 280);
            Name = "FormPing";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Online";
            FormClosing += FormPing_FormClosing;
            Shown += FormPing_Shown;
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ListView listViewResults;
        private System.Windows.Forms.ColumnHeader columnIP;
        private System.Windows.Forms.ColumnHeader columnResult;
        private System.Windows.Forms.Timer Timer_Auto;
        private System.Windows.Forms.ColumnHeader columnName;
    }
}
