/*
 * Describes a downloadable document listed under a category, with display text, a style class and
 * a last-update date, behind IDocument; it holds no file bytes.
 */
using System;


namespace DriverDS
{
    public class Document:IDocument
    {
        public int DownloadDocumentId { get; set; }
        public string DocumentName { get; set; }
        public string Explanation { get; set; }
        public string StyleClass { get; set; }
        public DateTime? LastUpdated { get; set; }
        public string Category { get; set; }
        public int CategoryId { get; set; }
    }
}
