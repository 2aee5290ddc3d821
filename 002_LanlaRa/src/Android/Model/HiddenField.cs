/*
 * SQLite table row that flags one feature as hidden, keyed by feature name, with descriptions of
 * its page and module.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("HiddenField")]
    public class HiddenField
    {
        /// <summary>
        /// One row per feature name.
        /// </summary>
        [Column("FeatureName"), PrimaryKey]
        public string FeatureName { get; set; }

        /// <summary>
        /// True hides the feature.
        /// </summary>
        [Column("Hidden")]
        public bool Hidden { get; set; }

        [Column("PageNameDescription")]
        public string PageNameDescription { get; set; }
        [Column("FeatureDescription")]
        public string FeatureDescription { get; set; }
        /// <summary>
        /// These column names are lowercase, and the Column attribute pins that spelling.
        /// </summary>
        [Column("module")]
        public string module { get; set; }
        [Column("comments")]
        public string comments { get; set; }
    }
}
