/*
 * Asks for a password and exposes the result once the form closes. Valid is set only by the OK and
 * Cancel handlers, so closing the window any other way leaves it false, and UserLevel then gives
 * the raised level. Enter and Escape reach the same handlers through AcceptButton and
 * CancelButton.
 */
using System;
using System.Windows.Forms;

namespace MPman
{
    /// <summary>
    /// Password dialog. A valid password keeps the level it was opened with; anything else gives
    /// one level less (level + 1).
    /// </summary>
    public class Login_Dialog_Form1 : Form
    {
        readonly byte userLevel;
        readonly string password;

        public bool Valid { get; private set; }

        public byte UserLevel
        {
            get { return Valid ? userLevel : (byte)(userLevel + 1); }
        }

        public Login_Dialog_Form1(byte userLevel, string password)
        {
            this.userLevel = userLevel;
            this.password = password;
            InitializeComponent();
        }

        private void ButtOK_Click(object sender, EventArgs e)
        {
            // An exact, case-sensitive comparison with the password passed to the constructor.
            Valid = tbPassword.Text == password;
            Close();
        }

        private void ButtCancel_Click(object sender, EventArgs e)
        {
            Valid = false;
            Close();
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Button buttOK;
        private System.Windows.Forms.Button buttCancel;

        private void InitializeComponent()
        {
            this.labelPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.buttOK = new System.Windows.Forms.Button();
            this.buttCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 15);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Jelszó:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(70, 12);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(170, 20);
            this.tbPassword.TabIndex = 0;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // buttOK
            // 
            this.buttOK.Location = new System.Drawing.Point(84, 45);
            this.buttOK.Name = "buttOK";
            this.buttOK.Size = new System.Drawing.Size(75, 23);
            this.buttOK.TabIndex = 1;
            this.buttOK.Text = "OK";
            this.buttOK.Click += new System.EventHandler(this.ButtOK_Click);
            // 
            // buttCancel
            // 
            this.buttCancel.Location = new System.Drawing.Point(165, 45);
            this.buttCancel.Name = "buttCancel";
            this.buttCancel.Size = new System.Drawing.Size(75, 23);
            this.buttCancel.TabIndex = 2;
            this.buttCancel.Text = "Mégse";
            this.buttCancel.Click += new System.EventHandler(this.ButtCancel_Click);
            // 
            // Login_Dialog_Form1
            // 
            this.AcceptButton = this.buttOK;
            this.CancelButton = this.buttCancel;
            this.ClientSize = new System.Drawing.Size(254, 80);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.buttOK);
            this.Controls.Add(this.buttCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login_Dialog_Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bejelentkezés";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
