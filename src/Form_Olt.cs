/*
 * Drives a telnet session to an OLT from a WinForms window. Connection settings come from an ini
 * file, and the connect handler builds the UI-update delegates, the CheckRead parser and the
 * TelnetClass connection. Every command goes through Send, which logs it in the command list and
 * writes it to the socket. Replies arrive through the ET_Read event and go to ThreadMethodTxt,
 * which displays them, logs them and hands each finished reply to CR with the current cause. The
 * public methods below turn parsed results into follow-up commands, so cause must be set before
 * the command whose reply it labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using SFliter;
namespace RosApiUM.Olt
{
    public partial class Form_Olt : Form
    {
        /// <summary>
        /// Login only enqueues the credentials here, user first, then password.
        /// </summary>
        public Queue<string> qssend = new Queue<string>();//发送队列
        /// <summary>
        /// Holds the delegates used with BeginInvoke; they stay null until the connect handler
        /// assigns them, so Send and ThreadMethodTxt fail before a connection.
        /// </summary>
        public Delegate dg = new Delegate();//新线程更新
        public TelnetClass tc;//Telnet客户端连接
       
        /// <summary>
        /// Recreated on each connect; search results and the pending delete record (TempCd) live on
        /// it.
        /// </summary>
        public CheckRead CR;
        public List<string> ls = new List<string>();
        /// <summary>
        /// Tag passed to CR.Check so a reply is parsed as login, modem search or service lookup; it
        /// is overwritten just before the matching command is sent.
        /// </summary>
        public string cause = "";//发送信息存储
        public bool islogin = false;//Telnet连接用
        public Log log = new Log();
        public bool casend = false;//自动发送指令

        /// <summary>
        /// Gathers paged reply fragments until a final fragment arrives.
        /// </summary>
        public string TempRead = "";
     
        public Form_Olt()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Handler for tc.ET_Read; it may run off the UI thread, which is why ThreadMethodTxt
        /// marshals the display through BeginInvoke while CR.Check runs on the calling thread.
        /// </summary>
        public void readback(object sender, Event_Telnet E)
        {
            ThreadMethodTxt(E.getstr);
            
        }
        //一：实现回显更新内容在textbox_readback中，同时因为有上下文的原因所以执行全双工发送指令
        public void ThreadMethodTxt(string s)
        {
            //更新返回信息
            this.BeginInvoke(dg.updateTxt, textBox_readback, s);
            //写入日志
            log.WriteLog("显示日志" + System.DateTime.Now.ToString("yyyy年MM月dd日"), s);
            // A reply holding 'Q' or "<cr>" is a partial page, so a space is sent to get the rest
            // and the text is kept in TempRead. Any other reply counts as finished and goes, after
            // the pages kept before it, to CR.Check, which reads cause to know what the reply answers.
            if (s.Contains("'Q'") || s.Contains("<cr>"))
            {//返回判断判断数据是否传输完毕
                // Fragments accumulate in arrival order, so CR.Check later sees the whole listing
                // as one string.
                TempRead += s;
                Send(" ");       
            }
            else
            {
                
                //全双工发送检查
                CR.Check(cause, TempRead + s);
                // Clears the buffer for the next reply; string concatenation treats null as empty,
                // so the next += and the next Check still work.
                TempRead = null;
            }
            
        }


        //TELEMT登录
        public void Login()
        {
            // The user name must be queued before the password, matching the order the prompts
            // appear.
            qssend.Enqueue(textBox_user.Text);
            qssend.Enqueue(textBox_pass.Text);

        }

        //获取管理员权限
        private void 登录权限ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Order matters: each command depends on the mode entered by the one before it.
            Send("enable");
            Send("conf");
            Send("sw la");
        }
        //退出管理员权限
        private void 退出目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Send("quit");
        }

        //发送单一指令
        public void Send(string Sendstr)
        {
            string[] _s ={ Sendstr };
            // The command is shown in the log list asynchronously, while the telnet write happens
            // at once.
            this.BeginInvoke(dg.updatelistviewtext, this.listView_CommandLog, _s);
            tc.Send(Sendstr);
        }



        //通过序列号获取端口位置删除光猫
        private void 删除光猫ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The same menu item toggles the panel: the first click builds and shows a fresh
            // delete form, and the next click hides it.
            if (!panel2.Visible)
            {
                this.panel2.Controls.Clear();//不这样的话加载太慢了，下同
                Form_Gpon_DelOne G_udel = new Form_Gpon_DelOne(this);
                // A Form must stop being top-level before it can be added to another control's
                // Controls collection.
                G_udel.TopLevel = false;
                G_udel.Dock = System.Windows.Forms.DockStyle.Fill;
                G_udel.FormBorderStyle = FormBorderStyle.None;
                this.panel2.Controls.Add(G_udel);
                G_udel.Show();
                panel2.Visible = true;
            }
            else
            {
                panel2.Visible = false;
            }
        }

        //光猫删除反馈过程1
        public void DeleteModemFindSn(Class_oltdel Cd)
        {
            //如果没有在端口中抓到则生成service-port失败，需要通过反馈确定
            if (Cd.端口 == null)
            {
                MessageBox.Show("删除失败.找不到该序列号");
            }
            else
            {
                // 端口 needs at least three slash-separated parts, or the indexing throws; for
                // example "0/1/2" gives 框 "0", 槽 "1", 端 "2".
                string[] _s = Cd.端口.Split('/');
                Cd.框 = _s[0];
                Cd.槽 = _s[1];
                Cd.端 = _s[2];
                // Set before sending so the service-port listing reply is parsed as part of a
                // delete.
                this.cause = "查找删除服务";
                Send(string.Format("display service-port port {0} ont {1}", Cd.端口, Cd.ont号));
                // Hands the record to CR so the second delete step can work on the same frame,
                // slot, port and ont号.
                CR.TempCd = Cd;

            }
        }

        //光猫删除过程2
        public void DeleteModemSerport(Class_oltdel Cd)
        {
            //如果有服务索引则先删除服务索引在删除光猫
            if (Cd.索引 != null)
            {

                // The service-port is undone before the ONT is deleted, then the commands enter
                // the GPON interface board and leave it with quit; with 0/1/2 and ont 5 this sends
                // "interface gpon 0/1" and "ont delete 2 5".
                Send(string.Format("undo service-port {0}", Cd.索引));
                Send(string.Format("interface gpon {0}/{1}", Cd.框, Cd.槽));
                Send(string.Format("ont delete {0} {1}", Cd.端, Cd.ont号));
                Send("quit");               
                log.SendM(string.Format("Gpon光猫删除--位置:{0},Ont号:{1},服务索引:{2}---", Cd.端口, Cd.ont号, Cd.索引));

                Cd = new Class_oltdel();

            }
            else//无索引直接删除光猫
            {

                Send(string.Format("interface gpon {0}/{1}", Cd.框, Cd.槽));
                Send(string.Format("ont delete {0} {1}", Cd.端, Cd.ont号));
                log.SendM(string.Format("Gpon光猫删除--位置:{0},Ont号:{1}---", Cd.端口, Cd.ont号));

                Send("quit");
                Cd = new Class_oltdel();
            }

        }



        //查找光猫1
        public void AddFindModem(List<Class_oltpon> Lcp)
        {
            // Each result becomes a row of port and serial number, matching the Solt and SN
            // columns.
            foreach (Class_oltpon Co in Lcp)
            {
                string[] _s ={ Co.端口, Co.序列号 };
                this.BeginInvoke(dg.updatelistviewtext, listView_Find, _s);
            }

            // Invoke waits for the title update to finish, unlike the queued BeginInvoke row
            // inserts before it, so the count shows Lcp.Count even if rows are still being added.
            this.Invoke(new MethodInvoker(delegate { this.groupBox_Find.Text = "共发现" + Lcp.Count.ToString() + "个,末注册的GPON光猫"; }));
            Lcp = new List<Class_oltpon>();


        }


        //gpon光猫注册
        public void RegisterModem(Class_oltadd Co)
        {

            if (Co != null)
            {
                //端口注册：Ont port native-vlan 光猫端口（2/0/2-4） 货币号（0/1/2... ） ETH （1） Vlan（1...4095）
                for (int i = 0; i < TypeConver.StrToInt(Co.注册端口数量); i++)
                {
                    // Runs once per port from 注册端口数量; for "2" it sends eth 1 and eth 2 with the
                    // same vlan, each followed by an empty line.
                    Send(string.Format("ont port native-vlan {0} {1} eth {2} vlan {3} ", Co.端.Trim(), Co.ont号.Trim(), i + 1, Co.vlanid.Trim()));
                    Send("");
                }

                Send("quit");
                //服务端口注册：service-port vlan 服务VLAN gpon 0/1/2 ont ont号 gemport 0 multi-service user-vlan 服务VLAN
                Send(string.Format("service-port  vlan {0} gpon {1} ont {2} gemport 0 multi-service user-vlan {0} ", Co.vlanid, Co.端口, Co.ont号));
                log.SendM(string.Format("Gpon光猫注册--序列号:{0},注册位置:{1},Ont号:{2},ProfileId:{3},VlanId:{4}---", Co.序列号, Co.端口, Co.ont号, Co.profileid, Co.vlanid));
                Co = new Class_oltadd();
            }
        }



        private void button_Send_Click(object sender, EventArgs e)
        {
            // The guard keeps Send from running with a null or offline tc, and the dg delegates
            // that Send needs.
            if (tc != null && tc.IsOnline)
            {
                Send(textBox_Command.Text);
            }
            else
            {
                this.textBox_readback.AppendText("你还没连接任何OLT,请点击服务器进行连接");
            }
        }

        private void Form_Olt_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void 连接ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // An empty address stops the connect before any state is rebuilt.
            if (textBox_ip.Text == "")
            {
                MessageBox.Show("请先设置OLT服务器.");
            }
            else
            {
                if (dg.updateTxt != null)
                {
                    dg.updateTxt = null;
                }

                if (dg.updatelistviewtext != null)
                {
                    dg.updatelistviewtext = null;
                }
                dg.updateTxt = new Delegate.UpdateTxt(dg.UpdateTxtMethod);
                dg.updatelistviewtext = new Delegate.UpdateListViewTxt(dg.UpdateListViewTxtMethod);

              
                // Built before the connection so replies always find a parser.
                CR = new CheckRead(this);

                tc = new TelnetClass(textBox_ip.Text, 23, 10);

                if (!tc.Connect())
                {
                    MessageBox.Show("连接失败");
                }
                else
                {
                    //发送连接管理员权限命令       
                    cause = "登录";
                    // cause is set to "登录" before the credentials are queued, so the first replies
                    // are checked as login output.
                    Login();     
                    tc.ET_Read += new TelEvent(readback);
                    // The GPON and admin menus are hidden by default and only appear after a
                    // successful connect, since their handlers use CR and Send.
                    gpon功能ToolStripMenuItem.Visible = true;
                    管理功能ToolStripMenuItem.Visible = true;


                }
            }


        }

        private void textBox_Command_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Enter acts like the send button.
            if (e.KeyChar == (char)Keys.Enter)
            {

                button_Send_Click(sender, e);

            }

        }

        private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            panel_SetServer.Visible = true;
        }

        private void button_Olt_Click(object sender, EventArgs e)
        {


            // The password is stored with WriteIniDes and read back with ReadIniDes, while IP and
            // user name use the plain calls.
            IniSet.WriteIni("OLT", "IP", this.textBox_ip.Text);
            IniSet.WriteIni("OLT", "用户名", this.textBox_user.Text);
            IniSet.WriteIniDes("OLT", "密码", this.textBox_pass.Text);

            textBox_readback.Clear();


            panel_SetServer.Visible = false;
            // Saving the settings also connects at once, through the hidden connect item's
            // handler.
            连接ToolStripMenuItem_Click(sender, e);

        }


        public void HidePanl2()
        {
            this.panel2.Visible = false;
        }
        //查找光猫
        private void 查找光猫ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Old results are cleared on both CR and the list before the new search command is
            // sent.
            CR.Lcp = new List<Class_oltpon>();
            listView_Find.Items.Clear();
            cause = "查找光猫";

            Send("disp ont autofind all");


        }
        //注册光猫
        private void 注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
 
            // MultiSelect is off, so only the first selected row is used; with nothing selected
            // nothing happens.
            ListView.SelectedListViewItemCollection lv= this.listView_Find.SelectedItems;
            if (lv.Count > 0)
            {
                Class_oltadd Co= new Class_oltadd();
                Co.端口 = lv[0].SubItems[0].Text;
                Co.序列号 = lv[0].SubItems[1].Text;
                Form_Gpon_AddOne G_one = new Form_Gpon_AddOne(this, Co);
                G_one.Show();
            }
        }

        private void Form_Olt_Load(object sender, EventArgs e)
        {
            textBox_ip.Text = IniSet.ReadIni("OLT", "IP");
            textBox_user.Text = IniSet.ReadIni("OLT", "用户名");
            textBox_pass.Text = IniSet.ReadIniDes("OLT", "密码");
            // Both check boxes start unchecked, so setting them to true here fires their
            // CheckedChanged handlers, which show the command log and the search panel and set
            // their labels.
            checkBox_CommodLog.Checked = true;
            checkBox_查找窗口.Checked = true;
        }

        private void checkBox_查找窗口_CheckedChanged(object sender, EventArgs e)
        {
            // The label names the action the next click will do, the opposite of the current
            // state.
            if (checkBox_查找窗口.Checked)
            {
                this.checkBox_查找窗口.Text = "隐藏查找窗口";
                groupBox_Find.Visible = true;
            }
            else
            {
                this.checkBox_查找窗口.Text = "显示查找窗口";
                groupBox_Find.Visible = false;
            }
        }

        private void checkBox_CommodLog_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_CommodLog.Checked)
            {
                this.checkBox_CommodLog.Text = "隐藏命令记录";
                groupBox_CommadLog.Visible = true;
            }
            else
            {
                this.checkBox_CommodLog.Text = "显示命令记录";
                groupBox_CommadLog.Visible = false;
            }
        }

        private void listView_CommandLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_CommandLog.SelectedItems.Count>0)
            {
                // Copies the selected past command back into the input box so it can be edited or
                // sent again.
                textBox_Command.Text = listView_CommandLog.SelectedItems[0].SubItems[0].Text;
            }
        }

    }
}
