// Stand-in for the GPON OLT (an MA5680T) that the program drives over telnet; the device is not here.
// A plain emulator for trying and testing the program on this machine: it holds the modems plugged
// into its ports (read from ONTS_FILE), their registrations and the service ports, and computes every
// reply from that state and the command received. It always answers with Chinese field names.
// Start: mono OltStub.exe ONTS_FILE USER PASSWORD [PORT]   (listens on 127.0.0.1, port 23 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class Ont
{
	public string Port;      // f/s/p
	public string Sn;
	public int Id = -1;      // ONT number on its port, -1 while not registered
	public string Profile;
	public DateTime Found;
	public SortedDictionary<string, string> EthVlan = new SortedDictionary<string, string>();
}

class ServicePort
{
	public string Vlan, Port, Gem, UserVlan;
	public int Ont;
}

class OltStub
{
	public static readonly object Lock = new object();
	public static List<Ont> Onts = new List<Ont>();
	public static SortedDictionary<int, ServicePort> ServicePorts = new SortedDictionary<int, ServicePort>();
	public static string User, Password;

	static void Main(string[] args)
	{
		foreach (string line in File.ReadAllLines(args[0]))
		{
			string[] w = Words(line);
			if (w.Length == 2)
				Onts.Add(new Ont { Port = w[0], Sn = w[1], Found = DateTime.Now });
		}
		User = args[1];
		Password = args[2];
		TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 3 ? int.Parse(args[3]) : 23);
		listener.Start();
		Console.WriteLine("OLT stand-in: {0} modems, listening on {1}", Onts.Count, listener.LocalEndpoint);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => new Session(client).Run()).Start();
		}
	}

	public static string[] Words(string line)
	{
		return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
	}
}

class Session
{
	const int ScreenLines = 40;
	static readonly string Dashes = "  " + new string('-', 74);

	TcpClient client;
	NetworkStream stream;
	string mode = ">";       // ">", "#", "(config)#" or "(config-if-gpon-f/s)#"
	string frameSlot;        // f/s of the interface mode

	public Session(TcpClient c)
	{
		client = c;
		stream = c.GetStream();
	}

	string Prompt()
	{
		return "MA5680T" + mode;
	}

	public void Run()
	{
		try
		{
			// IAC WILL ECHO, IAC WILL SGA, then the first three bytes of the client's answer (ReadLine
			// drops the rest)
			stream.Write(new byte[] { 255, 251, 1, 255, 251, 3 }, 0, 6);
			for (int i = 0; i < 3; i++) stream.ReadByte();
			string lead = "", name, pass;
			while (true)
			{
				Write(lead + "\r\n>>User name:");
				if ((name = ReadLine()) == null) return;
				Write(name + "\r\n>>User password:");
				if ((pass = ReadLine()) == null) return;
				if (name == OltStub.User && pass == OltStub.Password) break;
				lead = "\r\n  用户名或密码错误\r\n";
			}
			Write(string.Format("\r\n\r\n  MA5680T 多业务接入设备\r\n  用户 {0} 于 {1:yyyy-MM-dd HH:mm:ss} 登录\r\n\r\n{2}", name, DateTime.Now, Prompt()));
			string command;
			while ((command = ReadLine()) != null)
			{
				List<string> body;
				lock (OltStub.Lock)
					body = Execute(OltStub.Words(command));
				if (body == null || !Reply(command, body)) return;
			}
		}
		catch (IOException)
		{
		}
		finally
		{
			client.Close();
		}
	}

	void Write(string text)
	{
		byte[] b = Encoding.UTF8.GetBytes(text);
		stream.Write(b, 0, b.Length);
	}

	// One line from the client, with telnet commands dropped; null once the client is gone.
	string ReadLine()
	{
		List<byte> line = new List<byte>();
		while (true)
		{
			int b = stream.ReadByte();
			if (b < 0) return null;
			if (b == 255)
			{
				int c = stream.ReadByte();
				if (c == 250)
					while (b >= 0 && b != 240) b = stream.ReadByte();
				else if (c >= 251 && c <= 254)
					stream.ReadByte();
				else if (c == 255)
					line.Add(255);
			}
			else if (b == '\n')
				return Encoding.UTF8.GetString(line.ToArray());
			else if (b != '\r' && b != 0)
				line.Add((byte)b);
		}
	}

	// The echo and the reply in one write, a screen at a time; false once the client is gone.
	bool Reply(string echo, List<string> body)
	{
		body.Insert(0, echo);
		int shown = 0;
		string start = "";
		while (body.Count - shown > ScreenLines)
		{
			Write(start + string.Join("\r\n", body.GetRange(shown, ScreenLines)) + "\r\n---- More ( Press 'Q' to quit ) ----");
			shown += ScreenLines;
			start = "\r\n";
			string key = ReadLine();
			if (key == null) return false;
			if (key.Trim().ToLowerInvariant() == "q") shown = body.Count;
		}
		Write(start + string.Concat(body.Skip(shown).Select(l => l + "\r\n")) + Prompt());
		return true;
	}

	Ont Registered(string port, string id)
	{
		return OltStub.Onts.FirstOrDefault(t => t.Port == port && t.Id >= 0 && t.Id.ToString() == id);
	}

	// The reply's lines to one command; null where quit leaves the first mode.
	List<string> Execute(string[] w)
	{
		List<string> o = new List<string>();
		string cmd = string.Join(" ", w);
		bool config = mode == "(config)#", gpon = frameSlot != null && mode.StartsWith("(config-if");
		if (w.Length == 0 || cmd == "sw la")
			return o;
		if (cmd == "quit")
		{
			if (mode == ">") return null;
			mode = mode == "#" ? ">" : config ? "#" : "(config)#";
			frameSlot = null;
		}
		else if (cmd == "enable" && mode == ">")
			mode = "#";
		else if (cmd == "conf" && mode == "#")
			mode = "(config)#";
		else if (w.Length == 3 && w[0] == "interface" && w[1] == "gpon" && config)
		{
			frameSlot = w[2];
			mode = "(config-if-gpon-" + frameSlot + ")#";
		}
		else if ((w[0] == "disp" || w[0] == "display") && cmd.EndsWith(" ont autofind all") && w.Length == 4)
		{
			List<Ont> found = OltStub.Onts.Where(t => t.Id < 0).ToList();
			for (int i = 0; i < found.Count; i++)
			{
				o.Add(Dashes);
				o.Add("  序号           : " + (i + 1));
				o.Add("  框/槽/端口     : " + found[i].Port);
				o.Add("  ONT SN         : " + found[i].Sn);
				o.Add("  自动发现时间   : " + found[i].Found.ToString("yyyy-MM-dd HH:mm:ss"));
			}
			if (found.Count == 0)
				o.Add("  失败: 没有自动发现的ONT");
			else
			{
				o.Add(Dashes);
				o.Add("  自动发现的ONT总数: " + found.Count);
			}
		}
		else if (w.Length == 7 && w[0] == "ont" && w[1] == "add" && w[3] == "sn-auth" && w[5] == "profile-id" && gpon)
		{
			string port = frameSlot + "/" + w[2];
			Ont t = OltStub.Onts.FirstOrDefault(x => x.Port == port && x.Sn == w[4] && x.Id < 0);
			if (t == null)
			{
				o.Add("  成功添加的ONT数: 0, 失败数: 1");
				o.Add("  失败: 该端口没有这个未注册的ONT");
			}
			else
			{
				int id = 0;
				while (Registered(port, id.ToString()) != null) id++;
				t.Id = id;
				t.Profile = w[6];
				o.Add("  成功添加的ONT数: 1, 失败数: 0");
				o.Add("  端口号 : " + w[2] + ", ONT号 : " + id);
			}
		}
		else if (w.Length == 9 && w[0] == "ont" && w[1] == "port" && w[2] == "native-vlan" && w[5] == "eth" && w[7] == "vlan" && gpon)
		{
			Ont t = Registered(frameSlot + "/" + w[3], w[4]);
			if (t == null)
				o.Add("  失败: ONT不存在");
			else
				t.EthVlan[w[6]] = w[8];
		}
		else if (w.Length == 12 && w[0] == "service-port" && w[1] == "vlan" && w[3] == "gpon" && w[5] == "ont" && w[7] == "gemport" && w[9] == "multi-service" && w[10] == "user-vlan" && config)
		{
			if (Registered(w[4], w[6]) == null)
				o.Add("  失败: ONT不存在");
			else
			{
				int index = 0;
				while (OltStub.ServicePorts.ContainsKey(index)) index++;
				OltStub.ServicePorts[index] = new ServicePort { Vlan = w[2], Port = w[4], Ont = int.Parse(w[6]), Gem = w[8], UserVlan = w[11] };
			}
		}
		else if ((w[0] == "disp" || w[0] == "display") && w.Length > 2 && w[1] == "service-port" && (cmd.EndsWith(" service-port all") || (w.Length == 6 && w[2] == "port" && w[4] == "ont")))
		{
			List<KeyValuePair<int, ServicePort>> rows = OltStub.ServicePorts.Where(p => w.Length == 3 || (p.Value.Port == w[3] && p.Value.Ont.ToString() == w[5])).ToList();
			if (rows.Count == 0)
				o.Add("  失败: 没有符合条件的业务虚端口");
			else
			{
				o.Add("   索引  VLAN 属性     类型 框/槽/端口   ONT  GEM端口  用户VLAN");
				o.Add(Dashes);
				foreach (KeyValuePair<int, ServicePort> p in rows)
					o.Add(string.Format("  {0,5} {1,5} common   gpon {2,-10} {3,5} {4,8}  {5}", p.Key, p.Value.Vlan, p.Value.Port, p.Value.Ont, p.Value.Gem, p.Value.UserVlan));
				o.Add(Dashes);
				o.Add("  业务虚端口总数: " + rows.Count);
			}
		}
		else if (w.Length == 3 && w[0] == "undo" && w[1] == "service-port" && config)
		{
			int index;
			if (!int.TryParse(w[2], out index) || !OltStub.ServicePorts.Remove(index))
				o.Add("  失败: 业务虚端口不存在");
		}
		else if ((w[0] == "disp" || w[0] == "display") && w.Length == 5 && w[1] == "ont" && w[2] == "info" && w[3] == "by-sn")
		{
			Ont t = OltStub.Onts.FirstOrDefault(x => x.Sn == w[4] && x.Id >= 0);
			if (t == null)
				o.Add("  失败: ONT不存在");
			else
			{
				o.Add(Dashes);
				o.Add("  框/槽/端口              : " + t.Port);
				o.Add("  ONT编号                 : " + t.Id);
				o.Add("  ONT SN                  : " + t.Sn);
				o.Add("  谱文件ID                : " + t.Profile);
				foreach (KeyValuePair<string, string> e in t.EthVlan)
					o.Add("  ETH" + e.Key + " 原生VLAN            : " + e.Value);
				o.Add(Dashes);
			}
		}
		else if (w.Length == 4 && w[0] == "ont" && w[1] == "delete" && gpon)
		{
			string port = frameSlot + "/" + w[2];
			Ont t = Registered(port, w[3]);
			if (t == null)
				o.Add("  失败: ONT不存在");
			else if (OltStub.ServicePorts.Values.Any(p => p.Port == port && p.Ont == t.Id))
				o.Add("  失败: 该ONT还有业务虚端口, 请先删除");
			else
			{
				t.Id = -1;
				t.Profile = null;
				t.EthVlan.Clear();
				o.Add("  成功删除的ONT数: 1");
			}
		}
		else
			o.Add("  % 未知命令, 错误位于'^'所指位置");
		return o;
	}
}
