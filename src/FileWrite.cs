using System;
using System.IO;
using System.Text;
using System.Windows;

namespace QuadeTec
{
    class FileWrite
    {
        #region "変数を設定"

        private string FileName = "";
        private string Title = "";
        private string Version = "";
        private MainWindow frmMain;

        #endregion

        #region "変数の書き込み"
        public string FileNameEdit { set { FileName = value; } }
        public string TitleEdit { set { Title = value; } }
        public string VersionEdit { set { Version = value; } }
        public MainWindow frmMainEdit { set { frmMain = value; } }
        #endregion

        #region"実行ボタンをクリック（スタートファイル有り）"
        /// <summary>
        /// ファイル保存
        /// </summary>
        public bool SavePosData(string p_strNowFile, string p_strWriteFile, bool p_bOverWrite)
        {
            bool rtn = false;
            string strFileName = "";
            StreamWriter sw = null;

            // Boolean
            for (int nIndex = 0; nIndex < Common.D_N1_NUM + 1; nIndex++)
            {
                MainWindow.All_Collor_Reset(nIndex);
            }

            try
            {
                sw = new StreamWriter(p_strWriteFile, false, Encoding.GetEncoding("UTF-16"));
                // ver
                double nowVer = 0;
                double nowVerTemp;
                if (Ex_France.TryParseFloat(System.Windows.Forms.Application.ProductVersion, out nowVerTemp))
                {
                    nowVer = nowVerTemp * 100;
                    sw.Write(nowVer.ToString() + "\r\n");
                }


                // 入力用ボックス
                sw.Write(Common.D_HEADER_INPUTBOX + "\r\n");
                // MIOプログラム
                sw.Write(Common.D_CalteVia_GFLG_PROGRAM + "\r\n");
                sw.Write(MainWindow.m_CommonData.selectData_G.SelectFlgObject.Count.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.selectData_G.SelectFlgObject.Count; nIndex++)
                {
                    CommonData.SelectedData selectedData = MainWindow.m_CommonData.selectData_G.SelectFlgObject[nIndex];
                    WriteFileDataG(sw, selectedData);
                }

                // 入力用ボックス
                sw.Write(Common.D_HEADER_INPUTBOX + "\r\n");
                // MIOプログラム
                sw.Write(Common.D_CalteVia_IO_PROGRAM + "\r\n");
                sw.Write(MainWindow.m_CommonData.selectData_G.SelectMiOIOObject.Count.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.selectData_G.SelectMiOIOObject.Count; nIndex++)
                {
                    CommonData.SelectedData selectedData = MainWindow.m_CommonData.selectData_G.SelectMiOIOObject[nIndex];
                    WriteFileDataG(sw, selectedData);
                }

                // 入力用ボックス
                sw.Write(Common.D_HEADER_INPUTBOX + "\r\n");
                // N1プログラム
                sw.Write(Common.D_N1_PROGRAM + "\r\n");
                // ContNumber
                sw.Write(Common.D_CONT_NUM.ToString() + "\r\n");
                // ダミー
                CommonData.SelectData_N selectData_N = Common.SelectDataAll_N_Default[0];

                // 数
                sw.Write("1" + "\r\n");
                sw.Write((Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM).ToString() + "\r\n");
                // OUT
                for (int nIndex = 0; nIndex < Common.D_N1_OUT_NUM; nIndex++)
                {
                    CommonData.SelectedData_N selectedData = selectData_N.SelectOutObject[nIndex];
                    WriteFileDataN(sw, selectedData);
                }
                // FLG
                for (int nIndex = 0; nIndex < Common.D_N1_FLG_NUM; nIndex++)
                {

                    CommonData.SelectedData_N selectedData = selectData_N.SelectFlgObject[nIndex];
                    WriteFileDataN(sw, selectedData);
                }

                // N１の数
                for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM; nDataIndex++)
                {
                    selectData_N = MainWindow.m_CommonData.selectData_N[nDataIndex];

                    // 数
                    sw.Write((nDataIndex + 2).ToString() + "\r\n");
                    sw.Write((Common.D_N1_OUT_NUM + Common.D_N1_FLG_NUM).ToString() + "\r\n");
                    // OUT
                    for (int nIndex = 0; nIndex < Common.D_N1_OUT_NUM; nIndex++)
                    {
                        CommonData.SelectedData_N selectedData = selectData_N.SelectOutObject[nIndex];
                        WriteFileDataN(sw, selectedData);
                    }
                    // FLG
                    for (int nIndex = 0; nIndex < Common.D_N1_FLG_NUM; nIndex++)
                    {
                        CommonData.SelectedData_N selectedData = selectData_N.SelectFlgObject[nIndex];
                        WriteFileDataN(sw, selectedData);
                    }
                }

                // 入力用ボックス
                sw.Write(Common.D_HEADER_INPUTBOX + "\r\n");
                // スタート信号プログラム
                sw.Write(Common.D_N1_START_PROGRAM + "\r\n");
                // 数
                sw.Write((MainWindow.m_CommonData.selectData_N.Length + 1).ToString() + "\r\n");
                CommonData.SelectedData_N selectedData_StartN = Common.SelectDataAll_N_Default[0].SelectStartObject;
                WriteFileDataN(sw, selectedData_StartN);
                for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM; nDataIndex++)
                {
                    selectedData_StartN = MainWindow.m_CommonData.selectData_N[nDataIndex].SelectStartObject;
                    WriteFileDataN(sw, selectedData_StartN);
                }

                // 入力用ボックス
                sw.Write(Common.D_HEADER_COMMENT + "\r\n");
                // タイトル
                sw.Write(MainWindow.m_CommonData.selectData_G.MemoObject.TitleName + "\r\n");
                // マスタ
                sw.Write(Common.D_CalteVia_GFLG_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalGFLAG_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalGFLAG_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalGFLAG_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_CalteVia_IO_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalIN_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalIN_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalIN_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_CalteVia_IO_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalOUT_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalOUT_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalOUT_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_TP_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalTP_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalTP_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalTP_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_Ether_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalEther_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalEther_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalEther_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_CalteVia_GBIT_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalOldMulti_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalOldMulti_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalOldMulti_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ
                sw.Write(Common.D_CalteVia_GBIT_COMMENT + "\r\n");
                sw.Write(MainWindow.m_CommonData.signalNewMulti_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalNewMulti_G.Length; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalNewMulti_G[nIndex].strMemo + ",\r\n");
                }
                // マスタ　
                sw.Write(Common.D_N1_COMMENT + "\r\n");
                // ContNumber
                sw.Write(Common.D_CONT_NUM.ToString() + "\r\n");
                // ダミー
                sw.Write("0" + "\r\n");
                sw.Write(Common.SelectDataAll_N_Default[0].MemoObject.SlaveTitle + "\r\n");
                sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtName + "\r\n");
                sw.Write(Common.D_N1_INPUT_COMMENT + "\r\n");
                sw.Write(Common.D_N1_IN_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_IN_NUM; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + ",,\r\n");
                }
                sw.Write(Common.D_N1_OUTPUT_COMMENT + "\r\n");
                sw.Write(Common.D_N1_OUT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_OUT_NUM; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + ",,\r\n"); ;
                }
                sw.Write(Common.D_N1_FLG_COMMENT + "\r\n");
                sw.Write(Common.D_N1_FLG_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_FLG_NUM; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + ",,\r\n"); ;
                }
                sw.Write(Common.D_N1_NBIT_COMMENT + "\r\n");
                sw.Write(Common.D_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_BIT_NUM; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + ",,\r\n");
                }
                sw.Write(Common.D_N1_NEW_NBIT_COMMENT + "\r\n");
                sw.Write(Common.D_NEW_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_NEW_BIT_NUM; nIndex++)
                {
                    sw.Write((nIndex + 1).ToString() + ",,\r\n");
                }
                for (int nDataIndex = 0; nDataIndex < MainWindow.m_CommonData.selectData_N.Length; nDataIndex++)
                {
                    // 数
                    sw.Write((nDataIndex + 1).ToString() + "\r\n");
                    sw.Write(MainWindow.m_CommonData.selectData_N[nDataIndex].MemoObject.SlaveTitle + "\r\n");
                    sw.Write(MainWindow.m_CommonData.selectData_N[nDataIndex].ParameterObject.txtName + "\r\n");
                    sw.Write(Common.D_N1_INPUT_COMMENT + "\r\n");
                    sw.Write(Common.D_N1_IN_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_IN_NUM; nIndex++)
                    {
                        sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalIN_N[nDataIndex][nIndex].strMemo + ",\r\n");
                    }
                    sw.Write(Common.D_N1_OUTPUT_COMMENT + "\r\n");
                    sw.Write(Common.D_N1_OUT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_OUT_NUM; nIndex++)
                    {
                        sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalOUT_N[nDataIndex][nIndex].strMemo + ",\r\n");
                    }
                    sw.Write(Common.D_N1_FLG_COMMENT + "\r\n");
                    sw.Write(Common.D_N1_FLG_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_FLG_NUM; nIndex++)
                    {
                        sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalFLAG_N[nDataIndex][nIndex].strMemo + ",\r\n");
                    }
                    sw.Write(Common.D_N1_NBIT_COMMENT + "\r\n");
                    sw.Write(Common.D_BIT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_BIT_NUM; nIndex++)
                    {
                        sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalOldMulti_N[nDataIndex][nIndex].strMemo + ",\r\n");
                    }
                    sw.Write(Common.D_N1_NEW_NBIT_COMMENT + "\r\n");
                    sw.Write(Common.D_NEW_BIT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_NEW_BIT_NUM; nIndex++)
                    {
                        sw.Write((nIndex + 1).ToString() + "," + MainWindow.m_CommonData.signalNewMulti_N[nDataIndex][nIndex].strMemo + ",\r\n");
                    }
                }

                // セッティング情報
                sw.Write(Common.D_HEADER_SETTING + "\r\n");
                for (int index = 0; index < Common.D_CONT_NUM + 1; index++)
                {
                    if (index == 0)
                    {
                        // マスタ設定
                        sw.Write(Common.D_CalteVia_SETTING + "\r\n");
                        // サイズ
                        sw.Write("17" + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtRunInitialTime + "\r\n");
                        #region"Ethernet設定"
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP1 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP2 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP3 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtMyIP4 + "\r\n"
                                 );
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet1 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet2 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet3 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtSubnet4 + "\r\n"
                                 );
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtPortNo + "\r\n");
                        #endregion
                        #region"プロトコル設定"
                        int[] Calc_CPUs = new int[4];

                        for (int iIndex = 0; iIndex < Common.D_CONT_NUM; iIndex++)
                        {
                            if (iIndex != 0)
                            {
                                if ((((Common.simMenu.EnableControll[iIndex].Pro) << (iIndex % 4)) & (1 << (iIndex % 4))) > 0)
                                {
                                    Calc_CPUs[iIndex / 4] += ((Common.simMenu.EnableControll[iIndex].Pro) << (iIndex % 4));
                                }
                            }
                        }
                        string Send = Calc_CPUs[0].ToString("X1") + Calc_CPUs[1].ToString("X1") + Calc_CPUs[2].ToString("X1") + Calc_CPUs[3].ToString("X1") + Common.simMenu.EnableControll[0].Pro.ToString("X1");
                        sw.Write(Send + "\r\n");
                        #endregion
                        #region"自動更新設定"
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.dAlarmAble + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway1 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway2 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway3 + "," +
                                 MainWindow.m_CommonData.selectData_G.ParameterObject.txtDefaultGateway4 + "\r\n"
                                 );
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.IP_AutoManual + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOutAutoManual + "\r\n");
                        sw.Write(frmMain.TimeOut_SUM(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min, MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec) + "\r\n");
                        #endregion
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtName + "\r\n");



                        // BITマスタ設定
                        sw.Write(Common.D_CalteVia_BIT_SETTING + "\r\n");
                        // 数
                        sw.Write(Common.D_BIT_NUM.ToString() + "\r\n");
                        for (int nIndex = 0; nIndex < Common.D_BIT_NUM; nIndex++)
                        {
                            // サイズ
                            sw.Write("16" + "\r\n");
                            for (int nIndex2 = 0; nIndex2 < 16; nIndex2++)
                            {
                                if (MainWindow.m_CommonData.selectData_G.OldBitObject[nIndex].Count <= nIndex2)
                                {
                                    sw.Write(Common.SelectDataAll_G_Default.OldBitObject[nIndex][1].ToString() + "\r\n");
                                }
                                else
                                {
                                    sw.Write(MainWindow.m_CommonData.selectData_G.OldBitObject[nIndex][nIndex2].ToString() + "\r\n");
                                }
                            }
                        }

                        // マスタ設定
                        sw.Write(Common.D_CalteVia_NEW_BIT_SETTING + "\r\n");
                        // 数
                        sw.Write(Common.D_NEW_BIT_NUM.ToString() + "\r\n");
                        for (int nIndex = 0; nIndex < Common.D_NEW_BIT_NUM; nIndex++)
                        {
                            // サイズ
                            sw.Write("16" + "\r\n");
                            for (int nIndex2 = 0; nIndex2 < 16; nIndex2++)
                            {
                                if (MainWindow.m_CommonData.selectData_G.NewBitObject[nIndex].Count <= nIndex2)
                                {
                                    sw.Write(Common.SelectDataAll_G_Default.NewBitObject[nIndex][1].ToString() + "\r\n");
                                }
                                else
                                {
                                    sw.Write(MainWindow.m_CommonData.selectData_G.NewBitObject[nIndex][nIndex2].ToString() + "\r\n");
                                }
                            }
                        }

                        // マスタ設定
                        sw.Write(Common.D_CalteVia_NEW_BIT_ONOFF_SETTING + "\r\n");
                        // 数
                        sw.Write(Common.D_NEW_BIT_NUM.ToString() + "\r\n");
                        for (int nIndex = 0; nIndex < Common.D_NEW_BIT_NUM; nIndex++)
                        {
                            // サイズ
                            sw.Write("16" + "\r\n");
                            for (int nIndex2 = 0; nIndex2 < 16; nIndex2++)
                            {
                                if (MainWindow.m_CommonData.selectData_G.NewBitObject[nIndex].Count <= nIndex2)
                                {
                                    sw.Write(Common.SelectDataAll_G_Default.NewBitObject_ONOFF[nIndex][1].ToString() + "\r\n");
                                }
                                else
                                {
                                    sw.Write(MainWindow.m_CommonData.selectData_G.NewBitObject_ONOFF[nIndex][nIndex2].ToString() + "\r\n");
                                }
                            }
                        }
                    }
                    else
                    {
                        // マスタ設定
                        if (index == 1)
                        {
                            sw.Write(Common.D_N1_SETTING + "\r\n");
                            // 数
                            sw.Write(Common.D_CONT_NUM.ToString() + "\r\n");
                            // 再度
                            sw.Write("9" + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtHardTimerT1 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtHardTimerT2 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop1_1 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop1_2 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop2_1 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop2_2 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop3_1 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtONOFFroop3_2 + "\r\n");
                            sw.Write(Common.SelectDataAll_N_Default[0].ParameterObject.txtRunInitialTime + "\r\n");
                        }
                        else
                        {
                            // 再度
                            sw.Write("9" + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtHardTimerT1 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtHardTimerT2 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop1_1 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop1_2 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop2_1 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop2_2 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop3_1 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtONOFFroop3_2 + "\r\n");
                            sw.Write(MainWindow.m_CommonData.selectData_N[index - 2].ParameterObject.txtRunInitialTime + "\r\n");
                        }
                    }
                }
                // BITマスタ設定
                sw.Write(Common.D_N1_BIT_SETTING + "\r\n");
                sw.Write(Common.D_N1_BIT_NUM.ToString() + "\r\n");
                // ダミー
                sw.Write(Common.D_N1_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_BIT_NUM; nIndex++)
                {
                    sw.Write(Common.SelectDataAll_N_Default[0].OldBitObject[nIndex].ToString() + "\r\n");
                }

                for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM; nDataIndex++)
                {
                    // 再度
                    sw.Write(Common.D_N1_BIT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_BIT_NUM; nIndex++)
                    {
                        sw.Write(MainWindow.m_CommonData.selectData_N[nDataIndex].OldBitObject[nIndex].ToString() + "\r\n");
                    }
                }

                // BITマスタ設定
                sw.Write(Common.D_N1_NEW_BIT_SETTING + "\r\n");
                sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                // ダミー
                sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_NEW_BIT_NUM; nIndex++)
                {
                    sw.Write(Common.SelectDataAll_N_Default[0].NewBitObject[nIndex].ToString() + "\r\n");
                }

                for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM; nDataIndex++)
                {
                    // 再度
                    sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_NEW_BIT_NUM; nIndex++)
                    {
                        sw.Write(MainWindow.m_CommonData.selectData_N[nDataIndex].NewBitObject[nIndex].ToString() + "\r\n");
                    }
                }

                // BITマスタ設定(ONOFF)
                sw.Write(Common.D_N1_NEW_BIT_ONOFF_SETTING + "\r\n");
                sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                // ダミー
                sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_NEW_BIT_NUM; nIndex++)
                {
                    sw.Write(Common.SelectDataAll_N_Default[0].NewBitObject_ONOFF[nIndex].ToString() + "\r\n");
                }

                for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM; nDataIndex++)
                {
                    // 再度
                    sw.Write(Common.D_N1_NEW_BIT_NUM.ToString() + "\r\n");
                    for (int nIndex = 0; nIndex < Common.D_N1_NEW_BIT_NUM; nIndex++)
                    {
                        sw.Write(MainWindow.m_CommonData.selectData_N[nDataIndex].NewBitObject_ONOFF[nIndex].ToString() + "\r\n");
                    }
                }


                // ファイルの終わり
                sw.Write("End" + "\r\n");

                p_strWriteFile = strFileName;
                rtn = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("SavePosData:" + ex.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return rtn;
        }

        private void WriteFileDataG(StreamWriter sw, CommonData.SelectedData selectedData)
        {
            sw.Write(selectedData.strOutNo + ",");
            sw.Write(selectedData.strEnable + ",");
            sw.Write(selectedData.signalitem_1.strCommand + ",");
            sw.Write(selectedData.strCondition1_2 + ",");
            sw.Write(selectedData.strJoin + ",");
            sw.Write(selectedData.signalitem_2.strCommand + ",");
            sw.Write(selectedData.strCondition2_2 + ",");
            sw.Write(selectedData.strStatus + ",");
            sw.Write(selectedData.strWaitTime + ",");
            sw.Write(selectedData.signalitem_3.strCommand + ",");
            sw.Write(selectedData.strPeriod2 + ",");
            sw.Write(selectedData.strPerJoin + ",");
            sw.Write(selectedData.signalitem_4.strCommand + ",");
            sw.Write(selectedData.strPeriod4 + ",");
            sw.Write("EOD" + "\r\n");
        }

        private void WriteFileDataN(StreamWriter sw, CommonData.SelectedData_N selectedData)
        {
            sw.Write(selectedData.strOutNo + ",");
            sw.Write(selectedData.strEnable + ",");
            sw.Write(selectedData.signalitem_1.strCommand_SiO + ",");
            sw.Write(selectedData.strCondition1_2 + ",");
            sw.Write(selectedData.strJoin + ",");
            sw.Write(selectedData.signalitem_2.strCommand_SiO + ",");
            sw.Write(selectedData.strCondition2_2 + ",");
            sw.Write(selectedData.strStatus + ",");
            sw.Write(selectedData.strWaitTime + ",");
            sw.Write(selectedData.signalitem_3.strCommand_SiO + ",");
            sw.Write(selectedData.strPeriod2 + ",");
            sw.Write(selectedData.strPerJoin + ",");
            sw.Write(selectedData.signalitem_4.strCommand_SiO + ",");
            sw.Write(selectedData.strPeriod4 + ",");
            sw.Write("EOD" + "\r\n");
        }
        #endregion

        /// <summary>
        /// データの取得
        /// </summary>
        public void SaveDataGet()
        {

        }
    }
}
