/*
 * Queries and renumbers menu rows in DataManager's T dataset, mostly its MainMenu table, through
 * filter expressions built from ID, KUBUN, LEVEL and VISIBLE. One group of methods rewrites SORT
 * so a KUBUN's entries stay consecutive after a move or a visibility change, with hidden rows
 * placed after visible ones. The other group collects IDs that went from visible to hidden and
 * keeps paired IDs together in that list.
 */
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Lambda {
	//========================================
	// class MenuUtility
	//----------------------------------------
	// メニュー操作に関するユーティリティクラス
	//========================================
	public class MenuUtility {
		public static bool IsFormSelected(DataManager dataManager_, string ID_, string kubun_) {
			return (dataManager_.T.Tables["MainMenu"].Select("ID = '" + ID_ + "' AND KUBUN = '" + kubun_ + "' AND VISIBLE = true").Length != 0);
		}

		public static bool IsFormSelected(DataManager dataManager_, string kubun_) {
			return (dataManager_.T.Tables["MainMenu"].Select("KUBUN = '" + kubun_ + "' AND VISIBLE = true").Length != 0);
		}

		//========================================
		// sort order, data synchronization
		//========================================
		public static void SortOrderSynchro(DataManager d_, string newID_, string oldID_, string kubun_, string table_) {
			DataRow[] newRows = d_.T.Tables[table_].Select("ID = '" + newID_ + "' AND KUBUN = '" + kubun_ + "'");
			DataRow[] oldRows = d_.T.Tables[table_].Select("ID = '" + oldID_ + "' AND KUBUN = '" + kubun_ + "'");
			// The copy happens only when each ID matches exactly one row, and the two rows then
			// share one SORT value.
			if (newRows.Length == 1 && oldRows.Length == 1) {
				newRows[0]["SORT"] = (int)oldRows[0]["SORT"];
			}
		}

		/// <summary>
		/// The first pass closes the gap left by insertID_, and the second places that row right
		/// after targetID_ and pushes later rows down. Both passes walk the same array in the
		/// original SORT order. With A1 B2 C3 D4 and B moved after C, the result is A1 C2 B3 D4.
		/// </summary>
		public static void SortOrderInsert(DataManager d_, string insertID_, string targetID_, string kubun_, string table_) {
			DataRow[] rows = d_.T.Tables[table_].Select("KUBUN = '" + kubun_ + "'", "SORT");
			if (rows.Length == 0) {
				return;
			}
			bool shiftFlag = false;
			DataRow draggingRow = null;
			foreach (DataRow targetRow in rows) {
				if (shiftFlag) {
					targetRow["SORT"] = (int)targetRow["SORT"] - 1;
				} else {
					if (targetRow["ID"].ToString() == insertID_) {
						draggingRow = targetRow;
						shiftFlag = true;
					}
				}
			}

			shiftFlag = false;
			foreach (DataRow targetRow in rows) {
				if (shiftFlag) {
					if (targetRow["ID"].ToString() != insertID_) {
						targetRow["SORT"] = (int)targetRow["SORT"] + 1;
					}
				} else {
					if (targetRow["ID"].ToString() == targetID_) {
						draggingRow["SORT"] = (int)targetRow["SORT"] + 1;
						shiftFlag = true;
					}
				}
			}
		}

		/// <summary>
		/// Visible rows at the level are numbered from 1. Hidden rows then get their SORT back from
		/// mainMenuDataSet_ and are numbered after the visible ones in that order. Visible 3,5
		/// become 1,2, and hidden rows stored at 4 and 1 become 4 and 3.
		/// </summary>
		public static void RebuildingMenuSort(DataManager d_, MainMenuDataSet mainMenuDataSet_, string kubun_, int level_) {
			string level = level_.ToString();
			DataRow[] visibleRows = d_.T.Tables["MainMenu"].Select("KUBUN = '" + kubun_ + "' AND VISIBLE = 'true' AND LEVEL = " + level, "SORT");
			int sortNum = 1;
			foreach (DataRow targetRow in visibleRows) {
				targetRow["SORT"] = sortNum;
				sortNum++;
			}

			DataRow[] notVisibleRows = d_.T.Tables["MainMenu"].Select("KUBUN = '" + kubun_ + "' AND VISIBLE = 'false' AND LEVEL = " + level, "SORT");
			DataRow[] originRows = mainMenuDataSet_.Tables["MainMenu"].Select();
			foreach (DataRow targetRow in notVisibleRows) {
				foreach (DataRow origin in originRows) {
					if (targetRow["ID"].ToString() == origin["ID"].ToString() && targetRow["KUBUN"].ToString() == origin["KUBUN"].ToString()) {
						targetRow["SORT"] = origin["SORT"];
						break;
					}
				}
			}

			// This is selected again because the restore changed SORT. Hidden rows with no match
			// keep their current SORT.
			DataRow[] rows = d_.T.Tables["MainMenu"].Select("KUBUN = '" + kubun_ + "' AND VISIBLE = 'false' AND LEVEL = " + level, "SORT");
			foreach (DataRow targetRow in rows) {
				targetRow["SORT"] = sortNum;
				sortNum++;
			}
		}

		public static void RebuildingMenuSort(DataManager d_, MainMenuDataSet mainMenuDataSet_, string kubun_) {
			RebuildingMenuSort(d_, mainMenuDataSet_, kubun_, 1);
		}

		//========================================
		// delete form list
		//========================================
		public static void GetDeleteFormList(DataManager dataManager_, DataTable oldMenuTable_, List<string> delFormList_) {
			DataRow[] inTargetRows = dataManager_.T.Tables["MainMenu"].Select("VISIBLE = false");
			if (inTargetRows != null && inTargetRows.Length > 0) {
				foreach (DataRow row in inTargetRows) {
					if ((bool)oldMenuTable_.Select("ID = '" + row["ID"] + "' AND KUBUN = '" + row["KUBUN"] + "'")[0]["VISIBLE"]) {
						delFormList_.Add(row["ID"].ToString());
					}
				}
			}
		}

		/// <summary>
		/// When only one ID of the pair is listed, it is dropped if the other is still visible
		/// under any KUBUN; otherwise the other is added too. {A} becomes {} if B is visible, else
		/// {A, B}.
		/// </summary>
		public static void CheckPairIDsFromDelList(DataManager d_, List<string> delFormList_, string a_, string b_) {
			if (delFormList_ == null || delFormList_.Count <= 0 || string.IsNullOrEmpty(a_) || string.IsNullOrEmpty(b_)) {
				return;
			}
			if (!(delFormList_.Contains(a_) && delFormList_.Contains(b_))) {
				if (delFormList_.Contains(a_)) {
					if (d_.T.Tables["MainMenu"].Select("ID = '" + b_ + "' AND VISIBLE = true").Length > 0) {
						delFormList_.Remove(a_);
					} else {
						delFormList_.Add(b_);
					}
				} else if (delFormList_.Contains(b_)) {
					if (d_.T.Tables["MainMenu"].Select("ID = '" + a_ + "' AND VISIBLE = true").Length > 0) {
						delFormList_.Remove(b_);
					} else {
						delFormList_.Add(a_);
					}
				}
			}
		}
	}
}
