using System;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.FormSelect;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormUkeireHani : FormDialogBase
    {
        /// <summary>
        /// Each grid's band and column keys must match its data source's keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C4");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn17 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn18 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn19 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn20 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C4");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn21 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn22 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn23 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn24 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn25 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn26 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn27 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn28 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn29 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn30 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn31 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C4");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn32 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn33 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn34 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn35 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn36 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C4");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn37 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn38 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn39 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn40 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn41 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn42 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C4");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C5");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn43 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn44 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn45 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn46 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn47 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C4");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn48 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C5");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn49 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand10 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn50 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn51 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn52 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn53 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn54 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand11 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C103");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C102");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("C3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("列 0");
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn55 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn56 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C103");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn57 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C102");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn58 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("C3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn59 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("列 0");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ultraGrid_Toti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect1 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.ultraGrid_TeikiSyaku = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource2 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect2 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.ultraGrid_Shigaiti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource3 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel7 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect3 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel10 = new System.Windows.Forms.Panel();
            this.ultraGrid_Eigyoken = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource4 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel9 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect4 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel12 = new System.Windows.Forms.Panel();
            this.ultraGrid_Jyojyo = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource5 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel11 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect5 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel14 = new System.Windows.Forms.Panel();
            this.ultraGrid_Tento = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource6 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel13 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect6 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel16 = new System.Windows.Forms.Panel();
            this.ultraGrid_Torihiki = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource7 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel15 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect7 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel18 = new System.Windows.Forms.Panel();
            this.ultraGrid_Teiki = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource8 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel17 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect8 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel20 = new System.Windows.Forms.Panel();
            this.ultraGrid_Yokin = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource9 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel19 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect9 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel22 = new System.Windows.Forms.Panel();
            this.ultraGrid_Rinti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource10 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel21 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect10 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel24 = new System.Windows.Forms.Panel();
            this.ultraGrid_Tatiki = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource11 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.panel23 = new System.Windows.Forms.Panel();
            this.userControlHaniSelect11 = new Hand.Fendevio.Sozok31.FormSelect.UserControlHaniSelect();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Toti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            this.panel3.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_TeikiSyaku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).BeginInit();
            this.panel5.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Shigaiti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).BeginInit();
            this.panel7.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Eigyoken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource4)).BeginInit();
            this.panel9.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Jyojyo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource5)).BeginInit();
            this.panel11.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Tento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource6)).BeginInit();
            this.panel13.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Torihiki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource7)).BeginInit();
            this.panel15.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.panel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Teiki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource8)).BeginInit();
            this.panel17.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Yokin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource9)).BeginInit();
            this.panel19.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.panel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Rinti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource10)).BeginInit();
            this.panel21.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.panel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Tatiki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource11)).BeginInit();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panel4);
            this.ultraTabPageControl1.Controls.Add(this.panel3);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 30);
            this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(715, 352);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ultraGrid_Toti);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 50);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(715, 302);
            this.panel4.TabIndex = 4;
            // 
            // ultraGrid_Toti
            // 
            this.ultraGrid_Toti.DataSource = this.ultraDataSource1;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Toti.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 40;
            ultraGridColumn2.Header.Caption = "C1";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn2.Width = 89;
            ultraGridColumn3.Header.Caption = "評価№";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 70;
            ultraGridColumn4.Header.Caption = "所在地番";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 370;
            ultraGridColumn5.Header.Caption = "";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 195;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
            ultraGridBand1.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Toti.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid_Toti.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Toti.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Toti.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Toti.DisplayLayout.Override.CardAreaAppearance = appearance2;
            this.ultraGrid_Toti.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Toti.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Toti.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance3.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "メイリオ";
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Toti.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.ultraGrid_Toti.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance4.BackColor = System.Drawing.Color.DarkOrange;
            appearance4.BackColor2 = System.Drawing.Color.Moccasin;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Toti.DisplayLayout.Override.HotTrackRowAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Toti.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Toti.DisplayLayout.Override.RowAppearance = appearance6;
            this.ultraGrid_Toti.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance7.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Toti.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.ultraGrid_Toti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance8.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Toti.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.ultraGrid_Toti.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Toti.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Toti.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Toti.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Toti.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Toti.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Toti.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Toti.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Toti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Toti.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Toti.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Toti.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Toti.Name = "ultraGrid_Toti";
            this.ultraGrid_Toti.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Toti.TabIndex = 1;
            // 
            // ultraDataSource1
            // 
            ultraDataColumn1.DataType = typeof(bool);
            ultraDataColumn2.DataType = typeof(int);
            ultraDataColumn3.DataType = typeof(int);
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5});
            this.ultraDataSource1.Band.Key = "バンド 0";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.userControlHaniSelect1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(715, 50);
            this.panel3.TabIndex = 3;
            // 
            // userControlHaniSelect1
            // 
            this.userControlHaniSelect1.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect1.IsUltraGrid = null;
            this.userControlHaniSelect1.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect1.Name = "userControlHaniSelect1";
            this.userControlHaniSelect1.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect1.TabIndex = 2;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.panel6);
            this.ultraTabPageControl2.Controls.Add(this.panel5);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(715, 352);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.ultraGrid_TeikiSyaku);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 50);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(715, 302);
            this.panel6.TabIndex = 4;
            // 
            // ultraGrid_TeikiSyaku
            // 
            this.ultraGrid_TeikiSyaku.DataSource = this.ultraDataSource2;
            appearance9.BackColor = System.Drawing.Color.White;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Appearance = appearance9;
            ultraGridColumn6.Header.Caption = "";
            ultraGridColumn6.Header.VisiblePosition = 0;
            ultraGridColumn6.Width = 40;
            ultraGridColumn7.Header.Caption = "C1";
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 89;
            ultraGridColumn8.Header.Caption = "評価№";
            ultraGridColumn8.Header.VisiblePosition = 2;
            ultraGridColumn8.Width = 70;
            ultraGridColumn9.Header.Caption = "所在地番";
            ultraGridColumn9.Header.VisiblePosition = 3;
            ultraGridColumn9.Width = 370;
            ultraGridColumn10.Header.Caption = "";
            ultraGridColumn10.Header.VisiblePosition = 4;
            ultraGridColumn10.Width = 195;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10});
            ultraGridBand2.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_TeikiSyaku.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGrid_TeikiSyaku.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_TeikiSyaku.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.CardAreaAppearance = appearance10;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance11.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.FontData.BoldAsString = "True";
            appearance11.FontData.Name = "メイリオ";
            appearance11.FontData.SizeInPoints = 10F;
            appearance11.ForeColor = System.Drawing.Color.White;
            appearance11.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance12.BackColor = System.Drawing.Color.DarkOrange;
            appearance12.BackColor2 = System.Drawing.Color.Moccasin;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance12.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.HotTrackRowAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.RowAlternateAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.RowAppearance = appearance14;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance15.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.RowSelectorAppearance = appearance15;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.SelectedRowAppearance = appearance16;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_TeikiSyaku.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_TeikiSyaku.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_TeikiSyaku.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_TeikiSyaku.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_TeikiSyaku.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_TeikiSyaku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_TeikiSyaku.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_TeikiSyaku.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_TeikiSyaku.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_TeikiSyaku.Name = "ultraGrid_TeikiSyaku";
            this.ultraGrid_TeikiSyaku.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_TeikiSyaku.TabIndex = 2;
            // 
            // ultraDataSource2
            // 
            ultraDataColumn6.DataType = typeof(bool);
            ultraDataColumn7.DataType = typeof(int);
            ultraDataColumn8.DataType = typeof(int);
            this.ultraDataSource2.Band.Columns.AddRange(new object[] {
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10});
            this.ultraDataSource2.Band.Key = "バンド 0";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.userControlHaniSelect2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(715, 50);
            this.panel5.TabIndex = 3;
            // 
            // userControlHaniSelect2
            // 
            this.userControlHaniSelect2.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect2.IsUltraGrid = null;
            this.userControlHaniSelect2.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect2.Name = "userControlHaniSelect2";
            this.userControlHaniSelect2.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect2.TabIndex = 3;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.panel8);
            this.ultraTabPageControl3.Controls.Add(this.panel7);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(715, 352);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.ultraGrid_Shigaiti);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 50);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(715, 302);
            this.panel8.TabIndex = 4;
            // 
            // ultraGrid_Shigaiti
            // 
            this.ultraGrid_Shigaiti.DataSource = this.ultraDataSource3;
            appearance17.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Shigaiti.DisplayLayout.Appearance = appearance17;
            ultraGridColumn11.Header.Caption = "";
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.Width = 40;
            ultraGridColumn12.Header.Caption = "C1";
            ultraGridColumn12.Header.VisiblePosition = 1;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 89;
            ultraGridColumn13.Header.Caption = "評価№";
            ultraGridColumn13.Header.VisiblePosition = 2;
            ultraGridColumn13.Width = 70;
            ultraGridColumn14.Header.Caption = "所在地番";
            ultraGridColumn14.Header.VisiblePosition = 3;
            ultraGridColumn14.Width = 370;
            ultraGridColumn15.Header.Caption = "";
            ultraGridColumn15.Header.VisiblePosition = 4;
            ultraGridColumn15.Width = 195;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15});
            ultraGridBand3.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Shigaiti.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGrid_Shigaiti.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Shigaiti.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.CardAreaAppearance = appearance18;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance19.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance19.FontData.BoldAsString = "True";
            appearance19.FontData.Name = "メイリオ";
            appearance19.FontData.SizeInPoints = 10F;
            appearance19.ForeColor = System.Drawing.Color.White;
            appearance19.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.HeaderAppearance = appearance19;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance20.BackColor = System.Drawing.Color.DarkOrange;
            appearance20.BackColor2 = System.Drawing.Color.Moccasin;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance20.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.HotTrackRowAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.RowAlternateAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.RowAppearance = appearance22;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance23.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.RowSelectorAppearance = appearance23;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.SelectedRowAppearance = appearance24;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Shigaiti.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Shigaiti.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Shigaiti.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Shigaiti.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Shigaiti.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Shigaiti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Shigaiti.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Shigaiti.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Shigaiti.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Shigaiti.Name = "ultraGrid_Shigaiti";
            this.ultraGrid_Shigaiti.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Shigaiti.TabIndex = 2;
            // 
            // ultraDataSource3
            // 
            ultraDataColumn11.DataType = typeof(bool);
            ultraDataColumn12.DataType = typeof(int);
            ultraDataColumn13.DataType = typeof(int);
            this.ultraDataSource3.Band.Columns.AddRange(new object[] {
            ultraDataColumn11,
            ultraDataColumn12,
            ultraDataColumn13,
            ultraDataColumn14,
            ultraDataColumn15});
            this.ultraDataSource3.Band.Key = "バンド 0";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.userControlHaniSelect3);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(715, 50);
            this.panel7.TabIndex = 3;
            // 
            // userControlHaniSelect3
            // 
            this.userControlHaniSelect3.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect3.IsUltraGrid = null;
            this.userControlHaniSelect3.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect3.Name = "userControlHaniSelect3";
            this.userControlHaniSelect3.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect3.TabIndex = 4;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.panel10);
            this.ultraTabPageControl4.Controls.Add(this.panel9);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(715, 352);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.ultraGrid_Eigyoken);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 50);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(715, 302);
            this.panel10.TabIndex = 4;
            // 
            // ultraGrid_Eigyoken
            // 
            this.ultraGrid_Eigyoken.DataSource = this.ultraDataSource4;
            appearance25.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Eigyoken.DisplayLayout.Appearance = appearance25;
            ultraGridColumn16.Header.Caption = "";
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.Width = 40;
            ultraGridColumn17.Header.Caption = "C1";
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn17.Width = 89;
            ultraGridColumn18.Header.Caption = "評価№";
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.Width = 70;
            ultraGridColumn19.Header.Caption = "住所";
            ultraGridColumn19.Header.VisiblePosition = 3;
            ultraGridColumn19.Width = 370;
            ultraGridColumn20.Header.Caption = "氏名又は法人名";
            ultraGridColumn20.Header.VisiblePosition = 4;
            ultraGridColumn20.Width = 195;
            ultraGridColumn21.Header.Caption = "";
            ultraGridColumn21.Header.VisiblePosition = 5;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.Width = 120;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21});
            ultraGridBand4.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Eigyoken.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraGrid_Eigyoken.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Eigyoken.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.CardAreaAppearance = appearance26;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance27.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance27.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.FontData.BoldAsString = "True";
            appearance27.FontData.Name = "メイリオ";
            appearance27.FontData.SizeInPoints = 10F;
            appearance27.ForeColor = System.Drawing.Color.White;
            appearance27.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.HeaderAppearance = appearance27;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance28.BackColor = System.Drawing.Color.DarkOrange;
            appearance28.BackColor2 = System.Drawing.Color.Moccasin;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance28.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.HotTrackRowAppearance = appearance28;
            appearance29.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.RowAlternateAppearance = appearance29;
            appearance30.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.RowAppearance = appearance30;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance31.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance31.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.RowSelectorAppearance = appearance31;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance32.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance32.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.SelectedRowAppearance = appearance32;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Eigyoken.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Eigyoken.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Eigyoken.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Eigyoken.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Eigyoken.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Eigyoken.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Eigyoken.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Eigyoken.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Eigyoken.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Eigyoken.Name = "ultraGrid_Eigyoken";
            this.ultraGrid_Eigyoken.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Eigyoken.TabIndex = 2;
            // 
            // ultraDataSource4
            // 
            ultraDataColumn16.DataType = typeof(bool);
            ultraDataColumn17.DataType = typeof(int);
            ultraDataColumn18.DataType = typeof(int);
            this.ultraDataSource4.Band.Columns.AddRange(new object[] {
            ultraDataColumn16,
            ultraDataColumn17,
            ultraDataColumn18,
            ultraDataColumn19,
            ultraDataColumn20,
            ultraDataColumn21});
            this.ultraDataSource4.Band.Key = "バンド 0";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.userControlHaniSelect4);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(715, 50);
            this.panel9.TabIndex = 3;
            // 
            // userControlHaniSelect4
            // 
            this.userControlHaniSelect4.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect4.IsUltraGrid = null;
            this.userControlHaniSelect4.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect4.Name = "userControlHaniSelect4";
            this.userControlHaniSelect4.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect4.TabIndex = 5;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.panel12);
            this.ultraTabPageControl5.Controls.Add(this.panel11);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(715, 352);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.ultraGrid_Jyojyo);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(0, 50);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(715, 302);
            this.panel12.TabIndex = 4;
            // 
            // ultraGrid_Jyojyo
            // 
            this.ultraGrid_Jyojyo.DataSource = this.ultraDataSource5;
            appearance33.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Jyojyo.DisplayLayout.Appearance = appearance33;
            ultraGridColumn22.Header.Caption = "";
            ultraGridColumn22.Header.VisiblePosition = 0;
            ultraGridColumn22.Width = 40;
            ultraGridColumn23.Header.Caption = "C1";
            ultraGridColumn23.Header.VisiblePosition = 1;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Width = 89;
            ultraGridColumn24.Header.Caption = "評価№";
            ultraGridColumn24.Header.VisiblePosition = 2;
            ultraGridColumn24.Width = 70;
            ultraGridColumn25.Header.Caption = "銘柄";
            ultraGridColumn25.Header.VisiblePosition = 3;
            ultraGridColumn25.Width = 370;
            ultraGridColumn26.Header.Caption = "";
            ultraGridColumn26.Header.VisiblePosition = 4;
            ultraGridColumn26.Width = 195;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26});
            ultraGridBand5.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Jyojyo.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.ultraGrid_Jyojyo.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Jyojyo.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.CardAreaAppearance = appearance34;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance35.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance35.FontData.BoldAsString = "True";
            appearance35.FontData.Name = "メイリオ";
            appearance35.FontData.SizeInPoints = 10F;
            appearance35.ForeColor = System.Drawing.Color.White;
            appearance35.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.HeaderAppearance = appearance35;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance36.BackColor = System.Drawing.Color.DarkOrange;
            appearance36.BackColor2 = System.Drawing.Color.Moccasin;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance36.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.HotTrackRowAppearance = appearance36;
            appearance37.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.RowAlternateAppearance = appearance37;
            appearance38.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.RowAppearance = appearance38;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance39.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance39.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.RowSelectorAppearance = appearance39;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance40.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.SelectedRowAppearance = appearance40;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Jyojyo.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Jyojyo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Jyojyo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Jyojyo.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Jyojyo.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Jyojyo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Jyojyo.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Jyojyo.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Jyojyo.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Jyojyo.Name = "ultraGrid_Jyojyo";
            this.ultraGrid_Jyojyo.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Jyojyo.TabIndex = 2;
            // 
            // ultraDataSource5
            // 
            ultraDataColumn22.DataType = typeof(bool);
            ultraDataColumn23.DataType = typeof(int);
            ultraDataColumn24.DataType = typeof(int);
            this.ultraDataSource5.Band.Columns.AddRange(new object[] {
            ultraDataColumn22,
            ultraDataColumn23,
            ultraDataColumn24,
            ultraDataColumn25,
            ultraDataColumn26});
            this.ultraDataSource5.Band.Key = "バンド 0";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.userControlHaniSelect5);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(715, 50);
            this.panel11.TabIndex = 3;
            // 
            // userControlHaniSelect5
            // 
            this.userControlHaniSelect5.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect5.IsUltraGrid = null;
            this.userControlHaniSelect5.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect5.Name = "userControlHaniSelect5";
            this.userControlHaniSelect5.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect5.TabIndex = 6;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.panel14);
            this.ultraTabPageControl6.Controls.Add(this.panel13);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(715, 352);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.ultraGrid_Tento);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(0, 50);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(715, 302);
            this.panel14.TabIndex = 4;
            // 
            // ultraGrid_Tento
            // 
            this.ultraGrid_Tento.DataSource = this.ultraDataSource6;
            appearance41.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Tento.DisplayLayout.Appearance = appearance41;
            ultraGridColumn27.Header.Caption = "";
            ultraGridColumn27.Header.VisiblePosition = 0;
            ultraGridColumn27.Width = 40;
            ultraGridColumn28.Header.Caption = "C1";
            ultraGridColumn28.Header.VisiblePosition = 1;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn28.Width = 89;
            ultraGridColumn29.Header.Caption = "評価№";
            ultraGridColumn29.Header.VisiblePosition = 2;
            ultraGridColumn29.Width = 70;
            ultraGridColumn30.Header.Caption = "銘柄";
            ultraGridColumn30.Header.VisiblePosition = 3;
            ultraGridColumn30.Width = 370;
            ultraGridColumn31.Header.Caption = "";
            ultraGridColumn31.Header.VisiblePosition = 4;
            ultraGridColumn31.Width = 195;
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31});
            ultraGridBand6.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Tento.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.ultraGrid_Tento.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Tento.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Tento.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance42.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Tento.DisplayLayout.Override.CardAreaAppearance = appearance42;
            this.ultraGrid_Tento.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Tento.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Tento.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance43.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance43.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.FontData.BoldAsString = "True";
            appearance43.FontData.Name = "メイリオ";
            appearance43.FontData.SizeInPoints = 10F;
            appearance43.ForeColor = System.Drawing.Color.White;
            appearance43.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Tento.DisplayLayout.Override.HeaderAppearance = appearance43;
            this.ultraGrid_Tento.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance44.BackColor = System.Drawing.Color.DarkOrange;
            appearance44.BackColor2 = System.Drawing.Color.Moccasin;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance44.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Tento.DisplayLayout.Override.HotTrackRowAppearance = appearance44;
            appearance45.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Tento.DisplayLayout.Override.RowAlternateAppearance = appearance45;
            appearance46.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Tento.DisplayLayout.Override.RowAppearance = appearance46;
            this.ultraGrid_Tento.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance47.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance47.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Tento.DisplayLayout.Override.RowSelectorAppearance = appearance47;
            this.ultraGrid_Tento.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance48.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance48.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance48.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance48.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Tento.DisplayLayout.Override.SelectedRowAppearance = appearance48;
            this.ultraGrid_Tento.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Tento.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Tento.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Tento.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Tento.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Tento.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Tento.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Tento.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Tento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Tento.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Tento.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Tento.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Tento.Name = "ultraGrid_Tento";
            this.ultraGrid_Tento.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Tento.TabIndex = 2;
            // 
            // ultraDataSource6
            // 
            ultraDataColumn27.DataType = typeof(bool);
            ultraDataColumn28.DataType = typeof(int);
            ultraDataColumn29.DataType = typeof(int);
            this.ultraDataSource6.Band.Columns.AddRange(new object[] {
            ultraDataColumn27,
            ultraDataColumn28,
            ultraDataColumn29,
            ultraDataColumn30,
            ultraDataColumn31});
            this.ultraDataSource6.Band.Key = "バンド 0";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.userControlHaniSelect6);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(715, 50);
            this.panel13.TabIndex = 3;
            // 
            // userControlHaniSelect6
            // 
            this.userControlHaniSelect6.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect6.IsUltraGrid = null;
            this.userControlHaniSelect6.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect6.Name = "userControlHaniSelect6";
            this.userControlHaniSelect6.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect6.TabIndex = 7;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.panel16);
            this.ultraTabPageControl7.Controls.Add(this.panel15);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(715, 352);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.ultraGrid_Torihiki);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Location = new System.Drawing.Point(0, 50);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(715, 302);
            this.panel16.TabIndex = 4;
            // 
            // ultraGrid_Torihiki
            // 
            this.ultraGrid_Torihiki.DataSource = this.ultraDataSource7;
            appearance49.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Torihiki.DisplayLayout.Appearance = appearance49;
            ultraGridColumn32.Header.Caption = "";
            ultraGridColumn32.Header.VisiblePosition = 0;
            ultraGridColumn32.Width = 40;
            ultraGridColumn33.Header.Caption = "C1";
            ultraGridColumn33.Header.VisiblePosition = 1;
            ultraGridColumn33.Hidden = true;
            ultraGridColumn33.Width = 89;
            ultraGridColumn34.Header.Caption = "評価№";
            ultraGridColumn34.Header.VisiblePosition = 2;
            ultraGridColumn34.Width = 70;
            ultraGridColumn35.Header.Caption = "会社名";
            ultraGridColumn35.Header.VisiblePosition = 3;
            ultraGridColumn35.Width = 370;
            ultraGridColumn36.Header.Caption = "納税義務者";
            ultraGridColumn36.Header.VisiblePosition = 4;
            ultraGridColumn36.Width = 195;
            ultraGridColumn37.Header.Caption = "";
            ultraGridColumn37.Header.VisiblePosition = 5;
            ultraGridColumn37.Hidden = true;
            ultraGridColumn37.Width = 120;
            ultraGridBand7.Columns.AddRange(new object[] {
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37});
            ultraGridBand7.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Torihiki.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
            this.ultraGrid_Torihiki.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Torihiki.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Torihiki.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance50.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Torihiki.DisplayLayout.Override.CardAreaAppearance = appearance50;
            this.ultraGrid_Torihiki.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Torihiki.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Torihiki.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance51.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance51.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance51.FontData.BoldAsString = "True";
            appearance51.FontData.Name = "メイリオ";
            appearance51.FontData.SizeInPoints = 10F;
            appearance51.ForeColor = System.Drawing.Color.White;
            appearance51.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Torihiki.DisplayLayout.Override.HeaderAppearance = appearance51;
            this.ultraGrid_Torihiki.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance52.BackColor = System.Drawing.Color.DarkOrange;
            appearance52.BackColor2 = System.Drawing.Color.Moccasin;
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance52.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Torihiki.DisplayLayout.Override.HotTrackRowAppearance = appearance52;
            appearance53.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Torihiki.DisplayLayout.Override.RowAlternateAppearance = appearance53;
            appearance54.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Torihiki.DisplayLayout.Override.RowAppearance = appearance54;
            this.ultraGrid_Torihiki.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance55.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance55.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance55.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Torihiki.DisplayLayout.Override.RowSelectorAppearance = appearance55;
            this.ultraGrid_Torihiki.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance56.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance56.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance56.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance56.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Torihiki.DisplayLayout.Override.SelectedRowAppearance = appearance56;
            this.ultraGrid_Torihiki.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Torihiki.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Torihiki.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Torihiki.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Torihiki.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Torihiki.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Torihiki.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Torihiki.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Torihiki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Torihiki.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Torihiki.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Torihiki.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Torihiki.Name = "ultraGrid_Torihiki";
            this.ultraGrid_Torihiki.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Torihiki.TabIndex = 2;
            // 
            // ultraDataSource7
            // 
            ultraDataColumn32.DataType = typeof(bool);
            ultraDataColumn33.DataType = typeof(int);
            ultraDataColumn34.DataType = typeof(int);
            this.ultraDataSource7.Band.Columns.AddRange(new object[] {
            ultraDataColumn32,
            ultraDataColumn33,
            ultraDataColumn34,
            ultraDataColumn35,
            ultraDataColumn36,
            ultraDataColumn37});
            this.ultraDataSource7.Band.Key = "バンド 0";
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.userControlHaniSelect7);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(715, 50);
            this.panel15.TabIndex = 3;
            // 
            // userControlHaniSelect7
            // 
            this.userControlHaniSelect7.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect7.IsUltraGrid = null;
            this.userControlHaniSelect7.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect7.Name = "userControlHaniSelect7";
            this.userControlHaniSelect7.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect7.TabIndex = 7;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.panel18);
            this.ultraTabPageControl8.Controls.Add(this.panel17);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(715, 352);
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.ultraGrid_Teiki);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel18.Location = new System.Drawing.Point(0, 50);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(715, 302);
            this.panel18.TabIndex = 4;
            // 
            // ultraGrid_Teiki
            // 
            this.ultraGrid_Teiki.DataSource = this.ultraDataSource8;
            appearance57.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Teiki.DisplayLayout.Appearance = appearance57;
            ultraGridColumn38.Header.Caption = "";
            ultraGridColumn38.Header.VisiblePosition = 0;
            ultraGridColumn38.Width = 40;
            ultraGridColumn39.Header.Caption = "C1";
            ultraGridColumn39.Header.VisiblePosition = 1;
            ultraGridColumn39.Hidden = true;
            ultraGridColumn39.Width = 89;
            ultraGridColumn40.Header.Caption = "評価№";
            ultraGridColumn40.Header.VisiblePosition = 2;
            ultraGridColumn40.Width = 70;
            ultraGridColumn41.Header.Caption = "名称";
            ultraGridColumn41.Header.VisiblePosition = 3;
            ultraGridColumn41.Width = 370;
            ultraGridColumn42.Header.Caption = "";
            ultraGridColumn42.Header.VisiblePosition = 4;
            ultraGridColumn42.Width = 195;
            ultraGridBand8.Columns.AddRange(new object[] {
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42});
            ultraGridBand8.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Teiki.DisplayLayout.BandsSerializer.Add(ultraGridBand8);
            this.ultraGrid_Teiki.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Teiki.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Teiki.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance58.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Teiki.DisplayLayout.Override.CardAreaAppearance = appearance58;
            this.ultraGrid_Teiki.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Teiki.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Teiki.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance59.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance59.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance59.FontData.BoldAsString = "True";
            appearance59.FontData.Name = "メイリオ";
            appearance59.FontData.SizeInPoints = 10F;
            appearance59.ForeColor = System.Drawing.Color.White;
            appearance59.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Teiki.DisplayLayout.Override.HeaderAppearance = appearance59;
            this.ultraGrid_Teiki.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance60.BackColor = System.Drawing.Color.DarkOrange;
            appearance60.BackColor2 = System.Drawing.Color.Moccasin;
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance60.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Teiki.DisplayLayout.Override.HotTrackRowAppearance = appearance60;
            appearance61.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Teiki.DisplayLayout.Override.RowAlternateAppearance = appearance61;
            appearance62.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Teiki.DisplayLayout.Override.RowAppearance = appearance62;
            this.ultraGrid_Teiki.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance63.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance63.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance63.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Teiki.DisplayLayout.Override.RowSelectorAppearance = appearance63;
            this.ultraGrid_Teiki.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance64.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance64.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance64.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Teiki.DisplayLayout.Override.SelectedRowAppearance = appearance64;
            this.ultraGrid_Teiki.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Teiki.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Teiki.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Teiki.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Teiki.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Teiki.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Teiki.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Teiki.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Teiki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Teiki.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Teiki.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Teiki.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Teiki.Name = "ultraGrid_Teiki";
            this.ultraGrid_Teiki.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Teiki.TabIndex = 2;
            // 
            // ultraDataSource8
            // 
            ultraDataColumn38.DataType = typeof(bool);
            ultraDataColumn39.DataType = typeof(int);
            ultraDataColumn40.DataType = typeof(int);
            this.ultraDataSource8.Band.Columns.AddRange(new object[] {
            ultraDataColumn38,
            ultraDataColumn39,
            ultraDataColumn40,
            ultraDataColumn41,
            ultraDataColumn42});
            this.ultraDataSource8.Band.Key = "バンド 0";
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.userControlHaniSelect8);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(715, 50);
            this.panel17.TabIndex = 3;
            // 
            // userControlHaniSelect8
            // 
            this.userControlHaniSelect8.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect8.IsUltraGrid = null;
            this.userControlHaniSelect8.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect8.Name = "userControlHaniSelect8";
            this.userControlHaniSelect8.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect8.TabIndex = 7;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.panel20);
            this.ultraTabPageControl9.Controls.Add(this.panel19);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(715, 352);
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.ultraGrid_Yokin);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel20.Location = new System.Drawing.Point(0, 50);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(715, 302);
            this.panel20.TabIndex = 4;
            // 
            // ultraGrid_Yokin
            // 
            this.ultraGrid_Yokin.DataSource = this.ultraDataSource9;
            appearance65.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Yokin.DisplayLayout.Appearance = appearance65;
            ultraGridColumn43.Header.Caption = "";
            ultraGridColumn43.Header.VisiblePosition = 0;
            ultraGridColumn43.Width = 40;
            ultraGridColumn44.Header.Caption = "C1";
            ultraGridColumn44.Header.VisiblePosition = 1;
            ultraGridColumn44.Hidden = true;
            ultraGridColumn44.Width = 89;
            ultraGridColumn45.Header.Caption = "評価№";
            ultraGridColumn45.Header.VisiblePosition = 2;
            ultraGridColumn45.Width = 70;
            ultraGridColumn46.Header.Caption = "金融機関";
            ultraGridColumn46.Header.VisiblePosition = 3;
            ultraGridColumn46.Width = 200;
            ultraGridColumn47.Header.Caption = "預金種類";
            ultraGridColumn47.Header.VisiblePosition = 4;
            ultraGridColumn47.Width = 100;
            ultraGridColumn48.Header.Caption = "口座番号";
            ultraGridColumn48.Header.VisiblePosition = 5;
            ultraGridColumn48.Width = 100;
            ultraGridColumn49.Header.Caption = "";
            ultraGridColumn49.Header.VisiblePosition = 6;
            ultraGridColumn49.Width = 165;
            ultraGridBand9.Columns.AddRange(new object[] {
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49});
            ultraGridBand9.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Yokin.DisplayLayout.BandsSerializer.Add(ultraGridBand9);
            this.ultraGrid_Yokin.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Yokin.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Yokin.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance66.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Yokin.DisplayLayout.Override.CardAreaAppearance = appearance66;
            this.ultraGrid_Yokin.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Yokin.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Yokin.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance67.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance67.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance67.FontData.BoldAsString = "True";
            appearance67.FontData.Name = "メイリオ";
            appearance67.FontData.SizeInPoints = 10F;
            appearance67.ForeColor = System.Drawing.Color.White;
            appearance67.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Yokin.DisplayLayout.Override.HeaderAppearance = appearance67;
            this.ultraGrid_Yokin.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance68.BackColor = System.Drawing.Color.DarkOrange;
            appearance68.BackColor2 = System.Drawing.Color.Moccasin;
            appearance68.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance68.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Yokin.DisplayLayout.Override.HotTrackRowAppearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Yokin.DisplayLayout.Override.RowAlternateAppearance = appearance69;
            appearance70.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Yokin.DisplayLayout.Override.RowAppearance = appearance70;
            this.ultraGrid_Yokin.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance71.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance71.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Yokin.DisplayLayout.Override.RowSelectorAppearance = appearance71;
            this.ultraGrid_Yokin.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance72.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance72.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance72.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance72.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Yokin.DisplayLayout.Override.SelectedRowAppearance = appearance72;
            this.ultraGrid_Yokin.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Yokin.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Yokin.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Yokin.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Yokin.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Yokin.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Yokin.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Yokin.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Yokin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Yokin.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Yokin.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Yokin.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Yokin.Name = "ultraGrid_Yokin";
            this.ultraGrid_Yokin.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Yokin.TabIndex = 2;
            // 
            // ultraDataSource9
            // 
            ultraDataColumn43.DataType = typeof(bool);
            ultraDataColumn44.DataType = typeof(int);
            ultraDataColumn45.DataType = typeof(int);
            this.ultraDataSource9.Band.Columns.AddRange(new object[] {
            ultraDataColumn43,
            ultraDataColumn44,
            ultraDataColumn45,
            ultraDataColumn46,
            ultraDataColumn47,
            ultraDataColumn48,
            ultraDataColumn49});
            this.ultraDataSource9.Band.Key = "バンド 0";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.userControlHaniSelect9);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Location = new System.Drawing.Point(0, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(715, 50);
            this.panel19.TabIndex = 3;
            // 
            // userControlHaniSelect9
            // 
            this.userControlHaniSelect9.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect9.IsUltraGrid = null;
            this.userControlHaniSelect9.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect9.Name = "userControlHaniSelect9";
            this.userControlHaniSelect9.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect9.TabIndex = 7;
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.panel22);
            this.ultraTabPageControl10.Controls.Add(this.panel21);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(715, 352);
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.ultraGrid_Rinti);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel22.Location = new System.Drawing.Point(0, 50);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(715, 302);
            this.panel22.TabIndex = 4;
            // 
            // ultraGrid_Rinti
            // 
            this.ultraGrid_Rinti.DataSource = this.ultraDataSource10;
            appearance73.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Rinti.DisplayLayout.Appearance = appearance73;
            ultraGridColumn50.Header.Caption = "";
            ultraGridColumn50.Header.VisiblePosition = 0;
            ultraGridColumn50.Width = 40;
            ultraGridColumn51.Header.Caption = "C1";
            ultraGridColumn51.Header.VisiblePosition = 1;
            ultraGridColumn51.Hidden = true;
            ultraGridColumn51.Width = 89;
            ultraGridColumn52.Header.Caption = "評価№";
            ultraGridColumn52.Header.VisiblePosition = 2;
            ultraGridColumn52.Width = 70;
            ultraGridColumn53.Header.Caption = "所在地";
            ultraGridColumn53.Header.VisiblePosition = 3;
            ultraGridColumn53.Width = 480;
            ultraGridColumn54.Header.Caption = "";
            ultraGridColumn54.Header.VisiblePosition = 4;
            ultraGridColumn54.Width = 85;
            ultraGridBand10.Columns.AddRange(new object[] {
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54});
            ultraGridBand10.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Rinti.DisplayLayout.BandsSerializer.Add(ultraGridBand10);
            this.ultraGrid_Rinti.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Rinti.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Rinti.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance74.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Rinti.DisplayLayout.Override.CardAreaAppearance = appearance74;
            this.ultraGrid_Rinti.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Rinti.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Rinti.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance75.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance75.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance75.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance75.FontData.BoldAsString = "True";
            appearance75.FontData.Name = "メイリオ";
            appearance75.FontData.SizeInPoints = 10F;
            appearance75.ForeColor = System.Drawing.Color.White;
            appearance75.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Rinti.DisplayLayout.Override.HeaderAppearance = appearance75;
            this.ultraGrid_Rinti.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance76.BackColor = System.Drawing.Color.DarkOrange;
            appearance76.BackColor2 = System.Drawing.Color.Moccasin;
            appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance76.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Rinti.DisplayLayout.Override.HotTrackRowAppearance = appearance76;
            appearance77.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Rinti.DisplayLayout.Override.RowAlternateAppearance = appearance77;
            appearance78.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Rinti.DisplayLayout.Override.RowAppearance = appearance78;
            this.ultraGrid_Rinti.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance79.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance79.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance79.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Rinti.DisplayLayout.Override.RowSelectorAppearance = appearance79;
            this.ultraGrid_Rinti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance80.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance80.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance80.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance80.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Rinti.DisplayLayout.Override.SelectedRowAppearance = appearance80;
            this.ultraGrid_Rinti.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Rinti.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Rinti.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Rinti.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Rinti.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Rinti.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Rinti.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Rinti.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Rinti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Rinti.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Rinti.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Rinti.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Rinti.Name = "ultraGrid_Rinti";
            this.ultraGrid_Rinti.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Rinti.TabIndex = 2;
            // 
            // ultraDataSource10
            // 
            ultraDataColumn50.DataType = typeof(bool);
            ultraDataColumn51.DataType = typeof(int);
            ultraDataColumn52.DataType = typeof(int);
            this.ultraDataSource10.Band.Columns.AddRange(new object[] {
            ultraDataColumn50,
            ultraDataColumn51,
            ultraDataColumn52,
            ultraDataColumn53,
            ultraDataColumn54});
            this.ultraDataSource10.Band.Key = "バンド 0";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.userControlHaniSelect10);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel21.Location = new System.Drawing.Point(0, 0);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(715, 50);
            this.panel21.TabIndex = 3;
            // 
            // userControlHaniSelect10
            // 
            this.userControlHaniSelect10.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect10.IsUltraGrid = null;
            this.userControlHaniSelect10.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect10.Name = "userControlHaniSelect10";
            this.userControlHaniSelect10.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect10.TabIndex = 7;
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.panel24);
            this.ultraTabPageControl11.Controls.Add(this.panel23);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(715, 352);
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.ultraGrid_Tatiki);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel24.Location = new System.Drawing.Point(0, 50);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(715, 302);
            this.panel24.TabIndex = 4;
            // 
            // ultraGrid_Tatiki
            // 
            this.ultraGrid_Tatiki.DataSource = this.ultraDataSource11;
            appearance81.BackColor = System.Drawing.Color.White;
            this.ultraGrid_Tatiki.DisplayLayout.Appearance = appearance81;
            ultraGridColumn55.Header.Caption = "";
            ultraGridColumn55.Header.VisiblePosition = 0;
            ultraGridColumn55.Width = 40;
            ultraGridColumn56.Header.Caption = "C1";
            ultraGridColumn56.Header.VisiblePosition = 1;
            ultraGridColumn56.Hidden = true;
            ultraGridColumn56.Width = 89;
            ultraGridColumn57.Header.Caption = "評価№";
            ultraGridColumn57.Header.VisiblePosition = 2;
            ultraGridColumn57.Width = 70;
            ultraGridColumn58.Header.Caption = "所在地";
            ultraGridColumn58.Header.VisiblePosition = 3;
            ultraGridColumn58.Width = 480;
            ultraGridColumn59.Header.Caption = "";
            ultraGridColumn59.Header.VisiblePosition = 4;
            ultraGridColumn59.Width = 85;
            ultraGridBand11.Columns.AddRange(new object[] {
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59});
            ultraGridBand11.Header.ToolTipText = "ヘッダー";
            this.ultraGrid_Tatiki.DisplayLayout.BandsSerializer.Add(ultraGridBand11);
            this.ultraGrid_Tatiki.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid_Tatiki.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid_Tatiki.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance82.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid_Tatiki.DisplayLayout.Override.CardAreaAppearance = appearance82;
            this.ultraGrid_Tatiki.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid_Tatiki.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid_Tatiki.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance83.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance83.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance83.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance83.FontData.BoldAsString = "True";
            appearance83.FontData.Name = "メイリオ";
            appearance83.FontData.SizeInPoints = 10F;
            appearance83.ForeColor = System.Drawing.Color.White;
            appearance83.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid_Tatiki.DisplayLayout.Override.HeaderAppearance = appearance83;
            this.ultraGrid_Tatiki.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance84.BackColor = System.Drawing.Color.DarkOrange;
            appearance84.BackColor2 = System.Drawing.Color.Moccasin;
            appearance84.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance84.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid_Tatiki.DisplayLayout.Override.HotTrackRowAppearance = appearance84;
            appearance85.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid_Tatiki.DisplayLayout.Override.RowAlternateAppearance = appearance85;
            appearance86.BorderColor = System.Drawing.Color.White;
            this.ultraGrid_Tatiki.DisplayLayout.Override.RowAppearance = appearance86;
            this.ultraGrid_Tatiki.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance87.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance87.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance87.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid_Tatiki.DisplayLayout.Override.RowSelectorAppearance = appearance87;
            this.ultraGrid_Tatiki.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance88.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance88.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance88.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance88.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid_Tatiki.DisplayLayout.Override.SelectedRowAppearance = appearance88;
            this.ultraGrid_Tatiki.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Tatiki.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid_Tatiki.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid_Tatiki.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid_Tatiki.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid_Tatiki.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid_Tatiki.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid_Tatiki.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid_Tatiki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid_Tatiki.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ultraGrid_Tatiki.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid_Tatiki.Margin = new System.Windows.Forms.Padding(36, 19, 36, 19);
            this.ultraGrid_Tatiki.Name = "ultraGrid_Tatiki";
            this.ultraGrid_Tatiki.Size = new System.Drawing.Size(715, 302);
            this.ultraGrid_Tatiki.TabIndex = 2;
            // 
            // ultraDataSource11
            // 
            ultraDataColumn55.DataType = typeof(bool);
            ultraDataColumn56.DataType = typeof(int);
            ultraDataColumn57.DataType = typeof(int);
            this.ultraDataSource11.Band.Columns.AddRange(new object[] {
            ultraDataColumn55,
            ultraDataColumn56,
            ultraDataColumn57,
            ultraDataColumn58,
            ultraDataColumn59});
            this.ultraDataSource11.Band.Key = "バンド 0";
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.userControlHaniSelect11);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel23.Location = new System.Drawing.Point(0, 0);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(715, 50);
            this.panel23.TabIndex = 3;
            // 
            // userControlHaniSelect11
            // 
            this.userControlHaniSelect11.BackColor = System.Drawing.SystemColors.Control;
            this.userControlHaniSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlHaniSelect11.IsUltraGrid = null;
            this.userControlHaniSelect11.Location = new System.Drawing.Point(0, 0);
            this.userControlHaniSelect11.Name = "userControlHaniSelect11";
            this.userControlHaniSelect11.Size = new System.Drawing.Size(715, 50);
            this.userControlHaniSelect11.TabIndex = 7;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.AllowTabClosing = false;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl6);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl7);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl8);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl9);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl10);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl11);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl1.Size = new System.Drawing.Size(719, 384);
            this.ultraTabControl1.TabIndex = 0;
            this.ultraTabControl1.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "土地等";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "定期借地権";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "市街地農地";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "営業権";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "上場株式";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "店頭銘柄";
            ultraTab7.TabPage = this.ultraTabPageControl7;
            ultraTab7.Text = "取引相場のない株式";
            ultraTab8.TabPage = this.ultraTabPageControl8;
            ultraTab8.Text = "定期金";
            ultraTab9.TabPage = this.ultraTabPageControl9;
            ultraTab9.Text = "預金";
            ultraTab10.TabPage = this.ultraTabPageControl10;
            ultraTab10.Text = "林地";
            ultraTab11.TabPage = this.ultraTabPageControl11;
            ultraTab11.Text = "立木";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11});
            this.ultraTabControl1.UseAppStyling = false;
            this.ultraTabControl1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(36, 14, 36, 14);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(715, 352);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(145, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 30);
            this.btnClose.TabIndex = 39;
            this.btnClose.Text = "キャンセル";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOk.Location = new System.Drawing.Point(34, 13);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 30);
            this.btnOk.TabIndex = 38;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(457, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(262, 57);
            this.panel1.TabIndex = 40;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 384);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(719, 57);
            this.panel2.TabIndex = 2;
            // 
            // FormUkeireHani
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(719, 441);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Margin = new System.Windows.Forms.Padding(36, 38, 36, 38);
            this.Name = "FormUkeireHani";
            this.ShowIcon = false;
            this.Text = "受入範囲の指定";
            this.Shown += new System.EventHandler(this.FormUkeireHani_Shown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Toti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_TeikiSyaku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource2)).EndInit();
            this.panel5.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Shigaiti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource3)).EndInit();
            this.panel7.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Eigyoken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource4)).EndInit();
            this.panel9.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Jyojyo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource5)).EndInit();
            this.panel11.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Tento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource6)).EndInit();
            this.panel13.ResumeLayout(false);
            this.ultraTabPageControl7.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Torihiki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource7)).EndInit();
            this.panel15.ResumeLayout(false);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Teiki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource8)).EndInit();
            this.panel17.ResumeLayout(false);
            this.ultraTabPageControl9.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Yokin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource9)).EndInit();
            this.panel19.ResumeLayout(false);
            this.ultraTabPageControl10.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Rinti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource10)).EndInit();
            this.panel21.ResumeLayout(false);
            this.ultraTabPageControl11.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid_Tatiki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource11)).EndInit();
            this.panel23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
