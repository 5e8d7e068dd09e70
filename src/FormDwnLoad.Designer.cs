using System.Windows.Forms;
namespace AC1Play
{
    partial class FormDwnLoad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBar1;
        private Label LblPercent;
        private Label LblPath;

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
            LblPath = new Label();
            progressBar1 = new ProgressBar();
            LblPercent = new Label();
            SuspendLayout();
            // 
            // LblPath
            // 
            LblPath.AutoSize = true;
            LblPath.Location = new System.Drawing.Point(12, 9);
            LblPath.Name = "LblPath";
            LblPath.Size = new System.Drawing.Size(19, 14);
            LblPath.TabIndex = 0;
            LblPath.Text = "...";
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(12, 26);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(360, 23);
            progressBar1.TabIndex = 1;
            // 
            // LblPercent
            // 
            LblPercent.AutoSize = true;
            LblPercent.Location = new System.Drawing.Point(12, 52);
            LblPercent.Name = "LblPercent";
            LblPercent.Size = new System.Drawing.Size(124, 14);
            LblPercent.TabIndex = 2;
            LblPercent.Text = "Đang lấy thông tin ...";
            // 
            // FormDwnLoad
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 81);
            Controls.Add(LblPercent);
            Controls.Add(progressBar1);
            Controls.Add(LblPath);
            Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormDwnLoad";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Downloading";
            Load += FormDwnLoad_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
