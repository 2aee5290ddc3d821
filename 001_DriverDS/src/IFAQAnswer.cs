/*
 * Contract for an FAQ answer entry, implemented by FAQAnswer.
 */
using System;

namespace DriverDS
{
    public interface IFAQAnswer
    {
        Int32 FaqId { get; set; }
        String Question { get; set; }
        String Answer { get; set; }
        String Category { get; set; }
    }
}
