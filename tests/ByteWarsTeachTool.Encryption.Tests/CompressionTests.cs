/*
 * Checks the library's GZip and ZLib codecs against the .NET GZipStream and ZLibStream in both
 * directions. The library's output must decode with .NET, and .NET's output must decode with the
 * library. Zip.UnCompress must read ZLib data, and empty content must decompress to null. Read and
 * Write wrap a MemoryStream in whichever stream the factory opens.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace ByteWarsTeachTool.Encryption.Tests
{
    public class CompressionTests
    {
        // Longer than one 4096-byte read chunk, and not one repeated byte.
        private static readonly byte[] Data = MakeData(10000);

        private static byte[] MakeData(int length)
        {
            byte[] data = new byte[length];
            // The fixed seed gives the same bytes on every run, so any failure can be reproduced.
            new Random(7).NextBytes(data);
            return data;
        }

        private static byte[] Read(Func<Stream, Stream> open, byte[] compressed)
        {
            // CopyTo drains the decompressing stream to its end in whatever chunk sizes it uses.
            using (Stream input = open(new MemoryStream(compressed)))
            using (MemoryStream output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }

        private static byte[] Write(Func<Stream, Stream> open, byte[] data)
        {
            MemoryStream output = new MemoryStream();
            // Disposing the compression stream writes its final block and trailer, so output is
            // read only after the using ends; ToArray still works after the MemoryStream is
            // closed.
            using (Stream stream = open(output))
            {
                stream.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        [Fact]
        public void GZip_RoundTripsWithDotNetGZipStream()
        {
            Assert.Equal(Data, Read(s => new GZipStream(s, CompressionMode.Decompress), GZip.Compress(Data)));
            Assert.Equal(Data, GZip.UnCompress(Write(s => new GZipStream(s, CompressionMode.Compress), Data)));
        }

        [Fact]
        public void ZLib_RoundTripsWithDotNetZLibStream()
        {
            Assert.Equal(Data, Read(s => new ZLibStream(s, CompressionMode.Decompress), ZLib.Zip(Data)));
            Assert.Equal(Data, ZLib.UnZip(Write(s => new ZLibStream(s, CompressionMode.Compress), Data)));
        }

        [Fact]
        public void ZipUnCompress_ReadsDotNetZLibStream()
        {
            Assert.Equal(Data, Zip.UnCompress(Write(s => new ZLibStream(s, CompressionMode.Compress), Data)));
        }

        [Fact]
        public void EmptyContent_DecompressesToNull()
        {
            // An empty input does not come back as an empty array but as null, so callers must
            // handle null.
            Assert.Null(GZip.UnCompress(GZip.Compress(new byte[0])));
            Assert.Null(ZLib.UnZip(ZLib.Zip(new byte[0])));
            Assert.Null(Zip.UnCompress(ZLib.Zip(new byte[0])));
        }
    }
}
