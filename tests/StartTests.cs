/*
 * Checks that a new DeviceSession against a fresh Service opens on the Login page.
 */
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void The_app_starts_on_the_Login_page()
        {
            using var service = new Service();
            using var phone = new DeviceSession(service);
            Assert.Contains("[Login] ==", phone.Screen);
        }
    }
}
