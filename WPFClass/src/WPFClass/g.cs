/*
 * Holds the program's shared static settings and two small helper classes. AppConfig keeps file
 * names, ini section and key names, numeric constants and the routines that build and check codes
 * from them; frmTreeSearch reads its names when it talks to the ini file. FILEDATA holds a name,
 * an offset and a size. clsHistory keeps a list of visited integer indices with a cursor and
 * enables the given back and forward buttons to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WPFClass
{
    public class AppConfig
    {
        public static string USERNAME;
        public static string PASS;
        public static bool STATUS;
        public static DateTime STARTDATE;

        // check
        public static bool CheckStatus( String s )
        {
            // Returns true only when the third character of s equals CheckDigit or three times it,
            // that is "3" or "9" with the current value; s needs at least three characters or
            // Substring throws ArgumentOutOfRangeException.
            int a = CheckDigit;
            int b = a * 3;
            String c = s.Substring( 2, 1 );

            if( c == a.ToString() || c == b.ToString() )
            {
                return true;
            }

            return false;
        }

        // PASS GENERATION
        // Get
        public static string GetFileStatus()
        {
            byte[] b = new byte[2];
            b[0] = byte1;
            b[1] = byte2;
            // Two fixed bytes decoded with the system default code page form the prefix; the
            // method also stores the current user name in USERNAME as a side effect.
            string strByteData = System.Text.Encoding.Default.GetString( b );
            USERNAME = Environment.UserName;
            string strHashData = strByteData + USERNAME + myName;

            // Keeps the first 8 characters: the prefix and the start of the user name, padded from
            // the start of myName when the name is short, so the fixed tail always makes the
            // string long enough.
            return strHashData.Substring( 0, 8 );
        }
        public static int GetFileStatusLoaded()
        {
            Random rnd = new Random();
            double z = rnd.NextDouble();
            // Picks an integer from minID to maxID inclusive: z is in [0,1), so z times 13819
            // stays below 13819; z = 0 gives 49752 and z = 0.5 gives floor(56661.5) = 56661.
            int center = (int)Math.Floor( minID + z * ( maxID - minID + 1 ) );

            return center;
        }

        // Check
        public static bool CheckFileStatus( string s, int z1, int z2 )
        {
            bool bPassChecked = false;
            int p = 0;
            int center = z1 - z2;
            try
            {
                // Int32.Parse throws FormatException for text that is not a number, which gets the
                // digits-only message; null or values beyond the int range reach the general
                // handler, and both paths return false.
                p = Int32.Parse( s );
            }
            catch( FormatException )
            {
                MessageBox.Show( "パスワードは数字のみが有効です" );
                return bPassChecked;
            }
            catch( Exception )
            {
                MessageBox.Show( "原因不明のエラーが発生しました。\n著者あて、ご連絡ください。" );
                return bPassChecked;
            }

            // With center = z1 - z2 and FILESTATUS at its initial 0, the check passes when p
            // equals z2 - z1; for example z1 = 50000 and z2 = 50309 need p = 309.
            if( FILESTATUS - center == p )
            {
                bPassChecked = true;
            }

            return bPassChecked;
        }

        private static String myName = "jdoeuser";
        private static byte byte1 = (byte)'p';
        private static byte byte2 = (byte)'~';

        public static int CodeValue = 309;
        public static int minID = 49752;
        public static int maxID = 63570;
        public static int Bit20Mask = 1048576;
        public static int Bit21Mask = 2097152;
        public static int CheckDigit = 3;
        /// <summary>
        /// Public and writable; since the check compares p with FILESTATUS minus center, any change
        /// shifts the accepted number by the same amount.
        /// </summary>
        public static int FILESTATUS = 0;

        // file name
        public static int LIMIT = 5000;
        public static string TRE_FILE = "WPFClass.nettree";
        public static string TRE_TEMP = "p~WPFClass.nettree";
        public static string IDX_FILE = "WPFClass.netindex";
        public static string DAT_FILE = "WPFClass.netdata";
        public static string DAT_TEMP = "p~WPFClass.netdata";
        public static string IMAGE_FILE = "WPFClass.netimage";
        public static string PAGE_FILE = "WPFClass.netpage";
        public static string IMAGE_DIR = "images";
        public static string PAGE_DIR = "pages";
        public static string INI_FILE = "WPFClass.xmlini";
        public static string CUSTOM_SEC = "Customize";
        public static string FORM_SEC = "FormPosition";
        public static string GENERAL_SEC = "General";
        public static string SEARCH_TREE_SEC = "SearchTree";
        public static string SEARCH_TEXT_SEC = "SearchText";
        public static string MAINFORM_KEY = "MainForm";
        public static string TREEWIDTH_KEY = "TreeWidth";
        public static string TREESEARCH_KEY = "TreeSearch";
        public static string ABOUT_KEY = "About";
        public static string DATE_KEY = "Date";
        public static string IMAGE_COPY_KEY = "ImageCopied";
        public static string FONT_KEY = "FontSize";
        public static string MARK1_TAG_KEY = "Mark1Tag";
        public static string MARK2_TAG_KEY = "Mark2Tag";
        public static string MARK3_TAG_KEY = "Mark3Tag";
        public static string MARK1_TIP_KEY = "Mark1Tip";
        public static string MARK2_TIP_KEY = "Mark2Tip";
        public static string MARK3_TIP_KEY = "Mark3Tip";
        public static string STATUS_KEY = "Status";
        public static string USERID_KEY = "UserID";
        /// <summary>
        /// Same string as DATE_KEY, so within one section both constants address the same entry.
        /// </summary>
        public static string STARTDATE_KEY = "Date";
        public static string PASSWORD_KEY = "Password";
        public static string VERSION = "1.0";
        public static string MARK1 = "マーク #1";
        public static string MARK2 = "マーク #2";
        public static string MARK3 = "マーク #3";
    }

    public class FILEDATA
    {
        private string FFileName;
        private int FOffset;
        private int FFileSize;

        public FILEDATA()
        {
        }

        public string FileName
        {
            get {
                return FFileName;
            }
            set {
                FFileName = value;
            }
        }
        public int Offset
        {
            get {
                return FOffset;
            }
            set {
                FOffset = value;
            }
        }
        public int FileSize
        {
            get {
                return FFileSize;
            }
            set {
                FFileSize = value;
            }
        }
    }

    // 履歴を管理するクラスです
    public class clsHistory
    {
        /// <summary>
        /// Visited indices in order; FCurIndex points at the current one and any entries after it
        /// are the forward steps.
        /// </summary>
        private List<int> FList;
        /// <summary>
        /// Set by GoBack and GoForward so that the next New call, made when the caller moves to the
        /// returned index, is skipped rather than recorded.
        /// </summary>
        private bool FLocked;
        private int FCurIndex;
        
        private ToolStripButton FBackButton;
        private ToolStripButton FForeButton;

        public clsHistory( ToolStripButton backButton, ToolStripButton foreButton )
        {
            FCurIndex = 0;
            FBackButton = backButton;
            FForeButton = foreButton;
            FList = new List<int>();
        }

        public void New( int newIndex )
        {
            // A set lock swallows exactly one New call and clears itself, so moving back or
            // forward does not cut off the forward entries.
            if( FLocked ) {
                FLocked = false;
                return;
            }

            if( FList.Count > 0 ) {
                FBackButton.Enabled = true;
                FForeButton.Enabled = false;
                // Example: list 5, 8, 9 with the cursor at 0 after two GoBack calls; New(4)
                // removes 8 and 9, appends 4 to give 5, 4, and moves the cursor to 1. On the first
                // call the list is empty and the buttons are left as they are.
                FList.RemoveRange( FCurIndex + 1, FList.Count - FCurIndex - 1 );   // 戻ったあとの進む先は捨てる
            }

            FLocked = false;
            FList.Add( newIndex );

            FCurIndex = FList.Count - 1;
        }

        public int GoBack()
        {
            // Button states are chosen for the position after the decrement: from index 1 the
            // cursor reaches 0, with nothing further back. Callers must call this only with
            // CurrentIndex at least 1, since index 0 would read FList[-1].
            if( FCurIndex < 2 ) {
                FBackButton.Enabled = false;
                FForeButton.Enabled = true;
            } else {
                FBackButton.Enabled = true;
                FForeButton.Enabled = true;
            }
            FLocked = true;

            FCurIndex--;

            return FList[FCurIndex];
        }

        public int GoForward()
        {
            // Mirrors GoBack: from Count - 2 onward the increment lands on the last entry, so
            // forward is disabled; with 3 entries and the cursor at 1 it moves to 2. The cursor
            // must be below Count - 1 on entry.
            if( FCurIndex >= FList.Count - 2) {
                FBackButton.Enabled = true;
                FForeButton.Enabled = false;
            } else {
                FBackButton.Enabled = true;
                FForeButton.Enabled = true;
            }
            FLocked = true;

            FCurIndex++;

            return FList[FCurIndex];
        }

        public bool Locked
        {
            get {
                return FLocked;
            }
            set {
                FLocked = value;
            }
        }

        public int CurrentIndex
        {
            get {
                return FCurIndex;
            }
            set {
                FCurIndex = value;
            }
        }
    }
}
