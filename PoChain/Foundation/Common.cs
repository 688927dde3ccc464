/*
 * Small static helpers: new key strings, blank checks, decoding device byte strings, enum names,
 * MD5 hex digests and a per-type single instance holder.
 */
namespace Meltetix.Foundation
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static class Common
    {
        /// <summary>新的主键（32 位大写十六进制）</summary>
        public static string Guid
        {
            // "N" gives 32 hex digits with no hyphens.
            get { return System.Guid.NewGuid().ToString("N").ToUpper(); }
        }

        public static bool Nil(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>设备返回的字节串（ASCII/UTF-8）</summary>
        public static string ToString(byte[] value)
        {
            // Unlike Text, this keeps any trailing NULs.
            return Encoding.UTF8.GetString(value);
        }

        /// <summary>设备的定长字节串 → 字符串（截到第一个 \0）</summary>
        public static string Text(byte[] value, Encoding encoding)
        {
            string s = value == null ? string.Empty : encoding.GetString(value);
            int i = s.IndexOf('\0');
            // Bytes "AB\0\0" give "AB"; with no NUL the whole string is returned.
            return i < 0 ? s : s.Substring(0, i);
        }

        public static string Name(Enum value)
        {
            return Enum.GetName(value.GetType(), value);
        }
    }

    public static class Encrypt
    {
        /// <summary>MD5 十六进制串；length 16 取中间 16 位</summary>
        public static string Md5(string value, int length)
        {
            using (MD5 md5 = MD5.Create())
            {
                string hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? ""))).Replace("-", "");
                // BitConverter gives uppercase pairs; length 16 returns chars 8 to 23, any other
                // length all 32.
                return length == 16 ? hash.Substring(8, 16) : hash;
            }
        }
    }

    /// <summary>单例</summary>
    public static class SR<T> where T : new()
    {
        /// <summary>
        /// Created once per type argument T when SR&lt;T&gt; is first initialized.
        /// </summary>
        public static T Inst { get; } = new T();
    }
}
