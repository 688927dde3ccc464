/*
 * Declares the host-side bindings to the cdecl exports of USBLIB.dll, plus the layout of one GSM
 * settings block they exchange. Each method maps a lower-case export name to a static method. Most
 * calls take a STRUCT_DEVSTA by value, the struct that Dev_getdevsta fills by reference, and
 * exchange one settings or data struct by ref, which the marshaller copies out to native memory
 * and back. Get and Set pairs share one struct type, so a block read by a getter can be edited and
 * handed to the matching setter.
 */
using System;
using System.Runtime.InteropServices;

namespace Meltetix.API
{
    public class SCSI
    {
        #region Properties

        /// <summary>
        /// The loader resolves this file on the first call into any import below, not when SCSI is
        /// first touched; if it can't be found, that call throws DllNotFoundException.
        /// </summary>
        public const string DllName = "USBLIB.dll";
        #endregion

        #region Methods

        /// <summary>
        /// Every bool result is marshalled as a 4-byte Win32 BOOL, so any nonzero value from the
        /// export reads as true.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "dev_loadlib")]
        public static extern bool Dev_loadlib();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "dev_freelib")]
        public static extern bool Dev_freelib();

        /// <summary>
        /// The only import here that fills a STRUCT_DEVSTA, including its 32-byte name array; the
        /// other calls get a copy of it by value, so nothing the native side writes into their copy
        /// comes back.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "dev_getdevsta")]
        public static extern bool Dev_getdevsta(ref STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_actdata")]
        public static extern bool Get_actdata(ref STRUCT_ACTDATA actdata_gps, STRUCT_DEVSTA devsta);

        /// <summary>
        /// caldata_pf is a float array, which the marshaller pins and passes as a bare pointer with
        /// no length, so native writes show up in it directly and the caller must size it for every
        /// calibration point.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_cal")]
        public static extern bool Get_cal(byte chno, ref byte calpoints_pu8, float[] caldata_pf, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_cal")]
        public static extern bool Set_cal(byte chno, ref byte calpoints_pu8, float[] caldata_pf, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_calend")]
        public static extern bool Set_calend(STRUCT_DEVSTA devsta);

        /// <summary>
        /// password_pu8 is pinned like the calibration array, so whatever the export writes into it
        /// is visible to the caller after the call, while pswsta_pu8 comes back through its
        /// reference.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_password")]
        public static extern bool Get_password(ref byte pswsta_pu8, byte[] password_pu8, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_password")]
        public static extern bool Set_password(byte[] password_pu8, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_format")]
        public static extern bool Get_format(ref STRUCT_SETFORMAT format_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_format")]
        public static extern bool Set_format(ref STRUCT_SETFORMAT format_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_devproid")]
        public static extern bool Get_devproid(ref uint devproid_pu32, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setsum_m")]
        public static extern bool Get_setsum_m(ref STRUCT_SETSUM_M setsumm_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setsum_m")]
        public static extern bool Set_setsum_m(ref STRUCT_SETSUM_M setsumm_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setsum_oall")]
        public static extern bool Get_setsum_oall(ref STRUCT_SETSUM_OALL setsumm_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setsum_oall")]
        public static extern bool Set_setsum_oall(ref STRUCT_SETSUM_OALL setsumm_gps, STRUCT_DEVSTA devsta);

        /// <summary>
        /// Set_setend, Set_calend, Set_setogsm_end and Set_setowfi_end carry nothing but the device
        /// struct.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setend")]
        public static extern bool Set_setend(STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setchn")]
        public static extern bool Get_setchn(byte chno, ref STRUCT_SETCHN setchn_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setchn")]
        public static extern bool Set_setchn(byte chno, ref STRUCT_SETCHN setchn_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_getsum")]
        public static extern bool Get_getsum(ref STRUCT_GETSUM getsum_gps, STRUCT_DEVSTA devsta);

        /// <summary>
        /// wr_p must point at an unmanaged buffer of at least len bytes that the caller allocates
        /// and frees, for example with Marshal.AllocHGlobal; addr and len pick the range passed to
        /// the export.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_data")]
        public static extern bool Get_data(byte chno, uint addr, IntPtr wr_p, uint len, STRUCT_DEVSTA devsta);

        /// <summary>
        /// A two-dimensional byte array is pinned and passed as one row-major block: for arr = new
        /// byte[n, 16], row i begins 16 * i bytes in. No length is sent, and this call takes no
        /// STRUCT_DEVSTA.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_getunitname")]
        public static extern bool Get_getunitname(byte mainunit, ref byte subunitnum_pu8, byte[,] arr);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setsum_oble")]
        public static extern bool Get_setsum_oble(ref STRUCT_SETSUM_OBLE setsumoble_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setsum_oble")]
        public static extern bool Set_setsum_oble(ref STRUCT_SETSUM_OBLE setsumoble_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setsum_ogsm")]
        public static extern bool Get_setsum_ogsm(ref STRUCT_SETSUM_OGSM setsumoble_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setsum_ogsm")]
        public static extern bool Set_setsum_ogsm(ref STRUCT_SETSUM_OGSM setsumoble_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setogsm_end")]
        public static extern bool Set_setogsm_end(STRUCT_DEVSTA devsta);

        /// <summary>
        /// The ushort outputs of Get_datalength and Get_datamul match the types of the
        /// datalength_u16 and datmul_u16 parameters of Get_datadetails.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_datalength")]
        public static extern bool Get_datalength(byte chno, ref ushort datalength_pu16, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_datamul")]
        public static extern bool Get_datamul(byte chno, ref ushort datmul_pu16, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_getchnmkt")]
        public static extern bool Get_getchnmkt(byte chno, byte mainunit, byte subunit, uint sample_points_act_u32, ref float mkt_pf, STRUCT_DEVSTA devsta);

        /// <summary>
        /// Returns void, so there is no success flag and every result comes back through the twelve
        /// ref parameters; it takes no STRUCT_DEVSTA, and the samples arrive in data_pu8, a pinned
        /// byte array sent without its length.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_datadetails")]
        public static extern void Get_datadetails(uint sample_points_u32, uint sample_interval_u32, float highlimit_f, float lowlimit_f, uint highdelay_u32, uint lowdelay_u32, byte hightype_u8, byte lowtype_u8, byte[] data_pu8, ushort datalength_u16, ushort datmul_u16, ref float max_pf, ref float min_pf, ref float avg_pf, ref uint nodatanum_pu32, ref uint high_timeofviolations_pu32, ref uint low_timeofviolations_pu32, ref uint high_nosofviolations_pu32, ref uint low_nosofviolations_pu32, ref uint alarm_first_location_high_pu32, ref uint alarm_first_location_low_pu32, ref byte alarm_flag_high_pu8, ref byte alarm_flag_low_pu8);

        /// <summary>
        /// The timestamp goes in and comes back through its reference; both zone arguments are
        /// declared as int and so cross as 32-bit values.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_cnvlocaltime")]
        public static extern bool Get_cnvlocaltime(ref STRUCT_TIMESTAMP1 cnvtime_gps, int inputtzh_s8, int inputtzm_u8);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_setsum_owfi")]
        public static extern bool Get_setsum_owfi(ref STRUCT_SETSUM_OWFI setsumowfi_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setsum_owfi")]
        public static extern bool Set_setsum_owfi(ref STRUCT_SETSUM_OWFI setsumowfi_gps, STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_setowfi_end")]
        public static extern bool Set_setowfi_end(STRUCT_DEVSTA devsta);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "get_idflag_owfi")]
        public static extern bool Get_idflag_owfi(ref uint idflag, STRUCT_DEVSTA devsta);

        #endregion
    }
    /// <summary>
    /// Its fields add up to 100 bytes, with reserved1 placing ssend_interval_u16 at offset 8 and
    /// reserved2 placing asend_interval_u16 at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STRUCT_SETSUM_OGSM
    {
        /// <summary>
        /// Private fields are still marshalled in declaration order, so this byte sits at offset 0
        /// even though code reaches it only through Gsmdisable_ctl_u8.
        /// </summary>
        private byte gsmdisable_ctl_u8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] reserved1;

        public byte smssleep_flag_u8;
        public byte smsstart_timeh_u8;
        public byte smsstart_timem_u8;
        public byte smsstop_timeh_u8;
        public byte smsstop_timem_u8;
        public ushort ssend_interval_u16;
        public byte stimeh_u8;
        public byte stimem_u8;
        public byte ssend_timetype_u8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] reserved2;

        public ushort asend_interval_u16;
        public byte atimeh_u8;
        public byte atimem_u8;
        public byte asend_timetype_u8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] reserved3;

        public byte phone4acallctl_u8;
        public byte phone3acallctl_u8;
        public byte phone2acallctl_u8;
        public byte phone1acallctl_u8;

        /// <summary>
        /// With CharSet.Ansi a ByValArray of char is marshalled as single-byte ANSI characters, so
        /// each phone number takes 20 bytes, not 40.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] phonenum1_str;

        public byte phone1sumctl_u8;
        public byte phone1alarmctl_u8;
        public byte phone1sta_u8;
        public byte phone1systemctl_u8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] phonenum2_str;

        public byte phone2sumctl_u8;
        public byte phone2alarmctl_u8;
        public byte phone2sta_u8;
        public byte phone2systemctl_u8;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] phonenum3_str;

        public byte phone3sumctl_u8;
        public byte phone3alarmctl_u8;
        public byte phone3sta_u8;
        public byte phone3systemctl_u8;

        public byte Gsmdisable_ctl_u8
        {
            get { return gsmdisable_ctl_u8; }
            set { gsmdisable_ctl_u8 = value; }
        }
    }
}
