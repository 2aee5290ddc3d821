namespace DriverDS
{
    /// <summary>
    /// Basic name and unit settings for the signed-in user.
    /// </summary>
    public class UserInfo:IUserInfo
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string UnitOfMeasurment { get; set; }
        
        
        //instead of using constructor to initialize the value, this env just returns false, so no need here
        public bool MustResetPassword { get; set; }
    }
}
