/*
 * Runs a Telnet session over one TCP socket, separating protocol negotiation from the text the
 * device sends. Connect resolves the host and starts a receive loop. Each OnRecievedData callback
 * strips IAC sequences with ProcessOptions, re-decodes the rest with ConverToChinese, stores and
 * raises it, then answers queued options through RespondToOptions, ArrangeReply and
 * DispatchMessage. Send writes a command plus CR LF, and WaitFor polls strWorkingData on the
 * caller's thread. Buffer, option list and reply string are reused across callbacks, relying on
 * one receive being outstanding at a time.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections;

namespace RosApiUM.Olt
{
    /// <summary>
    /// Carries the decoded text of one received packet to ET_Read handlers; getstr returns the same
    /// BackStr.
    /// </summary>
    public class Event_Telnet : EventArgs
    {
        public string BackStr;
        public Event_Telnet(string str)
        {
            BackStr = str;
        }

        public string getstr
        {
            get { return BackStr; }
        }
    }
    public delegate void TelEvent(object Sender, Event_Telnet E);

    public class TelnetClass
    {
        #region Constants

        /// <summary>
        /// Telnet command bytes from the protocol standard. IAC 255 marks a command,
        /// WILL/WONT/DO/DONT (251 to 254) negotiate an option, and SB 250 and SE 240 bracket a
        /// subnegotiation. They are held as chars so they compare directly with the
        /// one-char-per-byte strings built in ProcessOptions.
        /// </summary>
        private readonly char IAC = Convert.ToChar(255);
        private readonly char DO = Convert.ToChar(253);
        private readonly char DONT = Convert.ToChar(254);
        private readonly char WILL = Convert.ToChar(251);
        private readonly char WONT = Convert.ToChar(252);
        private readonly char SB = Convert.ToChar(250);
        private readonly char SE = Convert.ToChar(240);

        /// <summary>
        /// ArrangeReply answers an SB request carrying SEND with IS.
        /// </summary>
        private const char IS = (char)0;
        private const char SEND = (char)1;
        private const char INFO = '2';
        private const char VAR = '0';
        private const char VALUE = '1';
        private const char ESC = '2';
        private const char USERVAR = '3';

        #endregion

        #region Private Members

        private string m_strResp = "";
        /// <summary>
        /// Reused by every BeginReceive. OnRecievedData copies out the received bytes before
        /// re-arming, so the next read may overwrite it.
        /// </summary>
        private byte[] m_byBuff = new byte[100000];
        /// <summary>
        /// Option commands from the current packet, each held as a string; filled by ProcessOptions
        /// and emptied by RespondToOptions.
        /// </summary>
        private ArrayList m_ListOptions = new ArrayList();
        private Socket s;
        private IPEndPoint iep;
        /// <summary>
        /// Set true after a successful connect, and false when connecting fails, the peer closes or
        /// a receive fails.
        /// </summary>
        public bool IsOnline = false;

        #endregion

        #region 构造函数

        /// <summary>
        /// Only stores settings; nothing touches the network until Connect. CommandTimeout is in
        /// seconds and is used by WaitFor.
        /// </summary>
        public TelnetClass(string Address, int Port, int CommandTimeout)
        {
            address = Address;
            port = Port;
            timeout = CommandTimeout;
        }

        #endregion

        #region 提供方法和公共属性

        /// <summary>
        /// 连接telnet
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            try
            {
                // Uses the first address DNS returns, and the socket takes that address's family,
                // so an IPv6 first result gives an IPv6 connection.
                IPAddress ip = GetIP(address);
                iep = new IPEndPoint(ip, port);
                //socket实例化
                s = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                s.Connect(iep);

                AsyncCallback recieveData = new AsyncCallback(OnRecievedData);
                // The socket itself is the callback state, so OnRecievedData can end the read and
                // start the next one.
                s.BeginReceive(m_byBuff, 0, m_byBuff.Length, SocketFlags.None, recieveData, s);
                IsOnline = true;
                return true;
            }
            catch (Exception)
            {
                //地址解析或连接失败, 关闭这次的socket
                if (s != null)
                    s.Close();
                IsOnline = false;
                return false;
            }

        }

        /// <summary>
        /// 获取回话
        /// </summary>
        public string WorkingData
        {
            get
            {
                // Text of the latest packet only, replaced on each receive.
                return strWorkingDataX;
            }
        }

        /// <summary>
        /// 返回赋值
        /// </summary>
        public string backstr
        {
            get
            {
                // Text accumulated since the last successful WaitFor, the same buffer WaitFor
                // searches.
                return strWorkingData;
            }
        }


        public event TelEvent ET_Read;


        public string SessionLog
        {
            get
            {
                return strFullLog;
            }
        }

        public void Send(string message)
        {
            // The message and the line ending go out as two separate asynchronous sends.
            DispatchMessage(message);
            DispatchMessage("\r\n");
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="DataToWaitFor">期望返回</param>
        /// <returns></returns>
        public bool WaitFor(string DataToWaitFor)
        {
            DateTime d = DateTime.Now;
            // The deadline is now plus timeout seconds. With timeout 5, the loop gives up about
            // five seconds later, checking roughly every millisecond; with 0 it returns false at
            // once unless the text is already present.
            d = d.AddSeconds(timeout);
            long Timeout = d.Ticks;

            long CurrentTime;
            bool bReturn = true;
            while (strWorkingData.Contains(DataToWaitFor) == false)
            {
                DateTime d1 = System.DateTime.Now;
                CurrentTime = d1.Ticks;

                if (CurrentTime > Timeout)
                {
                    bReturn = false;
                    return bReturn;
                }

                Thread.Sleep(1);
            }

            // Clearing on success also discards anything received after the match, so the next
            // WaitFor sees only later data. After a timeout nothing is cleared, and the old text
            // stays searchable.
            strWorkingData = "";

            return bReturn;
        }

        #endregion

        #region 公共属性

        private string address;
        private int port;
        private int timeout;
        /// <summary>
        /// Appended to on the receive-callback thread, while WaitFor reads and resets it on the
        /// caller's thread.
        /// </summary>
        public string strWorkingData = "";
        private string strFullLog = "";
        private string strWorkingDataX = "";
        #endregion


        private void OnRecievedData(IAsyncResult ar)
        {
            try
            {
                // 创建通讯
                Socket sock = (Socket)ar.AsyncState;

                // 读取传入的字节
                int nBytesRec = sock.EndReceive(ar);
                if (nBytesRec > 0)
                {
                    try
                    {
                        //创建一个新的字节数组来放置传入的字节进行解析
                        byte[] byRes = new byte[nBytesRec];
                        // Only the first nBytesRec bytes belong to this read; beyond them m_byBuff
                        // may still hold bytes from a longer earlier read.
                        int n = 0;
                        for (n = 0; n < nBytesRec; n++)
                        {
                            byRes[n] = m_byBuff[n];
                        }

                        //返回解析的字符串
                        string strReceivedData = ProcessOptions(byRes);
                        strReceivedData = ConverToChinese(strReceivedData);
                        // Set before the empty check, so a packet holding only negotiation
                        // commands leaves WorkingData empty.
                        strWorkingDataX = strReceivedData;
                        if (strReceivedData != "")
                        {
                            //存储回应数据, 跨包累加, 由 WaitFor 清空
                            strWorkingData += strReceivedData;

                            // 触发事件
                            if (ET_Read != null)
                                ET_Read(this, new Event_Telnet(strReceivedData));
                            strFullLog += strReceivedData;
                        }

                        // Runs for every packet, after the text is stored, replying to whatever
                        // ProcessOptions queued.
                        RespondToOptions();


                    }
                    catch (Exception E3)
                    {
                        Console.WriteLine("接收数据的时候出错了! " + E3.Message);
                    }
                    //只在这里继续接收, 同一时间只有一个接收
                    sock.BeginReceive(m_byBuff, 0, m_byBuff.Length, SocketFlags.None, new AsyncCallback(OnRecievedData), sock);
                }
                else
                {
                    // Zero bytes means the peer closed the connection, so the socket is released
                    // and no further receive is started.
                    IsOnline = false;
                    sock.Shutdown(SocketShutdown.Both);
                    sock.Close();

                
                }
            }
            catch {
                //连接已断开
                IsOnline = false;
            }
        }

        private void RespondToOptions()
        {
            try
            {
                string strMsgProcessed;
                int i = 0;
                // Every queued option adds its reply to m_strResp, so all answers for one packet
                // go out in one DispatchMessage call. After that, both the reply string and the
                // list are reset.
                for (i = 0; i < m_ListOptions.Count; i++)
                {
                    strMsgProcessed = (string)m_ListOptions[i];
                    ArrangeReply(strMsgProcessed);
                }
                DispatchMessage(m_strResp);
                m_strResp = "";
                m_ListOptions.Clear();
            }
            catch (Exception E4)
            {
                Console.WriteLine("出错了,在回发数据的时候 " + E4.Message);
            }
        }

        private string ProcessOptions(byte[] byLineToProcess)
        {

            //回应
            string strDataLine = "";
            //全日志 作储存log
            string strWorkerString = "";
            //选项
            string strOption = "";
            //解析结果
            string strReceivedData = "";


            //查询循环
            bool bDone = false;
            //第一个选项坐标
            int nPosition = 0;
            //选项坐标
            int nPosition2 = 0;
            try
            {
                //字符转换
                for (int i = 0; i < byLineToProcess.Length; i++)
                {
                    // Each byte becomes the char with the same code, 0 to 255, so ConverToChinese
                    // and DispatchMessage can later recover the exact bytes.
                    char nextchar = Convert.ToChar(byLineToProcess[i]);
                    strWorkerString += Convert.ToString(nextchar);
                }

                while (!bDone)
                {
                    //检查IAC字符,这个字符通知一个进程是一个命令不是一行输入信息
                    int nStrLen = strWorkerString.Length;
                    // Each pass moves the text before the next IAC into strDataLine and removes
                    // one command. For bytes a b IAC DO 1 c d, the first pass queues IAC DO 1 and
                    // keeps ab; the second finds no IAC and adds cd, returning abcd.
                    nPosition = strWorkerString.IndexOf(Convert.ToString(IAC));

                    //如果处理等于 -1 意味着没有字符可以查询
                    if (nPosition > nStrLen)
                        nPosition = strWorkerString.Length;
                    if (nPosition != -1)
                    {
                        //用调用开始查询小于查询字符串动态消息到指定字符
                        strDataLine += strWorkerString.Substring(0, nPosition);
                        char[] cOption = strWorkerString.ToCharArray();

                        //判读字符是否是连接等等telnet命令, 包末尾的IAC后面没有字符
                        char cNextCharacter = nPosition + 1 < nStrLen ? cOption[nPosition + 1] : '\0';
                        // A negotiation is always three chars: IAC, the verb and the option code.
                        if ((cNextCharacter == DO) || (cNextCharacter == DONT) || (cNextCharacter == WILL) || (cNextCharacter == WONT))
                        {
                            //添加3个字符到选项命令
                            strOption = strWorkerString.Substring(nPosition, 3);

                            //Add to Options list
                            m_ListOptions.Add(strOption);
                            strWorkerString = strWorkerString.Substring(nPosition + 3);
                        }
                        else if (cNextCharacter == IAC)
                        {
                            //添加转义IAC字节到字符串 潜在二进制
                            strDataLine += IAC;
                            //删除两个IAC和继续
                            strWorkerString = strWorkerString.Substring(nPosition + 2);
                        }
                        else if (cNextCharacter == SB)
                        {
                            //iac之前的字符已在上面添加; 子选项到SE为止, 没有SE则到包末尾
                            nPosition2 = strWorkerString.IndexOf(Convert.ToString(SE), nPosition);
                            // The queued option runs from IAC through SE inclusive, or to the end
                            // of the packet if there is no SE. For example, IAC SB 24 1 IAC SE
                            // gives six chars, which ArrangeReply reads as verb SB, option 24 and
                            // request code 1 at index 3.
                            if (nPosition2 == -1)
                                nPosition2 = nStrLen - 1;

                            strOption = strWorkerString.Substring(nPosition, nPosition2 - nPosition + 1);
                            m_ListOptions.Add(strOption);

                            strWorkerString = strWorkerString.Substring(nPosition2 + 1);
                        }
                        else
                        {
                            //其他命令(NOP, GA 等)和包末尾的IAC: 跳过
                            strWorkerString = strWorkerString.Substring(Math.Min(nPosition + 2, nStrLen));
                        }
                    }
                    else
                    {
                        // With no IAC left, the remainder is plain data and the loop ends.
                        strDataLine += strWorkerString;
                        bDone = true;
                    }
                }//循环了
                strReceivedData = strDataLine;
            }
            catch (Exception E1)
            {
                // OnRecievedData catches this rethrow, so that packet's text is lost but receiving
                // continues.
                throw (new Exception("解析传入的字符串错误:" + E1.Message));
            }
            return strReceivedData;
        }

        /// <summary>
        ///转化域名到IP
        /// </summary>
        /// <param name="hostName"></param>
        /// <returns></returns>
        private static IPAddress GetIP(string hostName)
        {
            // A literal IP string resolves to itself. An empty result throws here, and Connect
            // turns that into a false return.
            return Dns.GetHostAddresses(hostName)[0];
        }

        /// <summary>
        /// 解析参数
        /// </summary>
        /// <param name="strOption"></param>
        private void ArrangeReply(string strOption)
        {
            try
            {
                char chThirdByte;
                char chSecondByte;
                char cFourthByte;
                char chResponse;
                bool bDoThis;

                bDoThis = false;
                // A shorter string cannot hold a verb and an option, so nothing is replied.
                if (strOption.Length < 3) return;

                chSecondByte = strOption[1];
                chThirdByte = strOption[2];

                // Only options 1 and 3 (echo and suppress-go-ahead in the Telnet option list) are
                // agreed to: DO becomes WILL, DONT WONT, WILL DO and WONT DONT. Every other option
                // is refused, so IAC DO 24 is answered with IAC WONT 24 and IAC WILL 24 with IAC
                // DONT 24.
                if ((chThirdByte == 1) || (chThirdByte == 3))
                {
                    bDoThis = true;
                }

                //处理选项串的字节。
                m_strResp += IAC;
                if (bDoThis == true)
                {
                    if (chSecondByte == DO)
                    {
                        chResponse = WILL;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == DONT)
                    {
                        chResponse = WONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == WILL)
                    {
                        chResponse = DO;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == WONT)
                    {
                        chResponse = DONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == SB)
                    {
                        // The fourth char is the request code; only a SEND request gets the reply
                        // IAC SB option IS IAC SE.
                        cFourthByte = strOption[3];
                        if (cFourthByte == SEND)
                        {
                            chResponse = SB;
                            m_strResp += chResponse;
                            m_strResp += chThirdByte;
                            m_strResp += IS;
                            m_strResp += IAC;
                            m_strResp += SE;
                        }
                    }
                }
                else
                {
                    if (chSecondByte == DO)
                    {
                        chResponse = WONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == DONT)
                    {
                        chResponse = WONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == WILL)
                    {
                        chResponse = DONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                    if (chSecondByte == WONT)
                    {
                        chResponse = DONT;
                        m_strResp += chResponse;
                        m_strResp += chThirdByte;
                    }
                }
            }
            catch (Exception E2)
            {
                throw (new Exception("解析参数时出错:" + E2.Message));
            }
        }


        /// <summary>
        /// 回复服务器
        /// </summary>
        /// <param name="strText"></param>
        private void DispatchMessage(string strText)
        {
            try
            {
                char[] chBuff = strText.ToCharArray();
                byte[] byBuff = new byte[chBuff.Length];
                // Each char is cast to one byte, keeping its low eight bits, so messages must use
                // chars 0 to 255. For example, 'A' sends 65 and the IAC char sends 255.
                for (int i = 0; i < chBuff.Length; i++)
                {
                    byBuff[i] = (byte)chBuff[i];
                }
                // The send completes in SendDataEnd. If Connect never created the socket, the
                // resulting exception is caught here and only printed.
                s.BeginSend(byBuff, 0, byBuff.Length, SocketFlags.None, new AsyncCallback(SendDataEnd), s);
            }
            catch (Exception E5)
            {
                Console.WriteLine("出错了,在回发数据的时候:" + E5.Message);
            }
        }

        public virtual void SendDataEnd(IAsyncResult IAR)
        {
            Socket s = (Socket)IAR.AsyncState;


            // EndSend is called only while the socket reports connected. The method is virtual, so
            // a subclass can change how completion is handled.
            if (s.Connected)
            {
                //发送完成; 接收由 OnRecievedData 继续, 不在这里另起
                try
                {
                    s.EndSend(IAR);
                }
                catch (Exception E6)
                {
                    Console.WriteLine("出错了,在发送数据的时候:" + E6.Message);
                }
            }


        }
        /// <summary>
        /// 编码转换
        /// </summary>
        /// <param name="str_origin"></param>
        /// <returns></returns>
        private string ConvertToGB2312(string str_origin)
        {
            // Undoes the one-char-per-byte mapping and decodes the bytes as GB2312 rather than the
            // default code page.
            char[] chars = str_origin.ToCharArray();
            byte[] bytes = new byte[chars.Length];
            for (int index = 0; index < chars.Length; index++)
            {
                int code = (int)chars[index];
                bytes[index] = (byte)code;
            }
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
            string s = encode.GetString(bytes);
            return s;
        }

        /// <summary>
        /// 到中文
        /// </summary>
        /// <param name="str_origin"></param>
        /// <returns></returns>
        private string ConverToChinese(string str_origin)
        {
            // Turns the byte-per-char text from ProcessOptions back into raw bytes and decodes
            // them with the system's default code page. Multi-byte text from the device then
            // becomes real characters.
            char[] chars = str_origin.ToCharArray();
            byte[] bytes = new byte[chars.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                bytes[i] = (byte)chars[i];
            }
            return Encoding.Default.GetString(bytes);
        }
    }
}
