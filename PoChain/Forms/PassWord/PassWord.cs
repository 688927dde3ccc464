/*
 * Declares a callback type that takes a start and a stop DateTime and returns nothing.
 */
using System;

namespace Meltetix.Forms.PassWord
{
    public delegate void Save(DateTime Star, DateTime Stop);
}
