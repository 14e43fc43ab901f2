/*
 * Merges a new menu table into an old one, matching rows on ID and KUBUN. Deletion removes old
 * rows that are missing from the new table and closes the SORT gap among siblings of the same
 * KUBUN and LEVEL. Addition appends new rows to the end of their group, and update copies
 * descriptive and hierarchy fields onto matching rows. Every method rethrows exceptions unchanged.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda {
	public static class MenuManager {
		public static void DeleteMenuData(DataTable newTable_, DataTable oldTable_) {
			try {
				bool find = false;
				bool shiftFlag = false;
				int minus_one_inc = 0;
				newTable_.Select("", "SORT");
				DataRow[] rows = oldTable_.Select("", "SORT");
				foreach (DataRow targetRow in rows) {
					find = false;
					shiftFlag = false;
					if (newTable_.Select("ID = '" + (string)targetRow["ID"] + "' AND KUBUN = '" + (string)targetRow["KUBUN"] + "'").Length != 0) {
						find = true;
					}
					if (!find) {
						foreach (DataRow shiftTarget in rows) {
							// Siblings of the same KUBUN and LEVEL are walked in SORT order, and
							// each one from the removed row onward takes the previous SORT, so
							// deleting 2 from 1,2,3,4 leaves 1,2,3. The empty catch skips rows
							// whose fields cannot be read, including rows deleted earlier in this
							// loop.
							try {
								if ((string)shiftTarget["KUBUN"] == (string)targetRow["KUBUN"] && (int)shiftTarget["LEVEL"] == (int)targetRow["LEVEL"]) {
									if ((string)shiftTarget["ID"] == (string)targetRow["ID"]) {
										shiftFlag = true;
										minus_one_inc = (int)targetRow["SORT"];
									}
									if (shiftFlag) {
										int temp = (int)shiftTarget["SORT"];
										shiftTarget["SORT"] = minus_one_inc;
										minus_one_inc = temp;
									}
								}
							} catch {
							}
						}
						targetRow.Delete();
					}
				}
			} catch (Exception) {
				throw;
			}
		}

		public static void AddMenuData(DataTable newTable_, DataTable oldTable_) {
			try {
				bool find = false;
				int createOrder = 0;
				DataRow[] rows = newTable_.Select("", "SORT");
				oldTable_.Select("", "SORT");
				foreach (DataRow targetRow in rows) {
					find = false;
					if (oldTable_.Select("ID = '" + (string)targetRow["ID"] + "' AND KUBUN = '" + (string)targetRow["KUBUN"] + "'").Length != 0) {
						find = true;
					}
					if (!find) {
						// Select skips deleted rows, so a new row gets the group's highest SORT
						// plus one, or 1 for an empty group. Rows added here count for later
						// siblings: after 1..3, two new rows get 4 and 5.
						DataRow[] addow = oldTable_.Select("KUBUN = '" + (string)targetRow["KUBUN"] + "' AND LEVEL = " + (int)targetRow["LEVEL"], "SORT DESC");
						if (addow.Length != 0) {
							createOrder = (int)addow[0]["SORT"] + 1;
						} else {
							createOrder = 1;
						}
						// Values are positional and must follow oldTable_'s column order.
						oldTable_.Rows.Add(new object[] {
							targetRow["ID"],
							targetRow["KUBUN"],
							targetRow["MEI"],
							createOrder,
							targetRow["VISIBLE"],
							targetRow["ENABLED"],
							targetRow["CANDEL"],
							targetRow["GROUP"],
							targetRow["PARENT_ID"],
							targetRow["PARENT_KUBUN"],
							targetRow["LEVEL"]
						});
					}
				}
			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// Only the first matching row is updated, and SORT, VISIBLE and ENABLED keep their
		/// oldTable_ values.
		/// </summary>
		public static void UpdateMenuData(DataTable newTable_, DataTable oldTable_) {
			try {
				foreach (DataRow targetRow in newTable_.Select("", "SORT")) {
					DataRow[] rows = oldTable_.Select("ID = '" + (string)targetRow["ID"] + "' AND KUBUN = '" + (string)targetRow["KUBUN"] + "'");
					if (rows.Length != 0) {
						rows[0]["MEI"] = targetRow["MEI"];
						rows[0]["CANDEL"] = targetRow["CANDEL"];
						rows[0]["GROUP"] = targetRow["GROUP"];
						rows[0]["PARENT_ID"] = targetRow["PARENT_ID"];
						rows[0]["PARENT_KUBUN"] = targetRow["PARENT_KUBUN"];
						rows[0]["LEVEL"] = targetRow["LEVEL"];
					}
				}
			} catch (Exception) {
				throw;
			}
		}
	}
}
