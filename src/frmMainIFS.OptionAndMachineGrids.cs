/*
 * Fills two settings grids on the main form, one for splice options and one for machine settings,
 * and reads the option grid back. Row labels come from a UTF-8 language file: each line between a
 * start marker and an end marker becomes one row header. When asked, the fill step then writes a
 * ParameterModule's values into column 0. Each value is picked by matching the row's position to
 * SpOption_Table or Machine_Table. CheckOptionGrid turns the option cells back into numbers in
 * pmSave and then sets the struct's CRC. Grid row i, table entry i and the file's line order must
 * line up.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using Microsoft.Win32;

namespace F11temp
{
    public partial class frmMainIFS : Form
    {
        /// <summary>
        /// Builds the option grid's rows from the language file and can then fill in their values.
        /// Returns 0 on success, or -1 if opening or reading the file throws; in that case the
        /// message box is shown and no values are filled. Example: the lines "[Table_SpOption]",
        /// "A", "B", "[Table_SpOption_End]" give two rows with headers "A" and "B".
        /// </summary>
        private int LoadOptionGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // The grid is cleared before the file is opened, so a failed open leaves it empty
            // rather than holding the previous rows.
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                string strLine = sr.ReadLine();
                int iFlag = 0;
                int iIndex = 0;
                // A missing end marker is not an error: reading just stops at end of file, and
                // every line after the start marker becomes a row.
                while (strLine != null)
                {
                    // The end marker is tested first, so the marker line itself never becomes a
                    // row.
                    if (strLine == "[Table_SpOption_End]")
                        break;
                    // iIndex matches the index of the row just added, because the grid was cleared
                    // above and rows are only appended here.
                    if (iFlag == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[iIndex].HeaderCell.Value = strLine;
                        iIndex++;
                    }
                    // The flag is set after the add check, so the start-marker line is skipped and
                    // only the lines after it become rows.
                    if (strLine == "[Table_SpOption]")
                        iFlag = 1;
                    strLine = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                // The finally block below still closes the reader and stream before this -1
                // reaches the caller.
                return -1;
            }
            finally
            {
                // The reader is closed before the stream it wraps; the null checks cover a failure
                // before either was created.
                if (sr != null) sr.Close();
                if (fs != null) fs.Close();
            }
            // Filling runs only after the file has closed and every row exists, because
            // FillOptionGrid indexes rows by position.
            if (bLoadData)
                FillOptionGrid(Grid, p);
            return 0;
        }

        /// <summary>
        /// Shows each option row's stored value in column 0 as display text. A switch on the row's
        /// flag picks the field, and a second switch on the row's type picks the format.
        /// Grid.Rows.Count must not exceed SpOption_Table's length, because row i reads entry i.
        /// </summary>
        private void FillOptionGrid(DataGridView Grid, ParameterModule p)
        {
            uint lNum = 0;
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // A flag that none of the cases below match reads as 0 instead of keeping the
                // previous row's value.
                switch (SpOption_Table[i].strFlag)
                {
                    case "Auto Start": lNum = p.SpliceOptionParameter.lEnableAutoStart; break;
                    case "Pause 1": lNum = p.SpliceOptionParameter.lEnablePauseOne; break;
                    case "Pause 2": lNum = p.SpliceOptionParameter.lEnablePauseTwo; break;
                    case "Cleave Angle": lNum = p.SpliceOptionParameter.lDispCleaveAngle; break;
                    case "Axis Offset": lNum = p.SpliceOptionParameter.lDispAxisOffset; break;
                    case "Ignore Cleave Err": lNum = p.SpliceOptionParameter.lIgnoreCleaveErr; break;
                    case "Ignore Angle Err": lNum = p.SpliceOptionParameter.lIgnoreAngleErr; break;
                    case "Ignore Loss Err": lNum = p.SpliceOptionParameter.lIgnoreLossErr; break;
                    case "Ignore Bubble Err": lNum = p.SpliceOptionParameter.lIgnoreBubbleErr; break;
                    case "Ignore Fat Err": lNum = p.SpliceOptionParameter.lIgnoreFatErr; break;
                    case "Ignore Thin Err": lNum = p.SpliceOptionParameter.lIgnoreThinErr; break;
                    case "Arc Comp Press": lNum = p.SpliceOptionParameter.lArcCompPress; break;
                    case "Arc Comp Temp": lNum = p.SpliceOptionParameter.lArcCompTemp; break;
                    case "Gap Set": lNum = p.SpliceOptionParameter.lFbrImgGap; break;
                    case "Pause 3": lNum = p.SpliceOptionParameter.lFbrImgOne; break;
                    case "Align": lNum = p.SpliceOptionParameter.lFbrImgAlign; break;
                    case "Pause 4": lNum = p.SpliceOptionParameter.lFbrImgTwo; break;
                    case "Arc": lNum = p.SpliceOptionParameter.lFbrImgArc; break;
                    case "Estimate": lNum = p.SpliceOptionParameter.lFbrImgEst; break;
                    case "Realign After Pause 2": lNum = p.SpliceOptionParameter.lOthPauseRealign; break;
                    case "Cancel Data Storage": lNum = p.SpliceOptionParameter.lRecStorDis; break;
                    case "Adjust Auto": lNum = p.SpliceOptionParameter.lAdjustAutoAim; break;
                    // The Reserved slots are read by their fixed index, so a table entry
                    // "Reserved[k]" maps straight to element k.
                    case "Reserved[0]": lNum = p.SpliceOptionParameter.Reserved[0]; break;
                    case "Reserved[1]": lNum = p.SpliceOptionParameter.Reserved[1]; break;
                    case "Reserved[2]": lNum = p.SpliceOptionParameter.Reserved[2]; break;
                    case "Reserved[3]": lNum = p.SpliceOptionParameter.Reserved[3]; break;
                    case "Reserved[4]": lNum = p.SpliceOptionParameter.Reserved[4]; break;
                    case "Reserved[5]": lNum = p.SpliceOptionParameter.Reserved[5]; break;
                    case "Reserved[6]": lNum = p.SpliceOptionParameter.Reserved[6]; break;
                    case "Reserved[7]": lNum = p.SpliceOptionParameter.Reserved[7]; break;
                    case "Reserved[8]": lNum = p.SpliceOptionParameter.Reserved[8]; break;
                    case "Reserved[9]": lNum = p.SpliceOptionParameter.Reserved[9]; break;
                    case "Reserved[10]": lNum = p.SpliceOptionParameter.Reserved[10]; break;
                    case "Reserved[11]": lNum = p.SpliceOptionParameter.Reserved[11]; break;
                    case "Reserved[12]": lNum = p.SpliceOptionParameter.Reserved[12]; break;
                    case "Reserved[13]": lNum = p.SpliceOptionParameter.Reserved[13]; break;
                    case "Reserved[14]": lNum = p.SpliceOptionParameter.Reserved[14]; break;
                    case "Reserved[15]": lNum = p.SpliceOptionParameter.Reserved[15]; break;
                    case "Reserved[16]": lNum = p.SpliceOptionParameter.Reserved[16]; break;
                    case "Reserved[17]": lNum = p.SpliceOptionParameter.Reserved[17]; break;
                    case "Reserved[18]": lNum = p.SpliceOptionParameter.Reserved[18]; break;
                    case "Reserved[19]": lNum = p.SpliceOptionParameter.Reserved[19]; break;
                    case "Reserved[20]": lNum = p.SpliceOptionParameter.Reserved[20]; break;
                    case "Reserved[21]": lNum = p.SpliceOptionParameter.Reserved[21]; break;
                    case "Reserved[22]": lNum = p.SpliceOptionParameter.Reserved[22]; break;
                    case "Reserved[23]": lNum = p.SpliceOptionParameter.Reserved[23]; break;
                    case "Reserved[24]": lNum = p.SpliceOptionParameter.Reserved[24]; break;
                    case "Reserved[25]": lNum = p.SpliceOptionParameter.Reserved[25]; break;
                    case "Reserved[26]": lNum = p.SpliceOptionParameter.Reserved[26]; break;
                    case "Reserved[27]": lNum = p.SpliceOptionParameter.Reserved[27]; break;
                    case "Reserved[28]": lNum = p.SpliceOptionParameter.Reserved[28]; break;
                    case "Reserved[29]": lNum = p.SpliceOptionParameter.Reserved[29]; break;
                    case "Reserved[30]": lNum = p.SpliceOptionParameter.Reserved[30]; break;
                    case "Reserved[31]": lNum = p.SpliceOptionParameter.Reserved[31]; break;
                    case "Reserved[32]": lNum = p.SpliceOptionParameter.Reserved[32]; break;
                    case "Reserved[33]": lNum = p.SpliceOptionParameter.Reserved[33]; break;
                    case "Reserved[34]": lNum = p.SpliceOptionParameter.Reserved[34]; break;
                    case "Reserved[35]": lNum = p.SpliceOptionParameter.Reserved[35]; break;
                    default: lNum = 0; break;
                }
                // A row whose type is not OnOff, XY or Int gets an empty string, so its stored
                // value is not shown.
                switch (SpOption_Table[i].type)
                {
                    case (int)enumType.OnOff:
                        // lNum is unsigned, so only the upper bound matters here. A stored 0 or 1
                        // indexes str_OnOff directly, and any larger value, such as 7, shows entry
                        // 0.
                        if (lNum < 0 || lNum > 1) lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[lNum];
                        break;

                    case (int)enumType.XY:
                        // The XY fields are stored 1-based, and CheckOptionGrid adds the 1 back.
                        // Example: stored 2 shows str_XY[1]. A stored 0 wraps to uint.MaxValue in
                        // the default unchecked context, so the range test below falls back to
                        // str_XY[0].
                        lNum = lNum - 1;
                        if (lNum < 0 || lNum >= str_XY.Length) lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_XY[lNum];
                        break;

                    case (int)enumType.Int:
                        // The raw number goes into the cell. CheckOptionGrid later reads any cell
                        // back through ToString.
                        Grid.Rows[i].Cells[0].Value = lNum;
                        break;

                    default:
                        Grid.Rows[i].Cells[0].Value = "";
                        break;
                }
            }

        }

        /// <summary>
        /// Copies the option grid's cell text into pmSave.SpliceOptionParameter and then sets
        /// DataCrc over the result. Returns 0 on success, or -1 after a message. Rows are written
        /// in order, so when a later row throws, the earlier rows are already stored in pmSave but
        /// the CRC is not updated.
        /// </summary>
        private int CheckOptionGrid(DataGridView Grid, ParameterModule p)
        {
            string strN;
            uint lNum = 5;
            int iChoice;
            try
            {
                // Row iChoice is matched to SpOption_Table[iChoice], the same position mapping
                // that FillOptionGrid uses.
                for (iChoice = 0; iChoice < Grid.Rows.Count; iChoice++)
                {
                    // 5 marks "no match" for the fall-backs below, again for each row.
                    lNum = 5;
                    // An empty cell has a null Value, so ToString throws here and the catch below
                    // reports "Input wrong".
                    strN = Grid.Rows[iChoice].Cells[0].Value.ToString();
                    switch (SpOption_Table[iChoice].type)
                    {
                        case (int)enumType.OnOff:
                            // The cell text is matched exactly against the display strings, so the
                            // index found is the stored value. Example: text equal to str_OnOff[1]
                            // stores 1.
                            for (uint i = 0; i < str_OnOff.Length; i++)
                            {
                                if (strN == str_OnOff[i])
                                {
                                    lNum = i;
                                    break;
                                }
                            }
                            // No match leaves the marker value in lNum, which then becomes 0, the
                            // first on/off entry.
                            if (lNum >= str_OnOff.Length)
                                lNum = 0;
                            break;

                        case (int)enumType.XY:
                            for (uint i = 0; i < str_XY.Length; i++)
                            {
                                if (strN == str_XY[i])
                                {
                                    // Adding 1 restores the 1-based storage that FillOptionGrid
                                    // undoes. Example: a match at str_XY[0] stores 1.
                                    lNum = i + 1;
                                    break;
                                }
                            }
                            // With no match, lNum keeps its marker value and falls back to 1,
                            // which FillOptionGrid shows as str_XY[0].
                            if (lNum > str_XY.Length)
                                lNum = 1;
                            break;
                    }
                    // For types other than OnOff and XY, lNum keeps the value set at the top of
                    // the loop. Only the Reserved cases below parse the cell text themselves.
                    switch (SpOption_Table[iChoice].strFlag)
                    {
                        case "Auto Start": pmSave.SpliceOptionParameter.lEnableAutoStart = lNum; break;
                        case "Pause 1": pmSave.SpliceOptionParameter.lEnablePauseOne = lNum; break;
                        case "Pause 2": pmSave.SpliceOptionParameter.lEnablePauseTwo = lNum; break;
                        case "Cleave Angle": pmSave.SpliceOptionParameter.lDispCleaveAngle = lNum; break;
                        case "Axis Offset": pmSave.SpliceOptionParameter.lDispAxisOffset = lNum; break;
                        case "Ignore Cleave Err": pmSave.SpliceOptionParameter.lIgnoreCleaveErr = lNum; break;
                        case "Ignore Angle Err": pmSave.SpliceOptionParameter.lIgnoreAngleErr = lNum; break;
                        case "Ignore Loss Err": pmSave.SpliceOptionParameter.lIgnoreLossErr = lNum; break;
                        case "Ignore Bubble Err": pmSave.SpliceOptionParameter.lIgnoreBubbleErr = lNum; break;
                        case "Ignore Fat Err": pmSave.SpliceOptionParameter.lIgnoreFatErr = lNum; break;
                        case "Ignore Thin Err": pmSave.SpliceOptionParameter.lIgnoreThinErr = lNum; break;
                        case "Arc Comp Press": pmSave.SpliceOptionParameter.lArcCompPress = lNum; break;
                        case "Arc Comp Temp": pmSave.SpliceOptionParameter.lArcCompTemp = lNum; break;
                        case "Gap Set": pmSave.SpliceOptionParameter.lFbrImgGap = lNum; break;
                        case "Pause 3": pmSave.SpliceOptionParameter.lFbrImgOne = lNum; break;
                        case "Align": pmSave.SpliceOptionParameter.lFbrImgAlign = lNum; break;
                        case "Pause 4": pmSave.SpliceOptionParameter.lFbrImgTwo = lNum; break;
                        case "Arc": pmSave.SpliceOptionParameter.lFbrImgArc = lNum; break;
                        case "Estimate": pmSave.SpliceOptionParameter.lFbrImgEst = lNum; break;
                        case "Realign After Pause 2": pmSave.SpliceOptionParameter.lOthPauseRealign = lNum; break;
                        case "Cancel Data Storage": pmSave.SpliceOptionParameter.lRecStorDis = lNum; break;
                        case "Adjust Auto": pmSave.SpliceOptionParameter.lAdjustAutoAim = lNum; break;
                        // Convert.ToByte accepts only whole numbers from 0 to 255. Text outside
                        // that range, or text that is not a number, throws and takes the "Input
                        // wrong" path.
                        case "Reserved[0]": pmSave.SpliceOptionParameter.Reserved[0] = Convert.ToByte(strN); break;
                        case "Reserved[1]": pmSave.SpliceOptionParameter.Reserved[1] = Convert.ToByte(strN); break;
                        case "Reserved[2]": pmSave.SpliceOptionParameter.Reserved[2] = Convert.ToByte(strN); break;
                        case "Reserved[3]": pmSave.SpliceOptionParameter.Reserved[3] = Convert.ToByte(strN); break;
                        case "Reserved[4]": pmSave.SpliceOptionParameter.Reserved[4] = Convert.ToByte(strN); break;
                        case "Reserved[5]": pmSave.SpliceOptionParameter.Reserved[5] = Convert.ToByte(strN); break;
                        case "Reserved[6]": pmSave.SpliceOptionParameter.Reserved[6] = Convert.ToByte(strN); break;
                        case "Reserved[7]": pmSave.SpliceOptionParameter.Reserved[7] = Convert.ToByte(strN); break;
                        case "Reserved[8]": pmSave.SpliceOptionParameter.Reserved[8] = Convert.ToByte(strN); break;
                        case "Reserved[9]": pmSave.SpliceOptionParameter.Reserved[9] = Convert.ToByte(strN); break;
                        case "Reserved[10]": pmSave.SpliceOptionParameter.Reserved[10] = Convert.ToByte(strN); break;
                        case "Reserved[11]": pmSave.SpliceOptionParameter.Reserved[11] = Convert.ToByte(strN); break;
                        case "Reserved[12]": pmSave.SpliceOptionParameter.Reserved[12] = Convert.ToByte(strN); break;
                        case "Reserved[13]": pmSave.SpliceOptionParameter.Reserved[13] = Convert.ToByte(strN); break;
                        case "Reserved[14]": pmSave.SpliceOptionParameter.Reserved[14] = Convert.ToByte(strN); break;
                        case "Reserved[15]": pmSave.SpliceOptionParameter.Reserved[15] = Convert.ToByte(strN); break;
                        case "Reserved[16]": pmSave.SpliceOptionParameter.Reserved[16] = Convert.ToByte(strN); break;
                        case "Reserved[17]": pmSave.SpliceOptionParameter.Reserved[17] = Convert.ToByte(strN); break;
                        case "Reserved[18]": pmSave.SpliceOptionParameter.Reserved[18] = Convert.ToByte(strN); break;
                        case "Reserved[19]": pmSave.SpliceOptionParameter.Reserved[19] = Convert.ToByte(strN); break;
                        case "Reserved[20]": pmSave.SpliceOptionParameter.Reserved[20] = Convert.ToByte(strN); break;
                        case "Reserved[21]": pmSave.SpliceOptionParameter.Reserved[21] = Convert.ToByte(strN); break;
                        case "Reserved[22]": pmSave.SpliceOptionParameter.Reserved[22] = Convert.ToByte(strN); break;
                        case "Reserved[23]": pmSave.SpliceOptionParameter.Reserved[23] = Convert.ToByte(strN); break;
                        case "Reserved[24]": pmSave.SpliceOptionParameter.Reserved[24] = Convert.ToByte(strN); break;
                        case "Reserved[25]": pmSave.SpliceOptionParameter.Reserved[25] = Convert.ToByte(strN); break;
                        case "Reserved[26]": pmSave.SpliceOptionParameter.Reserved[26] = Convert.ToByte(strN); break;
                        case "Reserved[27]": pmSave.SpliceOptionParameter.Reserved[27] = Convert.ToByte(strN); break;
                        case "Reserved[28]": pmSave.SpliceOptionParameter.Reserved[28] = Convert.ToByte(strN); break;
                        case "Reserved[29]": pmSave.SpliceOptionParameter.Reserved[29] = Convert.ToByte(strN); break;
                        case "Reserved[30]": pmSave.SpliceOptionParameter.Reserved[30] = Convert.ToByte(strN); break;
                        case "Reserved[31]": pmSave.SpliceOptionParameter.Reserved[31] = Convert.ToByte(strN); break;
                        case "Reserved[32]": pmSave.SpliceOptionParameter.Reserved[32] = Convert.ToByte(strN); break;
                        case "Reserved[33]": pmSave.SpliceOptionParameter.Reserved[33] = Convert.ToByte(strN); break;
                        case "Reserved[34]": pmSave.SpliceOptionParameter.Reserved[34] = Convert.ToByte(strN); break;
                        case "Reserved[35]": pmSave.SpliceOptionParameter.Reserved[35] = Convert.ToByte(strN); break;
                    }
                }
            }
            catch
            {
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }
            try
            {
                // The CRC is computed after every field is written, so it covers the values just
                // entered. It is taken over the first 124 bytes of the serialized struct and
                // stored in DataCrc.
                byte[] bytes = StructToBytes(pmSave.SpliceOptionParameter);
                pmSave.SpliceOptionParameter.DataCrc = crc32c(bytes, 124);
            }
            catch
            {
                // A failure in StructToBytes or crc32c lands here, after the fields are already
                // stored in pmSave but before DataCrc is set.
                ShowMsg("Data validation error");
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Same flow as LoadOptionGrid, but it uses the machine table's start and end markers and
        /// calls FillMachineGrid. It returns 0 on success or -1 after the "Open file error"
        /// message, and the finally block still closes the file.
        /// </summary>
        private int LoadMachineGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Clearing first keeps iIndex equal to each new row's position, so Machine_Table[i]
            // lines up with row i in FillMachineGrid.
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                string strLine = sr.ReadLine();
                int iFlag = 0;
                int iIndex = 0;
                while (strLine != null)
                {
                    //Machine Parameter
                    if (strLine == "[Table_Machine_End]")
                        break;
                    if (iFlag == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[iIndex].HeaderCell.Value = strLine;
                        iIndex++;
                    }
                    // As in the option loader, the start-marker line is not added, because the
                    // flag is set only after the add check.
                    if (strLine == "[Table_Machine]")
                        iFlag = 1;
                    strLine = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                if (sr != null) sr.Close();
                if (fs != null) fs.Close();
            }
            // Filling runs after the file is closed and all rows exist.
            if (bLoadData)
                FillMachineGrid(Grid, p);
            return 0;
        }

        /// <summary>
        /// Shows each machine setting in column 0, choosing the field and format from the row's
        /// Machine_Table flag. Choices are indexes into the display-string arrays, with
        /// out-of-range values shown as entry 0. Dates are unpacked from bit fields, and several
        /// numbers pass through BcdToInt. Rows whose flag has no case get an empty string.
        /// </summary>
        private void FillMachineGrid(DataGridView Grid, ParameterModule p)
        {
            // y, m and d are shared by the three date cases. Each of those cases sets all three
            // before use, so no value carries over between rows.
            uint lNum = 0, y = 0, m = 0, d = 0;

            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                switch (Machine_Table[i].strFlag)
                {
                    // Any nonzero buzzer value shows as str_OnOff[1] and zero shows as
                    // str_OnOff[0]. Unlike the other on/off rows, this one has no range check.
                    case "Buzzer Value": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lSysBuzzerVol != 0 ? str_OnOff[1] : str_OnOff[0];  break;
                    case "Temperature Unit":
                        lNum = p.MachineParameter.lTempValueUnit;
                        if (lNum < 0 || lNum >= 2)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_TU[lNum];
                        break;
                    case "Language":
                        lNum = p.MachineParameter.lCurLangType;
                        // The bound of 8 means str_Language must hold at least 8 entries. A stored
                        // value of 8 or more shows str_Language[0].
                        if (lNum < 0 || lNum >= 8)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_Language[lNum];
                        break;
                    case "Monitor Position":
                        lNum = p.MachineParameter.lCurMonitorPos;
                        if (lNum < 0 || lNum >= 2)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_MP[lNum];
                        break;
                    case "Dust Check":
                        lNum = p.MachineParameter.lOpenDustCheck;
                        if (lNum < 0 || lNum >= 2)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[lNum];
                        break;
                    case "Password Lock":
                        lNum = p.MachineParameter.lOpenPasswordLock;
                        if (lNum < 0 || lNum >= 2)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[lNum];
                        break;
                    // The three shutdown values are shown as raw numbers without any conversion.
                    case "Monitor Shutdown": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMonitorShutDown; break;
                    case "Machine Shutdown": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMachineShutDown; break;
                    case "Kpad Light Shutdown": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lKeypadLightShutDown; break;
                    // The password is passed through BcdToInt before display rather than shown
                    // raw.
                    case "Password": Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lSysPassWord); break;
                    case "Auto Heater":
                        lNum = p.MachineParameter.lAutoHeaterOn;
                        if (lNum < 0 || lNum >= 2)
                            lNum = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[lNum];
                        break;
                    case "Electrode Caution": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lElecCautionCnt; break;
                    case "Electrode Warning": Grid.Rows[i].Cells[0].Value = p.MachineParameter.lElecWarningCnt; break;
                    case "Last Maintenance":
                        // The date is packed into one number: bits 20 to 31 hold the year, bits 16
                        // to 19 the month, and bits 11 to 15 the day. The low 11 bits are ignored.
                        lNum = p.MachineParameter.lMaintLastClock;
                        y = (lNum >> 20) & 0xFFF;
                        m = (lNum >> 16) & 0x0F;
                        d = (lNum >> 11) & 0x1F;
                        // Zero fields fall back one by one, so a stored 0 shows as "1970-1-1". A
                        // zero month alone becomes 1 while the year and day stay as stored.
                        if (y == 0) y = 1970;
                        if (m == 0) m = 1;
                        if (d == 0) d = 1;
                        // The parts are not zero-padded, so month 3, day 5 shows as "-3-5" rather
                        // than "-03-05".
                        Grid.Rows[i].Cells[0].Value = y.ToString() + "-" + m.ToString() + "-" + d.ToString();
                        break;
                    case "First Maintenance":
                        lNum = p.MachineParameter.lMaintFirstClock;
                        y = (lNum >> 20) & 0xFFF;
                        m = (lNum >> 16) & 0x0F;
                        d = (lNum >> 11) & 0x1F;
                        if (y == 0) y = 1970;
                        if (m == 0) m = 1;
                        if (d == 0) d = 1;
                        Grid.Rows[i].Cells[0].Value = y.ToString() + "-" + m.ToString() + "-" + d.ToString();
                        break;
                    case "Lang Flag 0":
                        lNum = p.MachineParameter.lLangFlag0;
                        // The hex text is lowercase and has no leading zeros. Example: 255 shows
                        // as "ff", and 0 shows as "0".
                        Grid.Rows[i].Cells[0].Value = Convert.ToString(lNum, 16);
                        // Lang Flag 0 is also stored in sLanguageFlag0 as the same hex string.
                        // This happens only when that row is present in the table.
                        sLanguageFlag0 = Convert.ToString(lNum, 16);
                        break;  
                    case "Lang Flag 1":
                        lNum = p.MachineParameter.lLangFlag1;
                        Grid.Rows[i].Cells[0].Value = Convert.ToString(lNum, 16);
                        break;                        
                    case "Machine Serial Num":
                        // lMachSerNumF3 decides the layout. With 0xFFFF the prefix is the fixed
                        // "000"; otherwise it is BcdToInt of lMachSerNumF3, padded to 3 digits.
                        // PadLeft only pads and never cuts. Example: BcdToInt results of 12 and
                        // 345 give "01200000345".
                        if (p.MachineParameter.lMachSerNumF3 == 0xFFFF)//Old machine. macNum + 8byte num
                            Grid.Rows[i].Cells[0].Value = "000" + (BcdToInt(p.MachineParameter.lMachSerNum)).ToString().PadLeft(8, '0');
                        else//New machine, macNumF3 + 8byte num
                            Grid.Rows[i].Cells[0].Value = (BcdToInt(p.MachineParameter.lMachSerNumF3)).ToString().PadLeft(3, '0') +
                                 (BcdToInt(p.MachineParameter.lMachSerNum)).ToString().PadLeft(8, '0');                        
                        break;
                    // Both version numbers go through BcdToInt before display, like the password.
                    case "Software Version": Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lSoftVerNum);    break;
                    case "Parameter Version":Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lParaVerNum);    break;
                    case "SerialLockFlag0":  Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag0;         break;
                    case "SerialLockFlag1":  Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag1;         break;
                    case "SerialLockFlag2":  Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag2;         break;
                    case "Maintain Count":   Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMaintCount;              break;
                    case "MaintFactoryLeave":
                        lNum = p.MachineParameter.lMaintFactoryLeave;
                        y = (lNum >> 20) & 0xFFF;
                        m = (lNum >> 16) & 0x0F;
                        d = (lNum >> 11) & 0x1F;
                        if (y == 0) y = 1970;
                        if (m == 0) m = 1;
                        if (d == 0) d = 1;
                        Grid.Rows[i].Cells[0].Value = y.ToString() + "-" + m.ToString() + "-" + d.ToString();
                        break;
                    // The Reserved slots are shown raw by fixed index. Only slots 0 to 17 have a
                    // case here.
                    case "Reserved[0]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[0]; break;
                    case "Reserved[1]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[1]; break;
                    case "Reserved[2]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[2]; break;
                    case "Reserved[3]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[3]; break;
                    case "Reserved[4]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[4]; break;
                    case "Reserved[5]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[5]; break;
                    case "Reserved[6]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[6]; break;
                    case "Reserved[7]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[7]; break;
                    case "Reserved[8]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[8]; break;
                    case "Reserved[9]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[9]; break;
                    case "Reserved[10]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[10]; break;
                    case "Reserved[11]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[11]; break;
                    case "Reserved[12]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[12]; break;
                    case "Reserved[13]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[13]; break;
                    case "Reserved[14]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[14]; break;
                    case "Reserved[15]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[15]; break;
                    case "Reserved[16]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[16]; break;
                    case "Reserved[17]": Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[17]; break;
                    // Row flags without a case, such as a mistyped label in Machine_Table, show an
                    // empty cell.
                    default: Grid.Rows[i].Cells[0].Value = ""; break;
                }
            }
        }
    }
}
