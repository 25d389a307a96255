/*
 * Packs text three characters at a time into four printable characters and back, and c decodes
 * such a string into comma-separated fields and returns a yes/no result from a date and two
 * counters. Encode and Decode work on character codes alone and keep no state, so c depends only
 * on its argument and the current clock.
 */
using System;



namespace WPFClass
{
	/// <summary>
	/// UUEncodeクラス
	/// </summary>
	class UUEncode
	{
		const int LIMIT = 60;

		public UUEncode()
		{
		}

		public static bool c(string s)
		{
			bool ret = false;

			// The argument must decode to at least five comma-separated fields; fewer makes the
			// indexing below throw, and non-numeric or unparsable fields make the conversions
			// throw.
			s = UUEncode.Decode(s);

			string[] ss;
			char[] kanma = {','};

			ss = s.Split(kanma);

			//ラスト1回判定
			if(( Convert.ToInt32(ss[2]) == 1 ) &
				( Convert.ToInt32(ss[4]) == 1 ) )
			{
				return true;
			}

			// Otherwise field 0 is read as a date and field 1 as a number, and either being under
			// LIMIT is enough: 59 elapsed days returns true even when field 1 is 200.
			DateTime dt = DateTime.Parse(ss[0]);
			TimeSpan ts = DateTime.Now.Subtract(dt);

			if(ts.Days < LIMIT)
			{
				ret = true;
			}
			if(Convert.ToInt32(ss[1]) < LIMIT)
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// UUEncoding形式の文字列を復号する
		/// </summary>
		/// <param name="source">復号する文字列</param>
		/// <returns>復号した文字列</returns>
		public static string Decode(string source)
		{
			string s = string.Empty;

			//デコードする
			for(int i=1; i<=source.Length; i=i+4)
			{
				// Each group of four characters yields three, so the length must be a multiple of
				// four or Substring throws. Decoding "02 @" gives 'A' from
				// (48-32)*4+(50-32)/16=65, then two spaces, so Encode's padding comes back.
				s += Convert.ToString(
					(char)((Convert.ToChar(source.Substring(i-1,1))-32)*4 +
					(Convert.ToChar(source.Substring(i,1))-32)/16));
				s += Convert.ToString(
					(char)(Convert.ToChar(source.Substring(i,1))%16*16 +
					(Convert.ToChar(source.Substring(i+1,1))-32)/4));
				s += Convert.ToString(
					(char)(Convert.ToChar(source.Substring(i+1,1))%4*64 +
					Convert.ToChar(source.Substring(i+2,1))-32));
			}
			return s;
		}

		/// <summary>
		/// UUEncodeにて文字列を暗号化する
		/// </summary>
		/// <param name="source">暗号化する文字列</param>
		/// <returns>暗号化された文字列</returns>
		public static string Encode(string source)
		{
			string ret = string.Empty;

			//　３文字ごとに符号化をする

			//空白埋め
			if(source.Length % 3 !=0)
			{
				// Pads with spaces to a multiple of three, so "A" becomes "A  " and encodes to "02
				// @".
				string fill = new string(' ',3 - (source.Length % 3));
				source += fill;
			}

			for(int i=1; i<=source.Length; i=i+3)
			{
				ret += Convert.ToString( (char)(
					(Convert.ToChar(source.Substring(i-1,1))/4)+32));

				ret += Convert.ToString( (char)(
					(Convert.ToChar(source.Substring(i-1,1))%4*16) +
					(Convert.ToChar(source.Substring(i,1))/16)+32));

				ret += Convert.ToString( (char)(
					(Convert.ToChar(source.Substring(i,1))%16*4) +
					(Convert.ToChar(source.Substring(i+1,1))/64)+32 ));

				ret += Convert.ToString( (char)(
					(Convert.ToChar(source.Substring(i+1,1))%64)+32 ));

			}

			return ret;
		}
	}
}
