namespace DriverDS
{
    /// <summary>
    /// Holds one document's metadata and raw bytes; nothing here checks that DocumentSize matches
    /// DocumentData's length.
    /// </summary>
    public class DocumentFile
    {
        public string DocumentSource { get; set; }
        public int DocumentId { get; set; }
        public string DocumentName { get; set; }
        public int DocumentSize { get; set; }
        public string MimeType { get; set; }
        public byte[] DocumentData { get; set; }
        public int PixelHeight { get; set; }
        public int PixelWidth { get; set; }
    }
}
