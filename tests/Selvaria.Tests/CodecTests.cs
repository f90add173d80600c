/*
 * Checks three codecs the client relies on: the zip wrapper round-trips a record string and reads
 * a fixed wire payload, password encoding yields fixed hex, and AES decrypts only with its own
 * key.
 */
using Xunit;

namespace Selvaria.Tests
{
    /// <summary>The encodings the server's replies and the login rest on.</summary>
    public class CodecTests
    {
        [Fact]
        public void ZippedPayloadsRoundTripAndReadTheWireFormat()
        {
            string records = "KEL*2024-01-02,10.5,11,10,10.8,12000*";
            Assert.Equal(records, CompressString.UnZip(CompressString.Zip(records)));
            // A fixed payload must decode to the same records, so UnZip is tested on text it did
            // not just produce.
            Assert.Equal(records, CompressString.UnZip("JQAAAB+LCAAAAAAAAv/zdvXRMjIwMtE1MNQ1MNIxNNAz1TE0BNIgpoWOoZGBgYEWAAMHpOElAAAA"));
        }

        [Fact]
        public void PasswordsAreSentAsXorHex()
        {
            // Each character becomes two hex digits: three characters give six, four give eight.
            Assert.Equal("2F2131", Encrypt.ENCRYPT("abc"));
            Assert.Equal("7F71616D", Encrypt.ENCRYPT("1234"));
        }

        [Fact]
        public void AesRoundTripsWithItsKeyOnlyAndStaysFrameSafe()
        {
            string cipher = AES.Encrypt("SLF|OGDC|100|$", "SESSION1");
            Assert.DoesNotContain("|", cipher);
            Assert.DoesNotContain("$", cipher);
            Assert.Equal("SLF|OGDC|100|$", AES.Decrypt(cipher, "SESSION1"));
            string wrong;
            // A wrong key may throw or return other text; a throw counts as refusal through null.
            try { wrong = AES.Decrypt(cipher, "OTHER"); }
            catch (System.Security.Cryptography.CryptographicException) { wrong = null; }
            Assert.NotEqual("SLF|OGDC|100|$", wrong);
        }
    }
}
