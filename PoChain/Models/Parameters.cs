/*
 * Holds the settings, readings and statistics of one logging device as a serializable set of
 * properties, with a few derived getters such as CanSet, the Fahrenheit measuring range and the
 * alarm status text. Nearly every member is virtual, and the base setter and check methods do
 * nothing or return false, so any conversion, validation or recalculation comes from an override.
 * The constructor fills defaults and gives the per-limit value, flag and text arrays three slots
 * each; arrays and lists it does not touch start null. Clone makes a deep copy through binary
 * serialization, and Clone(filterStr) also narrows and time-sorts the copy's record table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Meltetix.Models
{
    /// <summary>
    /// BinaryFormatter in Clone walks every field, including auto-property backing fields, so it
    /// needs this attribute. Adding a property of a non-serializable type would make both Clone
    /// overloads throw at run time.
    /// </summary>
    [Serializable]
    public class Parameters : ICloneable
    {
        /// <summary>
        /// 设备协议模式
        /// </summary>
        public int DeviceProtocolMode { get; set; }

        /// <summary>
        /// 设备协议版本
        /// </summary>
        public int ProtocolVersion { get; set; }

        /// <summary>
        /// 设备工作模式
        /// </summary>
        public int DeviceWorkMode { get; set; }

        /// <summary>
        /// Decides from DeviceWorkMode whether settings may be written: mode 0 never, mode 2
        /// always, mode 1 only while DeviceStateValue is below 7, and any other mode never. For
        /// example, mode 1 with state 6 gives true, and mode 1 with state 7 gives false.
        /// </summary>
        public bool CanSet
        {
            get
            {
                switch (DeviceWorkMode)
                {
                    case 0:
                        return false;
                    case 1:
                        return DeviceStateValue < 7;
                    case 2:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Parameters()
        {
            // Many of these properties are virtual, so a derived override runs here before the
            // derived constructor body, and it must not rely on fields that body sets. SerialNum
            // starts as empty text, not null.
            SerialNum = "";

            // Each per-limit array gets three slots, so indices 0 to 2 are valid; entries start as
            // 0, false or null.
            UpperLimitTempValue = new float[3];
            LowerLimitTempValue = new float[3];
            UpperLimitHumiValue = new float[3];
            LowerLimitHumiValue = new float[3];

            AlarmDelayUpperTempValue = new int[3];
            AlarmDelayLowerTempValue = new int[3];
            AlarmDelayUpperHumiValue = new int[3];
            AlarmDelayLowerHumiValue = new int[3];
            AlarmEventUpTemp = new int[3];
            AlarmTypeUpperTempValue = new int[3];
            AlarmTypeLowerTempValue = new int[3];
            AlarmEventDownTemp = new int[3];

            MarkRecord = new List<string>();

            AlarmStatusUpTempValue = new int[3];
            AlarmStatusDownTempValue = new int[3];
            TotalTimeUpTempDesc = new string[3];

            TotalTimeDownTempDesc = new string[3];
            TotalTimeUpTempValue = new int[3];
            TotalTimeDownTempValue = new int[3];

            // Only the humidity unit text gets a default; Sensor1TempUnitDesc stays null until
            // set.
            Sensor2HumiUnitDesc = "%RH";

            // Temperature calibration defaults to the range -5 to 5 in steps of 0.1. The humidity
            // step RegulateIncrementHumi is never set here and stays 0.
            RegulateRangeMaxTemp = 5;
            RegulateRangeMinTemp = -5;
            RegulateIncrementTemp = 0.1f;
            // Temperature alarm thresholds default to -40..90 and the measuring range to -30..70,
            // and humidity measures 0..100. These plain properties are separate from the
            // Celsius-only MeasureRangeTemp pair set at the end.
            AlarmRangeMaxTemp = 90;
            AlarmRangeMinTemp = -40;
            MeasuringRangeUpperTemp = 70;
            MeasuringRangeLowerTemp = -30;
            MeasuringRangeUpperHumi = 100;
            MeasuringRangeLowerHumi = 0;
            AlarmTypeLowerTempValue = new int[3];
            AlarmTypeUpperHumiValue = new int[3];
            AlarmTypeLowerHumiValue = new int[3];
            AlarmStatusUpHumiValue = new int[3];
            TotalTimeUpHumiValue = new int[3];
            TotalTimeUpHumiDesc = new string[3];
            AlarmEventUpHumi = new int[3];
            AlarmStatusDownHumiValue = new int[3];
            TotalTimeDownHumiValue = new int[3];
            TotalTimeDownHumiDesc = new string[3];
            AlarmEventDownHumi = new int[3];
            AlarmStatusUpTempDesc = new string[3];
            AlarmStatusDownTempDesc = new string[3];

            AlarmDelayUpperHumiDesc = new string[3];
            AlarmDelayLowerHumiDesc = new string[3];

            AlarmDelayUpperTempDesc = new string[3];
            AlarmDelayLowerTempDesc = new string[3];

            AlarmStatusUpHumiDesc = new string[3];
            AlarmStatusDownHumiDesc = new string[3];

            UpperLimitTempAviable = new bool[3];
            LowerLimitTempAviable = new bool[3];

            AlarmDelayUpperTempAviable = new bool[3];
            AlarmDelayLowerTempAviable = new bool[3];

            AlarmDelayUpperHumiAviable = new bool[3];
            AlarmDelayLowerHumiAviable = new bool[3];

            TotalTimeUpTempAviable = new bool[3];
            TotalTimeDownTempAviable = new bool[3];

            TotalTimeUpHumiAviable = new bool[3];
            TotalTimeDownHumiAviable = new bool[3];

            AlarmStatusUpTempAviable = new bool[3];
            AlarmStatusDownTempAviable = new bool[3];

            AlarmStatusUpHumiAviable = new bool[3];
            AlarmStatusDownHumiAviable = new bool[3];

            AlarmTypeUpperTempAviable = new bool[3];
            AlarmTypeLowerTempAviable = new bool[3];

            AlarmTypeUpperHumiAviable = new bool[3];
            AlarmTypeLowerHumiAviable = new bool[3];

            AlarmEventUpTempAviable = new bool[3];
            AlarmEventDownTempAviable = new bool[3];

            AlarmEventUpHumiAviable = new bool[3];
            AlarmEventDownHumiAviable = new bool[3];

            AlarmUpperViableTemp = new bool[3];
            AlarmLowerViableTemp = new bool[3];
            AlarmUpperViableHumi = new bool[3];
            AlarmLowerViableHumi = new bool[3];

            // Humidity alarm thresholds default to 0..100, and humidity calibration to -20..20.
            AlarmRangeMaxHumi = 100f;
            AlarmRangeMinHumi = 0f;

            RegulateRangeMaxHumi = 20f;
            RegulateRangeMinHumi = -20f;
            TempAlarmUpperSelectState = new int[3]; //温度上限值选择的报警类型
            TempAlarmLowerSelectState = new int[3];
            HumiAlarmUpperSelectState = new int[3];
            HumiAlarmLowerSelectState = new int[3];

            IsCompatible = false;

            // ShadowNumber starts at 0, so a new instance reports no shadow size until one is
            // assigned.
            ShadowNumber = 0;
            // expectStopTime begins as the literal text "Unknow" until a real stop time is
            // written.
            expectStopTime = "Unknow";
            EltType = false;

            // The Fahrenheit getters convert from these Celsius values on every read; no
            // Fahrenheit value is stored.
            MeasureRangeTempUpperC = 70f;
            MeasureRangeTempLowerC = -30f;
        }

        /// <summary>
        /// The constructor assigns this virtual property, so an override setter already runs during
        /// construction.
        /// </summary>
        public virtual bool IsCompatible
        {
            get;
            set;

        }

        #region Device Parameters

        /// <summary>
        /// 设备名称，0：X1-温湿，1：X2-温度
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// 设备型号属性
        /// </summary>
        public virtual int ModelValue { get; set; }
        /// <summary>
        /// 设备型号描述
        /// </summary>
        public virtual string ModelDesc { get; set; }

        /// <summary>
        /// 品名
        /// </summary>
        public virtual string ProductCode { get; set; }
        /// <summary>
        /// SN号
        /// </summary>
        public virtual string SerialNum { get; set; }

        /// <summary>
        /// 货单号是否可用
        /// </summary>
        public virtual bool TravelNumAvailable { get; set; }
        /// <summary>
        /// 货单号
        /// </summary>
        public virtual string TravelNum { get; set; }
        /// <summary>
        /// 货单号描述
        /// </summary>
        public virtual string TravelDesc { get; set; }

        /// <summary>
        /// 温度单位属性
        /// </summary>
        public virtual int SensorTempUnitVAL { get; set; }
        /// <summary>
        /// 温度单位
        /// </summary>
        public virtual string Sensor1TempUnitDesc { get; set; }
        /// <summary>
        /// 传感器1温度通道名
        /// </summary>
        public virtual string Sensor1TempName { get; set; }

        /// <summary>
        /// 湿度单位属性
        /// </summary>
        public virtual int Sensor2HumiUnitVAL { get; set; }
        /// <summary>
        /// 湿度单位
        /// </summary>
        public virtual string Sensor2HumiUnitDesc { get; set; }
        /// <summary>
        /// 传感器2湿度通道名
        /// </summary>
        public virtual string Sensor2HumiName { get; set; }

        /// <summary>
        /// 循环记录模式
        /// </summary>
        public virtual bool AllowCycleAvailable { get; set; }
        /// <summary>
        /// The base version ignores the text. AllowCycleAvailable, AllowCycleValue and
        /// AllowCycleDesc change only through an override or direct assignment.
        /// </summary>
        public virtual void SetAllowCycle(string cycle)
        {
        }
        /// <summary>
        /// 时间选择开关
        /// </summary>
        public virtual bool DispalyTimeAvailable { get; set; }

        /// <summary>
        /// 传感器数目
        /// </summary>
        public virtual int SensorNumberValue { get; set; }
        /// <summary>
        /// 传感器类型 - 温度
        /// </summary>
        public virtual int SensorTypeValue { get; set; }
        /// <summary>
        /// 温度传感器类型描述
        /// </summary>
        public virtual string SensorTypeTempDesc { get; set; }
        /// <summary>
        /// 温度传感器类型集合
        /// </summary>
        public virtual List<string> SensorTypeTempCollection { get; set; }
        /// <summary>
        /// 湿度传感器类型
        /// </summary>
        public int SensorTypeHumi { get; set; }
        /// <summary>
        /// Does nothing here, so SensorTypeValue and SensorTypeTempDesc are not kept in step by the
        /// base class.
        /// </summary>
        public virtual void SetSensorType(string Desc)
        {
        }

        /// <summary>
        /// 传感器性能标签开关
        /// </summary>
        public bool SensorSetAvailable { get; set; }

        /// <summary>
        /// 温度高限值
        /// </summary>
        public virtual float[] UpperLimitTempValue { get; set; }
        /// <summary>
        /// 温度高限描述
        /// </summary>
        public virtual string[] UpperLimitTempDSC { get; set; }
        /// <summary>
        /// 温度低限描述
        /// </summary>
        public virtual string[] LowerLimitTempDSC { get; set; }
        /// <summary>
        /// 湿度高限描述
        /// </summary>
        public virtual string[] UpperLimitHumiDSC { get; set; }
        /// <summary>
        /// 湿度低限描述
        /// </summary>
        public virtual string[] LowerLimitHumiDSC { get; set; }

        /// <summary>
        /// 报警设置最大范围摄氏度
        /// 这个参数单位是摄氏度,但是单位要代入上下限值
        /// 这样即使是华氏度也可以得到正确的上下限判定点
        /// 因为是单位是摄氏度,所以不能靠TempUnitValue以及对应的描述
        /// </summary>
        public float MeasureRangeTempUpperC { get; set; }
        /// <summary>
        /// Lower end of the Celsius measuring range, default -30.
        /// </summary>
        public float MeasureRangeTempLowerC { get; set; }
        /// <summary>
        /// Computed as C × 9/5 + 32 and rounded to one decimal. The default 70 °C gives 158.0 °F,
        /// and 36.6 °C gives 97.88, returned as 97.9. It has no backing field, so Clone does not
        /// carry it; the copy recomputes it from its own Celsius value.
        /// </summary>
        public float MeasureRangeTempUpperF
        {
            get
            {
                return (float)Math.Round(MeasureRangeTempUpperC * 9.0 / 5 + 32, 1);
            }
        }
        /// <summary>
        /// Same conversion for the lower end: the default -30 °C gives -22.0 °F.
        /// </summary>
        public float MeasureRangeTempLowerF
        {
            get
            {
                return (float)Math.Round(MeasureRangeTempLowerC * 9.0 / 5 + 32, 1);
            }
        }

        /// <summary>
        /// 温度高限是否可用
        /// </summary>
        public virtual bool[] UpperLimitTempAviable { get; set; }
        /// <summary>
        /// 温度低限值
        /// </summary>
        public virtual float[] LowerLimitTempValue { get; set; }
        /// <summary>
        /// 温度低限是否可用
        /// </summary>
        public virtual bool[] LowerLimitTempAviable { get; set; }
        /// <summary>
        /// 湿度高限值
        /// </summary>
        public virtual float[] UpperLimitHumiValue { get; set; }
        /// <summary>
        /// 湿度高限是否可用
        /// </summary>
        public virtual bool[] UpperLimitHumiAviable { get; set; }
        /// <summary>
        /// 湿度低限值
        /// </summary>
        public virtual float[] LowerLimitHumiValue { get; set; }
        /// <summary>
        /// 湿度低限是否可用
        /// </summary>
        public virtual bool[] LowerLimitHumiAviable { get; set; }

        /// <summary>
        /// 温度上限值选择的报警类型
        /// </summary>
        public int[] TempAlarmUpperSelectState { get; set; }
        /// <summary>
        /// 温度下限值选择的报警类型
        /// </summary>
        public int[] TempAlarmLowerSelectState { get; set; }
        /// <summary>
        /// 湿度上限值选择的报警类型
        /// </summary>
        public int[] HumiAlarmUpperSelectState { get; set; }
        /// <summary>
        /// 湿度下限值选择的报警类型
        /// </summary>
        public int[] HumiAlarmLowerSelectState { get; set; }

        /// <summary>
        /// 温度测量范围上限
        /// </summary>
        public virtual float MeasuringRangeUpperTemp { get; set; }
        /// <summary>
        /// 温度测量范围下限
        /// </summary>
        public virtual float MeasuringRangeLowerTemp { get; set; }
        /// <summary>
        /// 湿度测量范围上限
        /// </summary>
        public virtual float MeasuringRangeUpperHumi { get; set; }
        /// <summary>
        /// 湿度测量范围下限
        /// </summary>
        public virtual float MeasuringRangeLowerHumi
        {
            get;
            set;
        }

        //Utcl时间与本地时间相互转换操作
        public virtual void UTCToLocalTime(int timeZone, DateTime previousTime, ref DateTime laterTime)
        {
        }

        /// <summary>
        /// Like UTCToLocalTime, the base version leaves laterTime exactly as passed in. Only an
        /// override fills it from timeZone and previousTime.
        /// </summary>
        public virtual void LocalTimeToUTC(int timeZone, DateTime previousTime, ref DateTime laterTime)
        {
        }

        /// <summary>
        /// 时区是否可用
        /// </summary>
        public virtual bool TimeZoneAvailable { get; set; }
        /// <summary>
        /// 时区小时
        /// </summary>
        public virtual int TimeZoneHour { get; set; }
        /// <summary>
        /// 时区分钟
        /// </summary>
        public virtual int TimeZoneMintue { get; set; }
        /// <summary>
        /// 时区描述
        /// </summary>
        public virtual string TimeZoneDesc { get; set; }

        /// <summary>
        /// 时区描述集合，T003-002-CE改写获取时区描述的方式
        /// </summary>
        public virtual List<string> TimeZoneCollection { get; set; }

        /// <summary>
        /// CSV密码锁
        /// </summary>
        public int CsvPassword { get; set; }

        /// <summary>
        /// 延时启动时间
        /// </summary>
        public int DelayTimeValue { get; set; }
        /// <summary>
        /// 延时启动显示描述
        /// </summary>
        public virtual string DelayTimeDSC { get; set; }

        /// <summary>
        /// The start-mode group has an availability flag, the raw value, its display text and the
        /// list of choices. The base class never derives the text from the value, and
        /// StartModelCollection starts null.
        /// </summary>
        public virtual bool StartModelAvailable { get; set; }
        public virtual int StartModelValue { get; set; }
        public virtual string StartModelDesc { get; set; }
        public virtual List<string> StartModelCollection { get; set; }

        /// <summary>
        /// 终止按钮设置否允许停止开关
        /// </summary>
        public virtual bool ButtonStopAllowAvailable { get; set; }
        /// <summary>
        /// 设备终止按键生效方式：0=不允许终止，1=允许终止，2=软件允许终止
        /// </summary>
        public virtual int ButtonStopAllowValue { get; set; }
        /// <summary>
        /// 设备终止方式描述：允许终止 or 不允许终止
        /// </summary>
        public virtual string ButtonStopAllowDesc { get; set; }
        /// <summary>
        /// 设备终止方式描述集合：允许终止 or 不允许终止
        /// </summary>
        public virtual List<string> ButtonStopAllowValueCollection { get; set; }
        /// <summary>
        /// No-op in the base class; ButtonStopAllowValue keeps whatever was assigned directly.
        /// </summary>
        public virtual void SetButtonStopAllow(string Desc)
        {
        }

        /// <summary>
        /// 温度上限报警延时
        /// </summary>
        public int[] AlarmDelayUpperTempValue { get; set; }
        /// <summary>
        /// Each alarm-delay limit has a value array, an availability array and a text array, all
        /// with three slots from the constructor and sharing indices 0..2.
        /// </summary>
        public bool[] AlarmDelayUpperTempAviable { get; set; }
        public virtual string[] AlarmDelayUpperTempDesc { get; set; }

        /// <summary>
        /// 温度下限报警延时
        /// </summary>
        public int[] AlarmDelayLowerTempValue { get; set; }
        public bool[] AlarmDelayLowerTempAviable { get; set; }
        public virtual string[] AlarmDelayLowerTempDesc { get; set; }

        /// <summary>
        /// 湿度上限报警延时
        /// </summary>
        public int[] AlarmDelayUpperHumiValue { get; set; }
        public bool[] AlarmDelayUpperHumiAviable { get; set; }
        public virtual string[] AlarmDelayUpperHumiDesc { get; set; }

        /// <summary>
        /// 湿度下限报警延时
        /// </summary>
        public int[] AlarmDelayLowerHumiValue { get; set; }
        /// <summary>
        /// Here the text array is declared before the flag array; the order makes no difference,
        /// since both get three slots in the constructor.
        /// </summary>
        public virtual string[] AlarmDelayLowerHumiDesc { get; set; }
        public bool[] AlarmDelayLowerHumiAviable { get; set; }
        /// <summary>
        /// 报警累计时间描述
        /// </summary>
        public virtual string ElapsedTimeDesc { get; set; }
        /// <summary>
        /// 记录间隔类型
        /// </summary>
        public int IntervalType { get; set; }
        /// <summary>
        /// 记录间隔 Day
        /// </summary>
        public int IntervalDay { get; set; }
        /// <summary>
        /// 记录间隔值 Second
        /// </summary>
        public virtual int IntervalValue { get; set; }
        /// <summary>
        /// 记录间隔描述
        /// </summary>
        public virtual string IntervalDesc { get; set; }

        /// <summary>
        /// X3 一天之内最大记录间隔为 1小时
        /// </summary>
        public virtual int IntervalOptionMaxHour { get; set; }

        /// <summary>
        /// 循环记录方式
        /// </summary>
        public virtual int CycleValue { get; set; }

        /// <summary>
        /// 总时间
        /// </summary>
        public virtual Dictionary<string, int> TotalTimeDesc { get; set; }
        /// <summary>
        /// 设备可记录条数
        /// </summary>
        public virtual int DeviceCapacityActual { get; set; }
        /// <summary>
        /// 设备最大记录条数
        /// </summary>
        public virtual int DevicerCapacityMax { get; set; }
        /// <summary>
        /// 当前记录条数
        /// </summary>
        public int RecordsNumberActual { get; set; }

        /// <summary>
        /// 文件记录大小
        /// </summary>
        /// 
        public int ShadowNumber { get; set; }

        /// <summary>
        /// 记录DATATABLE
        /// </summary>
        /// 
        public virtual DataTable RecordDT { get; set; }

        /// <summary>
        /// 最高记录温度
        /// </summary>
        public virtual float MaxTemValue { get; set; }
        /// <summary>
        /// 最低记录温度
        /// </summary>
        public virtual float MinTemValue { get; set; }
        /// <summary>
        /// 平均记录温度
        /// </summary>
        public virtual float AverageTemValue { get; set; }
        /// <summary>
        /// 最高记录湿度
        /// </summary>
        public virtual float MaxHumiValue { get; set; }
        /// <summary>
        /// 最低记录湿度
        /// </summary>
        public virtual float MinHumiValue { get; set; }
        /// <summary>
        /// 平均记录湿度
        /// </summary>
        public virtual float AverageHumiValue { get; set; }
        /// <summary>
        /// Count and sum holders for statistics. Nothing in this class updates them, and the base
        /// CalculateParameters returns false without touching them.
        /// </summary>
        public int RecordCount { get; set; }
        public float ValidTemSum { get; set; }
        public int ValidTemCount { get; set; }
        /// <summary>
        /// 记录起始时间
        /// </summary>
        public DateTime FirstRecordTimeValue { get; set; }
        /// <summary>
        /// 记录终止时间
        /// </summary>
        public DateTime LastRecordTimeValue { get; set; }

        /// <summary>
        /// 温度上限报警次数
        /// </summary>
        public int[] AlarmEventUpTemp { get; set; }
        /// <summary>
        /// Each alarm-event counter array is paired with a flag array of the same index. Both are
        /// allocated for every limit in the constructor.
        /// </summary>
        public bool[] AlarmEventUpTempAviable { get; set; }
        /// <summary>
        /// 温度下限报警次数
        /// </summary>
        public int[] AlarmEventDownTemp { get; set; }
        public bool[] AlarmEventDownTempAviable { get; set; }
        /// <summary>
        /// 湿度上限报警次数
        /// </summary>
        public int[] AlarmEventUpHumi { get; set; }
        public bool[] AlarmEventUpHumiAviable { get; set; }
        /// <summary>
        /// 湿度下限报警次数
        /// </summary>
        public int[] AlarmEventDownHumi { get; set; }
        public bool[] AlarmEventDownHumiAviable { get; set; }

        /// <summary>
        /// 温度上限报警累计时间
        /// </summary>
        public int[] TotalTimeUpTempValue { get; set; }
        /// <summary>
        /// The accumulated alarm time has a value, a text and a flag per slot. The base class does
        /// not build the text from the value.
        /// </summary>
        public virtual string[] TotalTimeUpTempDesc { get; set; }
        public bool[] TotalTimeUpTempAviable { get; set; }
        /// <summary>
        /// 温度下限报警累计时间
        /// </summary>
        public int[] TotalTimeDownTempValue { get; set; }

        public virtual string[] TotalTimeDownTempDesc { get; set; }
        public bool[] TotalTimeDownTempAviable { get; set; }

        /// <summary>
        /// 湿度上限报警累计时间
        /// </summary>
        public int[] TotalTimeUpHumiValue { get; set; }

        public virtual string[] TotalTimeUpHumiDesc { get; set; }
        public bool[] TotalTimeUpHumiAviable { get; set; }
        /// <summary>
        /// 湿度下限报警累计时间
        /// </summary>
        public int[] TotalTimeDownHumiValue { get; set; }
        public virtual string[] TotalTimeDownHumiDesc { get; set; }
        public bool[] TotalTimeDownHumiAviable { get; set; }

        /// <summary>
        /// 合理时间温度描述
        /// </summary>
        public virtual string ReasonableTimeTempDSC { get; set; }

        /// <summary>
        /// 合理时间温度
        /// </summary>
        public int ReasonableTimeTempValue { get; set; }

        /// <summary>
        /// Temperature has this availability flag, while humidity has ReasonableTimeHumiVirtual in
        /// its place. Both are plain booleans with no logic attached.
        /// </summary>
        public virtual bool ReasonableTimeTempAviable { get; set; }

        /// <summary>
        /// 合理时间湿度描述
        /// </summary>
        public virtual string ReasonableTimeHumiDSC { get; set; }

        /// <summary>
        /// 合理时间湿度
        /// </summary>
        public int ReasonableTimeHumiValue { get; set; }

        public bool ReasonableTimeHumiVirtual { get; set; }

        /// <summary>
        /// 首次温度报警时间
        /// </summary>
        public virtual DateTime FirstTiggeredTempValue { get; set; }
        /// <summary>
        /// 首次湿度报警时间
        /// </summary>
        public virtual DateTime FirstTiggeredHumiValue { get; set; }

        /// <summary>
        /// Alarm status per limit has value, text and flag arrays; the constructor gives all twelve
        /// of them three slots.
        /// </summary>
        public int[] AlarmStatusUpTempValue { get; set; }
        public virtual string[] AlarmStatusUpTempDesc { get; set; }
        public bool[] AlarmStatusUpTempAviable { get; set; }

        public int[] AlarmStatusDownTempValue { get; set; }
        public virtual string[] AlarmStatusDownTempDesc { get; set; }
        public bool[] AlarmStatusDownTempAviable { get; set; }

        public int[] AlarmStatusUpHumiValue { get; set; }
        public virtual string[] AlarmStatusUpHumiDesc { get; set; }
        public bool[] AlarmStatusUpHumiAviable { get; set; }

        public int[] AlarmStatusDownHumiValue { get; set; }
        public virtual string[] AlarmStatusDownHumiDesc { get; set; }
        public bool[] AlarmStatusDownHumiAviable { get; set; }
        /// <summary>
        /// Whole-device alarm state, which DeviceAlarmStatusDesc turns into text.
        /// </summary>
        public virtual int DeviceAlarmStatusValue { get; set; }
        /// <summary>
        /// Derived text only. 0 gives the "normal" string, and any other value, including a
        /// negative one, gives the "alarm" string.
        /// </summary>
        public virtual string DeviceAlarmStatusDesc
        {
            get
            {
                if (DeviceAlarmStatusValue == 0)
                    return "正常";
                else
                    return "报警";
            }
        }

        /// <summary>
        /// These time bounds are kept apart from FirstRecordTimeValue and LastRecordTimeValue; the
        /// class does not keep the two pairs in step.
        /// </summary>
        public DateTime MaxRecordTime { get; set; }
        public DateTime MinRecordTime { get; set; }

        #region MKT温度
        public bool MKTAvailable { get; set; }
        public float MKTValue { get; set; }
        #endregion

        #region Start Mode
        /// <summary>
        /// Repeated-start, pause, password and CSV settings each pair a raw int with display text.
        /// The choice lists start null.
        /// </summary>
        public bool RepeatedlyStartAvailable { get; set; }
        public int RepeatedlyStartValue { get; set; }
        public virtual string RepeatedlyStartDesc { get; set; }
        public virtual List<string> RepeatedlyStartCollection { get; set; }
        #endregion Start Mode
        #region Pause
        public bool PauseAllowAvailable { get; set; }
        public int PauseAllowValue { get; set; }
        public virtual string PauseAllowDesc { get; set; }
        public virtual List<string> PauseAllowCollection { get; set; }
        #endregion Pause
        #region Password
        public int PasswordAllowValue { get; set; }
        public virtual string PasswordAllowDesc { get; set; }
        #endregion Password

        #region CSV
        public int CsvAllowValue { get; set; }
        public virtual string CsvAllowDesc { get; set; }
        #endregion CSV

        #region alarm
        /// <summary>
        /// AlarmModeTempCollection holds ints, unlike the string lists of the other choice groups,
        /// and it starts null.
        /// </summary>
        public virtual int AlarmModeTempValue { get; set; }
        public virtual string AlarmModeTempDesc { get; set; }
        public virtual List<int> AlarmModeTempCollection { get; set; }

        /// <summary>
        /// SetAlarmParStatus in the base class leaves these per-limit selectable flags as they are.
        /// </summary>
        public virtual bool[] AlarmUpperViableTemp { get; set; }//报警上限可选状态
        public virtual bool[] AlarmLowerViableTemp { get; set; }//报警下限可选状态
        public virtual bool[] AlarmUpperViableHumi { get; set; }//报警上限可选状态
        public virtual bool[] AlarmLowerViableHumi { get; set; }//报警下限可选状态
        public virtual bool IdealRegionViableTemp { get; set; }//理想区域可选状态
        public virtual bool IdealRegionViableHumi { get; set; }//理想区域可选状态
        /// <summary>
        /// No-op in the base class.
        /// </summary>
        public virtual void SetAlarmParStatus()
        {

        }
        /// <summary>
        /// Alarm type per limit. The value and flag arrays get three slots, but none of the four
        /// text arrays is allocated, so those stay null until set.
        /// </summary>
        public int[] AlarmTypeUpperTempValue { get; set; }
        public virtual string[] AlarmTypeUpperTempDesc { get; set; }
        public bool[] AlarmTypeUpperTempAviable { get; set; }

        public int[] AlarmTypeLowerTempValue { get; set; }
        public virtual string[] AlarmTypeLowerTempDesc { get; set; }
        public bool[] AlarmTypeLowerTempAviable { get; set; }

        public int[] AlarmTypeUpperHumiValue { get; set; }
        public virtual string[] AlarmTypeUpperHumiDesc { get; set; }
        public bool[] AlarmTypeUpperHumiAviable { get; set; }

        public int[] AlarmTypeLowerHumiValue { get; set; }
        public virtual string[] AlarmTypeLowerHumiDesc { get; set; }
        public bool[] AlarmTypeLowerHumiAviable { get; set; }

        /// <summary>
        /// One choice list shared by all four alarm-type texts; it starts null.
        /// </summary>
        public virtual List<string> AlarmTypeDescCollection { get; set; }

        public int AlarmModeHumiValue { get; set; }
        public virtual string AlarmModeHumiDesc { get; set; }
        public virtual bool Sensor2AlarmAviable { get; set; }
        #endregion alarm

        #region Device State
        /// <summary>
        /// 设备工作状态值
        /// </summary>
        public int DeviceStateValue { get; set; }
        /// <summary>
        /// Stored apart from DeviceStateValue; CanSet reads only DeviceStateValue and ignores this
        /// flag.
        /// </summary>
        public virtual bool DeviceStatusStopped { get; set; }
        /// <summary>
        /// 设备工作状态描述
        /// </summary>
        public virtual string DeviceStateDesc { get; set; }

        /// <summary>
        /// 电池值
        /// </summary>
        public int BatteryValue { get; set; }
        /// <summary>
        /// 电池描述
        /// </summary>
        public virtual string BatteryDesc { get; set; }
        #endregion Device State

        #region Storage Model
        /// <summary>
        /// Storage-model group: availability, raw value, choices and text, with no link between
        /// them in the base class.
        /// </summary>
        public virtual bool StroageModelAvailable { get; set; }
        public virtual int StroageModelValue { get; set; }
        public virtual List<string> StroageModelCollection { get; set; }
        public virtual string StroageModelDesc { get; set; }
        #endregion

        #region Firmware
        public int FirmwareVersionValue { get; set; }
        public virtual string FirmwareVersionDesc { get; set; }
        #endregion Firmware

        #region Stop Mode
        public int StopModeSetByButtonValue { get; set; }
        /// <summary>
        /// The base version ignores value, so StopModeSetByButtonValue is unchanged.
        /// </summary>
        public virtual void SetStopByButton(bool value)
        {
        }
        public int StopModeSetBySoftwareValue { get; set; }
        public virtual string StopModeSetBySoftwareDesc { get; set; }
        public virtual bool StopModeSetAvailable { get; set; }
        /// <summary>
        /// 终止方式设置描述
        /// </summary>
        public virtual string StopModeSetDesc { get; set; }

        /// <summary>
        /// The actual stop-mode fields are kept apart from the StopModeSet fields; the base class
        /// links neither to the other.
        /// </summary>
        public bool StopModeActualAvailable { get; set; }
        public int StopModeActualValue { get; set; }
        /// <summary>
        /// 终止方式实际描述
        /// </summary>
        public virtual string StopModeActualDesc { get; set; }
        #endregion ST
        #region saved from device
        /// <summary>
        /// Starts as an empty list, not null, so entries can be added at once.
        /// </summary>
        public List<string> MarkRecord { get; set; }
        public DateTime ConfigurationTime { get; set; }
        /// <summary>
        /// The base class does not derive TimingStartUniversal from TimingStart or the reverse.
        /// </summary>
        public DateTime TimingStart { get; set; }
        /// <summary>
        /// 记录开始时间，统一转成UTC，因为导出PDF时，要转成UTC
        /// </summary>
        public virtual DateTime TimingStartUniversal { get; set; }
        public DateTime TimingStop { get; set; }
        /// <summary>
        /// Held as a plain string, and copied by Clone like every other field.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// csv加密
        /// </summary>
        public int CsvEncrypt { get; set; }
        #endregion
        #region 临时生成PDF
        /// <summary>
        /// 临时生成pdf的Value
        /// </summary>
        public int TemporaryPdfValue { get; set; }
        /// <summary>
        /// 临时生成pdf描述
        /// </summary>
        public virtual string TemporaryPdfDesc { get; set; }
        public virtual List<string> TemporaryPdfCollection { get; set; }
        #endregion

        #region 显示时间
        /// <summary>
        /// 显示时间是否可用
        /// </summary>
        public virtual bool DisplayTimeValueAvailable { get; set; }
        /// <summary>
        /// 显示时间值
        /// </summary>
        public int DisplayTimeValue { get; set; }
        /// <summary>
        /// 显示时间描述
        /// </summary>
        public virtual string DisplayTimeDesc { get; set; }
        /// <summary>
        ///显示时间描述集合 
        /// </summary>
        public virtual List<string> DisplayTimeCollection { get; set; }
        #endregion

        #region Display Mode
        /// <summary>
        /// 3-T004-01 老系列是DisplayModeValue属性
        /// </summary>
        public int DisplayModeValue { get; set; }
        /// <summary>
        /// 3-T004-01 老系列是DisplayModeDesc属性
        /// </summary>
        public string DisplayModeDesc { get; set; }
        /// <summary>
        /// 显示模式是否可用
        /// </summary>
        public int MarkCountAvailable { get; set; } //T004-01 显示模式
        /// <summary>
        /// 温度校准值
        /// </summary>
        public virtual float RegulateTValue { get; set; }
        /// <summary>
        /// 修改温度校准
        /// </summary>
        /// <param name="value"></param>
        public virtual void SetRegulateTValue(float value)
        {
        }
        /// <summary>
        /// 设备时间
        /// </summary>
        public DateTime DeviceTime { get; set; }
        /// <summary>
        /// 湿度校准值
        /// </summary>
        public virtual float RegulateHValue { get; set; }
        /// <summary>
        /// 修改湿度校准
        /// </summary>
        /// <param name="value"></param>
        public virtual void SetRegulateHValue(float value)
        {
        }
        /// <summary>
        /// Availability flag for humidity calibration; SetRegulateHValue in the base class ignores
        /// both it and its argument.
        /// </summary>
        public virtual bool RegulateHAvailable { get; set; }
        #endregion
        /// <summary>
        /// 循环记录周期数
        /// </summary>
        public int CycelRecordSum { get; set; }

        #region Alarm RegulateRange
        /// <summary>
        /// 温度报警阈值的最大值
        /// </summary>
        public virtual float AlarmRangeMaxTemp { get; set; }
        /// <summary>
        /// 温度报警阈值的最小值
        /// </summary>
        public virtual float AlarmRangeMinTemp { get; set; }
        /// <summary>
        /// 湿度报警阈值的最大值
        /// </summary>
        public float AlarmRangeMaxHumi { get; set; }
        /// <summary>
        /// 湿度报警阈值的最小值
        /// </summary>
        public float AlarmRangeMinHumi { get; set; }
        //温度校准阈值的最大值
        public float RegulateRangeMaxTemp { get; set; }
        //温度校准阈值的最小值
        public float RegulateRangeMinTemp { get; set; }
        /// <summary>
        /// Temperature calibration step, default 0.1. The humidity step below has no default and
        /// stays 0.
        /// </summary>
        public float RegulateIncrementTemp { get; set; }
        //湿度校准阈值的最大值
        public float RegulateRangeMaxHumi { get; set; }
        //湿度校准阈值的最小值
        public float RegulateRangeMinHumi { get; set; }
        public float RegulateIncrementHumi { get; set; }
        #endregion

        #region MultiDevice
        /// <summary>
        /// Both addresses default to 0.
        /// </summary>
        public virtual int NewDeviceAddress { get; set; }
        public virtual int OldDeviceAddress { get; set; }
        #endregion MultiDevice

        #region Key Tone
        public virtual bool KeyToneAllowAvailable { get; set; }
        public virtual int KeyToneAllowValue { get; set; }
        public virtual string KeyToneAllowDesc { get; set; }
        /// <summary>
        /// No-op here; the Key Tone value and text change only by direct assignment or an override.
        /// </summary>
        public virtual void SetKeyToneAllow(string str)
        {

        }
        #endregion Key Tone
        /// <summary>
        /// 记录长度
        /// </summary>
        public int RecordLength { get; set; }

        /// <summary>
        /// 分包收数据时每一包的记录数
        /// </summary>
        public int PacketRecordNumber { get; set; }  //一包记录数
        /// <summary>
        /// 分包收数据时的速度
        /// </summary>
        public int UploadSpeed { get; set; }  //速度
        /// <summary>
        /// 上一次连接时间，用于压力测试，每14分钟才进入一次界面Upload.List.
        /// </summary>
        public DateTime lastTimeConnect { get; set; }
        /// <summary>
        /// Virtual, and its default is assigned in the constructor through this property, so an
        /// override setter runs at that point.
        /// </summary>
        public virtual string expectStopTime { get; set; }
        /// <summary>
        /// 实际终止时间
        /// </summary>
        public string RealStopTimeDesc { get; set; }
        #region Alarm Tone
        /// <summary>
        /// 声音警报
        /// </summary>
        public virtual bool AlarmToneAllowAvailable { get; set; }
        public virtual int AlarmToneAllowValue { get; set; }
        public virtual string AlarmToneAllowDesc { get; set; }
        public virtual List<string> AlarmToneAllowCollection { get; set; }
        /// <summary>
        /// The base alarm-tone setter ignores its text, as does SetAlarmToneInerval below.
        /// </summary>
        public virtual void SetAlarmToneAllow(string str)
        {
        }

        /// <summary>
        /// 声音警报间隔
        /// </summary>
        public virtual bool AlarmToneInervalAvailable { get; set; }
        public virtual int AlarmToneInervalValue { get; set; }
        public virtual string AlarmToneInervalDesc { get; set; }
        public virtual void SetAlarmToneInerval(string str)
        {
        }
        /// <summary>
        /// Choice list for the alarm-tone interval; it starts null.
        /// </summary>
        public virtual List<string> AlarmToneInervalCollection { get; set; }
        #endregion Alarm Tone
        #region IntervalShortened
        /// <summary>
        /// 间隔缩短
        /// </summary>
        public virtual bool IntervalShortenedAvailable { get; set; }
        public virtual int IntervalShortenedValue { get; set; }
        public virtual string IntervalShortenedDesc { get; set; }
        /// <summary>
        /// No-op here.
        /// </summary>
        public virtual void SetIntervalShortened(string str)
        {
        }
        #endregion IntervalShortened
        public virtual int AllowCycleValue { get; set; }
        public virtual string AllowCycleDesc { get; set; }
        public virtual List<string> AllowCycleCollection { get; set; }
        #region modify in Global
        /// <summary>
        /// Builds a new two-item list on every read, with "allow" at index 0 and "forbid" at index
        /// 1, so changes made to a returned list are not kept.
        /// </summary>
        public List<string> EnableDisableCollection
        {
            get
            {
                return new List<string> { "允许", "禁止" };
            }
        }
        /// <summary>
        /// Returns false without touching SerialNum.
        /// </summary>
        public virtual bool SetSerialNum(string serial)
        {
            return false;
        }
        /// <summary>
        /// This string overload returns false, while the int overload below returns nothing;
        /// neither changes the unit fields in the base class.
        /// </summary>
        public virtual bool SetTempUnit(string Desc)
        {
            return false;
        }
        /// <summary>
        /// These string setters do nothing in the base class. The matching Value and Desc
        /// properties change only by direct assignment or an override.
        /// </summary>
        public virtual void SetPauseAllow(string Desc)
        {
        }
        public virtual void SetTemporaryPdf(string Desc)
        {
        }
        public virtual void SetStartMode(string Desc)
        {
        }
        public virtual void SetDisplayTime(string Desc)
        {
        }
        public virtual void SetStorageModel(string Desc)
        {
        }
        public virtual void SetRepeatedlyStart(string Desc)
        {
        }
        #endregion
        public virtual void SetTempUnit(int unit)
        {
        }
        /// <summary>
        /// No-op, so the range defaults from the constructor stay in place unless an override
        /// changes them.
        /// </summary>
        public virtual void ModifyParameterRang()
        {

        }

        #region PDF Language
        public virtual int PdfLanguageValue { get; set; }
        public virtual string PdfLanguageDesc { get; set; }
        public virtual List<string> PdfLanguageCollection { get; set; }
        /// <summary>
        /// No-op in the base class; PdfLanguageValue and PdfLanguageDesc are not updated.
        /// </summary>
        public virtual void SetPdfLanguage(string language)
        {
        }
        public virtual bool PdfLanguageAvailable { get; set; }
        #endregion

        /// <summary>
        /// 设备影子记录是否可用
        /// </summary>
        public virtual bool shadowAvailable { get; set; }
        #endregion

        /// <summary>
        /// The base check returns false for any input, null arrays and counts included, without
        /// reading them.
        /// </summary>
        public virtual bool AlarmLegitimacyTemp(float[] UP, float[] Down, int upNumber, int downNumber)
        {
            return false;
        }

        /// <summary>
        /// Returns false for any pair of values.
        /// </summary>
        public virtual bool AlarmLegitimacyHumi(float UP, float Down)
        {
            return false;
        }

        //T003-002-CE
        public object Clone()
        {
            // Serializes into memory and rewinds to position 0 before deserializing; without the
            // rewind, Deserialize would start at the end of the stream and fail. The result shares
            // no references with this object, so changes to its arrays, lists or RecordDT do not
            // reach the original.
            MemoryStream memoryStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, this);
            memoryStream.Position = 0;
            return binaryFormatter.Deserialize(memoryStream);
        }
        /// <summary>
        /// 拷贝一个副本出来,并且根据条件过滤
        /// </summary>
        /// <param name="filterStr">条件过滤字符串</param>
        /// <returns>拷贝出来的对象副本</returns>
        public object Clone(string filterStr)
        {
            // Starting from a deep copy means filtering never touches this object's RecordDT.
            // RecordDT must not be null here, or the next line throws.
            Parameters result = this.Clone() as Parameters;
            DataView tempView = result.RecordDT.Copy().DefaultView;
            // RowFilter takes DataColumn expression syntax, and a bad expression or an unknown
            // column throws. Sort needs a column named Time, and ToTable builds a new table with
            // only the matching rows in ascending time order.
            tempView.RowFilter = filterStr;
            tempView.Sort = "Time ASC";
            DataTable resultDt = tempView.ToTable();
            result.RecordDT = resultDt;
            // The filtered copy is serialized once more, so the returned object is a second deep
            // copy, not result itself.
            MemoryStream memoryStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, result);
            memoryStream.Position = 0;
            return binaryFormatter.Deserialize(memoryStream);
        }
        /// <summary>
        /// 重新计算各项参数-T006
        /// </summary>
        /// <returns></returns>
        public virtual bool CalculateParameters()
        {
            // Returns false and leaves every statistic as it was.
            return false;
        }

        #region wirelss
        public bool EltType { get; set; } //1代表N38 false代表N36 

        #endregion wireless
    }
}
