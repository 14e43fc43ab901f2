/*
 * Lays out and draws one form's current page in millimetres with System.Drawing. Draw prints a
 * header first. It then flows the form's computed items two to a line, then the rows of each
 * DataRows table that belong to this page four to a line, and finally a page footer. Each item
 * goes through MakeOutRec, which fills its text via OnDataManager and then lets the optional
 * delegates and virtual hooks change or drop it. Callers set DataRows and MaxPageNo and step
 * through pages with OnMorePage between Draw calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 1帳票（書式）の描画クラス。
	/// 項目の位置は帳票定義 DLL（printdll_）が持つ前提の作りだが、その DLL は無いので、
	/// 項目は書式の ID から作る：DataManager の項目のうち「ID_」で始まるもの（計算フィールド）と帳票の項目（FormItems.xml）と、
	/// DataRows[k] の各行の列（VIEWIDX・A_ 以外、「表名から末尾1字を除いたタグ名_D_k+1_列名」）を、その順に
	/// ページ上へ上から流して配置する（計算フィールドは2段、表の列は1レコード毎に4段）。見出しは表の列の Caption（無ければ項目名）。
	/// 印字するのは IsPrint で文字のある項目だけ。見出しに帳票名、脚注に頁番号を印字する。
	/// </summary>
	public class DrawClass
	{
		public delegate void judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_);
		public delegate bool JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_);
		public delegate int DataRowNo(FieldNameClass fieldname_, int lineno_);
		public delegate string InvokeGetMynumber(OutRecClass outrec_, DataManager dm_, int recno_);

		/// <summary>
		/// 項目毎の印字判定（Text、IsPrint を書き換える）
		/// </summary>
		public judgeJyoken onJudgeJyoken;
		/// <summary>
		/// 値がゼロの項目でも「0」を印字するとき true を返す
		/// </summary>
		public JyokenZero onJyokenZero;
		/// <summary>
		/// 頁内の行番号を DataRows の行番号に変える
		/// </summary>
		public DataRowNo onDataRowNo;
		/// <summary>
		/// 個人番号項目の番号を返す
		/// </summary>
		public InvokeGetMynumber onGetMynumber;

		#region 定数（mm）
		/// <summary>
		/// Flow stops drawing any line whose bottom would pass 下端, and the footer box starts at 下端.
		/// </summary>
		private const float 左余白 = 10f;
		private const float 上余白 = 10f;
		private const float 幅 = 190f;
		private const float 下端 = 282f;
		private const float 行高 = 4.5f;
		#endregion

		/// <summary>
		/// One shared 1x1 bitmap Graphics is used only for measuring text; DrawAt locks it because
		/// a Graphics object must not be used by two threads at once.
		/// </summary>
		private static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));
		/// <summary>
		/// Built on the first ItemNames call and reused for every page after that.
		/// </summary>
		private List<string> itemNames;

		public DrawClass(string id_, string printdll_, DataManager dm_)
		{
			ID = id_;
			DataManager = dm_;
			DocumentName = id_;
			DocumentNameForLog = id_;
		}

		/// <summary>
		/// With this constructor DataManager stays null, so non-table items print nothing and
		/// ItemNames is empty.
		/// </summary>
		public DrawClass(string id_, string printdll_, DataSet ds_)
		{
			ID = id_;
			DocumentName = id_;
			DocumentNameForLog = id_;
		}

		#region プロパティ
		public string ID { get; set; }

		public DataManager DataManager { get; private set; }

		/// <summary>
		/// Entry k holds the rows for table group k+1, and GetRow picks the entry from the field's
		/// 要素１.
		/// </summary>
		public DataRow[][] DataRows = new DataRow[0][];

		public int MaxPageNo = 1;

		public int CurPageNo = 1;

		/// <summary>
		/// 今回印刷するターゲット（Targets のビット和）
		/// </summary>
		public int TargetFlags = 1;

		public TargetClass Target = new TargetClass();

		public bool IsColorForm;

		public bool IsColor;

		public bool IsTest;

		public string DocumentName { get; set; }

		public string DocumentNameForLog { get; set; }

		public PrintAction PrintAction { get; set; }

		/// <summary>
		/// 直前の Draw で個人番号を印字したか
		/// </summary>
		public bool IsMyNumberWrite;

		/// <summary>
		/// お客様控の何部目か
		/// </summary>
		public int RepeatCount;
		#endregion

		#region 派生クラスが書き換えるメソッド
		public virtual void SetMaxPageNo(int dataCount_)
		{
			// A count of zero or less still gives one page.
			MaxPageNo = dataCount_ > 0 ? dataCount_ : 1;
		}

		/// <summary>
		/// 出力レコードにデータの値を入れる
		/// </summary>
		public virtual void OnDataManager(ref OutRecClass outrec_, int recno_)
		{
			FieldNameClass f = outrec_.FieldName;
			object value = null;
			if (f._データ種類 == DataKind.Table)
			{
				DataRow row = GetRow(f, recno_);
				// A missing row or column marks the item 実体なし and leaves its text empty, so
				// MakeOutRec drops it unless a later hook fills the text.
				if (row == null || !row.Table.Columns.Contains(f.Column))
				{
					outrec_.Jyoken.実体なし = true;
					outrec_.Text[0] = string.Empty;
					return;
				}
				value = row[f.Column];
			}
			else if (DataManager != null)
			{
				value = DataManager[f.ToString()].S;
			}

			decimal d;
			if (value is string)
			{
				string s = (string)value;
				// A string counts as minus only if it starts with '-' and parses as an
				// invariant-culture number; e.g. "-1,200" is minus but "-" alone is not. A plain
				// "0" goes through ZeroText.
				outrec_.IsMinus = s.StartsWith("-") && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d);
				outrec_.Text[0] = (s == "0") ? ZeroText(f, recno_) : s;
			}
			else if (value is decimal || value is int || value is long || value is double || value is short || value is byte)
			{
				d = Convert.ToDecimal(value);
				outrec_.IsMinus = d < 0;
				outrec_.Position.Alignment = StringAlignment.Far;
				// Numbers are right-aligned, grouped, shown with up to four decimals and given a
				// trailing minus; e.g. -1234.5 prints 1,234.5-. Zero goes through ZeroText.
				outrec_.Text[0] = (d == 0) ? ZeroText(f, recno_) : Math.Abs(d).ToString("#,0.####") + (d < 0 ? "-" : string.Empty);
			}
			else if (value is DateTime)
			{
				outrec_.Text[0] = ((DateTime)value).ToString("yyyy/MM/dd");
			}
			else if (value is bool)
			{
				// false gives empty text, so the item is dropped.
				outrec_.Text[0] = (bool)value ? "○" : string.Empty;
			}
			else
			{
				outrec_.Text[0] = (value == null || value is DBNull) ? string.Empty : value.ToString();
			}
		}

		/// <summary>
		/// 印字直前の編集
		/// </summary>
		public virtual void OnEditData(ref OutRecClass outrec_)
		{
		}

		/// <summary>
		/// 個人番号項目に番号（str_）を入れる
		/// </summary>
		protected virtual void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
		{
			outrec_.Text[0] = str_;
		}

		/// <summary>
		/// 見出し（帳票名）。false なら印字しない
		/// </summary>
		protected virtual bool DrawHeader(ref OutRecClass outrec_)
		{
			outrec_.Text[0] = DocumentName;
			return true;
		}

		/// <summary>
		/// 脚注（頁番号）。false なら印字しない
		/// </summary>
		protected virtual bool DrawFooter(ref OutRecClass outrec_)
		{
			outrec_.Position.Alignment = StringAlignment.Center;
			// e.g. page 2 of 5 prints 2/5, centred.
			outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
			return true;
		}
		#endregion

		/// <summary>
		/// 次の頁があれば頁を進めて true
		/// </summary>
		public bool OnMorePage()
		{
			// On the last page this returns false and leaves CurPageNo unchanged.
			if (CurPageNo < MaxPageNo)
			{
				CurPageNo++;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 現在頁（CurPageNo）を描画する（Graphics の単位は mm）
		/// </summary>
		public void Draw(Graphics g_, int target_)
		{
			g_.PageUnit = GraphicsUnit.Millimeter;
			using (Font font = new Font(FontFamily.GenericSansSerif, 2.6f, GraphicsUnit.Millimeter))
			using (Font small = new Font(FontFamily.GenericSansSerif, 1.8f, GraphicsUnit.Millimeter))
			using (Font title = new Font(FontFamily.GenericSansSerif, 4f, GraphicsUnit.Millimeter))
			using (Brush labelBrush = new SolidBrush(IsColor ? Color.Firebrick : Color.DimGray))
			{
				OutRecClass head = new OutRecClass(new FieldNameClass(ID + "_HEADER"), new RectangleF(左余白, 上余白, 幅, 7f));
				if (DrawHeader(ref head))
				{
					DrawText(g_, head, title, Brushes.Black);
				}
				// The body starts 9 mm below the top margin, just under the 7 mm header box.
				float y = 上余白 + 9f;

				// 計算フィールド（2段）
				List<OutRecClass> recs = new List<OutRecClass>();
				foreach (string name in ItemNames())
				{
					// Computed items use CurPageNo - 1 as their record number and half-width
					// cells.
					OutRecClass r = MakeOutRec(new FieldNameClass(name), CurPageNo - 1, new RectangleF(0, 0, 幅 / 2, 行高));
					if (r != null) recs.Add(r);
				}
				y = Flow(g_, recs, 2, y, font, small, labelBrush);

				// 表の列（1レコード毎に4段）
				for (int k = 0; k < DataRows.Length; k++)
				{
					if (DataRows[k] == null || DataRows[k].Length == 0) continue;
					// Rows are split evenly over MaxPageNo pages, rounding up; e.g. 10 rows over 3
					// pages gives 4 per page, so page 3 draws rows 8 and 9 and skips the two
					// missing slots.
					int perPage = (DataRows[k].Length + MaxPageNo - 1) / Math.Max(MaxPageNo, 1);
					for (int line = 0; line < perPage; line++)
					{
						int start = (CurPageNo - 1) * perPage;
						DataRow row = (start + line < DataRows[k].Length) ? DataRows[k][start + line] : null;
						if (row == null) continue;
						// The tag drops the table name's last character; e.g. table ABC1 with k =
						// 0 and column C5 gives ABC_D_1_C5. A one-character name is kept whole.
						string tag = row.Table.TableName.Substring(0, Math.Max(row.Table.TableName.Length - 1, 1));
						recs = new List<OutRecClass>();
						foreach (DataColumn col in row.Table.Columns)
						{
							// VIEWIDX（行の順）と A_（入力欄の属性）は印字する値ではない
							if (col.ColumnName == "VIEWIDX" || col.ColumnName.StartsWith("A_")) continue;
							FieldNameClass f = new FieldNameClass(string.Format("{0}_D_{1}_{2}", tag, k + 1, col.ColumnName));
							// onDataRowNo can map the line within the page to another record
							// number; GetRow then reads that record from the DataRows entry named
							// by 要素１.
							int recno = (onDataRowNo != null) ? onDataRowNo(f, line) : start + line;
							OutRecClass r = MakeOutRec(f, recno, new RectangleF(0, 0, 幅 / 4, 行高));
							if (r != null) recs.Add(r);
						}
						// A row with nothing printable draws no separator and takes no vertical
						// space.
						if (recs.Count == 0) continue;
						// The separator is drawn 0.5 mm below y, and the row's items start 1 mm
						// below y.
						g_.DrawLine(Pens.LightGray, 左余白, y + 0.5f, 左余白 + 幅, y + 0.5f);
						y = Flow(g_, recs, 4, y + 1f, font, small, labelBrush);
					}
				}

				OutRecClass foot = new OutRecClass(new FieldNameClass(ID + "_FOOTER"), new RectangleF(左余白, 下端, 幅, 5f));
				if (DrawFooter(ref foot))
				{
					DrawText(g_, foot, font, Brushes.Black);
				}
			}
		}

		#region 内部処理
		/// <summary>
		/// 項目1つの出力レコードを作り、判定メソッドを通す。印字しないときは null
		/// </summary>
		private OutRecClass MakeOutRec(FieldNameClass f_, int recno_, RectangleF range_)
		{
			OutRecClass r = new OutRecClass(f_, range_);
			// Row and 実体なし are set before OnDataManager so that method and the delegates see them.
			r.Row = (f_._データ種類 == DataKind.Table) ? GetRow(f_, recno_) : null;
			r.Jyoken.実体なし = (f_._データ種類 == DataKind.Table) && r.Row == null;
			OnDataManager(ref r, recno_);
			if (onJudgeJyoken != null)
			{
				onJudgeJyoken(ref r, DataManager, recno_);
			}
			// A number is fetched only for items the judge left printable and marked 個人番号;
			// IsMyNumberWrite turns true once one of them gets non-empty text.
			if (r.IsPrint && r.Jyoken.個別判定要素 == "個人番号" && onGetMynumber != null)
			{
				onMyNumberPrintIsPrintSetting(ref r, onGetMynumber(r, DataManager, recno_), recno_);
				IsMyNumberWrite |= r.IsPrint && !string.IsNullOrEmpty(r.Text[0]);
			}
			OnEditData(ref r);
			// Items that are not printable or have empty text return null, so they take no slot in
			// Flow.
			if (!r.IsPrint || string.IsNullOrEmpty(r.Text[0]))
			{
				return null;
			}
			return r;
		}

		/// <summary>
		/// 出力レコードを columns_ 段で上から流して描画し、次の y を返す。
		/// 判定メソッドが Range を動かした分はそのまま位置に足す。
		/// </summary>
		private float Flow(Graphics g_, List<OutRecClass> recs_, int columns_, float y_, Font font_, Font small_, Brush labelBrush_)
		{
			// Slot width is 幅 divided by the column count, and item i goes in column i % columns;
			// e.g. 4 columns gives 47.5 mm slots, and item 5 goes in column 1.
			float w = 幅 / columns_;
			for (int i = 0; i < recs_.Count; i++)
			{
				// Once a line would end below 下端, the remaining items are not drawn.
				if (y_ + 行高 > 下端) break;
				OutRecClass r = recs_[i];
				float x = 左余白 + (i % columns_) * w;
				// The slot origin is shifted by the item's Range X and Y, and the width and height
				// come out equal to Range's own values as set by MakeOutRec or the judge.
				RectangleF cell = new RectangleF(x + r.Range.X, y_ + r.Range.Y, w + r.Range.Width - w, 行高 + r.Range.Height - 行高);
				// The label takes 40% of the slot; e.g. 2 columns gives a 95 mm slot with a 38 mm
				// label.
				float labelWidth = w * 0.4f;
				DataColumn column = (r.Row != null && r.Row.Table.Columns.Contains(r.FieldName.Column)) ? r.Row.Table.Columns[r.FieldName.Column] : null;
				// The label is the column's Caption when it differs from the column name, and the
				// field name otherwise.
				DrawAt(g_, (column != null && column.Caption != column.ColumnName) ? column.Caption : r.FieldName.ToString(), small_, labelBrush_, new RectangleF(cell.X, cell.Y, labelWidth, cell.Height), StringAlignment.Near);
				// The value gets the rest of the slot less 1 mm, with a minimum of 1 mm; Range is
				// overwritten here with absolute coordinates.
				r.Range = new RectangleF(cell.X + labelWidth, cell.Y, Math.Max(cell.Width - labelWidth - 1f, 1f), cell.Height);
				DrawText(g_, r, font_, Brushes.Black);
				// y moves down after a line's last column or after the last item; e.g. 5 items in
				// 2 columns take 3 lines.
				if (i % columns_ == columns_ - 1 || i == recs_.Count - 1)
				{
					y_ += 行高;
				}
			}
			return y_;
		}

		/// <summary>
		/// Range に文字を描く（Stretch は文字の大きさに掛ける）。位置は測った幅から自前で決める
		/// </summary>
		private static void DrawText(Graphics g_, OutRecClass r_, Font font_, Brush brush_)
		{
			string text = r_.Text[0];
			// Negative items whose text has lost its '-' (for example after OnEditData) get a
			// trailing minus back.
			if (r_.IsMinus && text.IndexOf('-') < 0)
			{
				text += "-";
			}
			// A Stretch of zero or less means normal size.
			float stretch = (r_.Stretch > 0) ? r_.Stretch : 1f;
			using (Font font = new Font(font_.FontFamily, font_.Size * stretch, font_.Unit))
			{
				// The box is at least one 行高 tall, and the text is centred vertically in it.
				DrawAt(g_, text, font, brush_, new RectangleF(r_.Range.X, r_.Range.Y, r_.Range.Width, Math.Max(r_.Range.Height, 行高)), r_.Position.Alignment);
			}
		}

		private static void DrawAt(Graphics g_, string text_, Font font_, Brush brush_, RectangleF rect_, StringAlignment alignment_)
		{
			// 幅は画素で測って mm にする（測る Graphics の単位に左右されないように）
			SizeF size;
			lock (measure)
			{
				size = measure.MeasureString(text_, font_);
			}
			// The width converts pixels of the measuring bitmap to mm at 25.4 mm per inch over its
			// DPI, and the height is 1.15 times the font size; e.g. 96 px at 96 DPI is 25.4 mm,
			// and a 4 mm font is 4.6 mm tall.
			size = new SizeF(size.Width * 25.4f / measure.DpiX, font_.Size * 1.15f);
			float x = rect_.X;
			if (alignment_ == StringAlignment.Far)
			{
				x = rect_.Right - size.Width;
			}
			else if (alignment_ == StringAlignment.Center)
			{
				x = rect_.X + (rect_.Width - size.Width) / 2;
			}
			// 文字の位置は座標変換で与える（libgdiplus は DrawString の位置に PageUnit を掛けない）
			System.Drawing.Drawing2D.Matrix matrix = g_.Transform;
			g_.TranslateTransform(x, rect_.Y + (rect_.Height - size.Height) / 2);
			g_.DrawString(text_, font_, brush_, 0f, 0f);
			// The saved transform is restored so later drawing is not shifted.
			g_.Transform = matrix;
		}

		private string ZeroText(FieldNameClass f_, int recno_)
		{
			if (onJyokenZero == null) return string.Empty;
			try
			{
				// Any subscriber that returns true prints "0"; an IndexOutOfRangeException from a
				// subscriber leaves the text empty.
				foreach (JyokenZero z in onJyokenZero.GetInvocationList())
				{
					if (z(f_, DataManager, recno_)) return "0";
				}
			}
			catch (IndexOutOfRangeException)
			{
			}
			return string.Empty;
		}

		/// <summary>
		/// 表の項目の行（要素１ 番目の DataRows の recno_ 行）
		/// </summary>
		private DataRow GetRow(FieldNameClass f_, int recno_)
		{
			int k;
			// 要素１ is 1-based, so "1" reads DataRows[0]. A non-numeric or out-of-range value, a
			// null entry, or a recno_ outside that entry gives null.
			if (!int.TryParse(f_.要素１, out k) || k < 1 || k > DataRows.Length || DataRows[k - 1] == null) return null;
			return (recno_ >= 0 && recno_ < DataRows[k - 1].Length) ? DataRows[k - 1][recno_] : null;
		}

		/// <summary>
		/// この書式の計算フィールド名（DataManager の項目のうち「ID_」で始まるものと帳票の項目、名前順）
		/// </summary>
		private List<string> ItemNames()
		{
			if (itemNames == null)
			{
				itemNames = new List<string>();
				if (DataManager != null)
				{
					foreach (DataItem item in new List<DataItem>(DataManager.Items))
					{
						// Takes names that start with ID_ but not ID_D_; e.g. with ID F1, F1_A is
						// taken and F1_D_1_C5 is left to the table rows.
						if (item.FieldName.StartsWith(ID + "_") && !item.FieldName.StartsWith(ID + "_D_")) itemNames.Add(item.FieldName);
					}
					// 帳票の項目（FormItems.xml）のうち、名前が帳票キーで始まらないもの（印刷クラスが印字する基本情報の X_ の項目）
					foreach (DataRow item in Hand.Fendevio.Sozok31.TableItems.Items(ID))
					{
						if (!itemNames.Contains((string)item["NAME"])) itemNames.Add((string)item["NAME"]);
					}
					// The ordinal sort fixes print order by character code; e.g. F1_B comes before
					// F1_a.
					itemNames.Sort(string.CompareOrdinal);
				}
			}
			return itemNames;
		}
		#endregion
	}
}
