/*
 * Declares the public class ExceltoPdf, which has no members.
 */
namespace Meltetix
{
    public class ExceltoPdf
    {
    }
}
