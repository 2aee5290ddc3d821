/*
 * An FAQ entry's question, answer and category text, keyed by FaqId, behind IFAQAnswer.
 */
using System;


namespace DriverDS
{
    public class FAQAnswer : IFAQAnswer
    {
        public Int32 FaqId { get; set; }
        public String Question { get; set; }
        public String Answer { get; set; }
        public String Category { get; set; }
    }
}
