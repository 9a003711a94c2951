/*
 * Exercises IssuerV9T57 only through its public operations. xUnit creates a fresh instance for
 * each test, so the constructor resets T57.card to an empty file every time.
 * NoCardCannotBeEncrypted deletes that file to produce the no-card state.
 */
using System.IO;
using Xunit;

namespace braronix.Tests
{
    public class IssuerV9T57Tests
    {
        private readonly IssuerV9T57 issuer = new IssuerV9T57();

        public IssuerV9T57Tests()
        {
            File.WriteAllBytes("T57.card", new byte[0]);
        }

        [Fact]
        public void BlankCardEncryptsAndVerifies()
        {
            Assert.True(this.issuer.CardEncrypt(1));
            Assert.True(this.issuer.IsCardVerified());
        }

        [Fact]
        public void EncryptedCardDecryptsToUnEncrypted()
        {
            // The return value is not checked here because this line is only setup.
            this.issuer.CardEncrypt(1);
            Assert.True(this.issuer.CardDecrypt(1));
            Assert.True(this.issuer.IsCardUnEncrypted());
        }

        [Fact]
        public void NoCardCannotBeEncrypted()
        {
            File.Delete("T57.card");
            Assert.True(this.issuer.IsNoCard());
            Assert.False(this.issuer.CardEncrypt(1));
        }

        [Fact]
        public void BrandWithoutPasswordFails()
        {
            // Brand 99 is expected to have no password entry, so both operations fail.
            Assert.False(this.issuer.CardEncrypt(99));
            Assert.False(this.issuer.CardDecrypt(99));
        }

        [Fact]
        public void CardLockedByAnotherBrandStaysLocked()
        {
            // After brand 1 encrypts the card, brand 2 can neither re-encrypt nor decrypt it, and
            // the card stays encrypted. Brand 1 can still decrypt it.
            this.issuer.CardEncrypt(1);
            Assert.False(this.issuer.CardEncrypt(2));
            Assert.False(this.issuer.CardDecrypt(2));
            Assert.False(this.issuer.IsCardUnEncrypted());
            Assert.True(this.issuer.CardDecrypt(1));
        }
    }
}
