/*
 * Pins HashCalc's output formats to fixed expected values. MD5_32 gives lowercase hex or raw
 * bytes, and MD5_16 gives an uppercase slice of it. SHA256 gives Base64 or raw bytes, and
 * HmacSHA256 gives Base64 of the ASCII hex digest. Other tests cover what a null encoding or a
 * null secret falls back to.
 */
using System;
using System.Text;
using Xunit;

namespace ByteWarsTeachTool.Encryption.Tests
{
    public class HashCalcTests
    {
        private const string Fox = "The quick brown fox jumps over the lazy dog";

        [Fact]
        public void MD5_32_GivesPublishedVectorAsHexAndBytes()
        {
            Assert.Equal("9e107d9d372bb6826bd81d3542a419d6", HashCalc.MD5_32(Fox));
            // FromHexString turns the same hex into its 16 raw bytes, so MD5_32ToBytes must return
            // the digest itself, not its text.
            Assert.Equal(Convert.FromHexString("9e107d9d372bb6826bd81d3542a419d6"), HashCalc.MD5_32ToBytes(Fox));
        }

        [Fact]
        public void MD5_32_NullEncodingMeansUtf8()
        {
            // "é" is one byte in Latin-1 but two in UTF-8, so the digests differ.
            Assert.Equal(HashCalc.MD5_32("é", Encoding.UTF8), HashCalc.MD5_32("é"));
            // Because Latin-1 differs, the Equal above shows the default really is UTF-8 and not a
            // single-byte encoding.
            Assert.NotEqual(HashCalc.MD5_32("é", Encoding.Latin1), HashCalc.MD5_32("é"));
            Assert.Equal(HashCalc.MD5_32ToBytes("é", Encoding.UTF8), HashCalc.MD5_32ToBytes("é"));
        }

        [Fact]
        public void MD5_16_GivesMiddleSixteenHexDigitsUppercase()
        {
            // This is characters 8 to 23 of the MD5_32 hex "9e107d9d372bb682…", upper-cased.
            Assert.Equal("372BB6826BD81D35", HashCalc.MD5_16(Fox));
        }

        [Fact]
        public void SHA256_GivesPublishedVectorAsBase64AndBytes()
        {
            byte[] expected = Convert.FromHexString("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad");
            // SHA256 is Base64 of the 32 raw digest bytes, not of hex text.
            Assert.Equal(Convert.ToBase64String(expected), HashCalc.SHA256("abc"));
            Assert.Equal(expected, HashCalc.SHA256ToBytes("abc"));
        }

        [Fact]
        public void HmacSHA256_GivesBase64OfLowercaseHexDigest()
        {
            string hex = "f7bc83f430538424b13298e6aa6fb143ef4d59a14946175997479dbc2d1a3cd8";
            // HmacSHA256 instead encodes the 64 ASCII hex characters, which gives a result of 88
            // characters.
            Assert.Equal(Convert.ToBase64String(Encoding.ASCII.GetBytes(hex)), HashCalc.HmacSHA256(Fox, "key"));
        }

        [Fact]
        public void HmacSHA256_NullSecretEqualsEmptySecret()
        {
            Assert.Equal(HashCalc.HmacSHA256(Fox, ""), HashCalc.HmacSHA256(Fox, null));
        }
    }
}
