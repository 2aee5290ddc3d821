/*
 * SQLite table row for the signed-in user's name parts, preferred unit of measure and whether a
 * password reset is required.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("UserInfo")]
    public class UserInfo
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [Column("InternalUserID"), PrimaryKey, AutoIncrement]
        public int InternalUserID { get; set; }

        [Column("FirstName")]
        public string FirstName { get; set; }

        [Column("MiddleName")]
        public string MiddleName { get; set; }

        [Column("LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Name is stored on its own and is not built from the name parts.
        /// </summary>
        [Column("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The unit is stored as text.
        /// </summary>
        [Column("UnitOfMeasurment")]
        public string UnitOfMeasurment { get; set; }

        /// <summary>
        /// True means the user must reset the password.
        /// </summary>
        [Column("MustResetPassword")]
        public bool MustResetPassword { get; set; }

    }
}
