/*
 * Closes sets of related MDI child windows by numbered close case and runs the recalculate button,
 * which checks the pending calculation group and table name, runs checks before recalculating,
 * forces a full calculation, then resets the pending state and redraws every child. The close
 * cases, the pre-recalculation checks and the tab-selection handler all go through
 * IsNeedCheckProc, ChildFormClose and a shared set of boolean fields. These include
 * isTyohyoShowing, isMDIClosing, isTabGroupInitializing, isTabMoving and
 * isShowingSZAIRIfromMessage, and they decide whether a tab change is checked or cancelled. The
 * pending work is read from CalculateMain.IsCalculateGroup and IsCalculateDBName, and after a
 * recalculation that does not throw, both the group and the edit/delete flag are reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Common2;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : FormMainBase
    {
        #region 相続財産明細MDIの閉じハンテイ
        /// <summary>
        /// 相続財産明細MDIの閉じハンテイ
        /// </summary>
        /// <param name="Case_">「閉じる」ボタン種別</param>
        public void Hantei_FormClose(int Case_)
        {
            // camelCloseHantei stays true while the closes below run and is cleared in finally, so
            // it is reset even when a close throws.
            camelCloseHantei = true;
            // An exception from any ChildFormClose is swallowed by the empty catch, and the closes
            // after it in the same case are skipped.
            try
            {
                // A Case_ value with no label here, such as 0, 49, 50 or anything above 52, closes
                // nothing but still sets and clears camelCloseHantei.
                switch (Case_)
                {
                    case 1: // 不動産入力に対する閉じるボタン
                        ChildFormClose("S05000_SHINK"); // 土地入力MDIを閉じる
                        ChildFormClose("S050F0_SHINK"); // 建物入力MDIを閉じる
                        break;

                    case 2: // 事業用不動産入力に対する閉じるボタン
                        ChildFormClose("S03000_SHINK"); // 事業用不動産入力を閉じる
                        ChildFormClose("S030S0_SHINK"); // 事業用不動産入力（土地）を閉じる
                        ChildFormClose("S12000_SHINK"); // 事業用資産入力を閉じる
                        break;

                    case 3: // 一括贈与入力に対する閉じるボタン
                        ChildFormClose("S08200_SHINK"); // 一括贈与入力MDIを閉じる
                        ChildFormClose("S082S0_SHINK"); // 贈与財産一括計算MDIを閉じる
                        ChildFormClose("S082F1_SHINK"); // 事業用財産１入力MDIを閉じる
                        ChildFormClose("S082F2_SHINK"); // 事業用財産２入力MDIを閉じる
                        ChildFormClose("S082F3_SHINK"); // 事業用財産３入力MDIを閉じる
                        break;

                    case 4: // 個別贈与入力に対する閉じるボタン
                        ChildFormClose("S08400_SHINK"); // 個別贈与入力MDIを閉じる
                        ChildFormClose("S084S0_SHINK"); // 贈与財産個別計算MDIを閉じる
                        ChildFormClose("S084F1_SHINK"); // 贈与者別扱い額入力MDIを閉じる
                        break;

                    case 5: // 課税対象贈与入力に対する閉じるボタン
                        ChildFormClose("S08300_SHINK"); // 贈与入力MDIを閉じる
                        ChildFormClose("S083S0_SHINK"); // 財産贈与額計算MDIを閉じる
                        ChildFormClose("S08800_SHINK"); // みなす資産入力MDIを閉じる
                        ChildFormClose("S088S0_SHINK"); // みなす資産計算MDIを閉じる
                        break;

                    // Case 6 closes only the three business property forms that case 3 also
                    // closes, and leaves S08200 and S082S0 open.
                    case 6: // 一括贈与の閉じるボタンで開かれているMDIを閉じるため。
                        ChildFormClose("S082F1_SHINK"); // 事業用財産１入力MDIを閉じる
                        ChildFormClose("S082F2_SHINK"); // 事業用財産２入力MDIを閉じる
                        ChildFormClose("S082F3_SHINK"); // 事業用財産３入力MDIを閉じる
                        break;

                    case 7: // 生命保険金入力から生命保険受取人入力を閉じる
                        ChildFormClose("CRZ310_OTHER"); // 生命保険受取人入力MDIを閉じる
                        break;

                    case 8: // 生命保険受取人入力から生命保険金入力を閉じる
                        ChildFormClose("CRZ160_OTHER"); // 生命保険金入力MDIを閉じる
                        break;

                    // Case 9 closes only the personal attribute form, the same as cases 29, 40 and
                    // 47.
                    case 9:
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 10: // 個人属性入力から遺産分割協議書（配偶者無し）を閉じる
                        ChildFormClose("KZDIRS_KIHON"); // 遺産分割協議入力（配偶者なし）MDIを閉じる
                        break;

                    case 11: // 個人属性入力から特別代理人選任届（配偶者無し、被代理人１人）を閉じる
                        ChildFormClose("KZTPS1_KIHON"); // 特別代理人選任届（被代理人１人）MDIを閉じる
                        break;

                    case 12: // 個人属性入力から特別代理人選任届（配偶者無し、被代理人２人以上）を閉じる
                        ChildFormClose("KZTPS2_KIHON"); // 特別代理人選任届（被代理人２人以上）MDIを閉じる
                        break;

                    case 13: // 個人属性入力から遺産分割協議書（配偶者有り）を閉じる
                        ChildFormClose("KZDIRZ_KIHON"); // 遺産分割協議入力（配偶者あり）MDIを閉じる
                        break;

                    case 14: // 個人属性入力から特別代理人選任届（配偶者有り、被代理人１人）を閉じる
                        ChildFormClose("KZTPZ1_KIHON"); // 特別代理人選任届（被代理人１人）MDIを閉じる
                        break;

                    case 15: // 個人属性入力から特別代理人選任届（配偶者有り、被代理人２人以上）を閉じる
                        ChildFormClose("KZTPZ2_KIHON"); // 特別代理人選任届（被代理人２人以上）MDIを閉じる
                        break;

                    // Cases 16 to 19 each close both KSOZK forms first and then a different set of
                    // S11 and SZAIRI forms, so the four cases overlap but are not the same.
                    case 16:
                        ChildFormClose("KSOZK1_KIHON"); // 配偶者特例計算書入力１を閉じる
                        ChildFormClose("KSOZK2_KIHON"); // 配偶者特例計算書入力２を閉じる
                        ChildFormClose("S11F21_SHINK");
                        ChildFormClose("S11F23_SHINK");
                        ChildFormClose("S11F40_SHINK");
                        ChildFormClose("S12000_SHINK"); // 事業用資産入力を閉じる
                        break;

                    case 17:
                        ChildFormClose("KSOZK1_KIHON"); // 配偶者特例計算書入力１を閉じる
                        ChildFormClose("KSOZK2_KIHON"); // 配偶者特例計算書入力２を閉じる
                        ChildFormClose("SZAIRI_SHINK");
                        ChildFormClose("S11F23_SHINK");
                        break;

                    case 18:
                        ChildFormClose("KSOZK1_KIHON"); // 配偶者特例計算書入力１を閉じる
                        ChildFormClose("KSOZK2_KIHON"); // 配偶者特例計算書入力２を閉じる
                        ChildFormClose("SZAIRI_SHINK");
                        ChildFormClose("S11F21_SHINK");
                        break;

                    case 19:
                        ChildFormClose("KSOZK1_KIHON"); // 配偶者特例計算書入力１を閉じる
                        ChildFormClose("KSOZK2_KIHON"); // 配偶者特例計算書入力２を閉じる
                        ChildFormClose("SZAIRI_SHINK");
                        break;

                    case 20:
                        ChildFormClose("SZAIRI_SHINK");
                        break;

                    case 21:
                        // Compute counts the KSOZK11 rows with C48=1, and the five forms are
                        // closed only when no row matches; for example, two matching rows give a
                        // count of 2 and nothing is closed.
                        object TeigiHanken10 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C48=1");
                        // The DBNull check comes before the int cast, so an empty result counts as
                        // zero rows instead of failing the cast.
                        if (TeigiHanken10 is System.DBNull || (int)TeigiHanken10 == 0)
                        {
                            ChildFormClose("S010F2_SHINK");
                            ChildFormClose("S11200_SHINK"); // 相続税額の２割加算の有無を閉じる
                            ChildFormClose("S11F10_SHINK"); // 未成年者控除入力を閉じる
                            ChildFormClose("S11F30_SHINK"); // 障害者控除入力を閉じる
                            ChildFormClose("S11F41_SHINK"); // 計算書入力画面（配偶者の税額軽減を閉じる
                        }
                        break;

                    // Case 22 closes the gift tax main form and the gift property input form
                    // together, while case 26 closes only the main form and case 34 only the input
                    // form.
                    case 22:
                        ChildFormClose("Z00000_ZOUYO"); // 贈与税メイン画面を閉じる
                        ChildFormClose("KSB010_ZOUYO"); // 贈与財産入力を閉じる
                        break;

                    case 23:
                        ChildFormClose("KZYUZO_KIHON"); // 遺産分割協議入力（遺贈あり）MDIを閉じる
                        ChildFormClose("KZDIRZ_KIHON"); // 遺産分割協議入力（配偶者あり）MDIを閉じる
                        ChildFormClose("KZTPZ1_KIHON"); // 特別代理人選任届（被代理人１人）MDIを閉じる
                        ChildFormClose("KZTPZ2_KIHON"); // 特別代理人選任届（被代理人２人以上）MDIを閉じる
                        break;

                    // Case 24 closes the personal attribute form along with two calculation forms.
                    case 24:
                        ChildFormClose("S010S0_SHINK");
                        ChildFormClose("S030S0_SHINK"); // 事業用不動産入力（土地）を閉じる
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    // Case 25 closes the widest set in this switch: the division agreement and
                    // special agent forms for the no-spouse layout, the gift, deemed-asset,
                    // business asset and life insurance forms.
                    case 25:
                        ChildFormClose("KZDIRS_KIHON"); // 遺産分割協議入力（配偶者なし）MDIを閉じる
                        ChildFormClose("KZTPS1_KIHON"); // 特別代理人選任届（被代理人１人）MDIを閉じる
                        ChildFormClose("KZTPS2_KIHON"); // 特別代理人選任届（被代理人２人以上）MDIを閉じる
                        ChildFormClose("S010F1_SHINK");
                        ChildFormClose("S08200_SHINK"); // 一括贈与入力MDIを閉じる
                        ChildFormClose("S082S0_SHINK"); // 贈与財産一括計算MDIを閉じる
                        ChildFormClose("S08500_SHINK");
                        ChildFormClose("S085S0_SHINK");
                        ChildFormClose("S08300_SHINK"); // 課税対象贈与入力MDIを閉じる
                        ChildFormClose("S083S0_SHINK"); // 財産贈与額計算MDIを閉じる
                        ChildFormClose("S12000_SHINK"); // 事業用資産入力を閉じる
                        ChildFormClose("CRZ310_OTHER"); // 生命保険受取人入力MDIを閉じる
                        ChildFormClose("CRZ160_OTHER"); // 生命保険金入力MDIを閉じる
                        ChildFormClose("S08220_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力を閉じる
                        ChildFormClose("S0822S_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力（計算）を閉じる
                        ChildFormClose("S08800_SHINK"); // みなす資産入力MDIを閉じる
                        ChildFormClose("S088S0_SHINK"); // みなす資産計算MDIを閉じる
                        break;

                    case 26:
                        ChildFormClose("Z00000_ZOUYO");
                        break;

                    case 27:
                        ChildFormClose("KZDIRZ_KIHON"); // 遺産分割協議入力（配偶者あり）MDIを閉じる
                        ChildFormClose("KZTPZ1_KIHON"); // 特別代理人選任届（被代理人１人）MDIを閉じる
                        ChildFormClose("KZTPZ2_KIHON"); // 特別代理人選任届（被代理人２人以上）MDIを閉じる
                        break;

                    case 28:
                        ChildFormClose("S082S0_SHINK");
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 29:
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 30:
                        ChildFormClose("S082S0_SHINK"); // 贈与財産一括計算MDIを閉じる
                        break;

                    case 31:
                        ChildFormClose("S11F23_SHINK");
                        break;

                    case 32:
                        ChildFormClose("S11F21_SHINK");
                        ChildFormClose("S11F23_SHINK");
                        ChildFormClose("S11F40_SHINK");
                        break;

                    case 33:
                        ChildFormClose("SZAIRI_SHINK");
                        ChildFormClose("S11F21_SHINK");
                        ChildFormClose("S11F23_SHINK");
                        ChildFormClose("S11F40_SHINK");
                        break;

                    case 34:
                        ChildFormClose("KSB010_ZOUYO");
                        break;

                    case 35:
                        ChildFormClose("S11F21_SHINK");
                        ChildFormClose("S11F23_SHINK");
                        ChildFormClose("S11F40_SHINK");
                        break;

                    case 36:
                        ChildFormClose("HSANRI_HYOKA");
                        break;

                    case 37:
                        ChildFormClose("S08500_SHINK");
                        ChildFormClose("S085S0_SHINK");
                        ChildFormClose("S085F1_SHINK");
                        break;

                    case 38:
                        ChildFormClose("S085F1_SHINK");
                        break;

                    case 39:
                        ChildFormClose("S085S0_SHINK");
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 40:
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 41:
                        ChildFormClose("S085S0_SHINK");
                        break;

                    case 42:
                        // S04000 is closed only when no KSOZK11 row has both C36=0 and C1>=1.
                        object TeigiHanken42 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C36=0 AND C1>=1");
                        if (TeigiHanken42 is System.DBNull || (int)TeigiHanken42 == 0)
                        {
                            ChildFormClose("S04000_SHINK");
                        }
                        break;

                    case 43:
                        ChildFormClose("S010F1_SHINK");
                        break;

                    case 44:
                        ChildFormClose("S08220_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力を閉じる
                        ChildFormClose("S0822S_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力（計算）を閉じる
                        ChildFormClose("S08221_SHINK");
                        ChildFormClose("S08222_SHINK");
                        break;

                    case 45:
                        ChildFormClose("S08221_SHINK");
                        ChildFormClose("S08222_SHINK");
                        break;

                    case 46:
                        ChildFormClose("S0822S_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力（計算）を閉じる
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 47: // 個人属性入力
                        ChildFormClose("TEZ000_OTHER"); // 個人属性入力MDIを閉じる
                        break;

                    case 48:
                        ChildFormClose("S0822S_SHINK"); // 一括贈与入力からの遺産に係る贈与財産一括計算書入力（計算）を閉じる
                        break;

                    // Case 51 is the next label after 48; 49 and 50 fall through the switch and
                    // close nothing.
                    case 51:
                        // A row counts when either column is 1; a row with C54=0 and C50=1 still
                        // counts and keeps S040F0 open.
                        object TeigiHanken51 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C54=1 OR C50=1");
                        if (TeigiHanken51 is System.DBNull || (int)TeigiHanken51 == 0)
                        {
                            ChildFormClose("S040F0_SHINK");
                        }
                        break;

                    case 52:
                        // The filter compares C91 with a fixed text value, so TEA068_DENSHI is
                        // closed only when no row holds exactly that text.
                        object TeigiHanken52 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'");
                        if (TeigiHanken52 is System.DBNull || (int)TeigiHanken52 == 0)
                        {
                            ChildFormClose("TEA068_DENSHI");
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared here on every exit path from the try.
                camelCloseHantei = false;
            }
        }
        #endregion

        #region 再計算

        /// <summary>再計算ボタンの処理</summary>
        public override void RecalculationProc()
        {
            // The parameterless override always passes true, so the post-recalculation message
            // step is reached when the recalculation completes.
            RecalculationProc(true);
        }

        /// <summary>再計算ボタンの処理</summary>
        /// <param name="isLastMessageShow_">再計算後の「表示」メッセージを表示する場合はtrue</param>
        public void RecalculationProc(bool isLastMessageShow_)
        {
            // The measurement object is started and stopped around the forced calculation only,
            // and its result lines are written to the debug log.
            PerformanceMeasurement PerfMeasurement = PerformanceMeasurement.GetInstance();
            // doFlag stays false unless the group and table name match one of the pairs in the
            // switch below.
            bool doFlag = false;

            // A hidden button returns at once without resetting any state.
            if (!Is再計算ボタンVisible)
            {
                return;
            }
            // Group 0 means nothing is pending, so the button is hidden and the method returns
            // before any checks or redraw.
            if (CalculateMain.IsCalculateGroup == 0)
            {
                if (Is再計算ボタンVisible)
                {
                    Is再計算ボタンVisible = false;
                }
                return;
            }

            //ここから再計算実行前のチェック
            if (ShowMessageBeforeRecalculation())
            {
                return;
            }

            // Each group accepts only its own table names; for example, "HTOTI1" starts a
            // calculation in group 3 or group 5 but not in group 4. A group with no case here, or
            // a name with no match, leaves doFlag false, and the state below is still reset
            // without any calculation.
            switch (CalculateMain.IsCalculateGroup)
            {
                case 1:
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "KKIHON":
                        case "KZKIHO":
                        case "KSOZK1":
                            doFlag = true; // 再計算を実行する
                            break;

                    }
                    break;
                case 2:
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "S09000":
                        case "S10000":
                            doFlag = true; // 再計算を実行する
                            break;
                    }
                    break;
                case 3:
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "SZAIRI":
                        case "SZASUM":
                        case "S08200":
                        case "S082S0":
                        case "S082A0":
                        case "S08500":
                        case "S085S0":
                        case "S085A0":
                        case "S085F1":
                        case "S082F1":
                        case "S082F2":
                        case "S082F3":
                        case "S11200":
                        case "S11F20":
                        case "S11F21":
                        case "S11F23":
                        case "S11F10":
                        case "S11F30":
                        case "S11F40":
                        case "S11F41":
                        case "S040F0":
                        case "S08800":
                        case "S088S0":
                        case "S12000":
                        case "S13000":
                        case "S14000":
                        case "WZAKYO":
                        case "WKYOFU":
                        case "WKYOIK":
                        case "HZYOZY":
                        case "HTENTO":
                        case "HYOKIN":
                        case "HSANRI":
                        case "HTOTI1":
                        case "HSYAK1":
                        case "HNOUTI":
                        case "HEIGYO":
                        case "HHZ000":
                        case "HTEIKI":
                        case "S0822S":
                        case "S0822A":
                        case "S08220":
                        case "S08221":
                        case "S08222":
                            doFlag = true; // 再計算を実行する
                            break;
                    }
                    break;
                case 4:
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "KZYUZO":
                        case "KTOKUT":
                            doFlag = true; // 再計算を実行する
                            break;
                    }
                    break;
                case 5:
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "HTOTI1":
                            doFlag = true; // 再計算を実行する
                            break;
                    }
                    break;
            }
            if (doFlag)
            {
                try
                {
                    // Logs the group and table name that started the calculation, before it runs.
                    IsFormDebug.EventLogAdd("CalculateGroup  -  " + CalculateMain.IsCalculateGroup.ToString() + " CalculateDBName - " + CalculateMain.IsCalculateDBName);

                    PerfMeasurement.Start();

                    //CalculateMainに依らずに、再計算を行いたい場所があったのでforce呼び出しにした
                    _dataManager.AllCalculate = true;
                    // AllCalculate is set just before the forced call, so it is already true while
                    // that call runs.
                    _dataManager.ForcedInvokeCalculate();

                    PerfMeasurement.End();
                    // The result list is written to the log only when it is not null.
                    List<string> resultList = PerfMeasurement.GetResult();
                    if (resultList != null)
                    {
                        foreach (string result in resultList)
                        {
                            IsFormDebug.EventLogAdd(result);
                        }                        
                    }                    
                }
                catch (Exception ex)
                {
                    // After an exception the method logs it and returns, which skips the reset
                    // below: the button stays visible, the group stays pending and nothing is
                    // redrawn.
                    IsFormDebug.EventLogAdd(ex.ToString());
                    return;
                }
            }
            // This runs whether or not the calculation ran, but not when it threw. It hides the
            // button, clears the pending group and clears the edit/delete flag.
            Is再計算ボタンVisible = false;
            // Group 0 makes the next call of this method take the early-return path until a new
            // group is set.
            CalculateMain.IsCalculateGroup = 0;
            CalculateMain.IsEditDeleteHantei = false;
            // IsAllCalculateAfterReDraw is true only for the RedrawMDIChildren call and only when
            // the active child is Table_SZAIRI; it is cleared again afterwards so later redraws do
            // not see it.
            if (base.ActiveMdiChild is Table_SZAIRI)
            {
                (base.ActiveMdiChild as Table_SZAIRI).IsAllCalculateAfterReDraw = true;
            }
            base.RedrawMDIChildren();
            if (base.ActiveMdiChild is Table_SZAIRI)
            {
                (base.ActiveMdiChild as Table_SZAIRI).IsAllCalculateAfterReDraw = false;
            }
            // The flag only decides whether ShowMessageAfterRecalculation is called, and its
            // return value is not used here.
            if (isLastMessageShow_)
            {
                ShowMessageAfterRecalculation();
            }
        }

        /// <summary>
        /// 再計算前に出すメッセージ
        /// </summary>
        /// <returns></returns>
        private bool ShowMessageBeforeRecalculation()
        {
            // flg is never set to true, so this method returns true only from the two early
            // returns below.
            bool flg = false;
            try
            {
                // The four false flags send these forms down the non-deactivate path of
                // IsNeedCheckProc, so other form types call IsNeedCheck rather than
                // IsNeedCheck_Deactivate, and the S13000 message check inside it is skipped.
                if(base.ActiveMdiChild is Table_KSOZK1)
                {
                    if (IsNeedCheckProc(base.ActiveMdiChild, false, false, false, false))
                    {
                        return true;
                    }
                }

                // Table_KSOZK2 and Table_KZYUZO get the same cancel check as Table_KSOZK1, and a
                // true result stops the recalculation.
                if(base.ActiveMdiChild is Table_KSOZK2 || base.ActiveMdiChild is Table_KZYUZO)
                {
                    if (IsNeedCheckProc(base.ActiveMdiChild, false, false, false, false))
                    {
                        return true;
                    }
                }

                // The S13000 messages are skipped while a form is being reopened by
                // MdiChildAfterCloseProc, and when they are shown they never cancel the
                // recalculation.
                if (isShowingSZAIRIfromMessage == false)
                {
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "KSOZK1":
                            ShowMessageBeforeRecalculation_S13000();
                            break;
                    }
                }
            }
            catch
            {
            }
            // An exception in the checks is swallowed and false is returned, so the recalculation
            // goes ahead.
            return flg;
        }

        /// <summary>
        /// Shows up to two messages when rows of S130004 refer to KSOZK11 rows that have a nonzero
        /// C1 and C38 equal to 0; it is called before recalculation and from IsNeedCheckProc on
        /// deactivation.
        /// </summary>
        public void ShowMessageBeforeRecalculation_S13000()
        {
            object ReMake1;
            DataRow[] ReMake2 = null;
            string ReMake3 = string.Empty;
            string ReMake4 = string.Empty;

            try
            {
                // Counts the matching KSOZK11 rows first, so nothing is built or shown when none
                // match.
                ReMake1 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0 AND C38=0");
                if (!(ReMake1 is DBNull) && (int)ReMake1 >= 1)
                {
                    // The same filter is run again with Select to get the rows, whose C2 values
                    // form the list of C11 values.
                    ReMake2 = ((DB)_dataManager.T).KSOZK11.Select("C1<>0 AND C38=0");
                    for (int ReMake5 = 0; ReMake5 < ReMake2.Length; ReMake5++)
                    {
                        // The first term is added without " OR "; two rows with C2 values 3 and 7
                        // give "C11=3 OR C11=7".
                        ReMake3 += ReMake3 == string.Empty ? "C11=" + ReMake2[ReMake5]["C2"].ToString() : " OR C11=" + ReMake2[ReMake5]["C2"].ToString();
                    }

                    // ReMake4 is built before ReMake3 is overwritten because both start from the
                    // same bare OR list; with the example above, ReMake4 becomes "(C11=3 OR C11=7)
                    // AND C3='葬式費用'".
                    ReMake4 = "(" + ReMake3 + ") AND C3='葬式費用'";
                    ReMake3 = "(" + ReMake3 + ") AND C3='債務'";

                    // SOZOKI026 is shown when any S130004 row matches the list with C3 equal to
                    // '債務'.
                    ReMake1 = ((DB)_dataManager.T).S130004.Compute("COUNT(VIEWIDX)", ReMake3);
                    if (!(ReMake1 is DBNull) && (int)ReMake1 >= 1)
                    {
                        messageManagerKobetu.MessageShow("SOZOKI026");
                    }

                    // SOZOKI027 is checked on its own, so both messages can appear one after the
                    // other.
                    ReMake1 = ((DB)_dataManager.T).S130004.Compute("COUNT(VIEWIDX)", ReMake4);
                    if (!(ReMake1 is DBNull) && (int)ReMake1 >= 1)
                    {
                        messageManagerKobetu.MessageShow("SOZOKI027");
                    }

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 再計算後に出すメッセージ
        /// </summary>
        /// <returns></returns>
        public bool ShowMessageAfterRecalculation()
        {
            // flg is never changed, so this method always returns false and shows nothing.
            bool flg = false;

            return flg;
        }

        public bool IsShowingSZAIRIfromMessage
        {
            get { return isShowingSZAIRIfromMessage; }
            set { isShowingSZAIRIfromMessage = value; }
        }

        /// <summary>
        /// 画面遷移前のメッセージチェック
        /// </summary>
        /// <param name="Form_"></param>
        /// <returns></returns>
        private bool IsNeedCheckProc(Form Form_, bool isDeactive_, bool isTabChange_, bool isTabClose_, bool isToolClick_)
        {
            // A true return tells the caller to cancel the recalculation or the tab change.
            bool cancelFlag = false;
            try
            {
                // A null Form_ throws here; the exception is caught and false is returned.
                IsFormDebug.EventLogAdd("IsNeedCheckProc  -  " + Form_.Name);

                // The S13000 messages are shown only on the deactivate path, while the recalculate
                // button is visible and no form is being reopened from a message.
                if (Is再計算ボタンVisible && isDeactive_ && isShowingSZAIRIfromMessage == false)
                {
                    switch (CalculateMain.IsCalculateDBName)
                    {
                        case "KSOZK1":
                            ShowMessageBeforeRecalculation_S13000();
                            break;
                    }

                }

                // FormMDIBaseSozokNeedCheck is tested before FormMDIBaseSozokNeedCheck1, so a form
                // that is both takes this branch; a form that is neither returns false.
                if (Form_ is FormMDIBaseSozokNeedCheck)
                {
                    // Table_S010F1 leaves its cell only for a tab change, tab close or toolbar
                    // click, and always uses IsNeedCheck even when deactivating.
                    if (Form_ is Table_S010F1)
                    {
                        if (isTabChange_ || isTabClose_ || isToolClick_)
                        {
                            (Form_ as FormMDIBaseSozokNeedCheck).LeaveCell();
                        }
                        // deactiveCheck is cleared after the check in both branches, so it does
                        // not affect the next check.
                        cancelFlag = (Form_ as FormMDIBaseSozokNeedCheck).IsNeedCheck();
                        (Form_ as FormMDIBaseSozokNeedCheck).deactiveCheck = false;
                    }
                    else
                    {
                        (Form_ as FormMDIBaseSozokNeedCheck).LeaveCell();
                        // Other forms always leave the cell first, then use IsNeedCheck_Deactivate
                        // when deactivating and IsNeedCheck otherwise.
                        if (isDeactive_)
                        {
                            cancelFlag = (Form_ as FormMDIBaseSozokNeedCheck).IsNeedCheck_Deactivate();
                        }
                        else
                        {
                            cancelFlag = (Form_ as FormMDIBaseSozokNeedCheck).IsNeedCheck();
                        }
                        (Form_ as FormMDIBaseSozokNeedCheck).deactiveCheck = false;
                    }
                }
                else if (Form_ is FormMDIBaseSozokNeedCheck1)
                {
                    (Form_ as FormMDIBaseSozokNeedCheck1).LeaveCell();
                    // Forms of the second base type always use the deactivate check, whatever
                    // flags are passed.
                    cancelFlag = (Form_ as FormMDIBaseSozokNeedCheck1).IsNeedCheck_Deactivate();
                }
            }
            catch (System.Exception)
            {
            }

            // Exceptions from the form checks are caught above, so they give false and nothing is
            // cancelled.
            return cancelFlag;
        }

        /// <summary>
        /// 同一画面内でMDIの移動
        /// </summary>
        /// <returns></returns>
        private bool MdiChildAfterCloseProc()
        {
            // Only an active KSOZK1_KIHON child with IsHanteiFlg equal to 1 is handled; it then
            // returns false, and every other case returns true.
            if (ActiveMdiChild != null)
            {
                string chileName = ActiveMdiChild.Name;
                if (chileName == "KSOZK1_KIHON")
                {
                    FormMDIBaseSozokNeedCheck ksozk1 = ActiveMdiChild as FormMDIBaseSozokNeedCheck;
                    if (ksozk1.IsHanteiFlg == 1)
                    {
                        ksozk1.IsShow = false;
                        // The name and caption are saved before the form is closed and disposed,
                        // because TyouhyouShow reopens the form from them.
                        string TglName = ActiveMdiChild.Name;
                        string TglText = ActiveMdiChild.Text;
                        // isShowingSZAIRIfromMessage stays true through the switch, so the S13000
                        // messages and the tab-selection checks that read it change their
                        // behaviour; finally clears it even if the reopen throws.
                        isShowingSZAIRIfromMessage = true;
                        try
                        {
                            // The first other child in MdiChildren order is activated, and the
                            // tab-activated handler is called directly so the tab state follows;
                            // with no other child, nothing is activated.
                            foreach (Form frm in MdiChildren)
                            {
                                if (frm != ksozk1)
                                {
                                    ActivateMdiChild(frm);
                                    ultraTabbedMdiManager1_TabActivated(ultraTabbedMdiManager1, new MdiTabEventArgs(ultraTabbedMdiManager1.TabFromForm(frm)));
                                    break;
                                }
                            }
                            // The form is closed, then disposed, then shown again by name, so a
                            // new instance takes its place.
                            ChildFormClose(ksozk1.Name);
                            ksozk1.Dispose();
                            TyouhyouShow(TglName, TglText);
                        }
                        finally
                        {
                            isShowingSZAIRIfromMessage = false;
                        }

                        // IsHanteiFlg is reset on the form that is now active, so the new instance
                        // does not go through this reopen again.
                        if (ActiveMdiChild != null && ActiveMdiChild is FormMDIBaseSozokNeedCheck)
                        {
                            (ActiveMdiChild as FormMDIBaseSozokNeedCheck).IsHanteiFlg = 0;
                        }

                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsNotMessage039
        {
            get { return isNotMessage039; }
            set { isNotMessage039 = value; }
        }

        public bool IsNotMessage039_2
        {
            get { return isNotMessage039_2; }
            set { isNotMessage039_2 = value; }
        }
        #endregion

        #region Infragistics Control Events

        private void ultraTabbedMdiManager1_TabSelecting(object sender, CancelableMdiTabEventArgs e)
        {
            try
            {
                //一覧からSZAIRI画面を表示した際。
                if (e.Tab.Form.Name == "KSOZK1_KIHON" || e.Tab.Form.Name == "KSOZK2_KIHON")
                {
                    if (isMDIClosing == false)
                    {
                        isItiranClick = true;
                    }

                    // isNotMessage039 is set only when this selection happens while a form is
                    // being reopened from a message and a KSOZK form is active.
                    if (ultraTabbedMdiManager1.Enabled && isTyohyoShowing && isNotDeactiveMessage && isShowingSZAIRIfromMessage)
                    {
                        if (base.ActiveMdiChild is Table_KSOZK1 || base.ActiveMdiChild is Table_KSOZK2)
                        {
                            isNotMessage039 = true;
                        }
                    }
                }

                // The check runs only when the tab manager is enabled and no form display, MDI
                // close, tab-group setup or tab move is in progress; isTyohyoShowing is true while
                // it runs, so a TabSelecting that arrives during it skips this block.
                if (ultraTabbedMdiManager1.Enabled && !isTyohyoShowing && !isMDIClosing && !isTabGroupInitializing && !isTabMoving)
                {
                    isTyohyoShowing = true;
                    try
                    {
                        // mdiTabGroupFlag is set when there is more than one tab group, and this
                        // method never clears it.
                        if (ultraTabbedMdiManager1.TabGroups.Count > 1)
                        {
                            mdiTabGroupFlag = true;
                        }
                        // With isDeactive_ and isTabChange_ true, Table_S010F1 leaves its cell and
                        // runs IsNeedCheck, and other checked forms run IsNeedCheck_Deactivate; a
                        // true result cancels the tab selection.
                        e.Cancel = IsNeedCheckProc(base.ActiveMdiChild, true, true, false, false);
                        if (mdiTabGroupFlag && e.Cancel)
                        {
                            // When a selection is cancelled in a layout with several tab groups,
                            // the current form is saved in ForceActiveForm.
                            ForceActiveForm = base.ActiveMdiChild;
                        }
                        // The reopen of KSOZK1_KIHON is tried on every checked selection, whether
                        // or not the selection was cancelled, and its result is not used.
                        MdiChildAfterCloseProc();
                    }
                    finally
                    {
                        isTyohyoShowing = false;
                    }
                }

                //タブを別グループへ移動した直後。
                if (isTabGroupInitializing && e.Tab.Form != base.ActiveMdiChild)
                {
                    isTabGroupInitializing = false;
                }

                // 選んだ画面はキーもカーソルのあるセルに（窓のタブに残さない）
                if (e.Tab.Form is FormMDIBase) ((FormMDIBase)e.Tab.Form).FocusActiveCell();
            }
            catch
            {
            }
            finally
            {
                // isItiranClick is cleared here even when the handler throws.
                isItiranClick = false;
            }
        }

        private void ultraTreeTyohyoMenu_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            try
            {
                // While isTyohyoShowing is true, TabSelecting skips its check block, and that
                // block's finally clears the flag only when the block itself ran.
                isTyohyoShowing = true;
            }
            catch
            {
            }
        }

        private void ShowMessageAfterSave()
        {
            // Passes the data manager to the shared routine; this method adds no steps of its own.
            SozokCommonCls.農業相続人配偶者(_dataManager);
        }

        private void ultraTabbedMdiManager1_InitializeTabGroup(object sender, MdiTabGroupEventArgs e)
        {
            // This flag holds off tab checks until TabSelecting sees a different form selected.
            isTabGroupInitializing = true;
        }

        private void ultraTabbedMdiManager1_TabMoving(object sender, MdiTabMovingEventArgs e)
        {
            // TabMoving and TabMoved bracket a tab move, and TabSelecting skips its check while
            // this flag is true.
            isTabMoving = true;
        }

        private void ultraTabbedMdiManager1_TabMoved(object sender, MdiTabEventArgs e)
        {
            // Cleared when the move ends, so selections are checked again.
            isTabMoving = false;
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, before the base
            // class dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
