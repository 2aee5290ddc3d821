/*
 * Says whether a named feature on a page or module is hidden, with descriptive text and comments.
 */
namespace DriverDS
{
    public class HiddenField
    {
        public bool Hidden { get; set; }
        public string PageNameDescription { get; set; }
        public string FeatureName { get; set; }
        public string module { get; set; }
        public string FeatureDescription { get; set; }
        public string comments { get; set; }

    }
}
