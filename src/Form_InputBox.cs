/*
 * Asks for one line of text of at most 32 characters. ShowIt sets the title and the starting text
 * and selects that text so typing replaces it. It shows the form modally and returns the trimmed
 * input on OK, or null on Cancel, Esc or closing the window. The form then disposes itself, so
 * each instance serves one call.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using PinkieControls;

namespace syveZo
{
	/// <summary>
	/// Form_InputBox 输入一行文字。
	/// </summary>
	public class Form_InputBox : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.TextBox tbxInput;
		private PinkieControls.ButtonXP btnOK;
		private PinkieControls.ButtonXP btnCancel;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.tbxInput = new System.Windows.Forms.TextBox();
			this.btnOK = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// tbxInput
			// 
			this.tbxInput.Location = new System.Drawing.Point(13, 15);
			this.tbxInput.MaxLength = 32;
			this.tbxInput.Name = "tbxInput";
			this.tbxInput.Size = new System.Drawing.Size(300, 21);
			this.tbxInput.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnOK.DefaultScheme = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Hint = "";
			this.btnOK.Location = new System.Drawing.Point(172, 47);
			this.btnOK.Name = "btnOK";
			this.btnOK.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnOK.Size = new System.Drawing.Size(68, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(245, 47);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(68, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// Form_InputBox
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(326, 82);
			this.Controls.Add(this.tbxInput);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_InputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public Form_InputBox() 
		{
			InitializeComponent();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.White, Color.FromArgb(191, 219, 255), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
		}

		/// <summary>
		/// 显示输入窗口
		/// </summary>
		/// <param name="tTitle">窗口标题</param>
		/// <param name="tText">初始文字</param>
		/// <returns>输入的文字；取消时返回 null</returns>
		public string ShowIt(string tTitle, string tText)
		{
			this.Text = tTitle;
			tbxInput.Text = tText;
			tbxInput.SelectAll();
			string text = null;
			if (DialogResult.OK == this.ShowDialog())
				text = tbxInput.Text.Trim();

			this.Dispose();
			return text;
		}
	}
}
