/*
 * Prints several hashes of a command-line text and checks that GZip and ZLib compression give that
 * text back. The text and a secret come from the arguments; the text is hashed directly and its
 * UTF-8 bytes are compressed. Each compressed result is decompressed again and compared byte by
 * byte with the original.
 */
using System;
using System.Linq;
using System.Text;
using ByteWarsTeachTool.Encryption;

namespace ByteWarsTeachTool.Encryption.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // Both the text and the secret are needed, so with fewer than two arguments it prints
            // usage and returns exit code 1 before hashing anything; extra arguments are ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- <text> <secret>");
                return 1;
            }
            string text = args[0];
            // Compression works on these UTF-8 bytes, so the round-trip checks compare bytes, not
            // strings.
            byte[] data = Encoding.UTF8.GetBytes(text);
            Console.WriteLine("MD5_32:     " + HashCalc.MD5_32(text));
            Console.WriteLine("MD5_16:     " + HashCalc.MD5_16(text));
            Console.WriteLine("SHA256:     " + HashCalc.SHA256(text));
            Console.WriteLine("HmacSHA256: " + HashCalc.HmacSHA256(text, args[1]));

            byte[] gzip = GZip.Compress(data);
            Console.WriteLine("GZip: {0} -> {1} bytes, UnCompress gives the text back: {2}",
                data.Length, gzip.Length, Same(data, GZip.UnCompress(gzip)));
            byte[] zlib = ZLib.Zip(data);
            // Zip.UnCompress gets the ZLib.Zip output too, which shows it reads the same format as
            // UnZip.
            Console.WriteLine("ZLib: {0} -> {1} bytes, UnZip gives the text back: {2}, Zip.UnCompress: {3}",
                data.Length, zlib.Length, Same(data, ZLib.UnZip(zlib)), Same(data, Zip.UnCompress(zlib)));
            return 0;
        }

        // UnCompress and UnZip return null for empty content, which stands for the empty text.
        private static bool Same(byte[] data, byte[] result)
        {
            return data.SequenceEqual(result ?? new byte[0]);
        }
    }
}
