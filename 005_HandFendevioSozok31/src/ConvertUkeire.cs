using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// データ受入の変換処理
	/// </summary>
	public static class ConvertUkeire
	{
		/// <summary>
		/// 受入範囲の指定（FormUkeireHani）で選んだ受入の有無（一覧の C1）を、作業表 WUKETB1 の区分 Kubun_（C104）の
		/// 同じ行（C103）に書き戻す
		/// </summary>
		/// <param name="D"></param>
		/// <param name="Kubun_">区分（タブの順に 1～11）</param>
		/// <param name="dataSource_">そのタブの一覧のデータ（列 C1・C103）</param>
		public static void HaniChange(DataManager D, int Kubun_, IListSource dataSource_)
		{
			try
			{
				IList list = ListBindingHelper.GetList(dataSource_) as IList;
				PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
				foreach (object item in list)
				{
					object key = props["C103"].GetValue(item);
					object check = props["C1"].GetValue(item);
					if (key == null || key is DBNull) continue;
					foreach (DB.WUKETB1Row row in ((DB)D.T).WUKETB1.Rows)
					{
						if (row.RowState == System.Data.DataRowState.Deleted) continue;
						if (row.C104 == Kubun_ && row.C103 == Convert.ToInt32(key))
						{
							row.C1 = (check is bool) && (bool)check;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
