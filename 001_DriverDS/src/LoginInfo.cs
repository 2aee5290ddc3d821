using System;

namespace DriverDS
{
    public class LoginInfo
    {
        /// <summary>
        /// Both values start empty so that binding in LeaseRest gets a value even when none is
        /// sent.
        /// </summary>
        public LoginInfo()
        {
            //constructor to make binding work in LeaseRest
            PasswordHash = String.Empty;
            PasswordSalt = String.Empty;

        }

        public string PasswordHash { get; set; }
        public string PasswordSalt { get; set; }

    }
}
