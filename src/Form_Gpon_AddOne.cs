/*
 * Dialog that registers one found modem. The two-argument constructor shows the record's port and
 * serial number read-only. The register button copies the typed VLAN, profile and port count into
 * that record, hands it to the main form's reader, sets the form's cause, sends the interface and
 * ont add commands, and closes. The parameterless constructor leaves both references null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RosApiUM.Olt
{
	
	public class Form_Gpon_AddOne : Form
	{
		Form_Olt Fm;
		Class_oltadd Co;
		
		private GroupBox groupBox1;
		private Button button_Add;
		private Label label5;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label label1;
		private TextBox textBox_num;
		private TextBox textBox_profile;
		private TextBox textBox_vlan;
		private TextBox textBox_SN;
		private TextBox textBox_port;
		private System.ComponentModel.IContainer components = null;

		public Form_Gpon_AddOne()
		{
			InitializeComponent();
		}

		public Form_Gpon_AddOne(Form_Olt fm, Class_oltadd co):this()
		{
			Fm = fm;
			Co = co;
			textBox_port.Text = Co.端口;
			textBox_SN.Text = Co.序列号;
		}

		void button_Add_Click(object sender, EventArgs e)
		{
			if(textBox_vlan.Text == "" || textBox_profile.Text == "")
			{
				MessageBox.Show("请输入VLAN ID和谱文件ID");
			}else
			{
				// A port of "0/1/2" gives 框 "0", 槽 "1" and 端 "2", so the commands are "interface
				// gpon 0/1" and "ont add 2 ...".
				string[] temp0 = Co.端口.Split('/');
				Co.框 = temp0[0];
				Co.槽 = temp0[1];
				Co.端 = temp0[2];
				Co.vlanid = textBox_vlan.Text;
				Co.profileid = textBox_profile.Text;
				Co.注册端口数量 = textBox_num.Text;

				// The record and cause are set before sending so the ONT号 reply reaches the
				// register step.
				Fm.CR.TempCa = Co;
				Fm.cause = "注册光猫";
				Fm.Send(string.Format("interface gpon {0}/{1}", Co.框, Co.槽));
				Fm.Send(string.Format("ont add {0} sn-auth {1} profile-id {2}", Co.端, Co.序列号, Co.profileid));
				this.Close();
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
			this.button_Add = new Button();
			this.label5 = new Label();
			this.label4 = new Label();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.textBox_num = new TextBox();
			this.textBox_profile = new TextBox();
			this.textBox_vlan = new TextBox();
			this.textBox_SN = new TextBox();
			this.textBox_port = new TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button_Add);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox_num);
			this.groupBox1.Controls.Add(this.textBox_profile);
			this.groupBox1.Controls.Add(this.textBox_vlan);
			this.groupBox1.Controls.Add(this.textBox_SN);
			this.groupBox1.Controls.Add(this.textBox_port);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(495, 93);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			// 
			// button_Add
			// 
			this.button_Add.Location = new Point(404, 59);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new Size(75, 23);
			this.button_Add.TabIndex = 6;
			this.button_Add.Text = "注册";
			this.button_Add.UseVisualStyleBackColor = true;
			this.button_Add.Click += new EventHandler(this.button_Add_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(275, 64);
			this.label5.Name = "label5";
			this.label5.Size = new Size(59, 12);
			this.label5.TabIndex = 7;
			this.label5.Text = "端口数量:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(140, 64);
			this.label4.Name = "label4";
			this.label4.Size = new Size(71, 12);
			this.label4.TabIndex = 8;
			this.label4.Text = "谱文件ID:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(18, 64);
			this.label3.Name = "label3";
			this.label3.Size = new Size(53, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "VLAN ID:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(180, 21);
			this.label2.Name = "label2";
			this.label2.Size = new Size(71, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "光猫序列号:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(18, 21);
			this.label1.Name = "label1";
			this.label1.Size = new Size(71, 12);
			this.label1.TabIndex = 11;
			this.label1.Text = "框/槽/端口:";
			// 
			// textBox_num
			// 
			this.textBox_num.Location = new Point(340, 61);
			this.textBox_num.Name = "textBox_num";
			this.textBox_num.Size = new Size(58, 21);
			this.textBox_num.TabIndex = 5;
			// 
			// textBox_profile
			// 
			this.textBox_profile.Location = new Point(217, 61);
			this.textBox_profile.Name = "textBox_profile";
			this.textBox_profile.Size = new Size(52, 21);
			this.textBox_profile.TabIndex = 4;
			// 
			// textBox_vlan
			// 
			this.textBox_vlan.Location = new Point(77, 61);
			this.textBox_vlan.Name = "textBox_vlan";
			this.textBox_vlan.Size = new Size(57, 21);
			this.textBox_vlan.TabIndex = 3;
			// 
			// textBox_SN
			// 
			this.textBox_SN.Location = new Point(257, 18);
			this.textBox_SN.Name = "textBox_SN";
			this.textBox_SN.ReadOnly = true;
			this.textBox_SN.Size = new Size(222, 21);
			this.textBox_SN.TabIndex = 2;
			// 
			// textBox_port
			// 
			this.textBox_port.Location = new Point(95, 18);
			this.textBox_port.Name = "textBox_port";
			this.textBox_port.ReadOnly = true;
			this.textBox_port.Size = new Size(79, 21);
			this.textBox_port.TabIndex = 1;
			// 
			// Form_Gpon_AddOne
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(495, 93);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form_Gpon_AddOne";
			this.ShowIcon = false;
			this.Text = "注册光猫";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
