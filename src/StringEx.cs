using System;

namespace ByteWarsTeachTool
{
    public static class StringEx
    {
        /// <summary>
        /// 字节数组转字符串，字节之间以单个空格分隔
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="isHex">true: 每字节两位大写十六进制 ("0A FF 10")；false: 每字节十进制值</param>
        /// <returns></returns>
        public static string BytesToString(byte[] bytes, bool isHex)
        {
            return String.Join(" ", Array.ConvertAll(bytes, b => isHex ? b.ToString("X2") : b.ToString()));
        }
    }
}
