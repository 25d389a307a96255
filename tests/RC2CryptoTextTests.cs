/*
 * Checks clsRC2CryptoText round trips through Base64, including Japanese text, and the exact
 * messages for empty text and a bad password length.
 */
using System;
using melnolin;
using Xunit;

namespace WPFClass.Tests
{
    public class RC2CryptoTextTests
    {
        [Fact]
        public void JapaneseTextSurvivesBase64RoundTrip()
        {
            clsRC2CryptoText crypto = new clsRC2CryptoText( "abcdefgh" );
            string encrypted = crypto.EncryptToBase64( "テスト abc" );
            Assert.NotEqual( "テスト abc", encrypted );
            // A new instance with the same password decrypts the text, so no state from the
            // encrypting instance is needed.
            Assert.Equal( "テスト abc", new clsRC2CryptoText( "abcdefgh" ).DecryptFromBase64( encrypted ) );
            foreach( string password in new[] { "abcde", "abcdefghijklmnop" } ) {   // 8バイト以外の使える長さ
                Assert.Equal( "テスト abc", new clsRC2CryptoText( password ).DecryptFromBase64( new clsRC2CryptoText( password ).EncryptToBase64( "テスト abc" ) ) );
            }
        }

        [Fact]
        public void EmptyTextAndIllegalPasswordLengthThrow()
        {
            // Assert.Throws requires exactly Exception, not a subclass, with these messages.
            Exception empty = Assert.Throws<Exception>( () => new clsRC2CryptoText( "abcdefgh" ).Encrypt( "" ) );
            Assert.Equal( "暗号化するテキストが空です", empty.Message );
            // Three characters is expected to be too short, while five and sixteen work above.
            Exception password = Assert.Throws<Exception>( () => new clsRC2CryptoText( "abc" ).Encrypt( "テスト" ) );
            Assert.Equal( "パスワードの長さが不正です", password.Message );
        }
    }
}
