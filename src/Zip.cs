/*
 * Inflates deflate-compressed byte arrays in memory with the same chunked read as ZLib.UnZip, so
 * it accepts what ZLib.Zip produces.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ByteWarsTeachTool.Encryption
{
	public class Zip
	{
        /// <summary>
        /// 解压字节数组
        /// </summary>
        /// <param name="baseBytes"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] UnCompress(byte[] baseBytes, int len = 4096)
        {
            // The buffer of len bytes is reused for every read, and each chunk is appended to
            // msOut, which ends up holding the full output.
            byte[] bytes = new byte[len];
            byte[] outBytes = null;
            using (MemoryStream stream = new MemoryStream(baseBytes))
            {
                using (InflaterInputStream zlibIn = new InflaterInputStream(stream))
                {
                    using (MemoryStream msOut = new MemoryStream())
                    {
                        int readByteCount = 0;
                        while ((readByteCount = zlibIn.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            // Read may return fewer bytes than were asked for, so only
                            // readByteCount bytes of the buffer are written each time.
                            msOut.Write(bytes, 0, readByteCount);
                            //--解决不够4096长度byte的进行转换失败的情况
                            outBytes = new byte[readByteCount];
                            Array.Copy(bytes, 0, outBytes, 0, readByteCount);
                        }
                        if (msOut.Length > 0)
                        {
                            // An input that inflates to nothing returns null instead of an empty
                            // array.
                            outBytes = msOut.ToArray();
                        }
                    }
                }
            }
            return outBytes;
        }
    }
}
