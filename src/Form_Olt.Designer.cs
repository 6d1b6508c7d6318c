using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace RosApiUM.Olt
{
    public partial class Form_Olt : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 服务器ToolStripMenuItem;
        private ToolStripMenuItem 连接ToolStripMenuItem;
        private ToolStripMenuItem 设置ToolStripMenuItem;
        private ToolStripMenuItem gpon功能ToolStripMenuItem;
        private ToolStripMenuItem 删除光猫ToolStripMenuItem;
        private TextBox textBox_readback;
        private Panel panel1;
        private Button button_Send;
        private TextBox textBox_Command;
       
        
        private Panel panel_SetServer;
        private TextBox textBox_pass;
        private Label label3;
        private TextBox textBox_user;
        private Label label2;
        private TextBox textBox_ip;
        private Label label1;
        private Button button_Olt;
        private Panel panel2;
       
        private ToolStripMenuItem 管理功能ToolStripMenuItem;
        private ToolStripMenuItem 登录权限ToolStripMenuItem;
        private ToolStripMenuItem 查找光猫ToolStripMenuItem;
        private ListView listView_Find;
        private ColumnHeader ModemSolt;
        private ColumnHeader ModemSN;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 注册ToolStripMenuItem;
        private ToolStripMenuItem 退出目录ToolStripMenuItem;
        private GroupBox groupBox_Find;
        private GroupBox groupBox_Left;
        private CheckBox checkBox_CommodLog;
        private CheckBox checkBox_查找窗口;
        private GroupBox groupBox_CommadLog;
        private ListView listView_CommandLog;
        private ColumnHeader columnHeader2;

        private System.ComponentModel.IContainer components = null;

        #region
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region
        ///// <summary>
        ///// 设计器支持所需的方法 - 不要
        ///// 使用代码编辑器修改此方法的内容。
        ///// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Olt));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.服务器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.连接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.管理功能ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.登录权限ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gpon功能ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除光猫ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查找光猫ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox_readback = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Send = new System.Windows.Forms.Button();
            this.textBox_Command = new System.Windows.Forms.TextBox();
            this.panel_SetServer = new System.Windows.Forms.Panel();
            this.textBox_pass = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_user = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_ip = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Olt = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView_Find = new System.Windows.Forms.ListView();
            this.ModemSolt = new System.Windows.Forms.ColumnHeader();
            this.ModemSN = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.注册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_Find = new System.Windows.Forms.GroupBox();
            this.groupBox_Left = new System.Windows.Forms.GroupBox();
            this.checkBox_CommodLog = new System.Windows.Forms.CheckBox();
            this.checkBox_查找窗口 = new System.Windows.Forms.CheckBox();
            this.groupBox_CommadLog = new System.Windows.Forms.GroupBox();
            this.listView_CommandLog = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel_SetServer.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox_Find.SuspendLayout();
            this.groupBox_Left.SuspendLayout();
            this.groupBox_CommadLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.服务器ToolStripMenuItem,
            this.管理功能ToolStripMenuItem,
            this.gpon功能ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 25);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 服务器ToolStripMenuItem
            // 
            this.服务器ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.连接ToolStripMenuItem,
            this.设置ToolStripMenuItem});
            this.服务器ToolStripMenuItem.Name = "服务器ToolStripMenuItem";
            this.服务器ToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.服务器ToolStripMenuItem.Text = "服务器";
            // 
            // 连接ToolStripMenuItem
            // 
            this.连接ToolStripMenuItem.Name = "连接ToolStripMenuItem";
            this.连接ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.连接ToolStripMenuItem.Text = "连接";
            this.连接ToolStripMenuItem.Visible = false;
            this.连接ToolStripMenuItem.Click += new System.EventHandler(this.连接ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.设置ToolStripMenuItem.Text = "连接服务器";
            this.设置ToolStripMenuItem.Click += new System.EventHandler(this.设置ToolStripMenuItem_Click);
            // 
            // 管理功能ToolStripMenuItem
            // 
            this.管理功能ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.登录权限ToolStripMenuItem,
            this.退出目录ToolStripMenuItem});
            this.管理功能ToolStripMenuItem.Name = "管理功能ToolStripMenuItem";
            this.管理功能ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.管理功能ToolStripMenuItem.Text = "管理功能";
            this.管理功能ToolStripMenuItem.Visible = false;
            // 
            // 登录权限ToolStripMenuItem
            // 
            this.登录权限ToolStripMenuItem.Name = "登录权限ToolStripMenuItem";
            this.登录权限ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.登录权限ToolStripMenuItem.Text = "登录权限";
            this.登录权限ToolStripMenuItem.Click += new System.EventHandler(this.登录权限ToolStripMenuItem_Click);
            // 
            // 退出目录ToolStripMenuItem
            // 
            this.退出目录ToolStripMenuItem.Name = "退出目录ToolStripMenuItem";
            this.退出目录ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.退出目录ToolStripMenuItem.Text = "退出目录";
            this.退出目录ToolStripMenuItem.Click += new System.EventHandler(this.退出目录ToolStripMenuItem_Click);
            // 
            // gpon功能ToolStripMenuItem
            // 
            this.gpon功能ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除光猫ToolStripMenuItem,
            this.查找光猫ToolStripMenuItem});
            this.gpon功能ToolStripMenuItem.Name = "gpon功能ToolStripMenuItem";
            this.gpon功能ToolStripMenuItem.Size = new System.Drawing.Size(76, 21);
            this.gpon功能ToolStripMenuItem.Text = "Gpon功能";
            this.gpon功能ToolStripMenuItem.Visible = false;
            // 
            // 删除光猫ToolStripMenuItem
            // 
            this.删除光猫ToolStripMenuItem.Name = "删除光猫ToolStripMenuItem";
            this.删除光猫ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除光猫ToolStripMenuItem.Text = "删除光猫";
            this.删除光猫ToolStripMenuItem.Click += new System.EventHandler(this.删除光猫ToolStripMenuItem_Click);
            // 
            // 查找光猫ToolStripMenuItem
            // 
            this.查找光猫ToolStripMenuItem.Name = "查找光猫ToolStripMenuItem";
            this.查找光猫ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.查找光猫ToolStripMenuItem.Text = "查找光猫";
            this.查找光猫ToolStripMenuItem.Click += new System.EventHandler(this.查找光猫ToolStripMenuItem_Click);
            // 
            // textBox_readback
            // 
            this.textBox_readback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_readback.Location = new System.Drawing.Point(3, 17);
            this.textBox_readback.Multiline = true;
            this.textBox_readback.Name = "textBox_readback";
            this.textBox_readback.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_readback.Size = new System.Drawing.Size(498, 166);
            this.textBox_readback.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_Send);
            this.panel1.Controls.Add(this.textBox_Command);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 183);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(498, 35);
            this.panel1.TabIndex = 9;
            // 
            // button_Send
            // 
            this.button_Send.Location = new System.Drawing.Point(418, 6);
            this.button_Send.Name = "button_Send";
            this.button_Send.Size = new System.Drawing.Size(75, 23);
            this.button_Send.TabIndex = 6;
            this.button_Send.Text = "发送";
            this.button_Send.UseVisualStyleBackColor = true;
            this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
            // 
            // textBox_Command
            // 
            this.textBox_Command.Location = new System.Drawing.Point(3, 8);
            this.textBox_Command.Name = "textBox_Command";
            this.textBox_Command.Size = new System.Drawing.Size(413, 21);
            this.textBox_Command.TabIndex = 5;
            this.textBox_Command.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Command_KeyPress);
            // 
            // panel_SetServer
            // 
            this.panel_SetServer.Controls.Add(this.textBox_pass);
            this.panel_SetServer.Controls.Add(this.label3);
            this.panel_SetServer.Controls.Add(this.textBox_user);
            this.panel_SetServer.Controls.Add(this.label2);
            this.panel_SetServer.Controls.Add(this.textBox_ip);
            this.panel_SetServer.Controls.Add(this.label1);
            this.panel_SetServer.Controls.Add(this.button_Olt);
            this.panel_SetServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_SetServer.Location = new System.Drawing.Point(0, 25);
            this.panel_SetServer.Name = "panel_SetServer";
            this.panel_SetServer.Size = new System.Drawing.Size(504, 66);
            this.panel_SetServer.TabIndex = 10;
            this.panel_SetServer.Visible = false;
            // 
            // textBox_pass
            // 
            this.textBox_pass.Location = new System.Drawing.Point(265, 37);
            this.textBox_pass.Name = "textBox_pass";
            this.textBox_pass.PasswordChar = '*';
            this.textBox_pass.Size = new System.Drawing.Size(150, 21);
            this.textBox_pass.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(225, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "密码:";
            // 
            // textBox_user
            // 
            this.textBox_user.Location = new System.Drawing.Point(70, 37);
            this.textBox_user.Name = "textBox_user";
            this.textBox_user.Size = new System.Drawing.Size(150, 21);
            this.textBox_user.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "用户名:";
            // 
            // textBox_ip
            // 
            this.textBox_ip.Location = new System.Drawing.Point(70, 7);
            this.textBox_ip.Name = "textBox_ip";
            this.textBox_ip.Size = new System.Drawing.Size(414, 21);
            this.textBox_ip.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Olt地址:";
            // 
            // button_Olt
            // 
            this.button_Olt.Location = new System.Drawing.Point(422, 35);
            this.button_Olt.Name = "button_Olt";
            this.button_Olt.Size = new System.Drawing.Size(63, 23);
            this.button_Olt.TabIndex = 4;
            this.button_Olt.Text = "确定";
            this.button_Olt.UseVisualStyleBackColor = true;
            this.button_Olt.Click += new System.EventHandler(this.button_Olt_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 91);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(504, 100);
            this.panel2.TabIndex = 11;
            this.panel2.Visible = false;
            // 
            // listView_Find
            // 
            this.listView_Find.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ModemSolt,
            this.ModemSN});
            this.listView_Find.ContextMenuStrip = this.contextMenuStrip1;
            this.listView_Find.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Find.FullRowSelect = true;
            this.listView_Find.Location = new System.Drawing.Point(3, 17);
            this.listView_Find.MultiSelect = false;
            this.listView_Find.Name = "listView_Find";
            this.listView_Find.ShowItemToolTips = true;
            this.listView_Find.Size = new System.Drawing.Size(274, 517);
            this.listView_Find.TabIndex = 0;
            this.listView_Find.UseCompatibleStateImageBehavior = false;
            this.listView_Find.View = System.Windows.Forms.View.Details;
            // 
            // ModemSolt
            // 
            this.ModemSolt.Text = "Solt";
            this.ModemSolt.Width = 100;
            // 
            // ModemSN
            // 
            this.ModemSN.Text = "SN";
            this.ModemSN.Width = 165;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.注册ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 注册ToolStripMenuItem
            // 
            this.注册ToolStripMenuItem.Name = "注册ToolStripMenuItem";
            this.注册ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.注册ToolStripMenuItem.Text = "注册";
            this.注册ToolStripMenuItem.Click += new System.EventHandler(this.注册ToolStripMenuItem_Click);
            // 
            // groupBox_Find
            // 
            this.groupBox_Find.Controls.Add(this.listView_Find);
            this.groupBox_Find.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox_Find.Location = new System.Drawing.Point(504, 25);
            this.groupBox_Find.Name = "groupBox_Find";
            this.groupBox_Find.Size = new System.Drawing.Size(280, 537);
            this.groupBox_Find.TabIndex = 1;
            this.groupBox_Find.TabStop = false;
            // 
            // groupBox_Left
            // 
            this.groupBox_Left.Controls.Add(this.textBox_readback);
            this.groupBox_Left.Controls.Add(this.panel1);
            this.groupBox_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Left.Location = new System.Drawing.Point(0, 341);
            this.groupBox_Left.Name = "groupBox_Left";
            this.groupBox_Left.Size = new System.Drawing.Size(504, 221);
            this.groupBox_Left.TabIndex = 12;
            this.groupBox_Left.TabStop = false;
            this.groupBox_Left.Text = "返回信息窗口";
            // 
            // checkBox_CommodLog
            // 
            this.checkBox_CommodLog.AutoSize = true;
            this.checkBox_CommodLog.Location = new System.Drawing.Point(583, 9);
            this.checkBox_CommodLog.Name = "checkBox_CommodLog";
            this.checkBox_CommodLog.Size = new System.Drawing.Size(96, 16);
            this.checkBox_CommodLog.TabIndex = 13;
            this.checkBox_CommodLog.Text = "显示命令记录";
            this.checkBox_CommodLog.UseVisualStyleBackColor = true;
            this.checkBox_CommodLog.CheckedChanged += new System.EventHandler(this.checkBox_CommodLog_CheckedChanged);
            // 
            // checkBox_查找窗口
            // 
            this.checkBox_查找窗口.AutoSize = true;
            this.checkBox_查找窗口.Location = new System.Drawing.Point(685, 9);
            this.checkBox_查找窗口.Name = "checkBox_查找窗口";
            this.checkBox_查找窗口.Size = new System.Drawing.Size(96, 16);
            this.checkBox_查找窗口.TabIndex = 13;
            this.checkBox_查找窗口.Text = "隐藏查找窗口";
            this.checkBox_查找窗口.UseVisualStyleBackColor = true;
            this.checkBox_查找窗口.CheckedChanged += new System.EventHandler(this.checkBox_查找窗口_CheckedChanged);
            // 
            // groupBox_CommadLog
            // 
            this.groupBox_CommadLog.Controls.Add(this.listView_CommandLog);
            this.groupBox_CommadLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_CommadLog.Location = new System.Drawing.Point(0, 191);
            this.groupBox_CommadLog.Name = "groupBox_CommadLog";
            this.groupBox_CommadLog.Size = new System.Drawing.Size(504, 150);
            this.groupBox_CommadLog.TabIndex = 2;
            this.groupBox_CommadLog.TabStop = false;
            this.groupBox_CommadLog.Text = "命令记录窗口";
            this.groupBox_CommadLog.Visible = false;
            // 
            // listView_CommandLog
            // 
            this.listView_CommandLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listView_CommandLog.ContextMenuStrip = this.contextMenuStrip1;
            this.listView_CommandLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_CommandLog.FullRowSelect = true;
            this.listView_CommandLog.Location = new System.Drawing.Point(3, 17);
            this.listView_CommandLog.MultiSelect = false;
            this.listView_CommandLog.Name = "listView_CommandLog";
            this.listView_CommandLog.ShowItemToolTips = true;
            this.listView_CommandLog.Size = new System.Drawing.Size(498, 130);
            this.listView_CommandLog.TabIndex = 1;
            this.listView_CommandLog.UseCompatibleStateImageBehavior = false;
            this.listView_CommandLog.View = System.Windows.Forms.View.Details;
            this.listView_CommandLog.SelectedIndexChanged += new System.EventHandler(this.listView_CommandLog_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "命令";
            this.columnHeader2.Width = 493;
            // 
            // Form_Olt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.checkBox_查找窗口);
            this.Controls.Add(this.checkBox_CommodLog);
            this.Controls.Add(this.groupBox_Left);
            this.Controls.Add(this.groupBox_CommadLog);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_SetServer);
            this.Controls.Add(this.groupBox_Find);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_Olt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OLT 5680T光猫注册管理0.2 (示例作者 QQ10000001)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Olt_FormClosing);
            this.Load += new System.EventHandler(this.Form_Olt_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_SetServer.ResumeLayout(false);
            this.panel_SetServer.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox_Find.ResumeLayout(false);
            this.groupBox_Left.ResumeLayout(false);
            this.groupBox_Left.PerformLayout();
            this.groupBox_CommadLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
