/*
 * SQLite table row for a wallet card service type with its FAQ category. It also holds an expanded
 * or collapsed state for a list view: IsExpanded drives an arrow angle and a box marker placed
 * before the description.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("WalletCardService")]
    public class WalletCardService
    {
        /// <summary>
        /// The caller supplies this key, so the same ServiceTypeID cannot be stored twice.
        /// </summary>
        [Column("ServiceTypeID")]
        [PrimaryKey]
        public int ServiceTypeID { get; set; }

        [Column("ServiceDescription")]
        public string ServiceDescription { get; set; }

        [Column("ServiceTypeCode")]
        public string ServiceTypeCode { get; set; }

        /// <summary>
        /// The category is a number, and FAQCategoryDescription holds its text.
        /// </summary>
        [Column("FAQCategoryID")]
        public int FAQCategoryID { get; set; }

        [Column("FAQCategoryDescription")]
        public string FAQCategoryDescription { get; set; }

        /// <summary>
        /// Backing field for IsExpanded. ServiceDescriptionStatusMarker reads it directly.
        /// </summary>
        private bool isExpaned;
        /// <summary>
        /// The setter acts only on a change. Setting true sets SelectionAngle to 90, and setting
        /// false sets it to 0.
        /// </summary>
        public bool IsExpanded
        {
            get { return isExpaned; }
            set
            {
                if (isExpaned != value)
                {
                    isExpaned = value;
                    if (isExpaned)
                    {
                        SelectionAngle = 90;
                    }
                    else
                    {
                        SelectionAngle = 0;
                    }
                }
            }
        }


        // Selection Angle for rotated Arrow
        private int selectionAngle;
        /// <summary>
        /// Setting this directly does not change IsExpanded.
        /// </summary>
        public int SelectionAngle
        {
            get
            {
                return selectionAngle;
            }
            set
            {
                if (selectionAngle != value)
                {
                    selectionAngle = value;
                }
            }
        }


        /// <summary>
        /// Returns "⊞ " when collapsed and "⊟ " when expanded. The trailing space separates the
        /// marker from the text that follows.
        /// </summary>
        public string ServiceDescriptionStatusMarker
        {
            get
            {
                if (!isExpaned)
                    return "⊞ ";
                else
                    return "⊟ ";
            }
        }

       
    }
}
