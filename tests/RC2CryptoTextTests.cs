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
            Assert.Equal( "テスト abc", new clsRC2CryptoText( "abcdefgh" ).DecryptFromBase64( encrypted ) );
        }
    }
}
