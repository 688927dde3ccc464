/*
 * Holds one shared copy of each device struct, plus the product id and password, reached through
 * Instance(). Instance() creates the object lazily under a double-checked lock. InstanceDis()
 * drops the reference, so the next Instance() call builds a fresh object with every property back
 * at its default. The constructor is public, so other instances can exist beside the shared one.
 * The enums name the codes for units, sensor location, alarm type and start and stop modes.
 */
using Meltetix.API;

namespace Meltetix.API
{
    public sealed class StructModel
    {
        private static StructModel _instance = null;

        private static readonly object Padlock = new object();

        public StructModel()
        {
        }

        public static StructModel Instance()
        {
            if (_instance == null)
            {
                lock (Padlock)
                {
                    // Checked again under the lock so two threads that both saw null create only
                    // one object.
                    _instance = _instance ?? new StructModel();
                    return _instance;
                }
            }
            else
            {
                return _instance;
            }
        }
        public void InstanceDis()
        {
            _instance = null;
        }

        #region Properties

        /// <summary>
        /// Each property holds a struct copy: changing a field of what a getter returns alters only
        /// that copy, so assign the whole struct back to store it.
        /// </summary>
        public STRUCT_TIMESTAMP STRUCT_TIMESTAMP { get; set; }

        public STRUCT_TIMEDAY STRUCT_TIMEDAY { get; set; }

        public STRUCT_DEVSTA STRUCT_DEVSTA { get; set; }

        public STRUCT_ACTDATA STRUCT_ACTDATA { get; set; }

        public STRUCT_FILETYPE STRUCT_FILETYPE { get; set; }

        public STRUCT_SETSUM_M STRUCT_SETSUM_M { get; set; }

        public STRUCT_SETSUM_OALL STRUCT_SETSUM_OALL { get; set; }

        public STRUCT_SETSUM_OBLE STRUCT_SETSUM_OBLE { get; set; }

        public STRUCT_SETSUM_OWFI STRUCT_SETSUM_OWFI { get; set; }

        public STRUCT_SETSUM_OGSM STRUCT_SETSUM_OGSM { get; set; }

        public STRUCT_SETCHN STRUCT_SETCHN { get; set; }

        public STRUCT_GETSUM STRUCT_GETSUM { get; set; }

        public STRUCT_8BSETSUM STRUCT_8BSETSUM { get; set; }

        public STRUCT_SETFORMAT STRUCT_SETFORMAT { get; set; }

        public uint Devproid_pu32 { get; set; }

        public string PassWord { get; set; }

        #endregion
    }

    public enum MainUnitTable
    {
        MAINUNIT_TEMP = 0,
        MAINUNIT_HUMI = 1,
    }

    public enum TempUnitSubTable
    {
        SUBUNIT_TEMP_C = 0,
        SUBUNIT_TEMP_F = 1,
    }

    public enum HumiUnitSubTable
    {
        SUBUNIT_HUMI_RH = 0
    }

    public enum TimeUnitTable
    {
        TIMEUNIT_S = 0,
        TIMEUNIT_MS = 1,
        TIMEUNIT_US = 2,
        TIMEUNIT_NS = 3,
        TIMEUNIT_PS = 4,
    }

    public enum SensorLocation
    {
        SENSORLOCATION_INTERNAL = 0,
        SENSORLOCATION_EXTERNAL = 1,
        SENSORLOCATION_EXTERNAL_SHORT = 2,
        SENSORLOCATION_SEPARATED = 3,
    }

    public enum AlarmType
    {
        ALARMTYPE_SINGLE = 0,
        ALARMTYPE_ACC = 1,
    }

    public enum DeviceStartMode
    {
        // Device start mode definition
        STARTMODE_UNKNOWN = 0,
        /// <summary>
        /// These members count up implicitly from UNKNOWN = 0, so inserting one shifts the value of
        /// every member after it.
        /// </summary>
        STARTMODE_PRESSBUTTON,
        STARTMODE_IMMEDIATELY,
        STARTMODE_STARTAT,
    }

    public enum DeviceStopMode
    {
        // Device stop mode definition
        STOPMODE_UNKNOWN = 0,
        STOPMODE_PRESSBUTTON,
        STOPMODE_STORAGEFULL,
        STOPMODE_BATLOW,
        STOPMODE_BYUSB,
    }
}
