/*
 * Dialog that asks for a search string and keeps up to 20 earlier strings in the XML ini file. On
 * load it restores its bounds and fills the combo box from one of two history sections, chosen by
 * the window title. On a search click it moves the entered string to the top of the list, closes
 * with OK and exposes the string through SearchText. On closing, whatever the result, it saves its
 * bounds and rewrites that same section from the current list, so the list order at close becomes
 * the stored order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WPFClass
{
    public partial class frmTreeSearch : Form
    {
        Form FForm;
        string FSearchText;

        public Form Form
        {
            set {
                FForm = value;
            }
        }

        public String SearchText
        {
            get {
                return FSearchText;
            }
            set {
                FSearchText = value;
            }
        }

        public frmTreeSearch()
        {
            InitializeComponent();
        }

        private void frmTreeSearch_Load(object sender, EventArgs e)
        {
            this.ActiveControl = cmbSearch;

            melnolin.clsXmlIni clsIni = new melnolin.clsXmlIni( AppConfig.INI_FILE );

            clsIni.SetFormPositionAndSize(this, AppConfig.FORM_SEC, AppConfig.TREESEARCH_KEY, 100, 100, 420, 200);

            // The designer sets this title, so the tree history is used unless the caller changes
            // Text before showing the dialog, in which case the text-search history is used;
            // FormClosing makes the same test, so reading and writing hit one section.
            if( this.Text == "ツリーの検索" ) {
                if( clsIni.SectionExists( AppConfig.SEARCH_TREE_SEC ) ) {
                    List<string> str_keys = clsIni.ReadKeys( AppConfig.SEARCH_TREE_SEC );
                    for( int i=0; i<str_keys.Count; i++ ) {
                        cmbSearch.Items.Add( (string)clsIni.ReadValue( AppConfig.SEARCH_TREE_SEC, str_keys[i], "" ) );
                    }
                }
            } else {
                if( clsIni.SectionExists( AppConfig.SEARCH_TEXT_SEC ) ) {
                    List<string> str_keys = clsIni.ReadKeys( AppConfig.SEARCH_TEXT_SEC );
                    for( int i=0; i<str_keys.Count; i++ ) {
                        cmbSearch.Items.Add( (string)clsIni.ReadValue( AppConfig.SEARCH_TEXT_SEC, str_keys[i], "" ) );
                    }
                }
            }

            // Preselects the most recent entry, which btnSearch_Click keeps at index 0.
            if( cmbSearch.Items.Count > 0 ) {
                cmbSearch.SelectedIndex = 0;
            }
        }

        private void frmTreeSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            melnolin.clsXmlIni clsIni = new melnolin.clsXmlIni( AppConfig.INI_FILE );

            clsIni.WriteFormPositionAndSize( this, AppConfig.FORM_SEC, AppConfig.TREESEARCH_KEY );

            // Caps the saved history at 20 entries, or fewer when the list is shorter.
            int max = 20;
            if( max > cmbSearch.Items.Count ) {
                max = cmbSearch.Items.Count;
            }

            if( this.Text == "ツリーの検索" ) {
                if( clsIni.SectionExists( AppConfig.SEARCH_TREE_SEC ) ) {
                    // The section is removed first so that keys left from a longer earlier history
                    // do not survive; entries are then written as A0, A1 and so on in list order.
                    clsIni.DeleteSection( AppConfig.SEARCH_TREE_SEC );
                }
                for( int i=0; i<max; i++ ) {
                    clsIni.WriteValue( AppConfig.SEARCH_TREE_SEC, "A" + i.ToString(), cmbSearch.Items[i] );
                }
            } else {
                if( clsIni.SectionExists( AppConfig.SEARCH_TEXT_SEC ) ) {
                    clsIni.DeleteSection( AppConfig.SEARCH_TEXT_SEC );
                }
                for( int i=0; i<max; i++ ) {
                    clsIni.WriteValue( AppConfig.SEARCH_TEXT_SEC, "A" + i.ToString(), cmbSearch.Items[i] );
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            FSearchText = cmbSearch.Text;
            // Remove followed by Insert moves an existing string to the front instead of adding a
            // duplicate: with items b, a, c and the text a, the list becomes a, b, c.
            cmbSearch.Items.Remove(FSearchText);   // 同じ文字列は先頭に移す
            cmbSearch.Items.Insert(0, FSearchText);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
