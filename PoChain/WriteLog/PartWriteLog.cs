/*
 * Three enumerations with explicit values; in IsInsert, Create is an alias of Insert.
 */
namespace Meltetix.WriteLog
{
    public enum UserControlControl
    {
        Historical_Data = 0,
        Data_analysis = 1,
        Configuration_information = 2,
        Equipment_information = 3,
        Audit_trails = 4,
    };

    public enum ExportFormat
    {
        XlS = 0,
        CSV = 1,
        PDF = 2,
        TXT = 3,
        DLG = 4,
        xml = 5
    }
    //保存方案选择
    public enum IsInsert
    {
        Insert = 0,
        Update = 1,
        /// <summary>
        /// Create == Insert holds, and ToString of 0 may return either name.
        /// </summary>
        Create = Insert
    }
}
