/*
 * Pulls readable text out of a file's raw bytes and shows it in a read-only box. ShowIt reads the
 * whole file and scans it twice: first as little-endian UTF-16 units, keeping printable ASCII, CJK
 * punctuation, the common CJK ideographs and full-width forms; then byte by byte, keeping
 * printable ASCII. Any other character ends a run, and AddFragment keeps each trimmed run of at
 * least MinFragmentLength characters on a line of its own.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace syveZo
{
	/// <summary>
	/// Form_Digest 显示 Word 文档中可读的文字片段。
	/// </summary>
	public class Form_Digest : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.TextBox tbxDigest;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.tbxDigest = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbxDigest
			// 
			this.tbxDigest.BackColor = System.Drawing.Color.FromArgb(255, 255, 223);
			this.tbxDigest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxDigest.Multiline = true;
			this.tbxDigest.Name = "tbxDigest";
			this.tbxDigest.ReadOnly = true;
			this.tbxDigest.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxDigest.TabIndex = 0;
			// 
			// Form_Digest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 360);
			this.Controls.Add(this.tbxDigest);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "Form_Digest";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "内容片段";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 最短的文字片段
		/// </summary>
		private const int MinFragmentLength = 4;

		public Form_Digest() 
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
		/// 显示 Word 文档的文字片段
		/// </summary>
		/// <param name="tFileName">文档路径及文件名</param>
		public void ShowIt(string tFileName)
		{
			if (!File.Exists(tFileName))
			{
				MessageBox.Show("找不到文档：" + tFileName, OffiDoc_DataBox.MsgBox_Error);
				return;
			}

			byte[] data = File.ReadAllBytes(tFileName);
			StringBuilder sbDigest = new StringBuilder();

			// UTF-16 文字（中文及西文）
			StringBuilder sbRun = new StringBuilder();
			for (int i = 0; i + 1 < data.Length; i += 2)
			{
				// Low byte first: the bytes 0x2D, 0x4E give 0x4E2D, which lies inside the
				// ideograph range. Only pairs that start at even offsets are read.
				char c = (char)(data[i] | (data[i + 1] << 8));
				if ((c >= 0x20 && c < 0x7f) || (c >= 0x3000 && c <= 0x303f) || (c >= 0x4e00 && c <= 0x9fa5) || (c >= 0xff01 && c <= 0xff5e))
					sbRun.Append(c);
				else
					AddFragment(sbDigest, sbRun);
			}
			// Flushes the last UTF-16 run, which also leaves sbRun empty for the ASCII pass.
			AddFragment(sbDigest, sbRun);

			// ASCII 文字
			foreach (byte b in data)
			{
				if (b >= 0x20 && b < 0x7f)
					sbRun.Append((char)b);
				else
					AddFragment(sbDigest, sbRun);
			}
			AddFragment(sbDigest, sbRun);

			this.Text = "内容片段 - " + Path.GetFileName(tFileName);
			tbxDigest.Text = sbDigest.ToString();
			this.ShowDialog();
			this.Dispose();
		}

		private static void AddFragment(StringBuilder sbDigest, StringBuilder sbRun)
		{
			// Example: "  ab c " trims to "ab c", four characters, and is kept, while "abc" is
			// dropped. The run is cleared either way.
			string tFragment = sbRun.ToString().Trim();
			if (tFragment.Length >= MinFragmentLength)
				sbDigest.Append(tFragment).Append("\r\n");
			sbRun.Length = 0;
		}
	}
}
