using Jalvanor.LicenceKeySDK.LicenceKeyValidator;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The licence key check (001) stays in force: no key that was not issued passes.
    /// </summary>
    public class LicenceKeyTests
    {
        [Theory]
        [InlineData("ABCD-EFGH-JKLM-NPQR-STUV")]
        [InlineData("ABCD-EFGH")]
        [InlineData("")]
        public void KeysThatWereNotIssuedAreRefused(string key)
        {
            byte application = 0;
            byte addOn = 0;

            Assert.False(Validation.Validate(ref application, ref addOn, key));
            Assert.False(Validation.Validate(0u, key));
            Assert.Equal(0u, Validation.GetAssociatedApplicationPNID(key));
        }
    }
}
