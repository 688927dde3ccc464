namespace Meltetix.Forms.DataView
{
    public enum EnumerationString
    {
        tabpLog,
        tpageSignData,
        tabpParameterList,
        tabpRecordsList
    }
}
