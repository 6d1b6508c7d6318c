namespace RosApiUM.Olt
{
	/// <summary>
	/// Description of oltpon.
	/// </summary>
	public class Class_oltpon
	{
		/// <summary>
		/// One modem found on a port. 端口 holds the full 框/槽/端口 text, and 框, 槽 and 端 hold its parts
		/// when they are filled in.
		/// </summary>
		public Class_oltpon()
		{
			
		}
		/// <summary>
		/// 端口
		/// </summary>
		string 端口f;
		/// <summary>
		/// 端口
		/// </summary>
		public string 端口{
			get{return 端口f;}
			set{ 端口f = value;}
		}
		/// <summary>
		/// 光猫唯一标识符
		/// </summary>
		string 序列号f;
		/// <summary>
		/// 光猫唯一标识符
		/// </summary>
		public string 序列号{
			get{ return 序列号f; }
			set{ 序列号f = value; }
		}

		/// <summary>
		/// 端口的框
		/// </summary>
		string 框f;
		/// <summary>
		/// 端口的框
		/// </summary>
		public string 框{
			get{return 框f;}
			set{ 框f = value;}
		}

		/// <summary>
		/// 端口的槽
		/// </summary>
		string 槽f;
		/// <summary>
		/// 端口的槽
		/// </summary>
		public string 槽{
			get{return 槽f;}
			set{ 槽f = value;}
		}

		/// <summary>
		/// 端口的端
		/// </summary>
		string 端f;
		/// <summary>
		/// 端口的端
		/// </summary>
		public string 端{
			get{return 端f;}
			set{ 端f = value;}
		}
	}
	
	/// <summary>
	/// Registration data. ont号 is filled from the device reply in CheckRead.RegisterModem.
	/// </summary>
	public class Class_oltadd : Class_oltpon
	{
		/// <summary>
		///注册的光猫端口号
		/// </summary>
		string ont号f;
		
		/// <summary>
		///注册的光猫端口号
		/// </summary>
		public string ont号{
			get{ return ont号f; }
			set{ ont号f = value; }
		}

		/// <summary>
		/// VLANID
		/// </summary>
		string vlanidf;

		/// <summary>
		/// VLANID
		/// </summary>
		public string vlanid{
			get{ return vlanidf; }
			set{ vlanidf = value; }
		}


		/// <summary>
		/// 谱文件ID
		/// </summary>
		string profileidf;
		
		/// <summary>
		/// 谱文件ID
		/// </summary>
		public string profileid{
			get{ return profileidf; }
			set{ profileidf = value; }
		}
		
		/// <summary>
		/// 注册端口数量
		/// </summary>
		string 注册端口数量f;
		public string 注册端口数量{
			get{ return 注册端口数量f; }
			set{ 注册端口数量f = value; }
		}
	}

	/// <summary>
	/// Holds the deletion target. It is built either from parsed output in
	/// CheckRead.DeleteModemFindSN or from typed input in the form, and 索引 is filled from
	/// service-port output.
	/// </summary>
	public class Class_oltdel
	{
		/// <summary>
		/// 等待
		/// </summary>
		string 等待f;
		
		/// <summary>
		/// 等待
		/// </summary>
		public string 等待{
			get{ return 等待f; }
			set{ 等待f = value; }
		}
		/// <summary>
		/// 端口
		/// </summary>
		string 端口f;
		
		/// <summary>
		/// 端口
		/// </summary>
		public string 端口{
			get{ return 端口f; }
			set{ 端口f = value; }
		}

		/// <summary>
		/// 端口的框
		/// </summary>
		string 框f;
		
		/// <summary>
		/// 端口的框
		/// </summary>
		public string 框{
			get{ return 框f; }
			set{ 框f = value; }
		}

		/// <summary>
		/// 端口的槽
		/// </summary>
		string 槽f;
		
		/// <summary>
		/// 端口的槽
		/// </summary>
		public string 槽{
			get{ return 槽f; }
			set{ 槽f = value;}
		}

		/// <summary>
		/// 端口的端
		/// </summary>
		string 端f;
		
		/// <summary>
		/// 端口的端
		/// </summary>
		public string 端{
			get{ return 端f; }
			set{ 端f = value;}
		}

		/// <summary>
		///注册的光猫端口号
		/// </summary>
		string ont号f;
		
		/// <summary>
		///注册的光猫端口号
		/// </summary>
		public string ont号{
			get{ return ont号f; }
			set{ ont号f = value; }
		}

		/// <summary>
		/// 索引
		/// </summary>
		string 索引f;

		/// <summary>
		/// 索引
		/// </summary>
		public string 索引{
			get{ return 索引f; }
			set{ 索引f = value; }
		}
	}
}
