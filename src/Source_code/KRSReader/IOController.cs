/*
 * Converts between file bytes and uppercase hex text. ReadFiles turns a whole file into a string
 * with two characters per byte, and WriteFiles parses such a string back into bytes and writes
 * them to a new file. Both close their stream in a finally block and rethrow any error to the
 * caller.
 */
using System;
using System.IO;
using System.Text;

namespace KRSReader
{
    public class IOController
    {
        //byte[]->16进制字符串
        private string byteToHexStr(byte[] bytes)
        {
            try
            {
                // A null array yields an empty string; otherwise each byte becomes two uppercase
                // digits, so {0x0A, 0xFF} gives "0AFF".
                StringBuilder sb = new StringBuilder();
                if (bytes != null)
                {
                    //!同样采用大写
                    for (int i = 0; i < bytes.Length; i++)
                    {

                        sb.Append(bytes[i].ToString("X2"));

                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //16进制->byte[]
        private static byte[] strToHexByte(string hexString)

        {

            // Spaces are stripped first so input such as "0A FF" parses; each following pair of
            // characters is read as one base-16 byte, giving {0x0A, 0xFF}.
            hexString = hexString.Replace(" ", "");

            if ((hexString.Length % 2) != 0)

                hexString += " ";



            byte[] returnBytes = new byte[hexString.Length / 2];

            for (int i = 0; i < returnBytes.Length; i++)

                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);

            return returnBytes;

        }


        /// <summary>
        /// 读取数据文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>字符串</returns>
        public string ReadFiles(string path)
        {
            FileStream fileStream = null;
            try
            {

                // A missing path returns null rather than throwing, so callers receive null
                // instead of text.
                if (System.IO.File.Exists(path))
                {
                    fileStream = System.IO.File.OpenRead(path);
                    // The buffer is sized to the whole file and filled with a single Read call.
                    byte[] bytes = new byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);
                    fileStream.Flush();
                    return byteToHexStr(bytes);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }

            }

        }


        /// <summary>
        /// 将HEX类型数据以byte写入到本地
        /// </summary>
        public void WriteFiles(string data, string path)
        {
            FileStream fileStream = null;
            try
            {
                // File.Create overwrites any existing file at the path; if strToHexByte then
                // throws on malformed hex, the created file is left empty.
                fileStream = System.IO.File.Create(path);
                byte[] bytes = strToHexByte(data);
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Flush();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }


            }
        }
    }
}
