/*
 * Compresses byte arrays with SharpZipLib's deflate streams and inflates them back, all in memory.
 * Zip pushes the whole input through a DeflaterOutputStream. UnZip reads an InflaterInputStream in
 * chunks of len bytes into an output stream, so data from Zip comes back unchanged through UnZip.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ByteWarsTeachTool.Encryption
{
	/// <summary>
	/// 使用了SharpZipLib类库的实现；
	/// </summary>
	public class ZLib
	{
        /// <summary>
        /// Zip字节流
        /// </summary>
        /// <param name="baseBytes"></param>
        /// <returns></returns>
        public static byte[] Zip(byte[] baseBytes)
        {
            MemoryStream ms = new MemoryStream();
            // Disposing the deflater flushes the final compressed block and checksum, which is why
            // ToArray runs only after the using block ends.
            using (DeflaterOutputStream zip = new DeflaterOutputStream(ms))
            {
                zip.Write(baseBytes, 0, baseBytes.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// UnZip解压字节流
        /// </summary>
        /// <param name="baseBytes"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] UnZip(byte[] baseBytes, int len = 4096)
        {
            // A negative len throws when the buffer is allocated; larger values only reduce the
            // number of reads, not the size of the output.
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
                            msOut.Write(bytes, 0, readByteCount);
                            //--解决不够4096长度byte的进行转换失败的情况
                            outBytes = new byte[readByteCount];
                            Array.Copy(bytes, 0, outBytes, 0, readByteCount);
                        }
                        // An empty result leaves outBytes null, because the loop body never ran.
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
