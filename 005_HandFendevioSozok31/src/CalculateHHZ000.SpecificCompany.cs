/*
 * Sets the result fields of one HHZ0201 row from the HHZ0101, HHZ0121, HHZ0401 and HHZ0501 rows in
 * two passes chosen by a case number. Case 1 picks a size code in C311 and two ratio flags, F1 and
 * F2. Case 2 turns those values into status codes, copied amounts, fixed label strings and the A_
 * attribute columns beside them, then picks one text for C800. Case 2 reads C311, F1 and F2 but
 * only case 1 writes them, so case 1 should run first on the same row. Both passes change the row
 * they are given in place.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;


namespace Hand.Fendevio.Sozok31
{
    public partial class CalculateHHZ000 : Hand.Fendevio.Lambda.ICalculate 
    {
		/// <summary>
		/// Each call runs one pass: Case_ 1 sets the size code and ratio flags, and Case_ 2 sets
		/// everything that depends on them. Any other value matches no case and leaves the row as
		/// it was.
		/// </summary>
		private void RowCalculate_HHZ0201Row( DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0121Row _HHZ0121Row, DB.HHZ0201Row _HHZ0201Row, DB.HHZ0401Row _HHZ0401Row, DB.HHZ0501Row _HHZ0501Row, int Case_ )
        {
            // Scratch flags for one region at a time. Each records whether an attribute was 2
            // before that region overwrote it.
            bool L_IsRyuhoNashi = false;
            bool L_IsKeihoNashi = false;


            try
            {
				///////////////////////////////////////////////////////////////////
				#region 以下（15-74）の行の計算
				///////////////////////////////////////////////////////////////////

                switch ( Case_ )
                {
                    // The size code goes into _HHZ0201Row.C311 and becomes 31, 21, 13, 12 or 11.
                    // Case 2 and the F2 line below branch on these exact values.
                    case 1:
				        /////////////////////////////////////////////////////////
				        #region 取引相場のない株式の評価明細書/会社規模（Ｌ）（Ｍ）
				        /////////////////////////////////////////////////////////

				        #region (74)の会社規模区分

				        if ( _HHZ0121Row.C201 == 1 || _HHZ0121Row.C400 == 4 || _HHZ0121Row.C400 == 14 || _HHZ0121Row.C400 == 24 )
				        {
				            // C201 equal to 1 wins over every other input. So does a C400 of 4, 14
				            // or 24, even if C311 on the HHZ0121 row would give another code.
				            _HHZ0201Row.C311 = 31;
				        }
				        else if ( _HHZ0121Row.C400 == 1 || _HHZ0121Row.C400 == 2 || _HHZ0121Row.C400 == 3 || _HHZ0121Row.C400 == 11 || _HHZ0121Row.C400 == 12 || _HHZ0121Row.C400 == 13 || _HHZ0121Row.C400 == 21 || _HHZ0121Row.C400 == 22 || _HHZ0121Row.C400 == 23 )
				        {
				            _HHZ0201Row.C311 = 21;
				        }
				        else
				        {
				            // This fallback is reached only when C400 is none of the nine listed
				            // values nor 4, 14 or 24. It then maps HHZ0121Row.C311 onto 13, 12 or
				            // 11, and any unlisted value, 0 included, gives 11.
				            switch ( _HHZ0121Row.C311 )
				            {
				                case 4:
				                case 14:
				                case 24:
				                    _HHZ0201Row.C311 = 13;
				                    break;
				                case 1:
				                case 2:
				                case 3:
				                case 11:
				                case 12:
				                case 13:
				                case 21:
				                case 22:
				                case 23:
				                    _HHZ0201Row.C311 = 12;
				                    break;
				                default:
				                    _HHZ0201Row.C311 = 11;
				                    break;
				            }
				        }

				        #endregion

				        #region 欄Ｌ

				        // && binds before ||, so F2 needs a ratio of at least 0.7 for code 13 or
				        // 31, or at least 0.9 for code 12 or 21. Code 11 never sets it. A zero
				        // C102 makes the ratio 0. Example: a ratio of 0.8 sets F2 for code 31 but
				        // not for code 21.
				        _HHZ0201Row.F2 = ( _HHZ0201Row.C311 == 13 || _HHZ0201Row.C311 == 31 ) && ( _HHZ0501Row.C102 == 0 ? 0 : _HHZ0501Row.C312 / _HHZ0501Row.C102 ) >= 0.7m || ( _HHZ0201Row.C311 == 12 || _HHZ0201Row.C311 == 21 ) && ( _HHZ0501Row.C102 == 0 ? 0 : _HHZ0501Row.C312 / _HHZ0501Row.C102 ) >= 0.9m;
				        // F1 is true when C302 is at least half of C102, and false whenever C102
				        // is 0.
				        _HHZ0201Row.F1 = _HHZ0501Row.C102 == 0 ? false : _HHZ0501Row.C302 / _HHZ0501Row.C102 >= 0.5m;

				        #endregion

				        #endregion
                        break;
                    // The regions below run in order, and later ones read fields that earlier ones
                    // have just written. Reordering them changes the results.
                    case 2:
				        /////////////////////////////////////////////////////////
				        #region 取引相場のない株式の評価明細書
				        /////////////////////////////////////////////////////////

				        #region 欄(“71”“92”“93”)

				        L_IsRyuhoNashi = false;
				        L_IsKeihoNashi = false;

				        // Both A_ values are tested before they are overwritten with 5. This way
				        // C610 and C620 are set to 1 only where the attribute was 2 on entry.
				        if ( _HHZ0201Row.C710 == 0 ) //解散した場合
				        {
				            if ( _HHZ0201Row.A_C610 == 2 )  //管理者が手入力
				            {
				                L_IsRyuhoNashi = true;
				            }
				            if ( _HHZ0201Row.A_C620 == 2 )   //管理者が手入力
				            {
				                L_IsKeihoNashi = true;
				            }

				            _HHZ0201Row.A_C610 = 5;
				            _HHZ0201Row.A_C620 = 5;

				            if ( L_IsRyuhoNashi )
				            {
				                _HHZ0201Row.C610 = 1;
				            }
				            if ( L_IsKeihoNashi )
				            {
				                _HHZ0201Row.C620 = 1;
				            }


				        }
				        else  //通常
				        {
				            // With C710 nonzero, both attributes go back to 2, and C610 and C620
				            // keep whatever values they already hold.
				            _HHZ0201Row.A_C610 = 2;
				            _HHZ0201Row.A_C620 = 2;
				        }

				        #endregion

						#region 欄(82)

				        // The flag is cleared again because this region reuses it for A_C410. Any
				        // value left over from the region above would otherwise leak in.
				        L_IsRyuhoNashi = false;

				        // C610 and C620 may have just been set to 1 above, which can keep this
				        // branch from running. When any of the three is 0, C401 to C404 are
				        // blanked and their attributes set to 1.
				        if ( _HHZ0201Row.C610 == 0 || _HHZ0201Row.C620 == 0 || _HHZ0201Row.C710 == 0 )
				        {
				            _HHZ0201Row.A_C401 = 1;
				            _HHZ0201Row.A_C402 = 1;
				            _HHZ0201Row.A_C403 = 1;
				            _HHZ0201Row.A_C404 = 1;

				            // As above, C410 is set to 1 later only if its attribute was 2 before
				            // being forced to 5.
				            if ( _HHZ0201Row.A_C410 == 2 )  //管理者が手入力
				            {
				                L_IsRyuhoNashi = true;
				            }

				            _HHZ0201Row.A_C410 = 5;
				            _HHZ0201Row.C401 = string.Empty;
				            _HHZ0201Row.C402 = 0;
				            _HHZ0201Row.C403 = 0;
				            _HHZ0201Row.C404 = 0;

				            if ( L_IsRyuhoNashi )
				            {
				                _HHZ0201Row.C410 = 1;
				            }

				        }
				        else  //通常
				        {
				            _HHZ0201Row.A_C401 = 2;
				            _HHZ0201Row.A_C402 = 2;
				            _HHZ0201Row.A_C403 = 2;
				            _HHZ0201Row.A_C404 = 2;
				            _HHZ0201Row.A_C410 = 2;
				        }

				        #endregion

						#region 欄ア２～２０
				        // F13 is true only when C410, C610, C620 and C710 are all nonzero. It
				        // gates every value in this region.
				        _HHZ0201Row.F13 = _HHZ0201Row.C410 == 0 || _HHZ0201Row.C610 == 0 || _HHZ0201Row.C620 == 0 || _HHZ0201Row.C710 == 0 ? false : true;

				        _HHZ0201Row.C501 = _HHZ0201Row.F13 ? _HHZ0401Row.C281 : 0;
				        _HHZ0201Row.C502 = _HHZ0201Row.F13 ? _HHZ0401Row.C381 : 0;
				        _HHZ0201Row.C503 = _HHZ0201Row.F13 ? _HHZ0401Row.C481 : 0;
				        
				        if ( _HHZ0201Row.F13 )
				        {
				            // && binds before ||. With C42 0, C510 becomes 2 when C381 and C481
				            // are both 0. With C42 1, C281 must be 0 as well. Otherwise C510 is 1,
				            // and it is 0 when F13 is false.
				            _HHZ0201Row.C510 = _HHZ0101Row.C42 == 0 && _HHZ0401Row.C381 == 0 && _HHZ0401Row.C481 == 0 || _HHZ0101Row.C42 == 1 && _HHZ0401Row.C281 == 0 && _HHZ0401Row.C381 == 0 && _HHZ0401Row.C481 == 0 ? 2 : 1;
				        }
				        else
				        {
				            _HHZ0201Row.C510 = 0;
				        }

				        // The two label texts are fixed. Only their attributes change: C510 1
				        // gives A_C1511 the value 1, C510 2 gives A_C1510 the value 1, and the
				        // other attribute gets 5.
				        _HHZ0201Row.C1510 = "該当";
				        _HHZ0201Row.C1511 = "非該当";
				        switch ( _HHZ0201Row.C510 )
				        {
				            case 0:
				                _HHZ0201Row.A_C1510 = 5;
				                _HHZ0201Row.A_C1511 = 5;
				                break;
				            case 1:
				                _HHZ0201Row.A_C1510 = 5;
				                _HHZ0201Row.A_C1511 = 1;
				                break;
				            case 2:
				                _HHZ0201Row.A_C1510 = 1;
				                _HHZ0201Row.A_C1511 = 5;
				                break;

				        }
				        #endregion

				        #region 欄②

				        // F12 needs C510 equal to 1 and any size code except 11. Code 11 with C510
				        // 1 is handled through F11 instead.
				        _HHZ0201Row.F12 = _HHZ0201Row.C510 == 1 && _HHZ0201Row.C311 != 11 ? true : false;
				        _HHZ0201Row.C301 = _HHZ0201Row.F12 ? _HHZ0501Row.C102 : 0;
				        _HHZ0201Row.C302 = _HHZ0201Row.F12 ? _HHZ0501Row.C312 : 0;
				        // The ratio of C302 to C301 times 100 is passed to
				        // Lambda.Utility.RoundDown with -1. The result is 0 when F12 is false or
				        // C301 is 0.
				        _HHZ0201Row.C303 = _HHZ0201Row.F12 ? _HHZ0201Row.C301 == 0 ? 0 : Lambda.Utility.RoundDown(_HHZ0201Row.C302 / _HHZ0201Row.C301 * 100, -1) : 0;
				        // The nested conditional maps code 31 to 3 and code 21 to 2. Codes 13 and
				        // 12 give 1, and the result is 0 when F12 is false.
				        _HHZ0201Row.C310 = _HHZ0201Row.F12 ? _HHZ0201Row.C311 == 31 ? 3 : _HHZ0201Row.C311 == 21 ? 2 : 1 : 0;
				        
				        _HHZ0201Row.C1310 = "大会社";
				        _HHZ0201Row.C1311 = "中会社";
				        _HHZ0201Row.C1312 = "小会社";
				        // C310 3 marks C1310, 2 marks C1311 and 1 marks C1312 with attribute 1,
				        // while the others get 5. For 0, all three get 5.
				        switch ( _HHZ0201Row.C310 )
				        {
							case 0:
				                _HHZ0201Row.A_C1310 = 5;
				                _HHZ0201Row.A_C1311 = 5;
				                _HHZ0201Row.A_C1312 = 5;
				                break;
				            case 1:
				                _HHZ0201Row.A_C1310 = 5;
				                _HHZ0201Row.A_C1311 = 5;
				                _HHZ0201Row.A_C1312 = 1;
				                break;
				            case 2:
				                _HHZ0201Row.A_C1310 = 5;
				                _HHZ0201Row.A_C1311 = 1;
				                _HHZ0201Row.A_C1312 = 5;
				                break;
				            case 3:
				                _HHZ0201Row.A_C1310 = 1;
				                _HHZ0201Row.A_C1311 = 5;
				                _HHZ0201Row.A_C1312 = 5;
				                break;
				        }

				        #endregion

				        #region 欄 $

				        // C320 is even when F2 holds and odd when it does not. Size code 21 gives
				        // 6 or 5, 13 gives 4 or 3, 31 gives 8 or 7, and code 12 takes the default
				        // 2 or 1.
				        if ( _HHZ0201Row.F2 && _HHZ0201Row.F12 )
				        {
				            switch ( _HHZ0201Row.C311 )
				            {
				                case 21:
				                    _HHZ0201Row.C320 = 6;
				                    break;
				                case 13:
				                    _HHZ0201Row.C320 = 4;
				                    break;
				                case 31:
				                    _HHZ0201Row.C320 = 8;
				                    break;
				                default:
				                    _HHZ0201Row.C320 = 2;
				                    break;
				            }
				        }
				        else if ( !_HHZ0201Row.F2 && _HHZ0201Row.F12 )
				        {
				            switch ( _HHZ0201Row.C311 )
				            {
				                case 21:
				                    _HHZ0201Row.C320 = 5;
				                    break;
				                case 13:
				                    _HHZ0201Row.C320 = 3;
				                    break;
				                case 31:
				                    _HHZ0201Row.C320 = 7;
				                    break;
				                default:
				                    _HHZ0201Row.C320 = 1;
				                    break;
				            }
				        }
				        else
				        {
				            // F12 false gives C320 0, whatever F2 is.
				            _HHZ0201Row.C320 = 0;
				        }

				        _HHZ0201Row.C1320 = "該当";
				        _HHZ0201Row.C1321 = "非該当";
				        _HHZ0201Row.C1322 = "該当";
				        _HHZ0201Row.C1323 = "非該当";
				        _HHZ0201Row.C1324 = "該当";
				        _HHZ0201Row.C1325 = "非該当";
				        _HHZ0201Row.C1326 = "該当";
				        _HHZ0201Row.C1327 = "非該当";
				        // For a C320 of n from 1 to 8, only the attribute numbered 1328 minus n
				        // gets 1. Example: C320 4 marks A_C1324, and the rest get 5.
				        switch ( _HHZ0201Row.C320 )
				        {
				            case 0:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 1:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 1;
				                break;
				            case 2:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 1;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 3:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 1;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 4:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 1;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 5:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 1;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 6:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 1;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 7:
				                _HHZ0201Row.A_C1320 = 5;
				                _HHZ0201Row.A_C1321 = 1;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				            case 8:
				                _HHZ0201Row.A_C1320 = 1;
				                _HHZ0201Row.A_C1321 = 5;
				                _HHZ0201Row.A_C1322 = 5;
				                _HHZ0201Row.A_C1323 = 5;
				                _HHZ0201Row.A_C1324 = 5;
				                _HHZ0201Row.A_C1325 = 5;
				                _HHZ0201Row.A_C1326 = 5;
				                _HHZ0201Row.A_C1327 = 5;
				                break;
				        }

						#endregion

				        #region 欄(92)

				        // F11 holds for an odd C320, that is, F12 true with F2 false. It also
				        // holds for C510 1 with size code 11, the case that F12 leaves out.
				        _HHZ0201Row.F11 = _HHZ0201Row.C320 == 7 || _HHZ0201Row.C320 == 5 || _HHZ0201Row.C320 == 3 || _HHZ0201Row.C320 == 1 || ( _HHZ0201Row.C510 == 1 && _HHZ0201Row.C311 == 11 ) ? true : false;

				        _HHZ0201Row.C201 = _HHZ0201Row.F11 ? _HHZ0501Row.C102 : 0;
				        _HHZ0201Row.C202 = _HHZ0201Row.F11 ? _HHZ0501Row.C302 : 0;
				        // This works like C303 above, using C202 over C201. It is 0 when F11 is
				        // false or C201 is 0.
				        _HHZ0201Row.C203 = _HHZ0201Row.F11 ? _HHZ0201Row.C201 == 0 ? 0 : Lambda.Utility.RoundDown(_HHZ0201Row.C202 / _HHZ0201Row.C201 * 100, -1) : 0;

				        // C220 is 2 when F1 and F11 both hold, 1 when only F11 holds, and 0
				        // otherwise. These three values are the only ones written here.
				        if ( _HHZ0201Row.F1 && _HHZ0201Row.F11 )
				        {
				            _HHZ0201Row.C220 = 2;
				        }
				        else if ( !_HHZ0201Row.F1 && _HHZ0201Row.F11 )
				        {
				            _HHZ0201Row.C220 = 1;
				        }
				        else
				        {
				            _HHZ0201Row.C220 = 0;
				        }

				        _HHZ0201Row.C1224 = "該当";
				        _HHZ0201Row.C1225 = "非該当";
				        // Since C220 is only 0, 1 or 2 here, cases 3 to 6 only repeat the
				        // attribute 5 settings of case 0.
				        switch ( _HHZ0201Row.C220 )
				        {
				            case 0:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				            case 1:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 1;
				                break;
				            case 2:
				                _HHZ0201Row.A_C1224 = 1;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				            case 3:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				            case 4:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				            case 5:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				            case 6:
				                _HHZ0201Row.A_C1224 = 5;
				                _HHZ0201Row.A_C1225 = 5;
				                break;
				        }

						// The six amounts copy C281/C381/C481 and C282/C382/C482 from the HHZ0401
						// row when F11 holds, and are 0 otherwise.
						_HHZ0201Row.C101 = _HHZ0201Row.F11 ? _HHZ0401Row.C281 : 0;
				        _HHZ0201Row.C102 = _HHZ0201Row.F11 ? _HHZ0401Row.C381 : 0;
				        _HHZ0201Row.C103 = _HHZ0201Row.F11 ? _HHZ0401Row.C481 : 0;

				        _HHZ0201Row.C111 = _HHZ0201Row.F11 ? _HHZ0401Row.C282 : 0;
				        _HHZ0201Row.C112 = _HHZ0201Row.F11 ? _HHZ0401Row.C382 : 0;
				        _HHZ0201Row.C113 = _HHZ0201Row.F11 ? _HHZ0401Row.C482 : 0;

				        if ( _HHZ0201Row.F11 )
				        {
				            // Which IsZeroHantei checks apply depends on C42. When C42 is 1, they
				            // cover three values per column group with the argument 2. When C42 is
				            // 0, they cover two values with the argument 1. A C42 of any other
				            // value always leaves C120 at 1.
				            if ( 
				                _HHZ0101Row.C42 == 1 
				                    && IsZeroHantei( new decimal[]{ _HHZ0401Row.C281, _HHZ0401Row.C381, _HHZ0401Row.C481}, 2, false )
				                    && IsZeroHantei( new decimal[]{ _HHZ0401Row.C282, _HHZ0401Row.C382, _HHZ0401Row.C482}, 2, true ) 
				                || 
				                _HHZ0101Row.C42 == 0 
				                    && IsZeroHantei( new decimal[]{ _HHZ0401Row.C381, _HHZ0401Row.C481}, 1, false )
				                    && IsZeroHantei( new decimal[]{ _HHZ0401Row.C382, _HHZ0401Row.C482}, 1, true ) 
				               )
				            {
				                _HHZ0201Row.C120 = 2;
				            }
				            else
				            {
				                _HHZ0201Row.C120 = 1;
				            }

				        }
				        else
				        {
				            _HHZ0201Row.C120 = 0;
				        }

				        _HHZ0201Row.C1120 = "該当";
				        _HHZ0201Row.C1121 = "非該当";
				        // C120 sets the attributes the same way C510 does: 2 marks C1120 with 1, 1
				        // marks C1121 with 1, and 0 leaves both at 5.
				        switch ( _HHZ0201Row.C120 )
				        {
				            case 0:
				                _HHZ0201Row.A_C1120 = 5;
				                _HHZ0201Row.A_C1121 = 5;
				                break;
				            case 1:
				                _HHZ0201Row.A_C1120 = 5;
				                _HHZ0201Row.A_C1121 = 1;
				                break;
				            case 2:
				                _HHZ0201Row.A_C1120 = 1;
				                _HHZ0201Row.A_C1121 = 5;
				                break;
				        }

				        #endregion

				        #region 欄(109)

				        // When A_C800 is 3, C800 keeps its current text. Otherwise the first
				        // matching test wins, so a row with C710 0 and C510 2 gets the first text.
				        if ( _HHZ0201Row.A_C800 != 3 )
				        {
				            if ( _HHZ0201Row.C710 == 0 )
				            {
				                _HHZ0201Row.C800 = "清算中の会社";
				            }
				            else if ( _HHZ0201Row.C610 == 0 || _HHZ0201Row.C620 == 0 )
				            {
				                _HHZ0201Row.C800 = "開業前又は休業中の会社";
				            }
				            else if ( _HHZ0201Row.C410 == 0 )
				            {
				                _HHZ0201Row.C800 = "開業後３年未満の会社";
				            }
				            else if ( _HHZ0201Row.C510 == 2 )
				            {
				                _HHZ0201Row.C800 = "比準要素数０の会社";
				            }
				            else if ( _HHZ0201Row.C320 == 2 || _HHZ0201Row.C320 == 4 || _HHZ0201Row.C320 == 6 || _HHZ0201Row.C320 == 8 )
				            {
				                _HHZ0201Row.C800 = "土地保有特定会社";
				            }
				            else if ( _HHZ0201Row.C220 == 2 )
				            {
				                _HHZ0201Row.C800 = "株式等保有特定会社";
				            }
				            else if ( _HHZ0201Row.C120 == 2 )
				            {
				                _HHZ0201Row.C800 = "比準要素数１の会社";
				            }
				            else
				            {
				                _HHZ0201Row.C800 = "一般の評価会社";
				            }

				        }

				        #endregion

				        #endregion
                        break;
                }
				#endregion

            }
            catch ( System.Exception e )
            {
                // The exception is thrown on to the caller. Fields written to the row before the
                // failure keep their new values.
                throw e;
            }
        }

    }
}
