/*
 * Expects AppConfig.CheckStatus and CheckFileStatus to return false for the given wrong inputs.
 */
using Xunit;

namespace WPFClass.Tests
{
    public class AppConfigTests
    {
        [Fact]
        public void PasswordChecksRefuseAWrongPassword()
        {
            Assert.False( AppConfig.CheckStatus( "ab5cd" ) );
            Assert.False( AppConfig.CheckFileStatus( "12", 100, 100 ) );
        }
    }
}
