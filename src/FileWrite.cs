/*
 * Saves the shared data in MainWindow.m_CommonData to a UTF-16 text file and loads such a file
 * back into it. SavePosData writes the file line by line in a fixed order of sections, each opened
 * by header constants from Common and mostly followed by a count line. SaveDataGet walks the lines
 * with one cursor, checking each header and reading the counts in that same order, so a change to
 * the order on one side must be made on the other as well. Several sections begin with a dummy
 * block built from Common.SelectDataAll_N_Default[0], which the loader reads and drops, so file
 * block k + 1 maps to selectData_N[k]. frmMain must be set before saving or loading, and the
 * loader passes parsed program rows to it instead of storing them directly.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;

namespace QuadeTec
{
    /// <summary>
    /// Instances hold state only through the write-only properties below. SavePosData takes its
    /// target path as an argument, but SaveDataGet reads the path from FileName, so a loader
    /// instance needs FileNameEdit set first.
    /// </summary>
    class FileWrite
    {
        #region "変数を設定"

        /// <summary>
        /// Path read by SaveDataGet. It stays empty until FileNameEdit is assigned, and an empty
        /// path makes File.ReadAllText throw.
        /// </summary>
        private string FileName = "";
        private string Title = "";
        private string Version = "";
        /// <summary>
        /// Main window used for the timeout sum when saving and for applying loaded program rows.
        /// It must be assigned through frmMainEdit before either method reaches those calls, or a
        /// NullReferenceException follows; in SavePosData that is caught and the save returns
        /// false.
        /// </summary>
        private MainWindow frmMain;

        #endregion

        #region "変数の書き込み"
        /// <summary>
        /// These are setters only, so the values cannot be read back through these properties.
        /// </summary>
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
            // Stays false unless every write below finishes, so the result tells the caller
            // whether the whole file was written.
            bool rtn = false;
            string strFileName = "";
            StreamWriter sw = null;

            // Boolean
            for (int nIndex = 0; nIndex < Common.D_N1_NUM + 1; nIndex++)
            {
                // Runs before the file is opened, for indices 0 through D_N1_NUM, one more than
                // the number of N1 data sets the later loops walk.
                MainWindow.All_Collor_Reset(nIndex);
            }

            try
            {
                // The false argument truncates any existing file. The loader opens the file with
                // the same UTF-16 encoding, so the two must change together.
                sw = new StreamWriter(p_strWriteFile, false, Encoding.GetEncoding("UTF-16"));
                // ver
                double nowVer = 0;
                double nowVerTemp;
                // The version line is written only when the product version parses. SaveDataGet
                // tells whether it is present by checking whether the first line is already the
                // input box header.
                if (Ex_France.TryParseFloat(System.Windows.Forms.Application.ProductVersion, out nowVerTemp))
                {
                    // Stored scaled by 100, so a parsed value of 1.25 is written as 125.
                    nowVer = nowVerTemp * 100;
                    sw.Write(nowVer.ToString() + "\r\n");
                }


                // 入力用ボックス
                sw.Write(Common.D_HEADER_INPUTBOX + "\r\n");
                // MIOプログラム
                sw.Write(Common.D_CalteVia_GFLG_PROGRAM + "\r\n");
                // Each program section is a count line followed by that many rows. The loader
                // indexes its target list by row number, so that list needs at least this many
                // entries.
                sw.Write(MainWindow.m_CommonData.selectData_G.SelectFlgObject.Count.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.selectData_G.SelectFlgObject.Count; nIndex++)
                {
                    CommonData.SelectedData selectedData = MainWindow.m_CommonData.selectData_G.SelectFlgObject[nIndex];
                    // Writes one CSV line per row, ended by EOD.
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
                // Each block holds all OUT rows first, then all FLG rows. The loader uses this
                // order to route row indices below D_N1_OUT_NUM to SelectOutObject and the rest to
                // SelectFlgObject.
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
                    // The real sets follow the dummy block. The loader takes the D_CONT_NUM line
                    // written above as the number of blocks, so that value has to equal 1 +
                    // D_N1_NUM. It ignores the number line, drops block 0 and loads the block at
                    // position k + 1 into selectData_N[k].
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
                // The start section holds one row per block and no per-block size line. The
                // default start row comes first and the loader drops it. The count above is
                // selectData_N.Length + 1 while the loop below runs D_N1_NUM times, so those two
                // lengths must match.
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
                // A memo list is a count line followed by lines of the form number,memo, with a
                // trailing comma. ReadMemo ignores the number and keeps the text between the first
                // comma and the last character.
                sw.Write(MainWindow.m_CommonData.signalGFLAG_G.Length.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < MainWindow.m_CommonData.signalGFLAG_G.Length; nIndex++)
                {
                    // The memo is written as it stands. A memo that contains commas still reads
                    // back whole, because the reader cuts at the first comma and drops only the
                    // last character.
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
                // The IN and OUT lists both use D_CalteVia_IO_COMMENT as their header, so only
                // their order tells them apart: IN first, then OUT.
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
                // The old and new multi lists also share one header, D_CalteVia_GBIT_COMMENT, and
                // are read back by position in the same way.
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
                // The dummy block, numbered 0, takes its title and name from the default data and
                // writes every memo empty as n,,. The loader reads it with a null target, so none
                // of it is stored.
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
                // Real sets are numbered from 1 here, but the loader ignores the number line and
                // maps blocks by position. This loop's selectData_N.Length plus the dummy block
                // must therefore equal the D_CONT_NUM written above.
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
                        // The per-set memo arrays are indexed [set][signal]. Each must hold at
                        // least the fixed count written just before its loop.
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
                // index 0 writes the master block. index 1 writes the D_N1_SETTING header, the
                // D_CONT_NUM count and the default N1 block. Index 2 and above write
                // selectData_N[index - 2]. That makes D_CONT_NUM N1 blocks in all, so selectData_N
                // needs at least D_CONT_NUM - 1 entries.
                for (int index = 0; index < Common.D_CONT_NUM + 1; index++)
                {
                    if (index == 0)
                    {
                        // マスタ設定
                        sw.Write(Common.D_CalteVia_SETTING + "\r\n");
                        // サイズ
                        sw.Write("17" + "\r\n");
                        // The 17 above is the number of value lines in this master block: seven
                        // timing values, then the IP, subnet, port, protocol, alarm, gateway, two
                        // mode, timeout and name lines. The loader skips the size line and reads
                        // the values by fixed position, so adding a line here means changing both
                        // the size and SaveDataGet.
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop1_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop2_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_1 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtONOFFroop3_2 + "\r\n");
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtRunInitialTime + "\r\n");
                        #region"Ethernet設定"
                        // The four address parts share one comma-separated line, which the loader
                        // splits and reads as exactly four fields. A line with fewer parts throws
                        // on load.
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
                        // Packs the enable flags of controllers 1 to D_CONT_NUM - 1 into four
                        // 4-bit values, four controllers per value. iIndex / 4 must stay below 4,
                        // so this holds only for D_CONT_NUM of 16 or less.
                        int[] Calc_CPUs = new int[4];

                        for (int iIndex = 0; iIndex < Common.D_CONT_NUM; iIndex++)
                        {
                            if (iIndex != 0)
                            {
                                // The test is true only when the lowest bit of Pro is set, and
                                // then Pro shifted into position is added. For example, with Pro 1
                                // for controllers 1 and 5 and 0 for the rest, Calc_CPUs[0] and
                                // Calc_CPUs[1] both become 2.
                                if ((((Common.simMenu.EnableControll[iIndex].Pro) << (iIndex % 4)) & (1 << (iIndex % 4))) > 0)
                                {
                                    Calc_CPUs[iIndex / 4] += ((Common.simMenu.EnableControll[iIndex].Pro) << (iIndex % 4));
                                }
                            }
                        }
                        // Writes four hex digits for the controllers grouped by fours, then
                        // controller 0's Pro as a fifth digit. Continuing the example with
                        // controller 0 at Pro 2 gives 22002, which SaveDataGet reads back digit by
                        // digit.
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
                        // The main window combines the minutes and seconds. The loader reads the
                        // result as one whole number and splits it with / 60 and % 60.
                        sw.Write(frmMain.TimeOut_SUM(MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_min, MainWindow.m_CommonData.selectData_G.ParameterObject.TimeOut_sec) + "\r\n");
                        #endregion
                        sw.Write(MainWindow.m_CommonData.selectData_G.ParameterObject.txtName + "\r\n");



                        // BITマスタ設定
                        sw.Write(Common.D_CalteVia_BIT_SETTING + "\r\n");
                        // 数
                        sw.Write(Common.D_BIT_NUM.ToString() + "\r\n");
                        // Each bit entry is written as a size line of 16 followed by exactly 16
                        // values. Entries shorter than 16 are padded, and ReadBitG reads the
                        // padding but does not store it.
                        for (int nIndex = 0; nIndex < Common.D_BIT_NUM; nIndex++)
                        {
                            // サイズ
                            sw.Write("16" + "\r\n");
                            for (int nIndex2 = 0; nIndex2 < 16; nIndex2++)
                            {
                                if (MainWindow.m_CommonData.selectData_G.OldBitObject[nIndex].Count <= nIndex2)
                                {
                                    // The padding always uses element 1 of the matching default
                                    // entry, whatever position is being filled.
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
                                // As in the block above, the padding is decided by NewBitObject's
                                // count, while the values come from NewBitObject_ONOFF.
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
                            // Written once, at index 1: the header, the block count, then the
                            // default block, which the loader drops.
                            sw.Write(Common.D_N1_SETTING + "\r\n");
                            // 数
                            sw.Write(Common.D_CONT_NUM.ToString() + "\r\n");
                            // 再度
                            sw.Write("9" + "\r\n");
                            // The 9 above is the value count of each N1 block. The loader reads
                            // that count and stores v[0] to v[8] in this order, so a block with
                            // fewer than nine values would throw there.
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
                            // The offset is index - 2 because index 0 is the master block and
                            // index 1 the default block. index 2 therefore holds selectData_N[0],
                            // which the loader also maps from its second block.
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
                // The count is written twice. The loader skips the first line, reads the second as
                // the size of the default block, which it drops, and reads each later count as the
                // size of one set's block.
                sw.Write(Common.D_N1_BIT_NUM.ToString() + "\r\n");
                // ダミー
                sw.Write(Common.D_N1_BIT_NUM.ToString() + "\r\n");
                for (int nIndex = 0; nIndex < Common.D_N1_BIT_NUM; nIndex++)
                {
                    // Writes the default values from SelectDataAll_N_Default[0], one per line.
                    sw.Write(Common.SelectDataAll_N_Default[0].OldBitObject[nIndex].ToString() + "\r\n");
                }

                // Blocks follow in selectData_N order. ReadBitN walks a fixed D_N1_NUM + 1 blocks,
                // so this loop's bound and the loader's must agree.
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
                // Set only after the End marker, the last line SaveDataGet checks, has been
                // written.
                rtn = true;
            }
            catch (Exception ex)
            {
                // Any exception, including a file access failure or a null reference, ends the
                // save here with false. The file was truncated when it was opened and keeps only
                // what was written so far.
                Console.WriteLine("SavePosData:" + ex.Message);
            }
            finally
            {
                if (sw != null)
                {
                    // Close also flushes the buffered text, and it runs whether or not the writes
                    // succeeded.
                    sw.Close();
                }
            }
            return rtn;
        }

        /// <summary>
        /// Writes the 14 fields of a G program row, each followed by a comma, then EOD.
        /// ReadFileDataG reads the same positions 0 to 13, so the field order here and there must
        /// match.
        /// </summary>
        private void WriteFileDataG(StreamWriter sw, CommonData.SelectedData selectedData)
        {
            sw.Write(selectedData.strOutNo + ",");
            sw.Write(selectedData.strEnable + ",");
            // Only the command text of each signal item is written.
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

        /// <summary>
        /// Same layout as WriteFileDataG, but the signal items supply strCommand_SiO. SetFileDataN
        /// reads the value back into that same property.
        /// </summary>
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
        /// データの取得（SavePosData で書いたファイルを m_CommonData に読む）
        /// </summary>
        public void SaveDataGet()
        {
            // Reads the whole file at once and splits only on CRLF with empty entries kept, so
            // empty values such as a blank title keep their own line. The CRLF after End leaves
            // one empty element at the end, which is never read.
            string[] lines = File.ReadAllText(FileName, Encoding.GetEncoding("UTF-16")).Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int pos = 0;
            // One cursor is shared by every helper through this delegate. Each call consumes one
            // line, and reading past the end throws IndexOutOfRangeException.
            Func<string> next = () => lines[pos++];
            // Consumes one line and requires an exact match. Because pos has already advanced, the
            // number in the message is the 1-based line number of the mismatch; for example, a
            // wrong first header after a version line reports 2.
            Action<string> header = (string h) =>
            {
                if (next() != h)
                {
                    throw new FormatException(h + " (" + pos + ")");
                }
            };
            // Data is loaded in place into the shared MainWindow.m_CommonData. Nothing is rolled
            // back if a later line throws, so a failed load can leave part of the data replaced.
            CommonData data = MainWindow.m_CommonData;

            // ver（書けたときだけある）
            if (lines[pos] != Common.D_HEADER_INPUTBOX)
            {
                // Skips the version line, which is present only when the save could parse the
                // product version. Its value is not used.
                pos++;
            }

            // MIOプログラム
            header(Common.D_HEADER_INPUTBOX);
            header(Common.D_CalteVia_GFLG_PROGRAM);
            // The count line is read first and passed in as the row count.
            ReadFileDataG(next, int.Parse(next()), data.selectData_G.SelectFlgObject);
            header(Common.D_HEADER_INPUTBOX);
            header(Common.D_CalteVia_IO_PROGRAM);
            ReadFileDataG(next, int.Parse(next()), data.selectData_G.SelectMiOIOObject);

            // N1プログラム（最初はダミー）
            header(Common.D_HEADER_INPUTBOX);
            header(Common.D_N1_PROGRAM);
            // Block count as written by SavePosData. Block 0 is the default dummy block.
            int nCont = int.Parse(next());
            for (int nDataIndex = 0; nDataIndex < nCont; nDataIndex++)
            {
                // Skips the block number line, because blocks are matched by position and not by
                // this number.
                next();
                int nCount = int.Parse(next());
                for (int nIndex = 0; nIndex < nCount; nIndex++)
                {
                    // Dummy rows are still consumed so that the cursor stays aligned, then
                    // dropped.
                    string[] f = next().Split(',');
                    if (nDataIndex == 0)
                    {
                        continue;
                    }
                    CommonData.SelectData_N selectData_N = data.selectData_N[nDataIndex - 1];
                    // Row indices below D_N1_OUT_NUM fill SelectOutObject, and later ones fill
                    // SelectFlgObject from 0. If D_N1_OUT_NUM were 8, row 10 would land in
                    // SelectFlgObject[2].
                    if (nIndex < Common.D_N1_OUT_NUM)
                    {
                        SetFileDataN(f, selectData_N.SelectOutObject[nIndex], nDataIndex - 1);
                    }
                    else
                    {
                        SetFileDataN(f, selectData_N.SelectFlgObject[nIndex - Common.D_N1_OUT_NUM], nDataIndex - 1);
                    }
                }
            }

            // スタート信号プログラム
            header(Common.D_HEADER_INPUTBOX);
            header(Common.D_N1_START_PROGRAM);
            // One row per block with no size line. The first row is the default start row and is
            // dropped.
            nCont = int.Parse(next());
            for (int nDataIndex = 0; nDataIndex < nCont; nDataIndex++)
            {
                string[] f = next().Split(',');
                if (nDataIndex > 0)
                {
                    SetFileDataN(f, data.selectData_N[nDataIndex - 1].SelectStartObject, nDataIndex - 1);
                }
            }

            // メモ
            header(Common.D_HEADER_COMMENT);
            // The title is taken as a whole line, so any commas in it are kept.
            data.selectData_G.MemoObject.TitleName = next();
            header(Common.D_CalteVia_GFLG_COMMENT);
            ReadMemo(next, data.signalGFLAG_G);
            header(Common.D_CalteVia_IO_COMMENT);
            ReadMemo(next, data.signalIN_G);
            // IN and OUT share the same header, so order alone decides which array each list
            // fills.
            header(Common.D_CalteVia_IO_COMMENT);
            ReadMemo(next, data.signalOUT_G);
            header(Common.D_TP_COMMENT);
            ReadMemo(next, data.signalTP_G);
            header(Common.D_Ether_COMMENT);
            ReadMemo(next, data.signalEther_G);
            header(Common.D_CalteVia_GBIT_COMMENT);
            ReadMemo(next, data.signalOldMulti_G);
            header(Common.D_CalteVia_GBIT_COMMENT);
            ReadMemo(next, data.signalNewMulti_G);
            header(Common.D_N1_COMMENT);
            // Each per-set memo block has a number line, the slave title, the name, then five memo
            // lists, each with its own header.
            nCont = int.Parse(next());
            for (int nDataIndex = 0; nDataIndex < nCont; nDataIndex++)
            {
                next();
                string slaveTitle = next();
                string txtName = next();
                // Block 0 is the default block. Its title and name are read but not stored, and
                // its memo lists go to ReadMemo with a null target.
                bool dummy = nDataIndex == 0;
                int n = dummy ? 0 : nDataIndex - 1;
                if (!dummy)
                {
                    data.selectData_N[n].MemoObject.SlaveTitle = slaveTitle;
                    data.selectData_N[n].ParameterObject.txtName = txtName;
                }
                header(Common.D_N1_INPUT_COMMENT);
                ReadMemo(next, dummy ? null : data.signalIN_N[n]);
                header(Common.D_N1_OUTPUT_COMMENT);
                ReadMemo(next, dummy ? null : data.signalOUT_N[n]);
                header(Common.D_N1_FLG_COMMENT);
                ReadMemo(next, dummy ? null : data.signalFLAG_N[n]);
                header(Common.D_N1_NBIT_COMMENT);
                ReadMemo(next, dummy ? null : data.signalOldMulti_N[n]);
                header(Common.D_N1_NEW_NBIT_COMMENT);
                ReadMemo(next, dummy ? null : data.signalNewMulti_N[n]);
            }

            // セッティング情報
            header(Common.D_HEADER_SETTING);
            header(Common.D_CalteVia_SETTING);
            // Skips the size line (17), since the values are read by fixed position.
            next();
            CommonData.ParameterData_G para = data.selectData_G.ParameterObject;
            para.txtONOFFroop1_1 = next();
            para.txtONOFFroop1_2 = next();
            para.txtONOFFroop2_1 = next();
            para.txtONOFFroop2_2 = next();
            para.txtONOFFroop3_1 = next();
            para.txtONOFFroop3_2 = next();
            para.txtRunInitialTime = next();
            // Each address line must split into at least four fields.
            string[] ip = next().Split(',');
            para.txtMyIP1 = ip[0]; para.txtMyIP2 = ip[1]; para.txtMyIP3 = ip[2]; para.txtMyIP4 = ip[3];
            ip = next().Split(',');
            para.txtSubnet1 = ip[0]; para.txtSubnet2 = ip[1]; para.txtSubnet3 = ip[2]; para.txtSubnet4 = ip[3];
            para.txtPortNo = next();
            string send = next();
            // When the list holds fewer than D_CONT_NUM entries, the protocol line is read and
            // ignored, and the enable flags keep their current values.
            if (Common.simMenu.EnableControll.Count >= Common.D_CONT_NUM)
            {
                for (int iIndex = 1; iIndex < Common.D_CONT_NUM; iIndex++)
                {
                    // Reverses the packing done in SavePosData, reading digit iIndex / 4 and bit
                    // iIndex % 4. With 22002, controller 5 reads digit 1, which is 2, and 2 >> 1 &
                    // 1 gives 1. Only 0 or 1 can come back for these controllers.
                    Common.simMenu.EnableControll[iIndex].Pro = (Convert.ToInt32(send.Substring(iIndex / 4, 1), 16) >> (iIndex % 4)) & 1;
                }
                // Controller 0's value is the fifth character, so this assumes each of the four
                // digits before it is one character long.
                Common.simMenu.EnableControll[0].Pro = Convert.ToInt32(send.Substring(4, 1), 16);
            }
            para.dAlarmAble = int.Parse(next());
            ip = next().Split(',');
            para.txtDefaultGateway1 = ip[0]; para.txtDefaultGateway2 = ip[1]; para.txtDefaultGateway3 = ip[2]; para.txtDefaultGateway4 = ip[3];
            para.IP_AutoManual = int.Parse(next());
            para.TimeOutAutoManual = int.Parse(next());
            // The line is split as a total, so 125 becomes 2 minutes and 5 seconds.
            int timeOut = int.Parse(next());
            para.TimeOut_min = (timeOut / 60).ToString();
            para.TimeOut_sec = (timeOut % 60).ToString();
            para.txtName = next();

            header(Common.D_CalteVia_BIT_SETTING);
            // The master bit lists keep their current lengths. Values past each list's count, such
            // as padding added at save time, are read and discarded.
            ReadBitG(next, data.selectData_G.OldBitObject);
            header(Common.D_CalteVia_NEW_BIT_SETTING);
            ReadBitG(next, data.selectData_G.NewBitObject);
            header(Common.D_CalteVia_NEW_BIT_ONOFF_SETTING);
            ReadBitG(next, data.selectData_G.NewBitObject_ONOFF);

            header(Common.D_N1_SETTING);
            // Each block is a count line plus that many values. Block 0, the default block, is
            // read and dropped.
            nCont = int.Parse(next());
            for (int nDataIndex = 0; nDataIndex < nCont; nDataIndex++)
            {
                // v is sized from the file's count, but v[0] to v[8] are read for each real set,
                // so a count below 9 throws.
                int nCount = int.Parse(next());
                string[] v = new string[nCount];
                for (int nIndex = 0; nIndex < nCount; nIndex++)
                {
                    v[nIndex] = next();
                }
                if (nDataIndex > 0)
                {
                    CommonData.ParameterData_N para_N = data.selectData_N[nDataIndex - 1].ParameterObject;
                    para_N.txtHardTimerT1 = v[0];
                    para_N.txtHardTimerT2 = v[1];
                    para_N.txtONOFFroop1_1 = v[2];
                    para_N.txtONOFFroop1_2 = v[3];
                    para_N.txtONOFFroop2_1 = v[4];
                    para_N.txtONOFFroop2_2 = v[5];
                    para_N.txtONOFFroop3_1 = v[6];
                    para_N.txtONOFFroop3_2 = v[7];
                    para_N.txtRunInitialTime = v[8];
                }
            }

            header(Common.D_N1_BIT_SETTING);
            // kind picks the list: 0 for old bits, 1 for new bits and 2 for the new bit ON/OFF
            // values. This matches the order of the three sections SavePosData writes.
            ReadBitN(next, data, 0);
            header(Common.D_N1_NEW_BIT_SETTING);
            ReadBitN(next, data, 1);
            header(Common.D_N1_NEW_BIT_ONOFF_SETTING);
            ReadBitN(next, data, 2);

            // The End line must be present. A file that was cut short stops here or earlier with
            // an exception.
            header("End");

            // Runs only after every section has matched, because any mismatch throws before this
            // line.
            frmMain.Multi_CommandChange_Reverse();
        }

        /// <summary>
        /// Builds a new SelectedData from each row and hands it, together with the existing list
        /// entry, to frmMain.Disp_Program_Solo_G. The list is not written directly here, and
        /// list[nIndex] needs at least nCount entries.
        /// </summary>
        private void ReadFileDataG(Func<string> next, int nCount, System.Collections.Generic.List<CommonData.SelectedData> list)
        {
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                // The row is split on every comma and the 14 fields are taken by position. The
                // trailing EOD lands in f[14] and is ignored.
                string[] f = next().Split(',');
                CommonData.SelectedData selectedData = new CommonData.SelectedData();
                selectedData.strOutNo = f[0];
                selectedData.strEnable = f[1];
                selectedData.signalitem_1 = new CommonData.SignalItem { strCommand = f[2] };
                selectedData.strCondition1_2 = f[3];
                selectedData.strJoin = f[4];
                selectedData.signalitem_2 = new CommonData.SignalItem { strCommand = f[5] };
                selectedData.strCondition2_2 = f[6];
                selectedData.strStatus = f[7];
                selectedData.strWaitTime = f[8];
                selectedData.signalitem_3 = new CommonData.SignalItem { strCommand = f[9] };
                selectedData.strPeriod2 = f[10];
                selectedData.strPerJoin = f[11];
                selectedData.signalitem_4 = new CommonData.SignalItem { strCommand = f[12] };
                selectedData.strPeriod4 = f[13];
                frmMain.Disp_Program_Solo_G(list[nIndex], selectedData);
            }
        }

        /// <summary>
        /// Builds a row from fields that are already split and passes it to
        /// frmMain.Disp_Program_Solo_N, together with the target entry and the set index id.
        /// </summary>
        private void SetFileDataN(string[] f, CommonData.SelectedData_N target, int id)
        {
            CommonData.SelectedData_N selectedData = new CommonData.SelectedData_N();
            selectedData.strOutNo = f[0];
            selectedData.strEnable = f[1];
            selectedData.signalitem_1 = new CommonData.SignalItem { strCommand_SiO = f[2] };
            selectedData.strCondition1_2 = f[3];
            selectedData.strJoin = f[4];
            selectedData.signalitem_2 = new CommonData.SignalItem { strCommand_SiO = f[5] };
            selectedData.strCondition2_2 = f[6];
            selectedData.strStatus = f[7];
            selectedData.strWaitTime = f[8];
            selectedData.signalitem_3 = new CommonData.SignalItem { strCommand_SiO = f[9] };
            selectedData.strPeriod2 = f[10];
            selectedData.strPerJoin = f[11];
            selectedData.signalitem_4 = new CommonData.SignalItem { strCommand_SiO = f[12] };
            selectedData.strPeriod4 = f[13];
            frmMain.Disp_Program_Solo_N(target, selectedData, id);
        }

        /// <summary>
        /// 「番号,メモ,」の行を読む（signals が null ならダミー）
        /// </summary>
        private void ReadMemo(Func<string> next, CommonData.SignalItem[] signals)
        {
            int nCount = int.Parse(next());
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                string line = next();
                // Drops the number before the first comma, then the trailing comma. For example,
                // 3,Pump A, gives Pump A, and 3,a,b, gives a,b.
                string memo = line.Substring(line.IndexOf(',') + 1);
                memo = memo.Substring(0, memo.Length - 1);
                // With a null target the lines are still consumed, so the cursor stays aligned.
                if (signals != null)
                {
                    signals[nIndex].strMemo = memo;
                }
            }
        }

        /// <summary>
        /// Reads count entries, each with its own size line. Values at positions past the current
        /// list length are consumed but not stored, so no list is grown here, and bits needs at
        /// least count entries.
        /// </summary>
        private void ReadBitG(Func<string> next, System.Collections.Generic.List<System.Collections.Generic.List<string>> bits)
        {
            int nCount = int.Parse(next());
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                int nSize = int.Parse(next());
                for (int nIndex2 = 0; nIndex2 < nSize; nIndex2++)
                {
                    string value = next();
                    // 保存時に足した初期値の分は読み捨てる
                    if (nIndex2 < bits[nIndex].Count)
                    {
                        bits[nIndex][nIndex2] = value;
                    }
                }
            }
        }

        /// <summary>
        /// ID の複数選択（kind 0: 旧, 1: 新, 2: 新のON/OFF；最初はダミー）
        /// </summary>
        private void ReadBitN(Func<string> next, CommonData data, int kind)
        {
            // Skips the first count line, which repeats the size written just before the dummy
            // block.
            next();
            // The block total is fixed at D_N1_NUM + 1 and not read from the file, so it has to
            // match the loop bounds in SavePosData.
            for (int nDataIndex = 0; nDataIndex < Common.D_N1_NUM + 1; nDataIndex++)
            {
                int nCount = int.Parse(next());
                for (int nIndex = 0; nIndex < nCount; nIndex++)
                {
                    string value = next();
                    if (nDataIndex == 0)
                    {
                        continue;
                    }
                    // Each value is assigned straight into the chosen list at nIndex, so that list
                    // needs at least as many entries as the block's count.
                    CommonData.SelectData_N selectData_N = data.selectData_N[nDataIndex - 1];
                    (kind == 0 ? selectData_N.OldBitObject : kind == 1 ? selectData_N.NewBitObject : selectData_N.NewBitObject_ONOFF)[nIndex] = value;
                }
            }
        }
    }
}
