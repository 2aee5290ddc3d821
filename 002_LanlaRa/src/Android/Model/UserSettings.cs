/*
 * SQLite table of string key and value pairs for user settings. No column is marked as primary
 * key, so the table itself does not stop two rows from having the same Key.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("UserSettings")]
    public class UserSettings
    {

        [Column("Key")]
        public string Key { get; set; }


        [Column("Value")]
        public string Value { get; set; }


    }
}
