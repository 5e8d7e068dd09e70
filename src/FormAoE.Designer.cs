using System.Windows.Forms;
namespace AC1Play
{
    partial class FormAoE
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label LblMessage;
        private Label LblName;
        private TextBox TxtName;
        private Label LblIPv4;
        private ComboBox CboIPv4;
        private Button BtnAoE;
        private Button BtnCS1;
        private Button BtnVPN;
        private Button BtnOnline;
        private Button BtnUser;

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
            LblMessage = new Label();
            LblName = new Label();
            TxtName = new TextBox();
            LblIPv4 = new Label();
            CboIPv4 = new ComboBox();
            BtnAoE = new Button();
            BtnCS1 = new Button();
            BtnVPN = new Button();
            BtnOnline = new Button();
            BtnUser = new Button();
            SuspendLayout();
            // 
            // LblMessage
            // 
            LblMessage.Location = new System.Drawing.Point(12, 9);
            LblMessage.Name = "LblMessage";
            LblMessage.Size = new System.Drawing.Size(360, 40);
            LblMessage.TabIndex = 0;
            // 
            // LblName
            // 
            LblName.AutoSize = true;
            LblName.Location = new System.Drawing.Point(12, 58);
            LblName.Name = "LblName";
            LblName.TabIndex = 1;
            LblName.Text = "Tên người chơi:";
            // 
            // TxtName
            // 
            TxtName.Location = new System.Drawing.Point(130, 55);
            TxtName.Name = "TxtName";
            TxtName.Size = new System.Drawing.Size(242, 22);
            TxtName.TabIndex = 2;
            // 
            // LblIPv4
            // 
            LblIPv4.AutoSize = true;
            LblIPv4.Location = new System.Drawing.Point(12, 88);
            LblIPv4.Name = "LblIPv4";
            LblIPv4.TabIndex = 3;
            LblIPv4.Text = "Địa chỉ IP:";
            // 
            // CboIPv4
            // 
            CboIPv4.DropDownStyle = ComboBoxStyle.DropDownList;
            CboIPv4.Location = new System.Drawing.Point(130, 85);
            CboIPv4.Name = "CboIPv4";
            CboIPv4.Size = new System.Drawing.Size(242, 22);
            CboIPv4.TabIndex = 4;
            // 
            // BtnAoE
            // 
            BtnAoE.Location = new System.Drawing.Point(12, 120);
            BtnAoE.Name = "BtnAoE";
            BtnAoE.Size = new System.Drawing.Size(66, 30);
            BtnAoE.TabIndex = 5;
            BtnAoE.Text = "AOE";
            BtnAoE.Click += BtnAoE_Click;
            // 
            // BtnCS1
            // 
            BtnCS1.Location = new System.Drawing.Point(84, 120);
            BtnCS1.Name = "BtnCS1";
            BtnCS1.Size = new System.Drawing.Size(66, 30);
            BtnCS1.TabIndex = 6;
            BtnCS1.Text = "CS1";
            BtnCS1.Click += BtnCS1_Click;
            // 
            // BtnVPN
            // 
            BtnVPN.Location = new System.Drawing.Point(156, 120);
            BtnVPN.Name = "BtnVPN";
            BtnVPN.Size = new System.Drawing.Size(66, 30);
            BtnVPN.TabIndex = 7;
            BtnVPN.Text = "VPN";
            BtnVPN.Click += BtnVPN_Click;
            // 
            // BtnOnline
            // 
            BtnOnline.Location = new System.Drawing.Point(228, 120);
            BtnOnline.Name = "BtnOnline";
            BtnOnline.Size = new System.Drawing.Size(72, 30);
            BtnOnline.TabIndex = 8;
            BtnOnline.Text = "Online";
            BtnOnline.Click += BtnOnline_Click;
            // 
            // BtnUser
            // 
            BtnUser.Location = new System.Drawing.Point(306, 120);
            BtnUser.Name = "BtnUser";
            BtnUser.Size = new System.Drawing.Size(66, 30);
            BtnUser.TabIndex = 9;
            BtnUser.Text = "User";
            BtnUser.Click += BtnUser_Click;
            // 
            // FormAoE
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 162);
            Controls.Add(LblMessage);
            Controls.Add(LblName);
            Controls.Add(TxtName);
            Controls.Add(LblIPv4);
            Controls.Add(CboIPv4);
            Controls.Add(BtnAoE);
            Controls.Add(BtnCS1);
            Controls.Add(BtnVPN);
            Controls.Add(BtnOnline);
            Controls.Add(BtnUser);
            Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "FormAoE";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "AC1 Play";
            Shown += FormAoE_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
