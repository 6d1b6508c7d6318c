/*
 * Dialog that starts deleting one modem, either by a 16-character serial number or by
 * frame/slot/port plus ONT number. Each button puts a new Class_oltdel in Fm.CR.TempCd, sends a
 * display command through Fm.tc and sets Fm.cause, so that CheckRead parses the reply. The
 * deletion itself happens in the Form_Olt methods that CheckRead calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RosApiUM.Olt
{
	
	public class Form_Gpon_DelOne : Form
	{
		Form_Olt Fm;
		
		private GroupBox groupBox1;
		private Button button_DelbyPort;
		private Button button_DelbySn;
		private Label label3;
		private Label label2;
		private Label label1;
		private TextBox textBox_ont;
		private TextBox textBox_port;
		private TextBox textBox_SN;
		private System.ComponentModel.IContainer components = null;

		public Form_Gpon_DelOne()
		{
			InitializeComponent();
		}

		public Form_Gpon_DelOne(Form_Olt fm):this()
		{
			Fm = fm;
		}

		void button_DelbySn_Click(object sender, EventArgs e)
		{
			if(textBox_SN.Text == "" || textBox_SN.Text.Length != 16)
			{
				MessageBox.Show("你的光猫序列号输入有误请重新输入");
			}else
			{
				// A fresh object, so an unknown serial number does not reuse the last deletion's port.
				Fm.CR.TempCd = new Class_oltdel();
				Fm.tc.Send(string.Format("display ont info by-sn {0}", textBox_SN.Text));
				Fm.cause = "查找删除光猫";
			}
		}
		void button_DelbyPort_Click(object sender, EventArgs e)
		{
			try
			{
				Fm.CR.TempCd = new Class_oltdel();
				// Input "0/1/0" gives 框 0, 槽 1 and 端 0. Fewer than three parts throws before
				// anything is sent, and the catch shows the input error.
				string[] temp0 = textBox_port.Text.Split('/');
				Fm.CR.TempCd.端口 = textBox_port.Text;
				Fm.CR.TempCd.框 = temp0[0];
				Fm.CR.TempCd.槽 = temp0[1];
				Fm.CR.TempCd.端 = temp0[2];
				Fm.CR.TempCd.ont号 = textBox_ont.Text;

				Fm.tc.Send("");
				Fm.tc.Send(string.Format("display service-port port {0} ont {1}", Fm.CR.TempCd.端口, Fm.CR.TempCd.ont号));
				
				Fm.cause = "查找删除服务";
				
			}catch(Exception)
			{
				MessageBox.Show("对不起你输入的有误,请重新输入");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.button_DelbyPort = new Button();
			this.button_DelbySn = new Button();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.textBox_ont = new TextBox();
			this.textBox_port = new TextBox();
			this.textBox_SN = new TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button_DelbyPort);
			this.groupBox1.Controls.Add(this.button_DelbySn);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox_ont);
			this.groupBox1.Controls.Add(this.textBox_port);
			this.groupBox1.Controls.Add(this.textBox_SN);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(495, 93);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			// 
			// button_DelbyPort
			// 
			this.button_DelbyPort.Location = new Point(404, 59);
			this.button_DelbyPort.Name = "button_DelbyPort";
			this.button_DelbyPort.Size = new Size(75, 23);
			this.button_DelbyPort.TabIndex = 5;
			this.button_DelbyPort.Text = "删除";
			this.button_DelbyPort.UseVisualStyleBackColor = true;
			this.button_DelbyPort.Click += new EventHandler(this.button_DelbyPort_Click);
			// 
			// button_DelbySn
			// 
			this.button_DelbySn.Location = new Point(404, 16);
			this.button_DelbySn.Name = "button_DelbySn";
			this.button_DelbySn.Size = new Size(75, 23);
			this.button_DelbySn.TabIndex = 2;
			this.button_DelbySn.Text = "删除";
			this.button_DelbySn.UseVisualStyleBackColor = true;
			this.button_DelbySn.Click += new EventHandler(this.button_DelbySn_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(275, 66);
			this.label3.Name = "label3";
			this.label3.Size = new Size(35, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "ont号";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(18, 64);
			this.label2.Name = "label2";
			this.label2.Size = new Size(113, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "框/槽/端口:如0/1/0";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(18, 21);
			this.label1.Name = "label1";
			this.label1.Size = new Size(71, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "光猫序列号:";
			// 
			// textBox_ont
			// 
			this.textBox_ont.Location = new Point(316, 61);
			this.textBox_ont.Name = "textBox_ont";
			this.textBox_ont.Size = new Size(82, 21);
			this.textBox_ont.TabIndex = 4;
			// 
			// textBox_port
			// 
			this.textBox_port.Location = new Point(137, 61);
			this.textBox_port.Name = "textBox_port";
			this.textBox_port.Size = new Size(134, 21);
			this.textBox_port.TabIndex = 3;
			// 
			// textBox_SN
			// 
			this.textBox_SN.Location = new Point(95, 18);
			this.textBox_SN.Name = "textBox_SN";
			this.textBox_SN.Size = new Size(303, 21);
			this.textBox_SN.TabIndex = 1;
			// 
			// Form_Gpon_DelOne
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(495, 93);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form_Gpon_DelOne";
			this.ShowIcon = false;
			this.Text = "删除光猫";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
