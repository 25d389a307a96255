/*
 * Checks how clsHistory enables the back and forward buttons as nodes are visited and revisited.
 */
using System.Windows.Forms;
using Xunit;

namespace WPFClass.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void BackAndForwardButtonsFollowTheVisits()
        {
            ToolStripButton back = new ToolStripButton();
            ToolStripButton fore = new ToolStripButton();
            // Both buttons start disabled, as in the main form's designer.
            back.Enabled = fore.Enabled = false;
            clsHistory history = new clsHistory( back, fore );

            // A single visit leaves nothing to go back to.
            history.New( 5 );
            Assert.False( back.Enabled );
            history.New( 7 );
            Assert.True( back.Enabled );
            Assert.False( fore.Enabled );

            // GoBack returns the earlier tag and, with no older entry left, disables Back and
            // enables Forward.
            Assert.Equal( 5, history.GoBack() );
            Assert.False( back.Enabled );
            Assert.True( fore.Enabled );
            history.New( 5 );   // GoBack で選び直したノードは履歴に足さない

            // Forward still returns 7, showing the New(5) above did not cut off the forward
            // entries.
            Assert.Equal( 7, history.GoForward() );
            Assert.True( back.Enabled );
            Assert.False( fore.Enabled );
        }
    }
}
