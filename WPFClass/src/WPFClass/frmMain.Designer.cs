namespace WPFClass
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnForward = new System.Windows.Forms.ToolStripButton();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.tvTree = new System.Windows.Forms.TreeView();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.btnBack,
            this.btnForward,
            this.btnSearch} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = "戻る";
            this.btnBack.Click += new System.EventHandler( this.btnBack_Click );
            // 
            // btnForward
            // 
            this.btnForward.Enabled = false;
            this.btnForward.Name = "btnForward";
            this.btnForward.Text = "進む";
            this.btnForward.Click += new System.EventHandler( this.btnForward_Click );
            // 
            // btnSearch
            // 
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = "検索";
            this.btnSearch.Click += new System.EventHandler( this.btnSearch_Click );
            // 
            // tvTree
            // 
            this.tvTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTree.HideSelection = false;
            this.tvTree.Name = "tvTree";
            this.tvTree.TabIndex = 1;
            this.tvTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.tvTree_AfterSelect );
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 18F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 624, 441 );
            this.Controls.Add( this.tvTree );
            this.Controls.Add( this.toolStrip1 );
            this.Font = new System.Drawing.Font( "メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.Text = "WPFClass";
            this.Load += new System.EventHandler( this.frmMain_Load );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmMain_FormClosing );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.frmMain_KeyDown );
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnForward;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.TreeView tvTree;
    }
}
