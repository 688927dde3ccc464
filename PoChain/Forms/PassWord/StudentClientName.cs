/*
 * Defines a class that carries one read-write double value, exposed as Text.
 */
namespace Meltetix.Forms.PassWord
{
   public  class StudentClientName
    {
        public double Text { get; set; }
    }
}
