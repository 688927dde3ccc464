/*
 * One enumeration whose four members take values 0 to 3 in declaration order.
 */
namespace Meltetix.Forms.DataView
{
    public enum DataViewTab
    {
        tabpLog,
        tpageSignData,
        tabpParameterList,
        tabpRecordsList
    }
}
