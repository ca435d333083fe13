/*
 * Handles the file commands, undo and redo, the program check, and the parts of printed pages.
 * Undo keeps a list of Undo_Redo_Data snapshots. undo_redo_setting records the snapshot that
 * undo_redo_Check_ProgramSave leaves in undo_Redo_Data_Check, and undo_redo_Restore writes a
 * snapshot back into the existing m_CommonData objects so bindings stay attached. The check fills
 * an error list, marks rows, trees and tab colours through TabItems, and hands the list to
 * ErrorMessage_Write. Commands call OutFocus first so a pending input is committed before it is
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace QuadeTec
{
    /// <summary>
    /// ファイル（新規・開く・保存）、アンドゥ・リドゥ、プログラムチェック、印刷の部品
    /// </summary>
    public partial class MainWindow
    {
        #region "ファイル"
        /// <summary>
        /// 起動時に指定されたファイルを開く
        /// </summary>
        private void Open_Start_File()
        {
            // An empty path or a missing file starts with fresh defaults. File_Open starts its own
            // history.
            if (Common.calteviaFilePass != "" && File.Exists(Common.calteviaFilePass))
            {
                File_Open(Common.calteviaFilePass);
            }
            else
            {
                undo_redo_Start();
            }
        }

        /// <summary>
        /// Resets the document to default values while keeping the same CommonData objects on
        /// screen.
        /// </summary>
        private void MenuNew_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            // 初期値のデータを写しとして取り、それを戻す
            CommonData commonData = m_CommonData;
            // A fresh CommonData is swapped in only long enough to capture its default values as a
            // snapshot. The original object is then put back and overwritten with those defaults.
            m_CommonData = new CommonData { main = this };
            undo_redo_Check_ProgramSave();
            m_CommonData = commonData;
            undo_redo_Restore(undo_Redo_Data_Check);
            // Clears the scratch snapshot so the next undo_redo_setting builds a new one.
            undo_Redo_Data_Check = new Undo_Redo_Data();

            m_CommonData.selectData_G.MemoObject.TitleName = "";
            foreach (CommonData.SignalItem tp in m_CommonData.signalTP_G) tp.strMemo = "";   // TPメモは履歴に無い
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                m_CommonData.selectData_N[i].MemoObject.SlaveTitle = "";
                m_CommonData.selectData_N[i].ParameterObject.txtName = "";
            }
            m_CommonData.selectData_G.ParameterObject.dAlarmAble = 0;
            // With no file name, the next Save goes to Save As.
            Common.g_FileName = "";
            // Clears error marks on every tab: 0 is the _G unit and 1.. are the IDs.
            for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
            {
                All_Collor_Reset(i);
            }
            undo_redo_Start();
        }

        private void MenuOpen_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog(this) == true)
            {
                File_Open(dlg.FileName);
            }
        }

        private void MenuSave_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            // An unsaved document is routed to Save As.
            if (Common.g_FileName == "")
            {
                MenuSaveAs_Click(sender, e);
                return;
            }
            File_Save(Common.g_FileName);
        }

        private void MenuSaveAs_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            SaveFileDialog dlg = new SaveFileDialog();
            // The dialog is prefilled with the file name only, without its folder.
            dlg.FileName = Path.GetFileName(Common.g_FileName);
            if (dlg.ShowDialog(this) == true)
            {
                File_Save(dlg.FileName);
            }
        }

        /// <summary>
        /// Loads a file into the current data. On failure the message is shown and g_FileName keeps
        /// its old value. Error marks are reset and history restarted in both cases.
        /// </summary>
        private void File_Open(string fileName)
        {
            FileWrite fileWrite = new FileWrite();
            fileWrite.frmMainEdit = this;
            fileWrite.FileNameEdit = fileName;
            try
            {
                fileWrite.SaveDataGet();
                m_CommonData.selectData_G.ParameterObject.Refresh();
                Common.g_FileName = fileName;
            }
            catch (Exception ex)
            {
                Console.WriteLine("SaveDataGet:" + ex.Message);
                MassageBox_Ex_Window(0, 1, CommonData.Text("ファイルを開けませんでした") + "\r\n" + fileName);
            }
            for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
            {
                All_Collor_Reset(i);
            }
            undo_redo_Start();
        }

        private void File_Save(string fileName)
        {
            FileWrite fileWrite = new FileWrite();
            fileWrite.frmMainEdit = this;
            fileWrite.FileNameEdit = fileName;
            // 複数選択のビット文字列を今のデータから作り直す（書き込みと同じ）
            Multi_CommandChange();
            // SavePosData gets both the previous and the new name. The stored name changes only if
            // it reports success.
            if (fileWrite.SavePosData(Common.g_FileName, fileName, true))
            {
                Common.g_FileName = fileName;
                foreach (Undo_Redo_Data data in undo_redo_Data) data.FilenameEdit(fileName);   // 履歴もファイル名に合わせる（名前を変えた保存だけで違う写しにしない）
                m_CommonData.StatusBarMsg = CommonData.Text("保存しました") + " " + fileName;
            }
            else
            {
                MassageBox_Ex_Window(0, 1, CommonData.Text("保存できませんでした") + "\r\n" + fileName);
            }
        }

        /// <summary>
        /// タイムアウト（分・秒）を秒にする
        /// </summary>
        public string TimeOut_SUM(string min, string sec)
        {
            // A failed parse leaves that part at 0: "2" and "30" give "150", and "x" and "30" give
            // "30".
            int nMin, nSec;
            int.TryParse(min, out nMin);
            int.TryParse(sec, out nSec);
            return (nMin * 60 + nSec).ToString();
        }

        /// <summary>
        /// エラー・警告の色を戻す（0: CalteVia, 1～: ID）
        /// </summary>
        public static void All_Collor_Reset(int n)
        {
            // Index n is also the TabItems index. Tab 0 maps to the _G data and tab n to ID data n
            // - 1.
            m_CommonData.TabItems[n].color = 0;
            m_CommonData.TabItems[n].color1 = 0;
            m_CommonData.TabItems[n].color4 = 0;
            List<CommonData.CTreeViewDataClass> trees;
            if (n == 0)
            {
                foreach (CommonData.SelectedData data in m_CommonData.selectData_G.SelectFlgObject)
                {
                    Row_Collor_Reset(data);
                }
                foreach (CommonData.SelectedData data in m_CommonData.selectData_G.SelectMiOIOObject)
                {
                    Row_Collor_Reset(data);
                }
                trees = m_CommonData.cTreeViewDatas_G;
            }
            else
            {
                Row_Collor_Reset(m_CommonData.selectData_N[n - 1].SelectStartObject);
                foreach (CommonData.SelectedData data in m_CommonData.selectData_N[n - 1].SelectOutObject)
                {
                    Row_Collor_Reset(data);
                }
                foreach (CommonData.SelectedData data in m_CommonData.selectData_N[n - 1].SelectFlgObject)
                {
                    Row_Collor_Reset(data);
                }
                trees = m_CommonData.cTreeViewDatas_N[n - 1];
            }
            foreach (CommonData.CTreeViewDataClass tree in trees)
            {
                MultiTree_Reset(tree);
            }
        }

        private static void Row_Collor_Reset(CommonData.SelectedData data)
        {
            data.ON1 = 0;
            data.ON2 = 0;
            data.OFF1 = 0;
            data.OFF2 = 0;
            data.Out = 0;
        }
        #endregion

        #region "アンドゥ・リドゥ"
        /// <summary>
        /// -1 means the history is empty. Number is the slot shown now, and Last is the highest
        /// slot redo can reach.
        /// </summary>
        private static int undo_redo_Number = -1;   // 今の履歴
        private static int undo_redo_Last = -1;     // やり直しできる最後の履歴

        /// <summary>
        /// 操作のあとに今のデータを写し、前の履歴と違えば履歴に加える
        /// </summary>
        public static void undo_redo_setting()
        {
            // Nothing is recorded while a snapshot is being restored, so controls updating to it
            // do not add entries.
            if (m_CommonData == null || m_CommonData.main == null || undo_redo_Restoring)
            {
                return;
            }
            // Pads the list so every slot up to Undo_Redo - 1 exists before it is indexed.
            while (undo_redo_Data.Count < Undo_Redo)
            {
                undo_redo_Data.Add(new Undo_Redo_Data());
            }
            undo_redo_Check_ProgramSave();
            // An unchanged state adds nothing, so repeated calls without edits keep the history as
            // it is.
            if (undo_redo_Number >= 0 && undo_redo_Data_Compare(undo_redo_Number))
            {
                return;
            }
            // When the last slot is in use, undo_redo_ProgramMove is called and the index stays
            // put. With Undo_Redo = 3 and Number = 2, the next change is stored again in slot 2.
            if (undo_redo_Number == Undo_Redo - 1)
            {
                undo_redo_ProgramMove();
            }
            else
            {
                undo_redo_Number++;
            }
            undo_redo_ProgramReset(undo_redo_Number);
            undo_redo_Data[undo_redo_Number] = undo_Redo_Data_Check;
            undo_Redo_Data_Check = new Undo_Redo_Data();
            // Any redo entries beyond the new slot become unreachable.
            undo_redo_Last = undo_redo_Number;
        }

        /// <summary>
        /// 履歴を消して、今のデータを最初の履歴にする
        /// </summary>
        private static void undo_redo_Start()
        {
            // Clearing first makes undo_redo_setting store the current data as slot 0.
            undo_redo_Data.Clear();
            undo_redo_Number = -1;
            undo_redo_Last = -1;
            undo_redo_setting();
        }

        private void MenuUndo_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            // Records a pending edit first, so it can be redone after this undo. From slot 2 this
            // restores slot 1, and at slot 0 nothing happens.
            undo_redo_setting();
            if (undo_redo_Number <= 0)
            {
                return;
            }
            undo_redo_Number--;
            undo_redo_Restore(undo_redo_Data[undo_redo_Number]);
        }

        private void MenuRedo_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            // Recording first sets Last to Number if anything changed, which leaves nothing to
            // redo.
            undo_redo_setting();
            if (undo_redo_Number >= undo_redo_Last)
            {
                return;
            }
            undo_redo_Number++;
            undo_redo_Restore(undo_redo_Data[undo_redo_Number]);
        }

        /// <summary>
        /// 履歴の写しを m_CommonData に戻す
        /// </summary>
        private static bool undo_redo_Restoring;   // 戻している間（行のコンボが表示に合わせて動いても履歴を作らない）

        /// <summary>
        /// Writes the snapshot into the existing objects in a fixed order: program rows, memos,
        /// multi-select bits, parameters. The bits must be in place before
        /// Multi_CommandChange_Reverse runs. _G rows use snapshot indices with flags first and
        /// outputs after, offset by D_GFLG_NUM. ID rows put the start row at 0, the outputs at 1..,
        /// and the flags after the outputs.
        /// </summary>
        private static void undo_redo_Restore(Undo_Redo_Data data)
        {
            MainWindow main = m_CommonData.main;
            // Stays set until the last parameter is written, so the change handlers of those
            // objects do not record history.
            undo_redo_Restoring = true;

            for (int i = 0; i < Common.D_GFLG_NUM; i++)
            {
                main.Disp_Program_Solo_G(m_CommonData.selectData_G.SelectFlgObject[i], data.inputbox_DataGet(i, new CommonData.SelectedData()));
            }
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++)
            {
                main.Disp_Program_Solo_G(m_CommonData.selectData_G.SelectMiOIOObject[i], data.inputbox_DataGet(i + Common.D_GFLG_NUM, new CommonData.SelectedData()));
            }
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                main.Disp_Program_Solo_N(m_CommonData.selectData_N[h].SelectStartObject, data.inputbox_DataGet_N(0, new CommonData.SelectedData_N(), h), h);
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                {
                    main.Disp_Program_Solo_N(m_CommonData.selectData_N[h].SelectOutObject[i], data.inputbox_DataGet_N(i + 1, new CommonData.SelectedData_N(), h), h);
                }
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++)
                {
                    main.Disp_Program_Solo_N(m_CommonData.selectData_N[h].SelectFlgObject[i], data.inputbox_DataGet_N(i + 1 + Common.D_N1_OUT_NUM, new CommonData.SelectedData_N(), h), h);
                }
            }

            // メモ
            for (int i = 0; i < Common.D_CalteVia_IN_NUM; i++) m_CommonData.signalIN_G[i].strMemo = data.INmemoGet(i);
            for (int i = 0; i < Common.D_CalteVia_OUT_NUM; i++) m_CommonData.signalOUT_G[i].strMemo = data.OUTmemoGet(i);
            for (int i = 0; i < Common.D_GFLG_NUM; i++) m_CommonData.signalGFLAG_G[i].strMemo = data.GFLAGmemoGet(i);
            for (int i = 0; i < Common.D_ETHER_NUM; i++) m_CommonData.signalEther_G[i].strMemo = data.EthermemoGet(i);
            for (int i = 0; i < Common.D_NEW_BIT_NUM; i++) m_CommonData.signalNewMulti_G[i].strMemo = data.multiselectmemoGet(i);
            for (int i = 0; i < Common.D_BIT_NUM; i++) m_CommonData.signalOldMulti_G[i].strMemo = data.old_multiselectmemoGet(i);
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_IN_NUM; i++) m_CommonData.signalIN_N[h][i].strMemo = data.INmemo_SiOGet(h, i);
                for (int i = 0; i < Common.D_N1_OUT_NUM; i++) m_CommonData.signalOUT_N[h][i].strMemo = data.OUTmemo_SiOGet(h, i);
                for (int i = 0; i < Common.D_N1_FLG_NUM; i++) m_CommonData.signalFLAG_N[h][i].strMemo = data.FLAGmemo_SiOGet(h, i);
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++) m_CommonData.signalNewMulti_N[h][i].strMemo = data.multiselectmemo_SiOGet(h, i);
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++) m_CommonData.signalOldMulti_N[h][i].strMemo = data.old_multiselectmemo_SiOGet(h, i);
            }

            // 複数選択（テンポラリの空欄は戻さない）
            for (int h = 0; h < Common.D_NEW_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    // Empty strings in the snapshot leave the current value as it is.
                    if (!string.IsNullOrEmpty(data.multiselectGet(h, i))) m_CommonData.selectData_G.NewBitObject[h][i] = data.multiselectGet(h, i);
                    if (!string.IsNullOrEmpty(data.onoff_multiselectGet(h, i))) m_CommonData.selectData_G.NewBitObject_ONOFF[h][i] = data.onoff_multiselectGet(h, i);
                }
            }
            for (int h = 0; h < Common.D_BIT_NUM; h++)
            {
                for (int i = 0; i < Common.D_CONT_NUM; i++)
                {
                    if (!string.IsNullOrEmpty(data.old_multiselectGet(h, i))) m_CommonData.selectData_G.OldBitObject[h][i] = data.old_multiselectGet(h, i);
                }
            }
            for (int h = 0; h < Common.D_N1_NUM; h++)
            {
                for (int i = 0; i < Common.D_N1_NEW_BIT_NUM; i++)
                {
                    if (!string.IsNullOrEmpty(data.multiselect_SiOGet(h, i))) m_CommonData.selectData_N[h].NewBitObject[i] = data.multiselect_SiOGet(h, i);
                    if (!string.IsNullOrEmpty(data.onoff_multiselect_SiOGet(h, i))) m_CommonData.selectData_N[h].NewBitObject_ONOFF[i] = data.onoff_multiselect_SiOGet(h, i);
                }
                for (int i = 0; i < Common.D_N1_BIT_NUM; i++)
                {
                    if (!string.IsNullOrEmpty(data.old_multiselect_SiOGet(h, i))) m_CommonData.selectData_N[h].OldBitObject[i] = data.old_multiselect_SiOGet(h, i);
                }
            }
            // Rebuilds the multi-select display from the bit strings just written.
            main.Multi_CommandChange_Reverse();

            // パラメータ
            CommonData.ParameterData_G para = m_CommonData.selectData_G.ParameterObject;
            para.txtHardTimerT1 = data.dHardTimer1Get();
            para.txtHardTimerT2 = data.dHardTimer2Get();
            para.txtONOFFroop1_2 = data.dFlashInterval1Get();
            para.txtONOFFroop1_1 = data.dFlashOnTime1Get();
            para.txtONOFFroop2_2 = data.dFlashInterval2Get();
            para.txtONOFFroop2_1 = data.dFlashOnTime2Get();
            para.txtONOFFroop3_2 = data.dFlashInterval3Get();
            para.txtONOFFroop3_1 = data.dFlashOnTime3Get();
            para.txtRunInitialTime = data.INITGet();
            string[] IP = data.IPGet();
            para.txtMyIP1 = IP[0]; para.txtMyIP2 = IP[1]; para.txtMyIP3 = IP[2]; para.txtMyIP4 = IP[3];
            string[] SUBNET = data.SubnetGet();
            para.txtSubnet1 = SUBNET[0]; para.txtSubnet2 = SUBNET[1]; para.txtSubnet3 = SUBNET[2]; para.txtSubnet4 = SUBNET[3];
            string[] DEFAULTGATEWAY = data.DefaultGatewayGet();
            para.txtDefaultGateway1 = DEFAULTGATEWAY[0]; para.txtDefaultGateway2 = DEFAULTGATEWAY[1]; para.txtDefaultGateway3 = DEFAULTGATEWAY[2]; para.txtDefaultGateway4 = DEFAULTGATEWAY[3];
            para.txtPortNo = data.PortGet();
            para.IP_AutoManual = data.DHCPGet();
            para.TimeOutAutoManual = data.TimeOutONOFFGet();
            para.TimeOut_sec = data.TimeOutSecGet();
            para.TimeOut_min = data.TimeOutMinGet();
            para.txtName = data.CTnameGet();
            string[] MAC = data.MACAdressGet();
            para.MACaddress1 = MAC[0]; para.MACaddress2 = MAC[1]; para.MACaddress3 = MAC[2]; para.MACaddress4 = MAC[3]; para.MACaddress5 = MAC[4]; para.MACaddress6 = MAC[5];
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                CommonData.ParameterData_N para_N = m_CommonData.selectData_N[i].ParameterObject;
                para_N.txtHardTimerT1 = data.dHardTimer1_SiOGet(i);
                para_N.txtHardTimerT2 = data.dHardTimer2_SiOGet(i);
                para_N.txtONOFFroop1_2 = data.dFlashInterval1_SiOGet(i);
                para_N.txtONOFFroop1_1 = data.dFlashOnTime1_SiOGet(i);
                para_N.txtONOFFroop2_2 = data.dFlashInterval2_SiOGet(i);
                para_N.txtONOFFroop2_1 = data.dFlashOnTime2_SiOGet(i);
                para_N.txtONOFFroop3_2 = data.dFlashInterval3_SiOGet(i);
                para_N.txtONOFFroop3_1 = data.dFlashOnTime3_SiOGet(i);
                para_N.txtRunInitialTime = data.INIT_SiOGet(i);
            }
            m_CommonData.addFLAG = data.FLAGAddGet();
            // A single Refresh on the _G parameters after all fields are set.
            para.Refresh();
            undo_redo_Restoring = false;
        }
        #endregion

        #region "プログラムチェック"
        /// <summary>
        /// Errors from the last check, waiting for ErrorMessage_Write, which takes and clears them.
        /// </summary>
        private List<CommonData.CompairData> ErrRslt_Check = new List<CommonData.CompairData>();

        private void MenuCheck_Click(object sender, RoutedEventArgs e)
        {
            OutFocus();
            for (int i = 0; i < Common.D_N1_CONECT_NUM; i++)
            {
                All_Collor_Reset(i);
            }
            // Reports success only when no error was found. Otherwise CheckData shows the list
            // itself.
            if (CheckData(1))
            {
                MassageBox_Ex_Window(0, 0, CommonData.Text("エラーはありません") + "\r\n");
            }
        }

        /// <summary>
        /// プログラムとパラメータをチェックし、エラーの行に印を付けて表示する。エラーが無ければ true
        /// </summary>
        public bool CheckData(int CallFunction)
        {
            List<CommonData.CompairData> ErrRslt = new List<CommonData.CompairData>();
            int[] MultiList;
            int[] NewMultiList;

            // The _G check returns the multi-select lists that its parameter check uses, and the
            // same pair is produced per ID.
            CalteViaCheck(ErrRslt, out MultiList, out NewMultiList, CallFunction);
            CheckParaCalteVia(ErrRslt, MultiList, NewMultiList);
            for (int i = 0; i < Common.D_N1_NUM; i++)
            {
                N1Check(ErrRslt, i, out MultiList, out NewMultiList);
                CheckParaN1(ErrRslt, i, MultiList, NewMultiList);
            }

            foreach (CommonData.CompairData err in ErrRslt)
            {
                // Unit 255 is the _G unit on tab 0. An ID unit u is on tab u + 1.
                int tab = err.Unit == 255 ? 0 : err.Unit + 1;
                m_CommonData.TabItems[tab].color = 1;
                if (err.Row >= 0 && err.Code >= 0)
                {
                    CommonData.SelectedData data = Err_Row(err);
                    // Code picks the column: 0–1 ON1, 2–4 ON2, 5–8 Out, 9–10 OFF1, above 10 OFF2.
                    // Code 6, for example, marks Out.
                    if (err.Code <= 1) data.ON1 = 1;
                    else if (err.Code <= 4) data.ON2 = 1;
                    else if (err.Code <= 8) data.Out = 1;
                    else if (err.Code <= 10) data.OFF1 = 1;
                    else data.OFF2 = 1;
                    m_CommonData.TabItems[tab].color1 = 1;
                }
                else if (err.Row > 0)
                {
                    // 複数選択（Code -1: 旧, -2: 新）
                    List<CommonData.CTreeViewDataClass> trees = err.Unit == 255 ? m_CommonData.cTreeViewDatas_G : m_CommonData.cTreeViewDatas_N[err.Unit];
                    // The tree number is 1-based, so Row 1 marks child 0.
                    trees[err.Code == -2 ? 0 : 1].Multi_tree_childoren[err.Row - 1].Err = 1;
                    m_CommonData.TabItems[tab].color4 = 1;
                }
            }

            // The list is stored so ErrorMessage_Write can be called separately.
            ErrRslt_Check = ErrRslt;
            return ErrorMessage_Write();
        }

        /// <summary>
        /// エラーの行（CalteVia: GFLAG・出力の順、ID: 出力・FLAG・スタートの順）
        /// </summary>
        private static CommonData.SelectedData Err_Row(CommonData.CompairData err)
        {
            if (err.Unit == 255)
            {
                // _G rows below D_GFLG_NUM are flag rows, and the rest are outputs offset by
                // D_GFLG_NUM.
                return err.Row < Common.D_GFLG_NUM ? m_CommonData.selectData_G.SelectFlgObject[err.Row] : m_CommonData.selectData_G.SelectMiOIOObject[err.Row - Common.D_GFLG_NUM];
            }
            else if (err.Row < Common.D_N1_OUT_NUM)
            {
                return m_CommonData.selectData_N[err.Unit].SelectOutObject[err.Row];
            }
            else if (err.Row < Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM)
            {
                return m_CommonData.selectData_N[err.Unit].SelectFlgObject[err.Row - Common.D_N1_OUT_NUM];
            }
            // ID row numbers list outputs first, then flags, and anything beyond them is the start
            // row. This order differs from the snapshot indices.
            return m_CommonData.selectData_N[err.Unit].SelectStartObject;
        }

        /// <summary>
        /// チェックで見つかったエラーを表示する。エラーが無ければ true
        /// </summary>
        public bool ErrorMessage_Write()
        {
            List<CommonData.CompairData> ErrRslt = ErrRslt_Check;
            // The stored list is swapped out, so a second call reports nothing.
            ErrRslt_Check = new List<CommonData.CompairData>();
            if (ErrRslt.Count == 0)
            {
                return true;
            }

            // Invoke runs the message on the UI thread and waits for it, so the method also works
            // when called from another thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                string message = "";
                int count = 0;
                foreach (CommonData.CompairData err in ErrRslt)
                {
                    // At most 20 entries are listed. On the 21st, an ellipsis is added and the
                    // loop stops.
                    if (count++ == 20)
                    {
                        message += "…\n";
                        break;
                    }
                    string unit = err.Unit == 255 ? "CalteVia" : "ID." + (err.Unit + 1);
                    if (err.Row >= 0 && err.Code >= 0)
                    {
                        // FindResource throws if a label key is missing.
                        message += unit + " " + this.FindResource("【プログラム】") + " " + Err_Row(err).signalitem_out.strName + " (" + err.Code + ")\n";
                    }
                    else if (err.Row < 0)
                    {
                        message += unit + " " + this.FindResource("【パラメータ】") + " (" + err.Code + ")\n";
                    }
                    else
                    {
                        message += unit + " " + this.FindResource(err.Code == -2 ? "【新複数選択】" : "【旧複数選択】") + " No." + err.Row + "\n";
                    }
                }
                MassageBox_Ex_Window(0, 1, CommonData.Text("プログラムにエラーがあります") + "\n\n" + message + "\r\n");
            }));
            return false;
        }

        /// <summary>
        /// 書込み対象の判定（[0][0]: CalteVia, [1][ID]: ID）。有効な行があれば true
        /// </summary>
        public List<List<bool>> DataInCheck(bool unv400)
        {
            // Judge[0] has one entry for the _G unit, and Judge[1] has one per ID.
            List<List<bool>> Judge = new List<List<bool>> { new List<bool>(), new List<bool>() };
            bool data = false;
            // strEnable is read as hex and compared with decimal 10: "0A" counts and "09" does
            // not.
            foreach (CommonData.SelectedData row in m_CommonData.selectData_G.SelectFlgObject) data |= Convert.ToInt32(row.strEnable, 16) >= 10;
            foreach (CommonData.SelectedData row in m_CommonData.selectData_G.SelectMiOIOObject) data |= Convert.ToInt32(row.strEnable, 16) >= 10;
            Judge[0].Add(data);
            for (int n = 0; n < Common.D_N1_NUM; n++)
            {
                data = Convert.ToInt32(m_CommonData.selectData_N[n].SelectStartObject.strEnable, 16) >= 10;
                foreach (CommonData.SelectedData row in m_CommonData.selectData_N[n].SelectOutObject) data |= Convert.ToInt32(row.strEnable, 16) >= 10;
                foreach (CommonData.SelectedData row in m_CommonData.selectData_N[n].SelectFlgObject) data |= Convert.ToInt32(row.strEnable, 16) >= 10;
                Judge[1].Add(data);
            }
            return Judge;
        }

        public CommonData.CompairData ErrorIn(int unit, int row, int code)
        {
            return new CommonData.CompairData { Unit = unit, Row = row, Code = code };
        }

        /// <summary>
        /// Row -1 marks a parameter error in CheckData and ErrorMessage_Write.
        /// </summary>
        public CommonData.CompairData ErrorInPara(int unit, int code)
        {
            return new CommonData.CompairData { Unit = unit, Row = -1, Code = code };
        }

        public CommonData.CompairData ErrorInMulti(int unit, int no)
        {
            // Code -1 marks the old multi-select and -2 the new one. The number is 1-based.
            return new CommonData.CompairData { Unit = unit, Row = no, Code = -1 };
        }

        public CommonData.CompairData ErrorInNewMulti(int unit, int no)
        {
            return new CommonData.CompairData { Unit = unit, Row = no, Code = -2 };
        }
        #endregion

        #region "印刷"
        /// <summary>
        /// 入力中の値を確定させる
        /// </summary>
        private void OutFocus()
        {
            // Removing focus makes inputs that commit on LostFocus write their value before a
            // command reads the data.
            Keyboard.ClearFocus();
            FocusManager.SetFocusedElement(this, null);   // 論理フォーカスも外す（LostFocus で確定する入力欄）
        }

        /// <summary>
        /// ページの見出し（ファイル名・ユニット・ページ）
        /// </summary>
        private UIElement PrintingHedder_Makeed(int page, string unit)
        {
            DockPanel dp = new DockPanel();
            dp.Margin = new Thickness(50, 10, 30, 0);
            TextBlock name = new TextBlock();
            // An unsaved document is shown as "NewPrj".
            name.Text = (Common.g_FileName != "" ? Path.GetFileName(Common.g_FileName) : "NewPrj") + "  " + unit;
            TextBlock no = new TextBlock();
            no.Text = "P." + page + "  " + DateTime.Now.ToString("yyyy/MM/dd");
            // The page label is docked right before the name is added, so the name fills the rest.
            DockPanel.SetDock(no, Dock.Right);
            dp.Children.Add(no);
            dp.Children.Add(name);
            DockPanel.SetDock(dp, Dock.Top);
            return dp;
        }

        /// <summary>
        /// ページの下の線
        /// </summary>
        private UIElement PrintingHudder_Makeed()
        {
            Border border = new Border();
            border.BorderBrush = System.Windows.Media.Brushes.Black;
            border.BorderThickness = new Thickness(0, 1, 0, 0);
            border.Margin = new Thickness(50, 0, 30, 10);
            // The footer line carries the memo title text.
            border.Child = new TextBlock { Text = m_CommonData.selectData_G.MemoObject.TitleName };
            DockPanel.SetDock(border, Dock.Bottom);
            return border;
        }
        #endregion
    }
}
