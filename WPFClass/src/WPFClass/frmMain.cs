/*
 * Main window that loads a tab-indented tree file into the TreeView and lets the user move through
 * and search its nodes. Every selection passes the node's int Tag to clsHistory, and the Back and
 * Forward buttons turn a returned tag back into a selection by scanning all nodes. The search
 * dialog stores its text in FSearchText, and SearchNext, run by the dialog and by F3, walks the
 * nodes in display order starting after the current selection. Window bounds are read from the XML
 * settings file on Load and written back on FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WPFClass
{
    // メインウィンドウです
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created with the two toolbar buttons so it can enable and disable them as the history
        /// changes.
        /// </summary>
        clsHistory FHistory;
        /// <summary>
        /// Kept after the dialog closes so F3 repeats the last search; while it is null or empty,
        /// SearchNext does nothing.
        /// </summary>
        string FSearchText;

        public frmMain()
        {
            InitializeComponent();
            // Has to come after InitializeComponent, because the buttons passed in are only
            // created there.
            FHistory = new clsHistory( btnBack, btnForward );
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            melnolin.clsXmlIni clsIni = new melnolin.clsXmlIni( AppConfig.INI_FILE );

            // The numbers are the fallback bounds used when no bounds are saved yet, stored as
            // "50,50,640,480".
            clsIni.SetFormPositionAndSize( this, AppConfig.FORM_SEC, AppConfig.MAINFORM_KEY, 50, 50, 640, 480 );

            try {
                new melnolin.clsMakeTreeView( tvTree ).LoadFromFile( AppConfig.TRE_FILE );
            } catch( Exception ex ) {
                // Removes any nodes added before the exception, so a missing or malformed file
                // leaves an empty tree, as MainFormTests checks.
                tvTree.Nodes.Clear();
                tvTree.EndUpdate();
                MessageBox.Show( ex.Message );
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            melnolin.clsXmlIni clsIni = new melnolin.clsXmlIni( AppConfig.INI_FILE );

            clsIni.WriteFormPositionAndSize( this, AppConfig.FORM_SEC, AppConfig.MAINFORM_KEY );
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if( e.KeyCode == Keys.F3 ) {
                SearchNext();
            }
        }

        private void tvTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Unboxes the Tag as int, so every node must carry an int Tag. Reselecting from Back
            // or Forward comes through here again, and HistoryTests expects that repeat not to add
            // an entry.
            FHistory.New( (int)e.Node.Tag );
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // GoBack returns a tag, not a node, so SelectNode has to search the tree for it.
            SelectNode( FHistory.GoBack() );
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            SelectNode( FHistory.GoForward() );
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            frmTreeSearch frm = new frmTreeSearch();
            // Hands this window to the dialog before it is shown.
            frm.Form = this;
            if( frm.ShowDialog( this ) == DialogResult.OK ) {
                FSearchText = frm.SearchText;
                SearchNext();
            }
            frm.Dispose();
            // Gives focus back to the tree, so the selection is visible and F3 reaches the form's
            // KeyDown handler.
            tvTree.Focus();
        }

        // ツリーに表示される順にノードを集める
        private List<TreeNode> GetNodes( TreeNodeCollection nodes, List<TreeNode> list )
        {
            foreach( TreeNode node in nodes ) {
                list.Add( node );
                GetNodes( node.Nodes, list );
            }
            return list;
        }

        // Tag(行番号)の一致するノードを選択する
        private void SelectNode( int tag )
        {
            // Flattens the whole tree on every call; Find returns null when no Tag matches, and
            // that clears the selection.
            tvTree.SelectedNode = GetNodes( tvTree.Nodes, new List<TreeNode>() ).Find( node => (int)node.Tag == tag );
        }

        // 選択中のノードより後で検索文字列を含むノードを選択する
        private void SearchNext()
        {
            if( string.IsNullOrEmpty( FSearchText ) ) {
                return;
            }

            List<TreeNode> nodes = GetNodes( tvTree.Nodes, new List<TreeNode>() );
            // IndexOf gives -1 when nothing is selected, so the scan starts at 0. For example,
            // with nodes Alpha, beta, gamma and Alphabet, Alpha selected and the text "BET", the
            // ignore-case match picks beta (index 1), the next run picks Alphabet (3), and a third
            // run finds nothing.
            for( int i = nodes.IndexOf( tvTree.SelectedNode ) + 1; i < nodes.Count; i++ ) {
                if( nodes[i].Text.IndexOf( FSearchText, StringComparison.OrdinalIgnoreCase ) >= 0 ) {
                    tvTree.SelectedNode = nodes[i];
                    nodes[i].EnsureVisible();
                    return;
                }
            }
            // When nothing matches, the selection is left unchanged.
            MessageBox.Show( "「" + FSearchText + "」は見つかりませんでした" );
        }
    }
}
