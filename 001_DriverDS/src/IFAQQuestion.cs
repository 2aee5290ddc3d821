/*
 * Contract for an FAQ question; Answer is typed as the concrete FAQAnswer class, not IFAQAnswer,
 * so implementers depend on that class.
 */
using System;



namespace DriverDS
{
    public interface IFAQQuestion
    {
        Int32 FaqId { get; set; }
        Int32 ContentId { get; set; }
        String Title { get; set; }
        Int32 Type { get; set; }
        String FaqTypeDescription { get; set; }
        Int32 CategoryId { get; set; }
        String Category { get; set; }
        String Culture { get; set; }
        FAQAnswer Answer { get; set; }
    }
}
