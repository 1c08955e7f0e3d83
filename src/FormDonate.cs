/*
 * Donation prompt dialog that records, in the current user's registry value "Donate Message", when
 * it may next appear: the maximum date after donating or declining, one day ahead for later. The
 * buttons' DialogResult settings close the dialog once their Click handlers run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace myDesktop_Online
{
	public class FormDonate : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblMessage;
		private PictureBox pictureBox1;
		private Button btnDonate;
		private Button btnLater;
		private Button btnNever;
		
		public FormDonate()
		{
			InitializeComponent();
		}
		
		void btnDonate_Click(object sender, EventArgs e)
		{
			Utils.OpenLink(Constants.DONATE_LINK, this);
			SetShowNextMessage(DateTime.MaxValue);
		}
		
		void SetShowNextMessage(DateTime dt)
		{
			// CreateSubKey opens the key if it exists or creates it; the date is saved as text in
			// the current culture's format.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\myDesktop Online\myDesktop Online");
			key.SetValue("Donate Message", dt.ToString());
			key.Close();
		}
		
		void btnLater_Click(object sender, EventArgs e)
		{
			SetShowNextMessage(DateTime.Now.AddDays(1));
		}
		
		void btnNever_Click(object sender, EventArgs e)
		{
			SetShowNextMessage(DateTime.MaxValue);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDonate));
			this.lblMessage = new Label();
			this.pictureBox1 = new PictureBox();
			this.btnDonate = new Button();
			this.btnLater = new Button();
			this.btnNever = new Button();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblMessage.Location = new Point(66, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(313, 94);
			this.lblMessage.TabIndex = 3;
			this.lblMessage.Text = resources.GetString("lblMessage.Text");
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(48, 48);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// btnDonate
			// 
			this.btnDonate.AutoSize = true;
			this.btnDonate.DialogResult = DialogResult.OK;
			this.btnDonate.Location = new Point(277, 121);
			this.btnDonate.Name = "btnDonate";
			this.btnDonate.Size = new Size(102, 23);
			this.btnDonate.TabIndex = 0;
			this.btnDonate.Text = "Make a Donation!";
			this.btnDonate.UseVisualStyleBackColor = true;
			this.btnDonate.Click += new EventHandler(this.btnDonate_Click);
			// 
			// btnLater
			// 
			this.btnLater.AutoSize = true;
			this.btnLater.DialogResult = DialogResult.Cancel;
			this.btnLater.Location = new Point(179, 121);
			this.btnLater.Name = "btnLater";
			this.btnLater.Size = new Size(92, 23);
			this.btnLater.TabIndex = 2;
			this.btnLater.Text = "Maybe Later";
			this.btnLater.UseVisualStyleBackColor = true;
			this.btnLater.Click += new EventHandler(this.btnLater_Click);
			// 
			// btnNever
			// 
			this.btnNever.AutoSize = true;
			this.btnNever.DialogResult = DialogResult.Cancel;
			this.btnNever.Location = new Point(69, 121);
			this.btnNever.Name = "btnNever";
			this.btnNever.Size = new Size(104, 23);
			this.btnNever.TabIndex = 1;
			this.btnNever.Text = "Don't ask Again";
			this.btnNever.UseVisualStyleBackColor = true;
			this.btnNever.Click += new EventHandler(this.btnNever_Click);
			// 
			// FormDonate
			// 
			this.AcceptButton = this.btnDonate;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnLater;
			this.ClientSize = new Size(391, 156);
			this.Controls.Add(this.btnNever);
			this.Controls.Add(this.btnLater);
			this.Controls.Add(this.btnDonate);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDonate";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Welcome!";
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
