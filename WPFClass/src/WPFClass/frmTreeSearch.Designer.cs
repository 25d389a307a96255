namespace WPFClass
{
    partial class frmTreeSearch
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            this.label1.Location = new System.Drawing.Point( 19, 26 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 86, 18 );
            this.label1.TabIndex = 0;
            this.label1.Text = "検索文字列(&T)";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point( 19, 70 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 229, 61 );
            this.label2.TabIndex = 2;
            this.label2.Text = "ダイアログボックスが閉じてから次を検索する場合は [F3] を押してください";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnSearch.Location = new System.Drawing.Point( 282, 66 );
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size( 98, 26 );
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "検索(&S)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler( this.btnSearch_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 282, 98 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 98, 26 );
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // cmbSearch
            // 
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Location = new System.Drawing.Point( 111, 23 );
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new System.Drawing.Size( 208, 26 );
            this.cmbSearch.TabIndex = 5;
            // 
            // frmTreeSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 18F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 399, 157 );
            this.Controls.Add( this.cmbSearch );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnSearch );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.Font = new System.Drawing.Font( "メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            this.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeSearch";
            this.Text = "ツリーの検索";
            this.Load += new System.EventHandler( this.frmTreeSearch_Load );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmTreeSearch_FormClosing );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbSearch;
    }
}
