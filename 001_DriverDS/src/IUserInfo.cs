/*
 * Contract for a user's name parts and unit of measurement; UserInfo implements it and adds
 * MustResetPassword, which this interface does not expose.
 */
namespace DriverDS
{
    public interface IUserInfo
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string MiddleName { get; set; }
        string Name { get; set; }
        string UnitOfMeasurment { get; set; }
    }
}
