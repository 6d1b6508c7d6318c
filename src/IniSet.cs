/*
 * Reads and writes keys of a config.ini file in the application's base directory through the Win32
 * profile-string functions. ReadIni and WriteIni move plain text, while ReadIniDes and WriteIniDes
 * pass values through DecryptDES and EncryptDES. Those two use DES with the shared Keys array as
 * the IV and store the ciphertext as Base64. Both cipher methods return their input unchanged on
 * any failure.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;

namespace RosApiUM.Olt
{
    public class IniSet
    {

        /// <summary>
        /// 写入INI文件类
        /// </summary>
        /// <param name="sectin">头部名字</param>
        /// <param name="key">主键</param>
        /// <param name="Val">值</param>
        /// <param name="filepath">路径</param>
        /// <returns>是否成功</returns>
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string sectin, string key, string Val, string filepath);

        /// <summary>
        /// 读入INI文件类
        /// </summary>
        /// <param name="section">头部名字</param>
        /// <param name="key">主键</param>
        /// <param name="def">默认值</param>
        /// <param name="retVal">值</param>
        /// <param name="size">大小</param>
        /// <param name="filepath">路径</param>
        /// <returns>成功读取到的字节数</returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, Byte[] retVal, int size, string filepath);


        /// <summary>
        /// 读取某项Ini值
        /// </summary>
        /// <param name="Tree"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static  string ReadIni(string Tree, string Key)
        {
            Byte[] temp = new Byte[65535];//初始化缓冲区
            // The size passed is GetUpperBound(0), one less than the buffer length. If the section
            // or key is absent, the API copies the default text instead, so callers receive
            // "Error" as the value.
            int n = GetPrivateProfileString(Tree, Key, "Error", temp, temp.GetUpperBound(0), System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.ini");//执行代码
            //n 是字节数, 只解码这 n 个字节
            string s = Encoding.Default.GetString(temp, 0, n);

            return s;
        }

        /// <summary>
        /// 加强型DES计算ini文件的值
        /// </summary>
        /// <param name="Tree"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string ReadIniDes(string Tree, string Key)
        {
           
            Byte[] temp = new Byte[65535];//初始化缓冲区
            int n = GetPrivateProfileString(Tree, Key, "Error", temp, temp.GetUpperBound(0), System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.ini");//执行代码
            string s = Encoding.Default.GetString(temp, 0, n);
            // Trimming strips surrounding spaces before Base64 decoding. A missing key gives the
            // five-character default, which is not valid Base64. DecryptDES then catches the
            // failure and returns it unchanged, as it does for any stored text that fails to
            // decrypt.
            s = DecryptDES(s.Trim(), "CHANGEME");

            
            return s;
        }

        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Tree"></param>
        /// <param name="Key"></param>
        /// <param name="Val"></param>
        public static void WriteIni(string Tree, string Key, string Val)
        {
            if (!WritePrivateProfileString(Tree, Key, Val, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.ini"))
            {
                throw (new Exception("写入配置文件失败"));
            }

        }


        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="Tree"></param>
        /// <param name="Key"></param>
        /// <param name="Val"></param>
        public static void WriteIniDes(string Tree, string Key, string Val)
        {
            // The value is stored as Base64 ciphertext. If EncryptDES fails, it returns the plain
            // value, which is then written unencrypted.
            if (!WritePrivateProfileString(Tree, Key, EncryptDES(Val, "CHANGEME"), AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.ini"))
            {
                throw (new Exception("写入配置文件失败"));
            }

        }

        //获取系统路径
        public static string ExtPath
        {
            get
            {
                return AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
        }

        /// <summary>
        /// Serves as the CBC initialisation vector for both EncryptDES and DecryptDES, and its
        /// eight bytes match the DES block size. Changing it makes every value already written by
        /// WriteIniDes unreadable.
        /// </summary>
        static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="encryptString">待加密的字符串</param>
        /// <param name="encryptKey">加密密钥,要求为8位</param>
        /// <returns>加密成功返回加密后的字符串，失败返回源串</returns>
        public static string  EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                // Only the first eight characters of the key are used, and DES needs them to
                // encode to eight bytes. A shorter key makes Substring throw, and the catch then
                // returns the plain input.
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
             
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                // The provider's defaults apply, CBC mode with PKCS7 padding, so the output is
                // whole 8-byte blocks. A 5-byte input pads to 8 bytes, giving 12 Base64
                // characters; an 8-byte input gains a full padding block, giving 16 bytes and 24
                // characters.
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <param name="decryptKey">解密密钥,要求为8位,和加密密钥相同</param>
        /// <returns>解密成功返回解密后的字符串，失败返源串</returns>
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                // The whole key string is used here, so it must encode to exactly eight bytes, or
                // creating the decryptor throws and the input is returned.
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey);
                byte[] rgbIV = Keys;
                // Text that is not Base64, such as a value stored without encryption, throws here
                // and comes back unchanged from the catch.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {return decryptString;  
            }
        }

    }
}
