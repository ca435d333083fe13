/*
 * Holds one undo/redo snapshot of the editable project as private arrays and fields. Their sizes
 * come from Common constants, and each slot is read or written through its own pair of Edit and
 * Get methods. These include master and per-slave program rows, memo texts, multi-select texts,
 * timer, flash and network parameters, and their per-slave counterparts. Program rows go through
 * Row_Copy in both directions, so later edits to a live row do not reach the snapshot, and
 * restoring writes into the caller's object. An index outside an array's fixed size throws
 * IndexOutOfRangeException.
 */
using System.Collections.Generic;

namespace QuadeTec
{
    /// <summary>
    /// アンドゥ・リドゥの履歴１件（プロジェクト全体の写し）
    /// </summary>
    public class Undo_Redo_Data
    {
        /// <summary>
        /// Master program rows. A slot stays null until inputbox_DataEdit records it, and
        /// inputbox_DataGet treats null as "nothing recorded".
        /// </summary>
        private CommonData.SelectedData[] inputbox_Data = new CommonData.SelectedData[Common.D_GFLG_NUM + Common.D_CalteVia_OUT_NUM];
        /// <summary>
        /// Per-slave program rows indexed [id][i]: id runs below D_N1_NUM, and each slave holds 1 +
        /// D_N1_OUT_NUM + D_N1_FLG_NUM rows. Every slot starts null in the same way as
        /// inputbox_Data.
        /// </summary>
        private CommonData.SelectedData_N[][] inputbox_Data_N = Common.New_Jagged<CommonData.SelectedData_N>(Common.D_N1_NUM, 1 + Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM);

        private string[] INmemo = new string[Common.D_CalteVia_IN_NUM];
        private string[] OUTmemo = new string[Common.D_CalteVia_OUT_NUM];
        private string[] GFLAGmemo = new string[Common.D_GFLG_NUM];
        private string[] Ethermemo = new string[Common.D_ETHER_NUM];
        private string[] multiselectmemo = new string[Common.D_NEW_BIT_NUM];
        private string[] old_multiselectmemo = new string[Common.D_BIT_NUM];
        /// <summary>
        /// Multi-select texts indexed [group][entry]. The group runs below D_NEW_BIT_NUM (D_BIT_NUM
        /// for old_multiselect), and the entry runs below D_CONT_NUM.
        /// </summary>
        private string[][] multiselect = Common.New_Jagged<string>(Common.D_NEW_BIT_NUM, Common.D_CONT_NUM);
        private string[][] onoff_multiselect = Common.New_Jagged<string>(Common.D_NEW_BIT_NUM, Common.D_CONT_NUM);
        private string[][] old_multiselect = Common.New_Jagged<string>(Common.D_BIT_NUM, Common.D_CONT_NUM);

        /// <summary>
        /// Per-slave multi-select and memo texts, each indexed [id][number] with id below D_N1_NUM.
        /// The second size differs by kind, so a number valid for one array can overflow another.
        /// </summary>
        private string[][] multiselect_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_NEW_BIT_NUM);
        private string[][] onoff_multiselect_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_NEW_BIT_NUM);
        private string[][] old_multiselect_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_BIT_NUM);
        private string[][] INmemo_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_IN_NUM);
        private string[][] OUTmemo_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_OUT_NUM);
        private string[][] FLAGmemo_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_FLG_NUM);
        private string[][] multiselectmemo_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_NEW_BIT_NUM);
        private string[][] old_multiselectmemo_SiO = Common.New_Jagged<string>(Common.D_N1_NUM, Common.D_N1_BIT_NUM);

        /// <summary>
        /// Single master parameters. Strings start null and DHCP, TimeOutONOFF and FLAGAdd start at
        /// 0 or false, and a Get before its Edit returns those values.
        /// </summary>
        private string Filename;
        private string dHardTimer1;
        private string dHardTimer2;
        private string dFlashInterval1;
        private string dFlashOnTime1;
        private string dFlashInterval2;
        private string dFlashOnTime2;
        private string dFlashInterval3;
        private string dFlashOnTime3;
        private string Port;
        private string TimeOutSec;
        private string TimeOutMin;
        private string CTname;
        private string INIT;
        /// <summary>
        /// These start as arrays of 4 or 6 null strings, but the Edit methods replace the whole
        /// array instead of filling these ones.
        /// </summary>
        private string[] IP = new string[4];
        private string[] Subnet = new string[4];
        private string[] DefaultGateway = new string[4];
        private string[] MACAdress = new string[6];
        private int DHCP;
        private int TimeOutONOFF;
        private bool FLAGAdd;

        /// <summary>
        /// Per-slave copies of the master parameters, one string per slave id.
        /// </summary>
        private string[] dHardTimer1_SiO = new string[Common.D_N1_NUM];
        private string[] dHardTimer2_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashInterval1_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashOnTime1_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashInterval2_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashOnTime2_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashInterval3_SiO = new string[Common.D_N1_NUM];
        private string[] dFlashOnTime3_SiO = new string[Common.D_N1_NUM];
        private string[] INIT_SiO = new string[Common.D_N1_NUM];

        #region "プログラム"
        /// <summary>
        /// Stores a fresh SelectedData built by Row_Copy, so the snapshot does not share the row
        /// object with the caller.
        /// </summary>
        public void inputbox_DataEdit(int i, CommonData.SelectedData data)
        {
            inputbox_Data[i] = Row_Copy(data, new CommonData.SelectedData());
        }

        /// <summary>
        /// With nothing recorded, data comes back untouched. Otherwise the stored fields are
        /// written into data and data itself is returned. For example, if strOutNo "3" was
        /// recorded, the caller's row gets strOutNo "3", and its four signal items are replaced by
        /// new ones carrying only the command texts.
        /// </summary>
        public CommonData.SelectedData inputbox_DataGet(int i, CommonData.SelectedData data)
        {
            return inputbox_Data[i] == null ? data : Row_Copy(inputbox_Data[i], data);
        }

        /// <summary>
        /// Stores a copy under slave id and row i. Row_Copy creates the SelectedData_N, so it
        /// copies only the members that SelectedData declares.
        /// </summary>
        public void inputbox_DataEdit_N(int i, CommonData.SelectedData_N data, int id)
        {
            inputbox_Data_N[id][i] = Row_Copy(data, new CommonData.SelectedData_N());
        }

        /// <summary>
        /// Works like inputbox_DataGet on the [id][i] slot: a null slot returns data unchanged, and
        /// any other slot overwrites data's fields and returns the same object.
        /// </summary>
        public CommonData.SelectedData_N inputbox_DataGet_N(int i, CommonData.SelectedData_N data, int id)
        {
            return inputbox_Data_N[id][i] == null ? data : Row_Copy(inputbox_Data_N[id][i], data);
        }

        /// <summary>
        /// 行の保存する項目を写す（信号は番号だけの新しい信号にする）
        /// </summary>
        private static T Row_Copy<T>(CommonData.SelectedData from, T to) where T : CommonData.SelectedData
        {
            to.strOutNo = from.strOutNo;
            to.HowOUT = from.HowOUT;
            to.strEnable = from.strEnable;
            to.signalitem_1 = new CommonData.SignalItem { strCommand = from.signalitem_1.strCommand, strCommand_SiO = from.signalitem_1.strCommand_SiO };
            to.strCondition1_2 = from.strCondition1_2;
            to.strJoin = from.strJoin;
            to.signalitem_2 = new CommonData.SignalItem { strCommand = from.signalitem_2.strCommand, strCommand_SiO = from.signalitem_2.strCommand_SiO };
            to.strCondition2_2 = from.strCondition2_2;
            to.strStatus = from.strStatus;
            to.strStatusCount = from.strStatusCount;
            to.strWaitTime = from.strWaitTime;
            to.signalitem_3 = new CommonData.SignalItem { strCommand = from.signalitem_3.strCommand, strCommand_SiO = from.signalitem_3.strCommand_SiO };
            to.strPeriod2 = from.strPeriod2;
            to.strPerJoin = from.strPerJoin;
            to.signalitem_4 = new CommonData.SignalItem { strCommand = from.signalitem_4.strCommand, strCommand_SiO = from.signalitem_4.strCommand_SiO };
            to.strPeriod4 = from.strPeriod4;
            to.strPeriodTime1 = from.strPeriodTime1;
            to.strPeriodTime2 = from.strPeriodTime2;
            return to;
        }
        #endregion

        #region "メモ"

        /// <summary>
        /// Memo setters store the string as given, null included, and a getter for a slot never set
        /// returns null.
        /// </summary>
        public void INmemoEdit(int i, string value) { INmemo[i] = value; }
        public string INmemoGet(int i) { return INmemo[i]; }
        public void OUTmemoEdit(int i, string value) { OUTmemo[i] = value; }
        public string OUTmemoGet(int i) { return OUTmemo[i]; }
        public void GFLAGmemoEdit(int i, string value) { GFLAGmemo[i] = value; }
        public string GFLAGmemoGet(int i) { return GFLAGmemo[i]; }
        public void EthermemoEdit(int i, string value) { Ethermemo[i] = value; }
        public string EthermemoGet(int i) { return Ethermemo[i]; }
        public void multiselectmemoEdit(int i, string value) { multiselectmemo[i] = value; }
        public string multiselectmemoGet(int i) { return multiselectmemo[i]; }
        public void old_multiselectmemoEdit(int i, string value) { old_multiselectmemo[i] = value; }
        public string old_multiselectmemoGet(int i) { return old_multiselectmemo[i]; }
        /// <summary>
        /// Per-slave memo pairs take the slave id first and the number second, and the value comes
        /// last in the setter.
        /// </summary>
        public void INmemo_SiOEdit(int id, int i, string value) { INmemo_SiO[id][i] = value; }
        public string INmemo_SiOGet(int id, int i) { return INmemo_SiO[id][i]; }
        public void OUTmemo_SiOEdit(int id, int i, string value) { OUTmemo_SiO[id][i] = value; }
        public string OUTmemo_SiOGet(int id, int i) { return OUTmemo_SiO[id][i]; }
        public void FLAGmemo_SiOEdit(int id, int i, string value) { FLAGmemo_SiO[id][i] = value; }
        public string FLAGmemo_SiOGet(int id, int i) { return FLAGmemo_SiO[id][i]; }
        public void multiselectmemo_SiOEdit(int id, int i, string value) { multiselectmemo_SiO[id][i] = value; }
        public string multiselectmemo_SiOGet(int id, int i) { return multiselectmemo_SiO[id][i]; }
        public void old_multiselectmemo_SiOEdit(int id, int i, string value) { old_multiselectmemo_SiO[id][i] = value; }
        public string old_multiselectmemo_SiOGet(int id, int i) { return old_multiselectmemo_SiO[id][i]; }
        #endregion

        #region "複数選択"
        // CalteVia は Edit(番号, 値, グループ)・Get(グループ, 番号)
        public void multiselectEdit(int i, string value, int h) { multiselect[h][i] = value; }
        public string multiselectGet(int h, int i) { return multiselect[h][i]; }
        public void onoff_multiselectEdit(int i, string value, int h) { onoff_multiselect[h][i] = value; }
        public string onoff_multiselectGet(int h, int i) { return onoff_multiselect[h][i]; }
        public void old_multiselectEdit(int i, string value, int h) { old_multiselect[h][i] = value; }
        public string old_multiselectGet(int h, int i) { return old_multiselect[h][i]; }
        /// <summary>
        /// Per-slave multi-select pairs take (id, number) in the same order for Edit and Get,
        /// unlike the master pairs above, where the group comes last in Edit.
        /// </summary>
        public void multiselect_SiOEdit(int id, int i, string value) { multiselect_SiO[id][i] = value; }
        public string multiselect_SiOGet(int id, int i) { return multiselect_SiO[id][i]; }
        public void onoff_multiselect_SiOEdit(int id, int i, string value) { onoff_multiselect_SiO[id][i] = value; }
        public string onoff_multiselect_SiOGet(int id, int i) { return onoff_multiselect_SiO[id][i]; }
        public void old_multiselect_SiOEdit(int id, int i, string value) { old_multiselect_SiO[id][i] = value; }
        public string old_multiselect_SiOGet(int id, int i) { return old_multiselect_SiO[id][i]; }
        #endregion

        #region "パラメータ"
        /// <summary>
        /// Each setter overwrites its single field, and each getter returns the last value set or
        /// the initial null, 0 or false.
        /// </summary>
        public void FilenameEdit(string value) { Filename = value; }
        public string FilenameGet() { return Filename; }
        public void dHardTimer1Edit(string value) { dHardTimer1 = value; }
        public string dHardTimer1Get() { return dHardTimer1; }
        public void dHardTimer2Edit(string value) { dHardTimer2 = value; }
        public string dHardTimer2Get() { return dHardTimer2; }
        public void dFlashInterval1Edit(string value) { dFlashInterval1 = value; }
        public string dFlashInterval1Get() { return dFlashInterval1; }
        public void dFlashOnTime1Edit(string value) { dFlashOnTime1 = value; }
        public string dFlashOnTime1Get() { return dFlashOnTime1; }
        public void dFlashInterval2Edit(string value) { dFlashInterval2 = value; }
        public string dFlashInterval2Get() { return dFlashInterval2; }
        public void dFlashOnTime2Edit(string value) { dFlashOnTime2 = value; }
        public string dFlashOnTime2Get() { return dFlashOnTime2; }
        public void dFlashInterval3Edit(string value) { dFlashInterval3 = value; }
        public string dFlashInterval3Get() { return dFlashInterval3; }
        public void dFlashOnTime3Edit(string value) { dFlashOnTime3 = value; }
        public string dFlashOnTime3Get() { return dFlashOnTime3; }
        public void PortEdit(string value) { Port = value; }
        public string PortGet() { return Port; }
        public void TimeOutSecEdit(string value) { TimeOutSec = value; }
        public string TimeOutSecGet() { return TimeOutSec; }
        public void TimeOutMinEdit(string value) { TimeOutMin = value; }
        public string TimeOutMinGet() { return TimeOutMin; }
        public void CTnameEdit(string value) { CTname = value; }
        public string CTnameGet() { return CTname; }
        /// <summary>
        /// INITdit is the setter paired with INITGet.
        /// </summary>
        public void INITdit(string value) { INIT = value; }
        public string INITGet() { return INIT; }
        /// <summary>
        /// The caller's array is kept by reference, not copied. Changing its elements after this
        /// call also changes what IPGet returns, and the same holds for Subnet, DefaultGateway and
        /// MACAdress.
        /// </summary>
        public void IPEdit(string[] value) { IP = value; }
        public string[] IPGet() { return IP; }
        public void SubnetEdit(string[] value) { Subnet = value; }
        public string[] SubnetGet() { return Subnet; }
        public void DefaultGatewayEdit(string[] value) { DefaultGateway = value; }
        public string[] DefaultGatewayGet() { return DefaultGateway; }
        public void MACAdressEdit(string[] value) { MACAdress = value; }
        public string[] MACAdressGet() { return MACAdress; }
        public void DHCPEdit(int value) { DHCP = value; }
        public int DHCPGet() { return DHCP; }
        public void TimeOutONOFFEdit(int value) { TimeOutONOFF = value; }
        public int TimeOutONOFFGet() { return TimeOutONOFF; }
        public void FLAGAddEdit(bool value) { FLAGAdd = value; }
        public bool FLAGAddGet() { return FLAGAdd; }
        /// <summary>
        /// Per-slave parameter setters take the value first and the slave id second, the reverse of
        /// the memo setters. The getters take only the id.
        /// </summary>
        public void dHardTimer1_SiOEdit(string value, int id) { dHardTimer1_SiO[id] = value; }
        public string dHardTimer1_SiOGet(int id) { return dHardTimer1_SiO[id]; }
        public void dHardTimer2_SiOEdit(string value, int id) { dHardTimer2_SiO[id] = value; }
        public string dHardTimer2_SiOGet(int id) { return dHardTimer2_SiO[id]; }
        public void dFlashInterval1_SiOEdit(string value, int id) { dFlashInterval1_SiO[id] = value; }
        public string dFlashInterval1_SiOGet(int id) { return dFlashInterval1_SiO[id]; }
        public void dFlashOnTime1_SiOEdit(string value, int id) { dFlashOnTime1_SiO[id] = value; }
        public string dFlashOnTime1_SiOGet(int id) { return dFlashOnTime1_SiO[id]; }
        public void dFlashInterval2_SiOEdit(string value, int id) { dFlashInterval2_SiO[id] = value; }
        public string dFlashInterval2_SiOGet(int id) { return dFlashInterval2_SiO[id]; }
        public void dFlashOnTime2_SiOEdit(string value, int id) { dFlashOnTime2_SiO[id] = value; }
        public string dFlashOnTime2_SiOGet(int id) { return dFlashOnTime2_SiO[id]; }
        public void dFlashInterval3_SiOEdit(string value, int id) { dFlashInterval3_SiO[id] = value; }
        public string dFlashInterval3_SiOGet(int id) { return dFlashInterval3_SiO[id]; }
        public void dFlashOnTime3_SiOEdit(string value, int id) { dFlashOnTime3_SiO[id] = value; }
        public string dFlashOnTime3_SiOGet(int id) { return dFlashOnTime3_SiO[id]; }
        /// <summary>
        /// INIT_SiOdit is the setter paired with INIT_SiOGet.
        /// </summary>
        public void INIT_SiOdit(string value, int id) { INIT_SiO[id] = value; }
        public string INIT_SiOGet(int id) { return INIT_SiO[id]; }
        #endregion
    }
}
