/*
 * Three implicit values, 0 to 2 in order: Homepage, Registered, PDA.
 */
namespace Meltetix
{
    /// <summary>
    /// 用户信息界面的打开来源
    /// </summary>
    public enum RegisteredChannelListEnum
    {
        Homepage,
        Registered,
        PDA
    }
}
