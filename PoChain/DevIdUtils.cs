/*
 * GetDevproid builds a new list on every call, holding the twelve unsigned integers 1036 through
 * 1047 in ascending order.
 */
namespace Meltetix
{
    using System;
    using System.Collections.Generic;

    public static class DevIdUtils
    {
        public static List<uint> GetDevproid()
        {
            List<uint> item = new List<uint>();
            for (int i = 1036; i < 1048; i++)
            {
                item.Add(Convert.ToUInt32(i));
            }
            return item;
        }
    }
}
