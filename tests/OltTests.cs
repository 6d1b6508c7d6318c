/*
 * xUnit tests that drive the real Form_Olt against a Peer, which plays the OLT on a loopback port.
 * IniSet and TelnetClass are also tested on their own. Each test gets a new Peer and a shown form.
 * LogIn wires the form as its connect handler would, but to the peer's port. Olt then runs the
 * OLT's scripted side on a pool thread while the test thread pumps window messages through Until,
 * so the window keeps working while the script blocks on reads. Answer waits until the form's
 * cause reaches the expected step before replying.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace RosApiUM.Olt.Tests
{
	// The OLT's side of one telnet connection, played by a test on a free loopback port.
	class Peer : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free port, which Port reads back once Start has run in the
		/// constructor.
		/// </summary>
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		TcpClient client;
		NetworkStream stream;

		public Peer()
		{
			listener.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		// Accepts the program's call and, as the OLT does, offers to echo and waits for the answer.
		public void Accept()
		{
			client = listener.AcceptTcpClient();
			stream = client.GetStream();
			// A line that never comes then fails the script with an IOException after ten seconds
			// instead of hanging the test.
			stream.ReadTimeout = 10000;
			// Offers IAC WILL ECHO and then takes exactly three bytes as the client's one option
			// answer, so later ReadLine calls start at text.
			stream.Write(new byte[] { 255, 251, 1 }, 0, 3);
			for (int i = 0; i < 3; i++) stream.ReadByte();
		}

		public void Write(string text)
		{
			Write(Encoding.UTF8.GetBytes(text));
		}

		/// <summary>
		/// params lets a test write raw telnet bytes such as 255, 251, 1 inline.
		/// </summary>
		public void Write(params byte[] b)
		{
			stream.Write(b, 0, b.Length);
		}

		public int ReadByte()
		{
			return stream.ReadByte();
		}

		// One line the program sent, telnet option answers left out.
		public string ReadLine()
		{
			StringBuilder line = new StringBuilder();
			// Every 255 is taken as a three-byte option command and skipped with its next two
			// bytes. Each other byte becomes one char, so only ASCII lines come back as sent.
			for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
			{
				// End of stream throws, carrying what was read so far.
				if (b < 0) throw new InvalidOperationException("closed after: " + line);
				if (b == 255) { stream.ReadByte(); stream.ReadByte(); }
				else if (b != '\r') line.Append((char)b);
			}
			return line.ToString();
		}

		public void Dispose()
		{
			// client is still null when Accept never ran.
			if (client != null) client.Close();
			listener.Stop();
		}
	}

	public class OltTests : IDisposable
	{
		Peer peer = new Peer();
		Form_Olt f = new Form_Olt();

		public OltTests()
		{
			// Shown so that Visible and Find reflect a live window;
			// CheckBoxesHideAndShowTheirWindows expects true from Visible.
			f.Show();
		}

		public void Dispose()
		{
			peer.Dispose();
			f.Dispose();
		}

		static T Get<T>(Control root, string name) where T : Control
		{
			// Find searches all descendants, and Single makes a missing or duplicated name fail
			// the test.
			return (T)root.Controls.Find(name, true).Single();
		}

		ToolStripItem MenuItem(string menu, string name)
		{
			return ((ToolStripMenuItem)Get<MenuStrip>(f, "menuStrip1").Items[menu]).DropDownItems[name];
		}

		// A log file beside the exe, emptied so a test sees only what it writes.
		static string LogFile(string name)
		{
			// For example "OltLog/光猫日志" plus the day's date in yyyy年MM月dd日 form plus ".txt" under
			// the exe's folder; Logged and the log test expect the program to write there.
			string path = AppDomain.CurrentDomain.BaseDirectory + "OltLog/" + name + DateTime.Now.ToString("yyyy年MM月dd日") + ".txt";
			File.Delete(path);
			return path;
		}

		static void Logged(string path, string text)
		{
			Until(() => File.Exists(path) && File.ReadAllText(path).Contains(text));
		}

		// Runs the OLT's side on another thread while this one pumps the window's messages.
		void Olt(Action script)
		{
			// Task.Wait rethrows an assertion that failed inside the script, so it fails the test
			// rather than being lost on the pool thread.
			Task task = Task.Run(script);
			Until(() => task.IsCompleted);
			task.Wait();
		}

		static void Until(Func<bool> done)
		{
			// Polls every 5 ms for up to 15 seconds, pumping messages each time. The final check
			// calls done once more, so a condition met on the last pass still passes.
			DateTime end = DateTime.Now.AddSeconds(15);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}

		// What 连接ToolStripMenuItem_Click does, dialling the peer's port instead of 23, then the
		// login as the OLT plays it.
		void LogIn()
		{
			// The peer's script below expects exactly these as the user name and password lines.
			Get<TextBox>(f, "textBox_user").Text = "root";
			Get<TextBox>(f, "textBox_pass").Text = "secret";
			f.dg.updateTxt = new Delegate.UpdateTxt(f.dg.UpdateTxtMethod);
			f.dg.updatelistviewtext = new Delegate.UpdateListViewTxt(f.dg.UpdateListViewTxtMethod);
			f.CR = new CheckRead(f);
			// Connect succeeds before the peer accepts because the started listener queues the
			// connection.
			f.tc = new TelnetClass("127.0.0.1", peer.Port, 10);
			Assert.True(f.tc.Connect());
			f.cause = "登录";
			f.Login();
			// The reader is hooked only after Login; the script then plays the prompts and expects
			// enable, conf and sw la once login succeeds.
			f.tc.ET_Read += new TelEvent(f.readback);
			Olt(() =>
			{
				peer.Accept();
				peer.Write("\r\n>>User name:");
				Assert.Equal("root", peer.ReadLine());
				peer.Write("root\r\n>>User password:");
				Assert.Equal("secret", peer.ReadLine());
				peer.Write("\r\n  登录成功\r\n\r\nMA5680T>");
				Assert.Equal("enable", peer.ReadLine());
				Assert.Equal("conf", peer.ReadLine());
				Assert.Equal("sw la", peer.ReadLine());
			});
			// An empty cause shows that the form finished its login step.
			Assert.Equal("", f.cause);
		}

		// Answers one command line with the prompt after it, waiting for the program's step first.
		void Answer(string command, string reply, string step)
		{
			Assert.Equal(command, peer.ReadLine());
			// Runs on the script's thread, spinning up to 5 s, so the reply is not sent before the
			// form reaches the step it will be read under.
			Assert.True(SpinWait.SpinUntil(() => f.cause == step, 5000));
			// The command is echoed first, as the OLT does, and the config prompt ends the reply.
			peer.Write(command + "\r\n" + reply + "\r\nMA5680T(config)#");
		}

		/// <summary>
		/// One autofind entry: a dash line, then the port as {0} and the serial number as {1}.
		/// </summary>
		const string Block = "  --------------------------------------------------------------------------\r\n" +
			"  框/槽/端口     : {0}\r\n  ONT SN         : {1}\r\n";

		[Fact]
		public void SettingsReadBackAsWritten()
		{
			IniSet.WriteIni("OLT", "IP", "127.0.0.1");
			IniSet.WriteIni("OLT", "用户名", "管理员");
			IniSet.WriteIniDes("OLT", "密码", "pass word");
			// Writing IP a second time replaces the first value.
			IniSet.WriteIni("OLT", "IP", "127.0.0.2");

			Assert.Equal("127.0.0.2", IniSet.ReadIni("OLT", "IP"));
			Assert.Equal("管理员", IniSet.ReadIni("OLT", "用户名"));
			// The value stored by WriteIniDes does not read back as plain text; only ReadIniDes
			// returns it.
			Assert.NotEqual("pass word", IniSet.ReadIni("OLT", "密码"));
			Assert.Equal("pass word", IniSet.ReadIniDes("OLT", "密码"));
			// A missing key or a missing section both read as "Error".
			Assert.Equal("Error", IniSet.ReadIni("OLT", "never written"));
			Assert.Equal("Error", IniSet.ReadIni("no such section", "IP"));
		}

		[Fact]
		public void LogInAnswersPromptsThenEntersConfigMode()
		{
			// Emptied before LogIn so the login text found later was written by this test.
			string log = LogFile("显示日志");
			LogIn();
			Assert.Contains("MA5680T>", Get<TextBox>(f, "textBox_readback").Text);
			Logged(log, "登录成功");

			// Lines written close together all reach the file, whose size alone is watched: opening it
			// here could itself turn a write away.
			string modems = LogFile("光猫日志");
			for (int i = 0; i < 50; i++)
				f.log.SendM("同时写入");
			// Each line is the text, a fixed-width timestamp and a newline in Encoding.Default.
			// The file should therefore be the preamble plus 50 times that count; one lost write
			// leaves it short and the wait times out.
			int line = Encoding.Default.GetByteCount("同时写入" + DateTime.Now.ToString("yyyy年MM月dd日-HH时mm分ss秒") + Environment.NewLine);
			Until(() => File.Exists(modems) && new FileInfo(modems).Length == Encoding.Default.GetPreamble().Length + 50 * line);
		}

		// The telnet client alone: commands come out of the text and options are answered with no
		// reader, a failing reader stops nothing, and WaitFor sees text that spans packets.
		[Fact]
		public void TelnetKeepsTextOnceAroundCommandsAndAcrossPackets()
		{
			TelnetClass tc = new TelnetClass("127.0.0.1", peer.Port, 5);
			Assert.True(tc.Connect());
			bool read = false;
			Olt(() =>
			{
				peer.Accept();
				// Text around an escaped 255, NOP, DO, a subnegotiation and an IAC that ends the packet.
				peer.Write((byte)'M', 255, 255, (byte)'A', 255, 241, (byte)'5', 255, 253, 1, (byte)'6', (byte)'8', (byte)'0',
					255, 250, 24, 1, 255, 240, 255);
				// With no ET_Read handler attached yet, the client still answers DO ECHO with WILL
				// ECHO.
				Assert.Equal(new[] { 255, 251, 1 }, new[] { peer.ReadByte(), peer.ReadByte(), peer.ReadByte() });
				// The handler throws on the "T" packet; the later ">" must still reach WaitFor.
				tc.ET_Read += delegate { read = true; throw new InvalidOperationException(); };
				peer.Write("T");
				Assert.True(SpinWait.SpinUntil(() => read, 5000));
				peer.Write(">");
			});
			// The expected text keeps the escaped 255 once, drops NOP, DO and the subnegotiation,
			// keeps the "T" that followed the packet-ending IAC, and is matched across three
			// packets.
			Assert.True(tc.WaitFor("M" + Encoding.Default.GetString(new byte[] { 255 }) + "A5680T>"));
		}

		[Fact]
		public void AdminMenuSendsEnableConfSwLaThenQuit()
		{
			LogIn();
			// The two menu clicks together give four lines: enable, conf and sw la, then quit.
			MenuItem("管理功能ToolStripMenuItem", "登录权限ToolStripMenuItem").PerformClick();
			MenuItem("管理功能ToolStripMenuItem", "退出目录ToolStripMenuItem").PerformClick();
			Olt(() =>
			{
				Assert.Equal("enable", peer.ReadLine());
				Assert.Equal("conf", peer.ReadLine());
				Assert.Equal("sw la", peer.ReadLine());
				Assert.Equal("quit", peer.ReadLine());
			});
		}

		[Fact]
		public void CheckBoxesHideAndShowTheirWindows()
		{
			CheckBox log = Get<CheckBox>(f, "checkBox_CommodLog"), find = Get<CheckBox>(f, "checkBox_查找窗口");
			Assert.True(Get<GroupBox>(f, "groupBox_CommadLog").Visible && Get<GroupBox>(f, "groupBox_Find").Visible);
			log.Checked = false;
			find.Checked = false;
			Assert.False(Get<GroupBox>(f, "groupBox_CommadLog").Visible || Get<GroupBox>(f, "groupBox_Find").Visible);
			// The log checkbox's text changes when it is unchecked.
			Assert.Equal("显示命令记录", log.Text);
			log.Checked = true;
			Assert.True(Get<GroupBox>(f, "groupBox_CommadLog").Visible);
		}

		[Fact]
		public void TypedCommandGoesOutAndIntoCommandLog()
		{
			// Before any connection, Send only writes the not-connected message.
			Get<Button>(f, "button_Send").PerformClick();
			Assert.Contains("你还没连接任何OLT", Get<TextBox>(f, "textBox_readback").Text);

			LogIn();
			Get<TextBox>(f, "textBox_Command").Text = "display service-port all";
			Get<Button>(f, "button_Send").PerformClick();
			// A typed command sets no step, so the reply is expected while cause is empty.
			Olt(() => Answer("display service-port all", "  失败: 没有业务虚端口", ""));
			Until(() => Get<TextBox>(f, "textBox_readback").Text.Contains("没有业务虚端口"));
			ListView log = Get<ListView>(f, "listView_CommandLog");
			Until(() => log.Items.Count == 1);
			Assert.Equal("display service-port all", log.Items[0].Text);
		}

		[Fact]
		public void FindListsModemsOfEveryPage()
		{
			LogIn();
			MenuItem("gpon功能ToolStripMenuItem", "查找光猫ToolStripMenuItem").PerformClick();
			Olt(() =>
			{
				Assert.Equal("disp ont autofind all", peer.ReadLine());
				peer.Write("disp ont autofind all\r\n" + string.Format(Block, "0/1/1", "48575443A1B2C301") +
					string.Format(Block, "0/1/1", "48575443A1B2C302") + "---- More ( Press 'Q' to quit ) ----");
				// The program answers the More prompt with a single space line.
				Assert.Equal(" ", peer.ReadLine());
				peer.Write("\r\n" + string.Format(Block, "0/1/2", "48575443A1B2C303") + "\r\nMA5680T(config)#");
			});
			GroupBox found = Get<GroupBox>(f, "groupBox_Find");
			Until(() => found.Text.StartsWith("共发现"));
			Assert.Equal("共发现3个,末注册的GPON光猫", found.Text);
			ListView list = Get<ListView>(f, "listView_Find");
			Until(() => list.Items.Count == 3);
			Assert.Equal(new[] { "0/1/1 48575443A1B2C301", "0/1/1 48575443A1B2C302", "0/1/2 48575443A1B2C303" },
				list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text));
		}

		[Fact]
		public void RegisterSendsAddThenPortsAndServicePortForTheOntNumber()
		{
			string log = LogFile("光猫日志");
			LogIn();
			MenuItem("gpon功能ToolStripMenuItem", "查找光猫ToolStripMenuItem").PerformClick();
			Olt(() =>
			{
				// The autofind command is read and not checked; the reply lists one modem at
				// 0/1/2.
				peer.ReadLine();
				peer.Write(string.Format(Block, "0/1/2", "48575443A1B2C305") + "\r\nMA5680T(config)#");
			});
			ListView list = Get<ListView>(f, "listView_Find");
			Until(() => list.Items.Count == 1);
			list.Items[0].Selected = true;
			list.ContextMenuStrip.Items["注册ToolStripMenuItem"].PerformClick();
			// The register item opens exactly one registration dialog.
			Form_Gpon_AddOne add = Application.OpenForms.OfType<Form_Gpon_AddOne>().Single();
			Get<TextBox>(add, "textBox_vlan").Text = "100";
			Get<TextBox>(add, "textBox_profile").Text = "10";
			Get<TextBox>(add, "textBox_num").Text = "2";
			Get<Button>(add, "button_Add").PerformClick();
			Olt(() =>
			{
				Answer("interface gpon 0/1", "", "注册光猫");
				// ONT号 3 from this reply goes into every later command. The port count of 2 gives
				// native-vlan lines for eth 1 and eth 2, each followed by an empty line. Then come
				// quit and one service port for ont 3 with VLAN 100. The trailing spaces are part
				// of the expected text.
				Answer("ont add 2 sn-auth 48575443A1B2C305 profile-id 10", "  成功添加的ONT数: 1\r\n  端口号 : 2, ONT号 : 3", "注册光猫");
				Assert.Equal("ont port native-vlan 2 3 eth 1 vlan 100 ", peer.ReadLine());
				Assert.Equal("", peer.ReadLine());
				Assert.Equal("ont port native-vlan 2 3 eth 2 vlan 100 ", peer.ReadLine());
				Assert.Equal("", peer.ReadLine());
				Assert.Equal("quit", peer.ReadLine());
				Assert.Equal("service-port  vlan 100 gpon 0/1/2 ont 3 gemport 0 multi-service user-vlan 100 ", peer.ReadLine());
			});
			Assert.Equal("", f.cause);
			Logged(log, "Gpon光猫注册--序列号:48575443A1B2C305,注册位置:0/1/2,Ont号:3,ProfileId:10,VlanId:100");
		}

		// The OLT's side once the delete step asks for the modem's service port.
		void ServicePortAndOntDeleted()
		{
			// Row index 7 must come back as "undo service-port 7". Port 0/1/2 and ONT 3 then give
			// "interface gpon 0/1" and "ont delete 2 3".
			Answer("display service-port port 0/1/2 ont 3", "      7   100 common   gpon 0/1/2   3", "查找删除服务");
			Assert.Equal("undo service-port 7", peer.ReadLine());
			Assert.Equal("interface gpon 0/1", peer.ReadLine());
			Assert.Equal("ont delete 2 3", peer.ReadLine());
			Assert.Equal("quit", peer.ReadLine());
		}

		[Fact]
		public void DeleteBySerialNumberUndoesServicePortThenOnt()
		{
			LogIn();
			MenuItem("gpon功能ToolStripMenuItem", "删除光猫ToolStripMenuItem").PerformClick();
			Get<TextBox>(f, "textBox_SN").Text = "48575443A1B2C305";
			Get<Button>(f, "button_DelbySn").PerformClick();
			Olt(() =>
			{
				// The info reply gives port 0/1/2 and ONT 3, which the delete step reads under
				// cause 查找删除光猫.
				Answer("display ont info by-sn 48575443A1B2C305", "  框/槽/端口 : 0/1/2\r\n  ONT编号 : 3", "查找删除光猫");
				ServicePortAndOntDeleted();
			});
			Assert.Equal("", f.cause);

			// An unknown serial number afterwards finds nothing to delete.
			Get<TextBox>(f, "textBox_SN").Text = "0000000000000000";
			Get<Button>(f, "button_DelbySn").PerformClick();
			// After the failure reply, the next line the peer reads must be the typed command, so
			// nothing else was sent for the unknown serial number.
			Olt(() => Answer("display ont info by-sn 0000000000000000", "  失败: ONT不存在", "查找删除光猫"));
			Until(() => Get<TextBox>(f, "textBox_readback").Text.Contains("ONT不存在"));
			Get<TextBox>(f, "textBox_Command").Text = "display service-port all";
			Get<Button>(f, "button_Send").PerformClick();
			Olt(() => Assert.Equal("display service-port all", peer.ReadLine()));
		}

		[Fact]
		public void DeleteByPortUndoesServicePortThenOnt()
		{
			LogIn();
			MenuItem("gpon功能ToolStripMenuItem", "删除光猫ToolStripMenuItem").PerformClick();
			Get<TextBox>(f, "textBox_port").Text = "0/1/2";
			Get<TextBox>(f, "textBox_ont").Text = "3";
			Get<Button>(f, "button_DelbyPort").PerformClick();
			Olt(() =>
			{
				// An empty line comes first when deleting by port, before the service-port query.
				Assert.Equal("", peer.ReadLine());
				ServicePortAndOntDeleted();
			});
			Assert.Equal("", f.cause);
		}
	}
}
