/*
 * Empty business-logic class that derives from Base and declares no members.
 */
namespace Meltetix.BLL
{
    class ConfigBll : Base
    {
    }
}
