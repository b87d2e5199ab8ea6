/*
 * Help window that shows the product name with version 2.6 and a fixed usage text, closed by an OK
 * button that also answers Enter.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using PinkieControls;

namespace syveZo
{
	/// <summary>
	/// Form_AboutHelp 软件说明。
	/// </summary>
	public class Form_AboutHelp : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblHelp;
		private PinkieControls.ButtonXP btnOK;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblHelp = new System.Windows.Forms.Label();
			this.btnOK = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.BackColor = System.Drawing.Color.Transparent;
			this.lblProduct.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
			this.lblProduct.Location = new System.Drawing.Point(13, 13);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = OffiDoc_DataBox.ProductName + "  v2.6";
			// 
			// lblHelp
			// 
			this.lblHelp.BackColor = System.Drawing.Color.Transparent;
			this.lblHelp.Location = new System.Drawing.Point(13, 45);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(400, 190);
			this.lblHelp.TabIndex = 1;
			this.lblHelp.Text =
				"记录你在 Word、Excel 和 PowerPoint 中打开过的文档，随时找到它们。\n\n" +
				"右侧工具栏按钮，自上而下：\n" +
				"  按文档名搜索：输入文档名称的一部分，查找文档\n" +
				"  显示带星标的文档\n" +
				"  按日期显示：今天、昨天、最近几天，或指定年份和月份\n" +
				"  分类目录：建立目录，把文档归入目录\n" +
				"  建立文档索引库：扫描指定的文件夹，记录其中的文档\n" +
				"  备份和还原：全部文档列表的备份和还原\n" +
				"  打开“资源浏览器”\n" +
				"  软件说明：本窗口\n\n" +
				"在文档上点右键：打开、星标、删除、文档属性、分类目录、内容片段。";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnOK.DefaultScheme = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Hint = "";
			this.btnOK.Location = new System.Drawing.Point(354, 242);
			this.btnOK.Name = "btnOK";
			this.btnOK.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnOK.Size = new System.Drawing.Size(59, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "确定";
			// 
			// Form_AboutHelp
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 277);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblHelp);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_AboutHelp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "软件说明";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public Form_AboutHelp() 
		{
			InitializeComponent();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// Paints a vertical gradient from white to light blue over the whole client area, and
			// the brush is disposed after each paint.
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.White, Color.FromArgb(191, 219, 255), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
		}
	}
}
