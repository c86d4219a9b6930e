using System.IO;
using Cryptograph;
using LicenseKeyManager;
using Xunit;

namespace Foundation.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void RegisteringAFileWithoutAValidKeyIsRefused()
        {
            // A properly encrypted text that isn't a licence: the manager must not register it.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, EncrypttoDecrypt.Aes256Encrypt("not a licence|x|y"));
            Assert.Equal(RegistrationResult.InvalidLicense, KeyManager.Registration(path));

            // Text that isn't even encrypted is refused by an exception, never registered.
            File.WriteAllText(path, "plain text");
            Assert.ThrowsAny<System.Exception>(() => KeyManager.Registration(path));
            File.Delete(path);
        }

        [Fact]
        public void WithNoLicenceInstalledTheProgramIsNotLicensed()
        {
            Assert.Empty(KeyManager.GetLicenses());
            var checker = new MelroLix.LicenseChecker();
            Assert.False(checker.Validated);
            Assert.False(checker.IsBems);
        }
    }
}
