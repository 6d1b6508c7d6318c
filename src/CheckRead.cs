/*
 * Parses text read back from the device session and routes it by the current step name. Each
 * branch splits the reply into lines, reads labelled fields, and stores them in the shared objects
 * Lcp, TempCa and TempCd. It then calls back into Form_Olt, usually clearing Fm.cause to end the
 * step. Callers must fill TempCa or TempCd before the command's reply arrives, because the
 * branches read and write those instances.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace RosApiUM.Olt
{

	public class CheckRead
	{
		Form_Olt Fm;
		
		/// <summary>
		/// Each parsed port and serial pair from FindModem is appended here, and the whole list
		/// goes to Fm.AddFindModem.
		/// </summary>
		public List<Class_oltpon> Lcp = new List<Class_oltpon>();

		public Class_oltadd TempCa = new Class_oltadd();
		/// <summary>
		/// The deletion target is shared between the delete dialog, which replaces and fills it,
		/// and the two delete branches below.
		/// </summary>
		public Class_oltdel TempCd = new Class_oltdel();
		
		public CheckRead(Form_Olt fo)
		{
			Fm = fo;
		}


		/// <summary>
		/// Handles one chunk of output for the step named by 方法; an unknown step name does nothing.
		/// </summary>
		public void Check(string 方法, string readstr)
		{
			switch(方法)
			{
				case "登录":
					Login(readstr);

					if(readstr.Contains("5680"))
					{
						Fm.cause = "";

						Fm.tc.Send("enable");
						Fm.tc.Send("conf");
						Fm.tc.Send("sw la");
					}
					
					break;

				case "注册光猫":
					RegisterModem(readstr, TempCa);
					break;
					
				case "查找光猫":
					FindModem(readstr);
					if(readstr.LastIndexOf("5680")!=-1)
					{
						Fm.cause ="";
						Fm.AddFindModem(Lcp);
					}
					break;

				case "查找删除光猫":
					DeleteModemFindSN(readstr, TempCd);
					// Deletion by serial waits until both port and ONT number are set and "5680"
					// is present. Values parsed from earlier chunks stay on TempCd, so they still
					// count.
					if(TempCd.端口 != null && TempCd.ont号 != null)
					{
						if(readstr.LastIndexOf("5680") != -1)
						{
							Fm.DeleteModemFindSn(TempCd);
						}
					}
					break;

				case "查找删除服务":
					DeleteModemSerport(readstr);
					break;
					
				default:
					break;
			}
		}

		/// <summary>
		/// 登录检测信息提示
		/// </summary>
		/// <param name="readstr"></param>
		public void Login(string readstr)
		{
			// Each prompt takes one queued entry. The return means a chunk holding both prompts
			// sends only one entry, the one for "User name".
			if(readstr.Contains("User name"))
			{
				if(Fm.qssend.Count > 0)
				{
					Fm.tc.Send(Fm.qssend.Dequeue());
					return;
				}
			
			}
			if(readstr.Contains("User password"))
			{
				if(Fm.qssend.Count > 0)
				{
					Fm.tc.Send(Fm.qssend.Dequeue());
				}
			}
		}

		/// <summary>
		/// 匹配删除光猫
		/// </summary>
		public void DeleteModemFindSN(string readstr, Class_oltdel cd)
		{
			if(readstr.Contains("框/槽/端口"))
			{
				string[] str0 = Regex.Split(readstr,"\r\n");
				foreach (string item in str0) {
					
					// Only the text between the first and second colon is kept; for example,
					// "框/槽/端口 : 0/1/0" gives "0/1/0".
					string[] str1 =item.Split(':');
					if(str1[0].Trim() == "框/槽/端口")
					{
						cd.端口 = str1[1].Trim();
					}
				}
			}
			if(readstr.Contains("ONT编号"))
			{
				string[] str0 =Regex.Split(readstr,"\r\n");
				foreach (string item in str0) {
					string[] str1 =item.Split(':');
					if(str1[0].Trim() == "ONT编号")
					{
						cd.ont号 = str1[1].Trim();
					}
			
				}
			}
		}
		
		/// <summary>
		/// 匹配删除光猫业务板
		/// </summary>
		/// <param name="readstr"></param>
		public void DeleteModemSerport(string readstr)
		{
			if(readstr.Contains("common"))
			{
				string[] str0 = Regex.Split(readstr,"\r\n");
				for(int i=0;i<str0.Length;i++)
				{

					if(str0[i].Contains("common"))
					{
						// After Trim, spaces become commas, so the first token is the line's first
						// field; for example, "12 100 common" gives "12". If several lines match,
						// the last one wins.
						string[] str1 = str0[i].Trim().Replace(" ",",").Split(new Char []{','});
						
						TempCd.索引 =str1[0];
					}
				}
				// This runs whenever "common" is seen, even if no line produced an index, and ends
				// the step so a later reply holding "common" deletes nothing.
				Fm.cause = "";
				Fm.DeleteModemSerport(TempCd);
			}
		}
		
		/// <summary>
		/// 匹配并注册光猫
		/// </summary>
		public void RegisterModem(string readstr, Class_oltadd co)
		{
			if(readstr.Contains("ONT号"))
			{
				string[] str0 =Regex.Split(readstr,"\r\n");
				
				for(int i=0;i<str0.Length;i++)
				{
					if(str0[i].Contains("ONT号"))
					{
						// The value sits after the first comma as "label : value"; for example,
						// "x, ONT号 : 3" gives "3".
						string[] str1 =str0[i].Split(',');
						string[] str2 =str1[1].Split(':');
						co.ont号=  str2[1].Trim();
					}
				}
				Fm.cause = "";
				Fm.RegisterModem(co);
			}
		}
		
		/// <summary>
		/// 匹配光猫
		/// </summary>
		public void FindModem(string readstr)
		{
			if(readstr.Contains("ONT SN"))
			{
				// Records are separated by a dashed rule, and a block is kept only if both port
				// and serial were found in it.
				string[] str0 = Regex.Split(readstr, "--------------------------------------------------------------------------");

				for(int j=0; j < str0.Length;j++)
				{
					Class_oltpon temp = new Class_oltpon();
					string[] str1 =Regex.Split(str0[j],"\r\n");
					for(int i =0; i< str1.Length; i++)
					{
						string[] str2 =str1[i].Split(':');

						switch(str2[0].Trim())
						{
							case "框/槽/端口":
								temp.端口 = str2[1].Trim();
								break;
							case "ONT SN":
								temp.序列号 =str2[1].Trim();
								break;
							default:
								break;
						}
					}
					if(temp.端口 != null && temp.序列号 !=null)
					{
						Lcp.Add(temp);
						
					}

				}
			}
		}
	}
}
