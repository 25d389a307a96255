using System;
using System.Windows.Forms;

namespace WPFClass
{
	/// <summary>
	/// アプリケーションのメイン エントリ ポイントを表します。
	/// </summary>
	static class Program
	{
		/// <summary>
		/// 起動画面フォーム
		/// </summary>
		static frmSplash FSplashForm;

		/// <summary>
		/// 起動画面の表示
		/// </summary>
		public static void ShowSplashForm()
		{
			if(FSplashForm == null)
			{
				FSplashForm = new frmSplash();
				FSplashForm.ShowDialog();
			}
		}


		/// <summary>
		/// アプリケーションのメイン エントリ ポイント
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

		 melnolin.Utility ut = new melnolin.Utility();
			bool ans = ut.CheckS();

			if(!ans)
			{
				Program.ShowSplashForm();
			}
			Application.Run(new frmMain());
		}
	}
}
