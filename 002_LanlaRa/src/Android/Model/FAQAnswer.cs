/*
 * SQLite table row holding one FAQ question, its answer and its category.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("FAQAnswer")]
    public class FAQAnswer
    {
        /// <summary>
        /// The caller supplies this id, so a second insert with the same FaqId fails the primary
        /// key constraint.
        /// </summary>
        [Column("FaqId"), NotNull, PrimaryKey]
        public int FaqId { get; set; }
        [Column("Question")]
        public string Question{ get; set; }
        [Column("Answer")]
        public string Answer{ get; set; }

        [Column("Category")]
        public string Category { get; set; }


    }
}
