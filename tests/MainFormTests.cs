/*
 * UI tests for the main window, the splash dialog and the search dialog, each run on a real
 * WinForms form inside a WorkFolder. Modal dialogs and message boxes are answered from
 * Application.Idle handlers, which find the open form and click its button or close it. Since the
 * tests change the current directory and share static state, they depend on the assembly-wide
 * setting that turns off parallel test runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WPFClass.Tests
{
    public class MainFormTests
    {
        // 作業フォルダのツリーファイルを読み込んだメインウィンドウを開く
        static frmMain OpenMain( string tree )
        {
            // The file has to exist in the work folder before the form is created, because Load
            // reads it during Show.
            File.WriteAllText( AppConfig.TRE_FILE, tree );
            frmMain form = new frmMain();
            form.Show();
            // Handles pending window messages so the form is fully shown before the test goes on.
            Application.DoEvents();
            return form;
        }

        static ToolStripItem Button( frmMain form, string name )
        {
            // Toolbar items are found by their Name from the designer.
            return ( (ToolStrip)form.Controls["toolStrip1"] ).Items[name];
        }

        [Fact]
        public void StartupScreenShowsTheVersionAndOKClosesIt()
        {
            string version = null;
            // Runs on each idle pass; once the splash is open, it reads its version label and
            // clicks OK. Since btnOK has DialogResult.OK, that click ends the dialog.
            EventHandler ok = delegate {
                foreach( Form f in Application.OpenForms ) {
                    if( f is frmSplash ) {
                        version = f.Controls["lblVersion"].Text;
                        ( (Button)f.Controls["btnOK"] ).PerformClick();
                        return;
                    }
                }
            };
            Application.Idle += ok;
            try {
                Program.ShowSplashForm();
            } finally {
                // Removed in finally so a failure here does not leave the handler acting on later
                // tests.
                Application.Idle -= ok;
            }
            Assert.Equal( "バージョン " + AppConfig.VERSION, version );
        }

        [Fact]
        public void LoadsTreeThenBackAndForwardReselectVisitedNodes()
        {
            using( new WorkFolder() ) {
                // Tabs give the depth: A and D are roots, B is under A, and C is under B.
                frmMain form = OpenMain( "A\n\tB\n\t\tC\nD\n" );
                TreeView tree = (TreeView)form.Controls["tvTree"];
                TreeNode c = tree.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal( 2, tree.Nodes.Count );
                Assert.Equal( "C", c.Text );

                tree.SelectedNode = tree.Nodes[0];
                tree.SelectedNode = c;
                // These three selections record the visits A, C and D; Back then gives C and then
                // A, and Forward gives C again.
                tree.SelectedNode = tree.Nodes[1];
                Button( form, "btnBack" ).PerformClick();
                Assert.Same( c, tree.SelectedNode );
                Button( form, "btnBack" ).PerformClick();
                Assert.Same( tree.Nodes[0], tree.SelectedNode );
                Assert.False( Button( form, "btnBack" ).Enabled );
                Button( form, "btnForward" ).PerformClick();
                Assert.Same( c, tree.SelectedNode );
                form.Close();
                // Closing raises FormClosing, which writes the window bounds under MAINFORM_KEY in
                // the work folder's settings file.
                Assert.Contains( AppConfig.MAINFORM_KEY, new melnolin.clsXmlIni( AppConfig.INI_FILE ).ReadKeys( AppConfig.FORM_SEC ) );
            }
        }

        /// <summary>
        /// Counts forms other than the main window closed by Answer; these are the message boxes
        /// the code shows.
        /// </summary>
        static int FClosedMessages;

        // 開いたダイアログに答える: 検索ダイアログには文字列を入れて[検索]を押し、メッセージボックスは閉じる
        static void Answer( object sender, EventArgs e )
        {
            foreach( Form f in Application.OpenForms ) {
                // The search dialog is checked first, so it is answered instead of being counted
                // as a message.
                if( f is frmTreeSearch ) {
                    f.Controls["cmbSearch"].Text = "BET";
                    ( (Button)f.Controls["btnSearch"] ).PerformClick();
                    return;
                }
                if( !( f is frmMain ) ) {
                    FClosedMessages++;
                    f.Close();
                    return;
                }
            }
        }

        static void PressF3( frmMain form )
        {
            // OnKeyDown is protected, so reflection is used; it raises KeyDown, and the form
            // handles F3 from there.
            typeof( Control ).GetMethod( "OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( form, new object[] { new KeyEventArgs( Keys.F3 ) } );
        }

        [Fact]
        public void SearchSelectsMatchesAndF3FindsTheNextUntilNoneIsLeft()
        {
            using( new WorkFolder() ) {
                // With Alpha selected and the text "BET", the ignore-case scan finds beta first,
                // then Alphabet; Alpha and gamma do not contain it.
                frmMain form = OpenMain( "Alpha\n\tbeta\n\t\tgamma\nAlphabet\n" );
                TreeView tree = (TreeView)form.Controls["tvTree"];
                tree.SelectedNode = tree.Nodes[0];
                FClosedMessages = 0;
                Application.Idle += Answer;
                try {
                    Button( form, "btnSearch" ).PerformClick();
                    Assert.Equal( "beta", tree.SelectedNode.Text );
                    PressF3( form );
                    Assert.Equal( "Alphabet", tree.SelectedNode.Text );
                    Assert.Equal( 0, FClosedMessages );
                    PressF3( form );
                    // Nothing comes after Alphabet, so the not-found message is shown once and
                    // closed by Answer, and the selection stays.
                    Assert.Equal( 1, FClosedMessages );
                    Assert.Equal( "Alphabet", tree.SelectedNode.Text );
                } finally {
                    Application.Idle -= Answer;
                    form.Close();
                }
            }
        }

        [Fact]
        public void MissingOrMalformedTreeFileShowsAMessageAndAnEmptyTree()
        {
            // null means no tree file at all; the second text jumps two levels at once. Each
            // should give exactly one message and an empty tree.
            foreach( string tree in new[] { null, "a\n\t\tb\n" } ) {
                using( new WorkFolder() ) {
                    FClosedMessages = 0;
                    Application.Idle += Answer;
                    try {
                        if( tree != null ) {
                            File.WriteAllText( AppConfig.TRE_FILE, tree );
                        }
                        frmMain form = new frmMain();
                        form.Show();
                        // Show runs Load, where the loading error is shown in a message box that
                        // Answer closes from the Idle event.
                        Assert.Equal( 1, FClosedMessages );
                        Assert.Empty( ( (TreeView)form.Controls["tvTree"] ).Nodes );
                        form.Close();
                    } finally {
                        Application.Idle -= Answer;
                    }
                }
            }
        }

        [Fact]
        public void TreeSearchKeepsTwentyLastSearchesForTheNextTime()
        {
            using( new WorkFolder() ) {
                melnolin.clsXmlIni ini = new melnolin.clsXmlIni( AppConfig.INI_FILE );
                for( int i = 0; i < 20; i++ ) {
                    // Fills the search history with twenty entries, old0 to old19, before the
                    // dialog opens.
                    ini.WriteValue( AppConfig.SEARCH_TREE_SEC, "A" + i, "old" + i );
                }

                frmTreeSearch search = new frmTreeSearch();
                search.Show();
                search.Controls["cmbSearch"].Text = "new";
                ( (Button)search.Controls["btnSearch"] ).PerformClick();
                search.Close();

                search = new frmTreeSearch();
                search.Show();
                ComboBox items = (ComboBox)search.Controls["cmbSearch"];
                Assert.Equal( 20, items.Items.Count );
                Assert.Equal( "new", items.Items[0] );
                // "new" comes first and old18 last at twenty entries, so one old entry was dropped
                // to stay at twenty.
                Assert.Equal( "old18", items.Items[19] );
                search.Close();
            }
        }
    }
}
