/*
 * Appends text lines to files in an OltLog folder under the application base directory. SendM
 * builds a per-day file name and a timestamped line, and WriteLog hands both to a new thread. On
 * that thread, write opens the file through CheckFile, then writes, flushes and closes it, all
 * under a lock shared by every instance. Errors while opening or writing are swallowed, so a
 * failed line is dropped silently.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;

namespace RosApiUM.Olt
{
public    class Log
    {

        /// <summary>
        /// 日志流
        ///日志文件，存储在系统日志文件文件夹中
        /// </summary>
        private StreamWriter sw;

        /// <summary>
        /// 各写日志线程共用 sw, 一次只让一个线程打开、写入、关闭
        /// </summary>
        private static readonly object swLock = new object();

        /// <summary>
        /// 创建文件并打开
        /// </summary>
        public void CheckFile(string Name)
        {

            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "OltLog");
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
                string FileName = directoryInfo + @"\" + Name + ".txt";
                // Opened in append mode with the system's default ANSI encoding. sw is replaced on
                // every call and closed again by write.
                sw = new StreamWriter(FileName, true, Encoding.Default);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="name">文本名称</param>
        /// <param name="str">日志内容</param>
        public void WriteLog(string name, string str)
        {
            string[] strs = new string[2];
            strs[0] = name;
            strs[1] = str;
            // Each message gets its own thread, so the lock prevents interleaved writes but not
            // reordering. Lines from calls made close together may land in any order.
            Thread thread = new Thread(write);
            thread.Start(strs);
        }

        /// <summary>
        /// 调用上层消息
        /// </summary>
        /// <param name="str">传递的信息</param>

        public void SendM(string str)
        {
            try
            {
                // The file name carries only the date, so all messages of one day share one file.
                WriteLog(("光猫日志" + DateTime.Now.ToString("yyyy年MM月dd日")), str + DateTime.Now.ToString("yyyy年MM月dd日-HH时mm分ss秒"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("出错了" + ex.ToString());
            }
        }
        /// <summary>
        /// 写
        /// </summary>
        /// <param name="sts"></param>
        public void write(object sts)
        {
            try
            {

                string[] st = (string[])sts;
                string filename = st[0];
                string str = st[1];
                lock (swLock)
                {
                    CheckFile(filename);
                    sw.WriteLine(str);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception)
            {

                
            }
        }
    }
}
