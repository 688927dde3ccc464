/*
 * A fixed-layout block of three text fields and a use counter. Each text field is a private byte
 * array of fixed size, exposed as a string property. Getters decode UTF-8 and stop at the first
 * NUL; setters clear the array and copy ASCII bytes in. A default struct has null arrays, so each
 * accessor allocates its array on first use.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Meltetix.API
{

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct sum_format_stru
    {
        /// <summary>
        /// Field order alone sets the layout: 12 + 20 + 20 bytes of text, then use_times_uc at
        /// offset 52.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        private byte[] model_no_s;

        public string Model_no_s
        {
            get
            {
                if (model_no_s == null)
                    model_no_s = new byte[12];
                // Bytes after the first NUL are dropped: { 'A', 'B', 0, 'C', ... } reads back as
                // "AB".
                string retrunString = Encoding.UTF8.GetString(model_no_s);
                try
                {
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                if (model_no_s == null)
                    model_no_s = new byte[12];
                // Clearing first leaves no tail from an earlier value: writing "AB" over "ABCD"
                // without it would read back as "ABCD".
                Array.Clear(model_no_s, 0, model_no_s.Length);
                // Encoding.ASCII turns each non-ASCII character into '?', so such a value does not
                // read back unchanged.
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(asciiBytes, model_no_s, asciiBytes.Length);
            }
        }

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        private byte[] sn_s;

        public string Sn_s
        {
            get
            {
                if (sn_s == null)
                    sn_s = new byte[20];
                string retrunString = Encoding.UTF8.GetString(sn_s);
                try
                {
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                if (sn_s == null)
                    sn_s = new byte[20];
                Array.Clear(sn_s, 0, sn_s.Length);
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(asciiBytes, sn_s, asciiBytes.Length);
            }
        }

        //web site
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        private byte[] website_s;

        public string Website_s
        {
            get
            {
                if (website_s == null)
                    website_s = new byte[20];
                string retrunString = Encoding.UTF8.GetString(website_s);
                try
                {
                    return retrunString.Split('\0')[0];
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            set
            {
                if (website_s == null)
                    website_s = new byte[20];
                Array.Clear(website_s, 0, website_s.Length);
                byte[] asciiBytes = Encoding.ASCII.GetBytes(value);
                Array.Copy(asciiBytes, website_s, asciiBytes.Length);
            }
        }

        public byte use_times_uc;
    }
}
