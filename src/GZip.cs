/*
 * Compresses a byte array into GZip format with SharpZipLib and inflates such data back, all in
 * memory. Compress writes the whole input through a GZipOutputStream into a MemoryStream.
 * UnCompress reads a GZipInputStream in fixed-size chunks and appends them to an output stream
 * that grows as needed.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace ByteWarsTeachTool.Encryption
{
	/// <summary>
	/// GZip压缩方案处理类
	/// 数据字节数组解压&压缩;
	/// </summary>
	public class GZip
	{
        /// <summary>
        /// 压缩字节数组;
        /// </summary>
        /// <param name="baseBytes"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] baseBytes)
        {
            MemoryStream ms = new MemoryStream();
            // The gzip stream is closed before ToArray is called because disposal writes the GZip
            // trailer, so reading ms inside the block could miss it.
            using(GZipOutputStream gzip = new GZipOutputStream(ms))
            {
                gzip.Write(baseBytes, 0, baseBytes.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// 解压字节数组
        /// </summary>
        /// <param name="baseBytes"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] UnCompress(byte[] baseBytes, int len = 4096)
        {
            // len is only the chunk size for each read, not a limit on the output size; a larger
            // len just means fewer reads.
            byte[] bytes = new byte[len];
            byte[] outBytes = null;
            using (MemoryStream stream = new MemoryStream(baseBytes))
            {
                using (GZipInputStream gzIn = new GZipInputStream(stream))
                {
                    using (MemoryStream msOut = new MemoryStream())
                    {
                        int readByteCount = 0;
                        while ((readByteCount = gzIn.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            msOut.Write(bytes, 0, readByteCount);
                            //--解决不够4096长度byte的进行转换失败的情况
                            outBytes = new byte[readByteCount];
                            Array.Copy(bytes, 0, outBytes, 0, readByteCount);
                        }
                        // When nothing was decompressed the loop never ran and outBytes stays
                        // null, so callers get null rather than an empty array.
                        if (msOut.Length > 0)
                        {
                            outBytes = msOut.ToArray();
                        }
                    }
                }
            }
            return outBytes;
        }
    }
}
