using System.Collections.Generic;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 画面の項目（帳票ID_T_…）にデータがあるか
	/// </summary>
	public partial class DataManager {
		/// <summary>
		/// 帳票の画面の項目にデータがあるか（条件の項目は見ない）
		/// </summary>
		/// <param name="ID_">帳票ID（項目名が ID_ + "_T_" で始まる項目を見る）</param>
		/// <param name="criList_">条件：項目名と、その項目がちょうど持つべき値。一つでも違えば false</param>
		public bool IsExistHashData(string ID_, Dictionary<string, string> criList_) {
			return IsExistHashData(ID_, criList_, new List<string>());
		}

		/// <summary>
		/// 帳票の画面の項目にデータがあるか。"" と "0" はデータなし
		/// </summary>
		/// <param name="ID_">帳票ID（項目名が ID_ + "_T_" で始まる項目を見る）</param>
		/// <param name="criList_">条件：項目名と、その項目がちょうど持つべき値。一つでも違えば false</param>
		/// <param name="selectTables_">見る項目の名前（空ならその帳票のすべての項目）</param>
		public bool IsExistHashData(string ID_, Dictionary<string, string> criList_, List<string> selectTables_) {
			foreach (KeyValuePair<string, string> cri in criList_) {
				if (this[cri.Key].S != cri.Value) return false;
			}
			IEnumerable<string> fields;
			if (selectTables_.Count != 0) {
				fields = selectTables_;
			} else {
				List<string> names = new List<string>();
				foreach (string name in items.Keys) {
					if (name.StartsWith(ID_ + "_T_")) names.Add(name);
				}
				fields = names;
			}
			foreach (string field in fields) {
				if (criList_.ContainsKey(field)) continue;
				string s = this[field].S;
				if (s != "" && s != "0") return true;
			}
			return false;
		}
	}
}
