/*
 * Holds six settable strings for one cell, with no checks or logic; each starts as null.
 */
namespace LanlaRa.ViewModels
{
    public class ActiveCellData
    {
        public string HeadlineValue { get; set; }
        public string ActiveHeadlineValue { get; set; }
        public string TextValue { get; set; }
        public string EmailValue { get; set; }
        public string FonValue { get; set; }
        public string WeblinkValue { get; set; }
    }
}
