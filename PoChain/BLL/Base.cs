/*
 * Empty base class that UserBll and ConfigBll derive from.
 */
namespace Meltetix.BLL
{
    public class Base
    {
    }
}
