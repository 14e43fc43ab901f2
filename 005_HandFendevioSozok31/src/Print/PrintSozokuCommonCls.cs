using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 相続税の印刷クラスが共通に使う処理（頁数、空行の除去、金額の銭の部分、年齢の有無）
	/// </summary>
	public static class PrintSozokuCommonCls
	{
		/// <summary>
		/// 1頁 perPage_ 行で count_ 行を印刷するときの頁数（行が無くても1頁）
		/// </summary>
		public static int PageHantei(int perPage_, int count_)
		{
			if (count_ <= 0 || perPage_ <= 0)
			{
				return 1;
			}
			return (count_ + perPage_ - 1) / perPage_;
		}

		/// <summary>
		/// rows_ から空の行（exclusion_ と VIEWIDX 以外の列がどれも空・0・false の行）を除き、残りの行数を返す
		/// </summary>
		public static int TrimEmptyRow(ref DataRow[] rows_, DataTable table_, params string[] exclusion_)
		{
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in rows_)
			{
				if (row != null && !IsEmptyRow(row, table_, exclusion_))
				{
					rows.Add(row);
				}
			}
			rows_ = rows.ToArray();
			return rows_.Length;
		}

		/// <summary>
		/// 行が空か（exclusion_ と VIEWIDX 以外の列がどれも空文字・0・false・DBNull）
		/// </summary>
		public static bool IsEmptyRow(DataRow row_, DataTable table_, string[] exclusion_)
		{
			foreach (DataColumn col in table_.Columns)
			{
				if (col.ColumnName == "VIEWIDX" || Array.IndexOf(exclusion_, col.ColumnName) >= 0 || !row_.Table.Columns.Contains(col.ColumnName))
				{
					continue;
				}
				object v = row_[col.ColumnName];
				if (v == null || v is DBNull) continue;
				if (v is string && (string)v == string.Empty) continue;
				if (v is bool && !(bool)v) continue;
				if ((v is decimal || v is int || v is long || v is double || v is short) && Convert.ToDecimal(v) == 0) continue;
				return false;
			}
			return true;
		}

		/// <summary>
		/// 金額の銭の部分（小数2桁、「05」）。銭が無ければ空文字
		/// </summary>
		public static string GetSenStrFromKingaku(decimal kingaku_)
		{
			decimal abs = Math.Abs(kingaku_);
			int sen = (int)decimal.Truncate((abs - decimal.Truncate(abs)) * 100);
			return sen == 0 ? string.Empty : sen.ToString("00");
		}

		/// <summary>
		/// 相続人の年齢（C25）が 0 でも生年月日（C12～C15）と相続開始日から求めたものか。
		/// どれかが欠けていれば 0 は「不明」なので false
		/// </summary>
		public static bool IsValidKSOZKAgeData(DB.KSOZK11Row row_, DataManager dm_)
		{
			return row_.C12 != string.Empty && row_.C13 != 0 && row_.C14 != 0 && row_.C15 != 0
				&& dm_["X_SOZOKUDAYera"].S != string.Empty && dm_["X_SOZOKUDAYyy"].I != 0
				&& dm_["X_SOZOKUDAYmm"].I != 0 && dm_["X_SOZOKUDAYdd"].I != 0;
		}
	}
}
