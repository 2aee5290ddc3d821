/*
 * Contract for a downloadable document's listing data; Document implements it, while DocumentFile,
 * which holds the bytes, does not.
 */
using System;

namespace DriverDS
{
    public interface IDocument
    {
        int DownloadDocumentId { get; set; }
        string DocumentName { get; set; }
        string Explanation { get; set; }
        string StyleClass { get; set; }
        DateTime? LastUpdated { get; set; }
        string Category { get; set; }
        int CategoryId { get; set; }
	}
}
