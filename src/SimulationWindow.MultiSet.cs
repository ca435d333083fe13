/*
 * Decodes fixed-layout strings of hexadecimal characters into per-section settings held in fields
 * shared with the rest of SimulationWindow. Each character is read as one 4-bit digit. Two-digit
 * fields give a section number that counts from 1 and becomes a 0-based array index, and wider
 * fields are built nibble by nibble into 64-bit or 32-bit flag words. MULTISET_N fills
 * charPRG_checkbox_ANDOR and five charPRG_checkbox words for one section. MULTISET_G fills
 * CB_ANDOR and then either five CB_Flag words for one numbered rule switch or, when that number is
 * FF, two CB_G_FLAG words. Most flag words take their bytes in reversed order, so the character
 * pair nearest the start of a field becomes the lowest byte.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuadeTec;

public partial class SimulationWindow
{
    #region Private methods

    /// <summary>
    /// Reads one section record: characters 3–4 pick the section, character 5 goes to
    /// charPRG_checkbox_ANDOR, and characters 6–77 fill five words. The string needs at least 78
    /// characters, since index 77 is the last read. Every character read must be a hex digit,
    /// because Convert.ToInt32 with base 16 throws FormatException otherwise.
    /// </summary>
    private void MULTISET_N(string p_m_0WHdata)
    {
        int l_i_param_section_num = 0;
        // Two hex digits form one byte, high digit first: "0A" gives (0 << 4) + 10 = 10.
        l_i_param_section_num = (Convert.ToInt32(p_m_0WHdata[3].ToString(), 16) << 4) +
                                Convert.ToInt32(p_m_0WHdata[4].ToString(), 16);
        // Section numbers in the record count from 1, so "0A" addresses index 9, and "00" would
        // give -1.
        l_i_param_section_num -= 1;
        charPRG_checkbox_ANDOR[l_i_param_section_num] = Convert.ToInt32(p_m_0WHdata[5].ToString(), 16);
        int l_i_address = 6;
        l_i_address = 6;
        long l_i_work = 0;
        // The shift follows every add, including the last one. After the eight digits from
        // characters 6–13, those digits sit one nibble up and the lowest nibble is empty for the
        // next add.
        for (var inum = 0; inum < 8; inum++)
        {
            l_i_work += Convert.ToInt32(p_m_0WHdata[l_i_address].ToString(), 16);
            l_i_work <<= 4;
            ++l_i_address;
        }

        // フラグ
        l_i_work += Convert.ToInt32(p_m_0WHdata[20].ToString(), 16);
        // Characters 14–21 are taken as four byte pairs in reverse order (20–21, 18–19, 16–17,
        // 14–15), so the pair nearest the start ends as the lowest byte. Together with the eight
        // loop digits, this fills all 16 nibbles of the long. Example: characters 6–21
        // "12345678AABBCCDD" give 0x12345678DDCCBBAA.
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[21].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[18].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[19].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[16].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[17].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[14].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[15].ToString(), 16);
        // Each add lands in a nibble that a shift has just cleared, so the sum never carries. A
        // leading digit of 8–F sets the sign bit of the long, which makes the stored value
        // negative.
        charPRG_checkbox[l_i_param_section_num, 0] = l_i_work;

        // The reset is needed because l_i_work still holds word 0. Without it, fifteen more shifts
        // would leave that word's low nibble in the top of word 1.
        l_i_work = 0;
        // Word 1 reads characters 22–37 as eight bytes, last pair first, so the pair at 22–23
        // becomes the lowest byte. Example: "0102030405060708" yields 0x0807060504030201.
        l_i_work += Convert.ToInt32(p_m_0WHdata[36].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[37].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[34].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[35].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[32].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[33].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[30].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[31].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[28].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[29].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[26].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[27].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[24].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[25].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[22].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[23].ToString(), 16);
        charPRG_checkbox[l_i_param_section_num, 1] = l_i_work;

        // Word 2 uses the same reversed-byte layout over characters 38–53.
        l_i_work = 0;
        l_i_work += Convert.ToInt32(p_m_0WHdata[52].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[53].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[50].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[51].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[48].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[49].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[46].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[47].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[44].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[45].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[42].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[43].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[40].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[41].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[38].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[39].ToString(), 16);
        charPRG_checkbox[l_i_param_section_num, 2] = l_i_work;

        // Word 3 uses the same layout over characters 54–69.
        l_i_work = 0;
        l_i_work += Convert.ToInt32(p_m_0WHdata[68].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[69].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[66].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[67].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[64].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[65].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[62].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[63].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[60].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[61].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[58].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[59].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[56].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[57].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[54].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[55].ToString(), 16);
        charPRG_checkbox[l_i_param_section_num, 3] = l_i_work;

        // Word 4 has only four bytes, characters 70–77, so it is at most 0xFFFFFFFF and never
        // negative.
        l_i_work = 0;
        l_i_work += Convert.ToInt32(p_m_0WHdata[76].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[77].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[74].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[75].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[72].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[73].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[70].ToString(), 16);
        l_i_work <<= 4;
        l_i_work += Convert.ToInt32(p_m_0WHdata[71].ToString(), 16);

        charPRG_checkbox[l_i_param_section_num, 4] = l_i_work;
    }

    #endregion

    #region Tools

    /// <summary>
    /// Reads a rule record. Characters 5–6 pick the section, 7–8 a rule switch number, and
    /// character 9 goes to CB_ANDOR on both branches. The numbered branch reads up to index 81,
    /// while the FF branch reads only up to index 41, so the string length must cover whichever
    /// branch is taken.
    /// </summary>
    private void MULTISET_G(string p_m_0WHdata)
    {
        int l_i_param_section_num = 0;
        int l_i_rule_SW_num;

        // l_l_work holds one shifted digit at a time, and l_l_work2 holds the word being built.
        // Because both are ulong, a top digit of 8–F does not make the word negative.
        ulong l_l_work = 0;
        ulong l_l_work2 = 0;

        // パラメータ番号の取得
        l_i_param_section_num = Convert.ToInt32(p_m_0WHdata[5].ToString(), 16);
        l_i_param_section_num <<= 4;
        l_i_param_section_num += Convert.ToInt32(p_m_0WHdata[6].ToString(), 16);

        // The section number counts from 1, so "01" maps to index 0.
        l_i_param_section_num -= 1;

        // 追加ルールSW番号の取得
        l_i_rule_SW_num = Convert.ToInt32(p_m_0WHdata[7].ToString(), 16);
        l_i_rule_SW_num <<= 4;
        l_i_rule_SW_num += Convert.ToInt32(p_m_0WHdata[8].ToString(), 16);

        // 追加ルールSW番号が設定されているか？
        if (l_i_rule_SW_num != 0xff)
        {
            // 設定されている
            l_i_rule_SW_num -= 1;

            // Only a switch number other than 0xFF has just been made 0-based: "03" addresses rule
            // index 2, and these five words go to CB_Flag for that rule.
            CB_ANDOR[l_i_param_section_num] = Convert.ToInt32(p_m_0WHdata[9].ToString(), 16);

            l_l_work2 = 0;

            // フラグ数値取得
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[10].ToString(), 16) << (4 * 5);
            l_l_work <<= 4 * 5;
            l_l_work2 = l_l_work << (4 * 5);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[11].ToString(), 16) << (4 * 5);
            l_l_work <<= 4 * 5;

            l_l_work2 += l_l_work << (4 * 4);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[12].ToString(), 16) << (4 * 5);
            l_l_work <<= 4 * 5;

            l_l_work2 += l_l_work << (4 * 3);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[13].ToString(), 16) << (4 * 5);
            l_l_work <<= 4 * 5;

            l_l_work2 += l_l_work << (4 * 2);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[14].ToString(), 16) << (4 * 5);
            l_l_work <<= 4 * 5;

            l_l_work2 += l_l_work << (4 * 1);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[15].ToString(), 16) << (4 * 5);

            l_l_work2 += l_l_work << (4 * 5);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[16].ToString(), 16) << (4 * 5);

            l_l_work2 += l_l_work << (4 * 4);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[17].ToString(), 16) << (4 * 5);

            l_l_work2 += l_l_work << (4 * 3);

            // The lower 32 bits come from byte pairs in reverse order: 24–25 at bits 24–31, 22–23
            // at 16–23, 20–21 at 8–15, and 18–19 at 0–7. Example: characters 10–25
            // "12345678AABBCCDD" give 0x12345678DDCCBBAA, the layout MULTISET_N uses for its word
            // 0 four characters earlier.
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[18].ToString(), 16) << 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[19].ToString(), 16);
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[20].ToString(), 16) << (4 * 3);
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[21].ToString(), 16) << (4 * 2);
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[22].ToString(), 16) << (4 * 5);
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[23].ToString(), 16) << (4 * 4);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[24].ToString(), 16) << (4 * 5);
            l_l_work2 += l_l_work << (4 * 2);
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[25].ToString(), 16) << (4 * 5);
            l_l_work2 += l_l_work << (4 * 1);
            CB_Flag[l_i_param_section_num, l_i_rule_SW_num, 0] = l_l_work2;

            // Resetting drops word 0 before reuse. Word 1 reads characters 26–41 as eight bytes
            // with the pair at 26–27 lowest, so "0102030405060708" gives 0x0807060504030201.
            l_l_work2 = 0;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[40].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[41].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[38].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[39].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[36].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[37].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[34].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[35].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[32].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[33].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[30].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[31].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[28].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[29].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[26].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[27].ToString(), 16);
            CB_Flag[l_i_param_section_num, l_i_rule_SW_num, 1] = l_l_work2;

            // Word 2 uses the same reversed-byte layout over characters 42–57.
            l_l_work2 = 0;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[56].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[57].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[54].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[55].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[52].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[53].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[50].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[51].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[48].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[49].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[46].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[47].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[44].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[45].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[42].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[43].ToString(), 16);
            CB_Flag[l_i_param_section_num, l_i_rule_SW_num, 2] = l_l_work2;

            // Word 3 uses the same layout over characters 58–73.
            l_l_work2 = 0;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[72].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[73].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[70].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[71].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[68].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[69].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[66].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[67].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[64].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[65].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[62].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[63].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[60].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[61].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[58].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[59].ToString(), 16);
            CB_Flag[l_i_param_section_num, l_i_rule_SW_num, 3] = l_l_work2;

            // Word 4 has only four bytes, characters 74–81, so it is at most 0xFFFFFFFF. Index 81
            // is the furthest this method reads.
            l_l_work2 = 0;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[80].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[81].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[78].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[79].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[76].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[77].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[74].ToString(), 16);
            l_l_work2 <<= 4;
            l_l_work2 += (ulong)Convert.ToInt32(p_m_0WHdata[75].ToString(), 16);
            CB_Flag[l_i_param_section_num, l_i_rule_SW_num, 4] = l_l_work2;
        }
        else
        {
            // On this branch the switch number stays 0xFF and is not used further. CB_ANDOR is
            // still read from character 9, as on the numbered branch.
            CB_ANDOR[l_i_param_section_num] = Convert.ToInt32(p_m_0WHdata[9].ToString(), 16);

            // フラグ数値取得
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[24].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 20;
            // Plain assignment starts the word from the first digit instead of adding to
            // l_l_work2.
            l_l_work2 = l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[25].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[22].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[23].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[20].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[21].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[18].ToString(), 16) << 20;
            l_l_work <<= 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[19].ToString(), 16) << 20;
            l_l_work <<= 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[16].ToString(), 16) << 20;
            l_l_work <<= 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[17].ToString(), 16) << 20;
            l_l_work <<= 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[14].ToString(), 16) << 20;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[15].ToString(), 16) << 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[12].ToString(), 16) << 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[13].ToString(), 16) << 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[10].ToString(), 16) << 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[11].ToString(), 16);
            l_l_work2 += l_l_work;

            CB_G_FLAG[l_i_param_section_num, 0] = l_l_work2;

            // フラグ数値取得
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[40].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 20;
            // Plain assignment discards word 0, which l_l_work2 still holds. With += the two words
            // would be summed into CB_G_FLAG word 1.
            l_l_work2 = l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[41].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[38].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[39].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[36].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work <<= 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[37].ToString(), 16) << 20;
            l_l_work <<= 20;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[34].ToString(), 16) << 20;
            l_l_work <<= 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[35].ToString(), 16) << 20;
            l_l_work <<= 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[32].ToString(), 16) << 20;
            l_l_work <<= 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[33].ToString(), 16) << 20;
            l_l_work <<= 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[30].ToString(), 16) << 20;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[31].ToString(), 16) << 16;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[28].ToString(), 16) << 12;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[29].ToString(), 16) << 8;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[26].ToString(), 16) << 4;
            l_l_work2 += l_l_work;
            l_l_work = (ulong)Convert.ToInt32(p_m_0WHdata[27].ToString(), 16);
            l_l_work2 += l_l_work;

            // No character beyond index 41 is read on this branch, so a record of 42 characters is
            // enough here.
            CB_G_FLAG[l_i_param_section_num, 1] = l_l_work2;
        }
    }

    #endregion
}
