/*
 * Tests Utility's stored checks: the status and password checks, the run counter, the first date,
 * the file version and the image flag. Several tests create a new Utility to show the values
 * outlive the instance.
 */
using System;
using System.Threading;
using melnolin;
using Xunit;

namespace WPFClass.Tests
{
    // テストコマンドがテストの実行ごとに新しい HOME(Mono のレジストリ)を与える
    public class UtilityTests
    {
        [Fact]
        public void StatusIsNotSetSoTheStartupScreenShows()
        {
            Assert.False( new Utility().CheckS() );
        }

        [Fact]
        public void CheckPRefusesAWrongAndAnEmptyPassword()
        {
            // Both a wrong password and an empty one must be refused.
            Assert.False( new Utility().CheckP( "000" ) );
            Assert.False( new Utility().CheckP( "" ) );
        }

        [Fact]
        public void RunCounterAllowsItsRunsThenRefusesForGood()
        {
            Utility utility = new Utility();
            // The date is written before the counter is checked.
            utility.WriteDT();
            Assert.True( utility.CheckC() );
            for( int i = 0; i < 10; i++ ) {
                utility.WriteC();
                Assert.True( utility.CheckC() );
            }
            utility.WriteC();
            Assert.False( utility.CheckC() );
            utility.WriteC();
            // Further writes keep it failing, so the limit does not reset.
            Assert.False( utility.CheckC() );
        }

        [Fact]
        public void WriteDTKeepsTheFirstDate()
        {
            new Utility().WriteDT();
            DateTime first = new Utility().ReadDT();
            // The pause makes a second timestamp differ, so equality shows the first date was
            // kept.
            Thread.Sleep( 20 );
            new Utility().WriteDT();
            Assert.Equal( first, new Utility().ReadDT() );
        }

        [Fact]
        public void FileVersionIgnoresCaseAndImageFlagIsKept()
        {
            Utility utility = new Utility();
            utility.WriteFV( "Ver1.0a" );
            // The stored version is compared without regard to case.
            Assert.True( utility.CheckFV( "VER1.0A" ) );
            Assert.False( utility.CheckFV( "Ver2.0" ) );

            Assert.False( utility.CheckI( "Ver1.0a" ) );
            utility.WriteI();
            // A new instance sees the flag, so it is stored outside the instance.
            Assert.True( new Utility().CheckI( "Ver1.0a" ) );
        }
    }
}
