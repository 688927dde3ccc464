// RegisteredChannelListEnum: where user_base was opened from.
namespace Meltetix
{
    public enum RegisteredChannelListEnum
    {
        Homepage,
        Registered,
        PDA
    }
}
