/*
 * SQLite table row for login credentials and whether the password was saved.
 */
namespace LanlaRa.Android.Model
{
    using SQLite;
    /// <summary>
    /// No column is marked as primary key.
    /// </summary>
    [Table("LoginInfo")]
    public class LoginInfo
    {
        [Column("Username")]
        public string Username { get; set; }
        [Column("Password")]
        public string Password { get; set; }
        [Column("PasswordSaved")]
        public bool PasswordSaved { get; set; }

    }
}
