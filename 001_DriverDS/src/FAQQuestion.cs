/*
 * An FAQ question's title, type, category and culture, with its FaqId, ContentId and matching
 * FAQAnswer; nothing here creates the answer, so Answer is null until set.
 */
using System;

namespace DriverDS
{
    public class FAQQuestion : IFAQQuestion
    {
        public Int32 FaqId { get; set; }
        public Int32 ContentId { get; set; }
        public String Title { get; set; }
        public Int32 Type { get; set; }
        public String FaqTypeDescription { get; set; }
        public Int32 CategoryId { get; set; }
        public String Category { get; set; }
        public String Culture { get; set; }
        public FAQAnswer Answer { get; set; }
    }
}
