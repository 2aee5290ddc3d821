/*
 * SQLite table row for an FAQ entry's title, type, category and culture.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("FAQQuestion")]
    public class FAQQuestion
    {
        /// <summary>
        /// The caller supplies this key, and the column has the same name as the key in FAQAnswer.
        /// </summary>
        [Column("FaqId"), NotNull, PrimaryKey]
        public int FaqId { get; set; }

        [Column("ContentId")]
        public int ContentId { get; set; }
        [Column("Title")]
        public string Title { get; set; }

        /// <summary>
        /// The type is a number, and FaqTypeDescription holds its text.
        /// </summary>
        [Column("Type")]
        public int Type { get; set; }

        [Column("FaqTypeDescription")]
        public string FaqTypeDescription { get; set; }
        [Column("CategoryId")]
        public int CategoryId { get; set; }
        [Column("Category")]
        public string Category { get; set; }
        /// <summary>
        /// Culture lets rows for different languages be stored side by side.
        /// </summary>
        [Column("Culture")]
        public string Culture { get; set; }


    }
}
