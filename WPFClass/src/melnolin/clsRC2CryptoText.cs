/*
 * Encrypts and decrypts text with RC2, using the password bytes as the key and, cut or zero-padded
 * to one block, as the IV, so the same password and text always give the same ciphertext. Text is
 * converted with Shift-JIS on both sides, and the Base64 methods only wrap Encrypt and Decrypt.
 * Each call builds and clears its own provider, so an instance holds nothing but the password
 * bytes.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace melnolin
{
	/// <summary>
	/// テキスト暗号化/復号クラスです
	/// デフォルトではRC2を使用します
	/// </summary>
	class clsRC2CryptoText
	{
		/// <summary>
		/// パスワード格納用フィールド
		/// </summary>
		private byte[] FPassArray;

		/// <summary>
		/// パスワードを指定してクラスのインスタンスを初期化するコンストラクタ
		/// </summary>
		/// <param name="password">暗号化/復号化に使用するパスワード</param>
		public clsRC2CryptoText(string password)
		{
			// Encoding.Default follows the system code page, so the same password can give
			// different key bytes, and unreadable data, on machines with different settings.
			this.FPassArray = Encoding.Default.GetBytes(password);
		}

		/// <summary>
		/// textを暗号化し、byte配列を返します
		/// </summary>
		/// <param name="text">暗号化する文字列</param>
		/// <returns>暗号化したbyte配列</returns>
		public byte[] Encrypt(string text)
		{
			if(text == null || text.Length < 1 )
			{
				throw new Exception("暗号化するテキストが空です");
			}

			//RC2CryptoServiceProviderクラスの新しいインスタンスを生成する
			RC2CryptoServiceProvider RC2 = 
				new RC2CryptoServiceProvider();

			//パスワードが使用できる長さかチェックする
			if(!this.CheckKeySize(RC2))
			{
				RC2.Clear();
				throw new Exception("パスワードの長さが不正です");
			}

			//マウスカーソルを砂時計にする
			Cursor.Current = Cursors.WaitCursor;

			//共有キーを設定する(IVはブロック長の8バイトに合わせる)
			RC2.Key = this.FPassArray;
			byte[] iv = this.FPassArray;
			// iv first refers to FPassArray, but Array.Resize allocates a new 8-byte array when
			// the lengths differ, so the stored password is untouched. A 10-byte password gives
			// its first 8 bytes as the IV, and a 5-byte one gets three zero bytes appended.
			Array.Resize(ref iv, RC2.BlockSize / 8);
			RC2.IV = iv;

			//暗号化する文字列をバイト配列に変換する
			byte[] textBytes = 
				Encoding.GetEncoding("shift-jis").GetBytes(text);

			//対称アルゴリズムのオブジェクトを作成する
			ICryptoTransform ct = RC2.CreateEncryptor();

			//MemoryStreamオブジェクトを作成する
			MemoryStream ms = new MemoryStream();
			//書き込むためのCryptoStreamを作成する
			CryptoStream cs = new CryptoStream(ms, ct,
				CryptoStreamMode.Write);

			//暗号化されたデータを書き込む
			cs.Write(textBytes, 0, textBytes.Length);
			// FlushFinalBlock writes the padded last block, so the output is a whole number of
			// 8-byte blocks: a 3-byte text gives 8 bytes and an 8-byte text gives 16.
			cs.FlushFinalBlock();

			//MemoryStreamから書き込まれた長さのデータを取り出す
			ms.Position = 0;
			byte[] encryptData = ms.ToArray();

			//ストリームを閉じる
			cs.Close();
			ms.Close();

			//RC2オブジェクトを解放する
			RC2.Clear();

			//マウスカーソルを元に戻す
			Cursor.Current = Cursors.Default;

			return encryptData;
		}

		/// <summary>
		/// textを暗号化し、Base64エンコードされた文字列を返します
		/// </summary>
		/// <param name="text">暗号化する文字列</param>
		/// <returns>Base64エンコードされた文字列</returns>
		public string EncryptToBase64(string text)
		{
			byte[] bytes = this.Encrypt(text);

			return Convert.ToBase64String(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// dataを復号化する
		/// </summary>
		/// <param name="data">復号化するデータ</param>
		/// <returns>復号化された文字列</returns>
		public  string Decrypt(byte[] data)
		{
			if(data == null || data.Length < 1)
			{
				throw new Exception("復号化するデータが空です");
			}

			//RC2CryptoServiceProviderクラスの新しいインスタンスを生成する
			RC2CryptoServiceProvider RC2 = 
				new RC2CryptoServiceProvider();

			//パスワードが使用できる長さかチェックする
			if(!this.CheckKeySize(RC2))
			{
				RC2.Clear();
				throw new Exception("パスワードの長さが不正です");
			}

			//マウスカーソルを砂時計にする
			Cursor.Current = Cursors.WaitCursor;

			//共有キーを設定する(IVはブロック長の8バイトに合わせる)
			RC2.Key = this.FPassArray;
			byte[] iv = this.FPassArray;
			// Key and IV must be derived exactly as in Encrypt; data made with another password
			// makes the read throw or return wrong text.
			Array.Resize(ref iv, RC2.BlockSize / 8);
			RC2.IV = iv;

			//対称アルゴリズムのオブジェクトを作成する
			ICryptoTransform ct = RC2.CreateDecryptor();

			//byte配列からMemoryStreamを作成する
			MemoryStream ms = new MemoryStream(data);
			//読み込むためのCryptoStreamを作成する
			CryptoStream cs = new CryptoStream(ms, ct,CryptoStreamMode.Read);
			//CryptoStreamから読み込むためのStreamReaderを作成する
			StreamReader sr = new StreamReader(cs,	Encoding.GetEncoding("shift-jis"));

			//復号化されたテキストを取り出す
			string decryptText = sr.ReadToEnd();

			//閉じる
			sr.Close();
			cs.Close();
			ms.Close();

			//RC2オブジェクトを解放する
			RC2.Clear();

			//マウスカーソルを元に戻す
			Cursor.Current = Cursors.Default;

			return decryptText;
		}

		/// <summary>
		/// Base64エンコードされた文字列を復号化する
		/// </summary>
		/// <param name="text">復号化するBase64エンコードされた文字列</param>
		/// <returns>復号化された文字列</returns>
		public string DecryptFromBase64(string text)
		{
			//Base64で文字列をデコードして、byte配列を取得する
			byte[] bs = Convert.FromBase64String(text);

			//byte配列を復号化し、復号化された文字列を取得する
			return this.Decrypt(bs);
		}

		/// <summary>
		/// パスワードが使用できる長さかチェックする
		/// </summary>
		/// <param name="provider">長さを確認するProviderオブジェクト</param>
		/// <returns>使用できる長さならtrue</returns>
		private bool CheckKeySize(RC2CryptoServiceProvider provider)
		{
			//鍵に使用できるサイズを取得する
			KeySizes[] keySizes = provider.LegalKeySizes;
			// Only the first KeySizes entry is used, which for RC2 spans 40 to 128 bits, so
			// passwords of 5 to 16 bytes pass and a 17-byte one is rejected before the cursor
			// changes.
			int maxSize = keySizes[0].MaxSize / 8;	//bit → byteに変更
			int minSize = keySizes[0].MinSize / 8;	//bit → byteに変更

			//鍵の大きさを確認する
			int keySize = this.FPassArray.Length;
			bool canUse = false;
			if(minSize <= keySize & keySize <= maxSize)
			{
				canUse = true;
			}

			return canUse;
		}
	}
}
