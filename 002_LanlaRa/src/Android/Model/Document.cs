/*
 * SQLite table row describing a downloadable document, with its category name and category id.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("Document")]
    public class Document
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [Column("DownloadDocumentId"), PrimaryKey, AutoIncrement]
        public int DownloadDocumentId { get; set; }

        [Column("DocumentName")]
        public string DocumentName { get; set; }

        [Column("Explanation")]
        public string Explanation { get; set; }

        [Column("StyleClass")]
        public string StyleClass { get; set; }

        [Column("LastUpdated")]
        public DateTime? LastUpdated { get; set; }

        [Column("Category")]
        public string Category { get; set; }

        /// <summary>
        /// The id is stored beside the Category text, and nothing here keeps the two consistent.
        /// </summary>
        [Column("CategoryId")]
        public int CategoryId { get; set; }

    }
}
