using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Global
{
	/// <summary>
	/// ComboBoxに関連付けられた履歴を保持するリストクラス
	/// </summary>
	/// <remarks>
	/// Collection&lt;string&gt;クラスを継承してComboBoxクラスをメンバに持つようにした
	/// ※Collection&lt;string&gt;は「ObjectModel」名前空間に存在
	/// </remarks>
	class clsHistoryList : Collection<string>
	{
		/// <summary>
		/// 履歴コンボボックスオブジェクト
		/// </summary>
		private ComboBox FComboBox;

		/// <summary>
		/// リストに保存する最大件数
		/// </summary>
		private int FCapacity;

		/// <summary>
		/// 新しいリストのインスタンスを準備する
		/// </summary>
		/// <param name="comboBox">連携するComboBoxオブジェクト</param>
		/// <param name="capacity">保存する最大件数</param>
		public clsHistoryList(ComboBox comboBox, int capacity)
		{
			this.FComboBox = comboBox;
			this.FCapacity = capacity;
		}

		/// <summary>
		/// リストに保存する最大件数
		/// </summary>
		/// <remarks>
		/// 保存件数より多く項目が追加された場合は古い項目を取り除く
		/// </remarks>
		public int Capacity
		{
			get
			{
				return this.FCapacity;
			}
			set
			{
				this.FCapacity = value;
			}
		}

		/// <summary>
		/// リストの要素を追加する
		/// </summary>
		/// <param name="item">追加するリスト項目</param>
		public new void Add(string item)
		{
			//空文字が渡されたら何もしない
			if(item == null || item == string.Empty)
			{
				return;
			}

			//既存項目をチェック
			int i = this.IndexOf(item);

			//既存項目があるため
			//新規登録時には、古い項目を削除する
			if(i >= 0)
			{
				this.Remove(item);
			}

			//先頭に追加
			this.Insert(0, item);

			//保存数を超えたら削除
			if(this.Count > this.FCapacity)
			{
				this.RemoveAt(this.Count-1);
			}

		}

		/// <summary>
		/// 登録されている項目でComboBoxを更新する
		/// </summary>
		public void Refresh()
		{
			//一度クリア
			this.FComboBox.Items.Clear();

			//コンボボックスへコピー
			string[] items = new string[this.Count];
			this.CopyTo(items,0);
			this.FComboBox.Items.AddRange(items);
		}

		/// <summary>
		/// 項目を「\n」を挿入して連結した文字列を取得する
		/// </summary>
		/// <returns>連結した文字列</returns>
		public string GetNewLineSeparatedString()
		{
			string s = string.Empty;

			if(this.Count == 0)
			{
				return s;
			}

			for(int i=0; i< this.Count-1; i++)
			{
				s += this[i] + "\n";
			}

			s += this[this.Count-1];

			return s;
		}

		/// <summary>
		/// 「\n」を挿入して連結した文字列から
		/// 項目配列を取得する
		/// </summary>
		/// <param name="s">連結した文字列</param>
		/// <returns>項目配列</returns>
		public string[] GetSplitString(string s)
		{
			string[] items = s.Split(new char[]{'\n'});
			return items;
		}

	}
}
