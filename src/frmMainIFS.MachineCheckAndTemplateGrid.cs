/*
 * Moves values between the form's parameter structures and two DataGridViews. CheckMachineGrid
 * reads the machine grid row by row. Each row index picks an entry of Machine_Table, whose flag
 * chooses the field of pmSave.MachineParameter that receives the parsed cell text. After that it
 * recomputes DataCrc. LoadSpTempGrid builds the rows of the template grid from labels found
 * between two marker lines in a text file, then may call FillSpTempGrid. FillSpTempGrid fills one
 * column per template through FillSpTempCol, which uses SpTemp_Table by row index to choose what
 * each cell shows. Both directions need the grid's row order to match the order of the matching
 * table.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace F11temp {
    public partial class frmMainIFS : Form {

        /// <summary>
        /// Returns 0 when every row parses and the CRC is computed, or -1 after showing a message.
        /// Values go into the form's pmSave structure, written row by row in place. If a row fails
        /// part way, rows before it have already changed pmSave, so the structure can end up partly
        /// updated.
        /// </summary>
        private int CheckMachineGrid(DataGridView Grid, ParameterModule p)
        {
            // Row nRow is paired with Machine_Table[nRow]. If the grid has more rows than the
            // table, the lookup throws inside the try below and is reported like a bad input.
            for (int nRow = 0; nRow < Grid.Rows.Count; ++nRow)
            {
                // Convert.ToString turns a null cell value into an empty string. Numeric cases
                // then fail with a format error. List lookups find no match and leave their field
                // unchanged.
                string str = Convert.ToString(Grid.Rows[nRow].Cells[0].Value);

                try
                {
                    // Flags that no case matches fall to default. Their rows are read but change
                    // nothing.
                    switch (Machine_Table[nRow].strFlag)
                    {
                        case "Buzzer Value":
                            // Only the first str_OnOff text gives 0. Every other text gives 5,
                            // including text that is not in str_OnOff at all. So an unknown entry
                            // never raises an error here.
                            pmSave.MachineParameter.lSysBuzzerVol = (str == str_OnOff[0]) ? (uint)0 : (uint)5; break;
                        case "Temperature Unit":
                            // The stored value is the index of the first list entry equal to the
                            // cell text. For example, text matching str_TU[1] stores 1. If nothing
                            // matches, the field keeps its previous value and no error is raised.
                            // The inner break only leaves the for loop, and the break after the
                            // closing brace leaves the switch.
                            for (uint i = 0; i < str_TU.Length; i++)
                                if (str == str_TU[i])
                                {
                                    pmSave.MachineParameter.lTempValueUnit = i;
                                    break;
                                } break;
                        case "Language":
                            // Same lookup as the temperature unit, against str_Language.
                            for (uint i = 0; i < str_Language.Length; i++)
                                if (str == str_Language[i])
                                {
                                    pmSave.MachineParameter.lCurLangType = i;
                                    break;
                                } break;
                        case "Monitor Position":
                            // Same lookup, against str_MP.
                            for (uint i = 0; i < str_MP.Length; i++)
                                if (str == str_MP[i])
                                {
                                    pmSave.MachineParameter.lCurMonitorPos = i;
                                    break;
                                } break;
                        case "Dust Check":
                            // On/off rows store the index of the matching str_OnOff entry, not a
                            // fixed 0 or 5 as the buzzer row does.
                            for (uint i = 0; i < str_OnOff.Length; i++)
                                if (str == str_OnOff[i])
                                {
                                    pmSave.MachineParameter.lOpenDustCheck = i;
                                    break;
                                } break;
                        case "Password Lock":
                            for (uint i = 0; i < str_OnOff.Length; i++)
                                if (str == str_OnOff[i])
                                {
                                    pmSave.MachineParameter.lOpenPasswordLock = i;
                                    break;
                                } break;
                        case "Monitor Shutdown":
                            // Convert.ToUInt32 throws on empty or non-numeric text, on negative
                            // numbers and on values above uint.MaxValue. The catch below turns any
                            // of these into the input message.
                            pmSave.MachineParameter.lMonitorShutDown = Convert.ToUInt32(str); break;
                        case "Machine Shutdown":
                            pmSave.MachineParameter.lMachineShutDown = Convert.ToUInt32(str); break;
                        case "Kpad Light Shutdown":
                            pmSave.MachineParameter.lKeypadLightShutDown = Convert.ToUInt32(str); break;
                        case "Password":
                            // The decimal number typed in the cell goes through IntToBcd before it
                            // is stored. The same conversion is used for the software and
                            // parameter version rows.
                            pmSave.MachineParameter.lSysPassWord = IntToBcd(Convert.ToUInt32(str)); break;
                        case "Auto Heater":
                            // Same str_OnOff index lookup as the other on/off rows.
                            for (uint i = 0; i < str_OnOff.Length; i++)
                                if (str == str_OnOff[i])
                                {
                                    pmSave.MachineParameter.lAutoHeaterOn = i;
                                    break;
                                } break;

                        case "Electrode Caution":
                            pmSave.MachineParameter.lElecCautionCnt = Convert.ToUInt32(str); break;
                        case "Electrode Warning":
                            pmSave.MachineParameter.lElecWarningCnt = Convert.ToUInt32(str); break;
                        case "Last Maintenance":
                            // The text is expected as three numbers joined by '-', in year, month,
                            // day order. Fewer than three parts makes the indexing below throw,
                            // which the catch reports. Any parts after the third are ignored.
                            string[] sArray1 = str.Split('-');

                            uint uYear1 = Convert.ToUInt32(sArray1[0]);
                            uint uMon1 = Convert.ToUInt32(sArray1[1]);
                            uint uDay1 = Convert.ToUInt32(sArray1[2]);

                            uint val1 = pmSave.MachineParameter.lMaintLastClock;
                            // Only bits 0–10 of the existing value survive. The date is then
                            // packed into bits 11–31: year in bits 20–31, month in bits 16–19, day
                            // in bits 11–15. For example, "1-2-3" gives 0x100000 | 0x20000 |
                            // 0x1800 = 0x121800, OR-ed onto the kept low bits.
                            val1 &= 0x7FF;
                            // Each part is masked to its field width, so year is limited to
                            // 0–4095, month to 0–15 and day to 0–31. A larger value loses its high
                            // bits without any error; a month of 17 is stored as 1.
                            val1 |= (((uYear1) & 0xFFF) << 20 | ((uMon1 & 0xF) << 16) |
                                                        ((uDay1 & 0x1F) << 11));

                            pmSave.MachineParameter.lMaintLastClock = val1;
                            break;
                        case "First Maintenance":
                            // Same split and packing as the previous date row, applied to
                            // lMaintFirstClock.
                            string[] sArray2 = str.Split('-');

                            uint uYear2 = Convert.ToUInt32(sArray2[0]);
                            uint uMon2 = Convert.ToUInt32(sArray2[1]);
                            uint uDay2 = Convert.ToUInt32(sArray2[2]);

                            uint val2 = pmSave.MachineParameter.lMaintFirstClock;
                            // Keeps bits 0–10 of the current value before the new date bits are
                            // OR-ed in.
                            val2 &= 0x7FF;
                            val2 |= (((uYear2) & 0xFFF) << 20 | ((uMon2 & 0xF) << 16) |
                                                        ((uDay2 & 0x1F) << 11));

                            pmSave.MachineParameter.lMaintFirstClock = val2;
                            break;

                        case "Lang Flag 0":
                            // The cell holds hexadecimal text, so "1F" stores 31. Text with
                            // non-hex characters throws and is reported.
                            pmSave.MachineParameter.lLangFlag0 = Convert.ToUInt32(str, 16); break;
                        case "Lang Flag 1":
                            pmSave.MachineParameter.lLangFlag1 = Convert.ToUInt32(str, 16); break;
                        case "Software Version":
                            pmSave.MachineParameter.lSoftVerNum = IntToBcd(Convert.ToUInt32(str)); break;
                        case "Parameter Version":
                            pmSave.MachineParameter.lParaVerNum = IntToBcd(Convert.ToUInt32(str)); break;
                        case "SerialLockFlag2":
                            // Convert.ToByte accepts only 0–255, so 256 or a negative number
                            // throws and ends the check with -1.
                            pmSave.MachineParameter.bSerialLockFlag2 = Convert.ToByte(str); break;
                        case "Maintain Count":
                            pmSave.MachineParameter.lMaintCount = Convert.ToUInt32(str); break;
                        case "MaintFactoryLeave":
                            // Same three-part date packing, applied to lMaintFactoryLeave.
                            string[] sArray3 = str.Split('-');

                            uint uYear3 = Convert.ToUInt32(sArray3[0]);
                            uint uMon3 = Convert.ToUInt32(sArray3[1]);
                            uint uDay3 = Convert.ToUInt32(sArray3[2]);

                            uint val3 = pmSave.MachineParameter.lMaintFactoryLeave;
                            // Keeps the low 11 bits of lMaintFactoryLeave, as in the other date
                            // rows.
                            val3 &= 0x7FF;
                            val3 |= (((uYear3) & 0xFFF) << 20 | ((uMon3 & 0xF) << 16) |
                                                        ((uDay3 & 0x1F) << 11));

                            pmSave.MachineParameter.lMaintFactoryLeave = val3;
                            break;

                        case "Reserved[0]":
                            // Each reserved row writes the byte slot named in its flag, here slots
                            // 0 through 17. Each value must parse as a byte.
                            pmSave.MachineParameter.Reserved[0] = Convert.ToByte(str); break;
                        case "Reserved[1]":
                            pmSave.MachineParameter.Reserved[1] = Convert.ToByte(str); break;
                        case "Reserved[2]":
                            pmSave.MachineParameter.Reserved[2] = Convert.ToByte(str); break;
                        case "Reserved[3]":
                            pmSave.MachineParameter.Reserved[3] = Convert.ToByte(str); break;
                        case "Reserved[4]":
                            pmSave.MachineParameter.Reserved[4] = Convert.ToByte(str); break;
                        case "Reserved[5]":
                            pmSave.MachineParameter.Reserved[5] = Convert.ToByte(str); break;
                        case "Reserved[6]":
                            pmSave.MachineParameter.Reserved[6] = Convert.ToByte(str); break;
                        case "Reserved[7]":
                            pmSave.MachineParameter.Reserved[7] = Convert.ToByte(str); break;
                        case "Reserved[8]":
                            pmSave.MachineParameter.Reserved[8] = Convert.ToByte(str); break;
                        case "Reserved[9]":
                            pmSave.MachineParameter.Reserved[9] = Convert.ToByte(str); break;
                        case "Reserved[10]":
                            pmSave.MachineParameter.Reserved[10] = Convert.ToByte(str); break;
                        case "Reserved[11]":
                            pmSave.MachineParameter.Reserved[11] = Convert.ToByte(str); break;
                        case "Reserved[12]":
                            pmSave.MachineParameter.Reserved[12] = Convert.ToByte(str); break;
                        case "Reserved[13]":
                            pmSave.MachineParameter.Reserved[13] = Convert.ToByte(str); break;
                        case "Reserved[14]":
                            pmSave.MachineParameter.Reserved[14] = Convert.ToByte(str); break;
                        case "Reserved[15]":
                            pmSave.MachineParameter.Reserved[15] = Convert.ToByte(str); break;
                        case "Reserved[16]":
                            pmSave.MachineParameter.Reserved[16] = Convert.ToByte(str); break;
                        case "Reserved[17]":
                            pmSave.MachineParameter.Reserved[17] = Convert.ToByte(str); break;

                        default:
                            break;
                    }
                }
                catch
                {
                    // Returns on the first failing row, so later rows are not read and DataCrc is
                    // not recomputed for this call.
                    ShowMsg("Input wrong, click to show the input range");
                    return -1;
                }

            }

            // Runs only after all rows have been applied, so the serialized bytes hold every new
            // value. Any field changed after this point would not be covered by DataCrc.
            try
            {
                // 计算CRC，保存到结构体中
                byte[] machineDate = StructToBytes(pmSave.MachineParameter);
                // The bytes are taken from the structure before DataCrc is assigned, so they still
                // hold the previous DataCrc value.
                pmSave.MachineParameter.DataCrc = crc32c(machineDate, 124);
            }
            catch
            {
                // Failures while serializing or computing the CRC get their own message and the
                // same -1 result as an input error.
                ShowMsg("Data validation error");
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds the grid's rows from the file and, when bLoadData is true, fills them from p.
        /// Returns -1 if the file cannot be opened or read, and 0 otherwise. The rows are cleared
        /// first, so an earlier layout never mixes with the new one. Rows added before a read error
        /// stay in the grid.
        /// </summary>
        private int LoadSpTempGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            Grid.Rows.Clear();

            // Declared outside the try so the finally block can close whatever was opened before a
            // failure.
            FileStream aFile = null;
            StreamReader sr = null;
            try
            {
                // 打开文件
                aFile = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // Label lines are decoded as UTF-8.
                sr = new StreamReader(aFile, Encoding.GetEncoding("utf-8"));

                string nextLine;
                // iFlag becomes 1 once the start marker has been seen. From then on, every line
                // before the end marker becomes a row.
                int iFlag = 0;
                // Counts the rows added so far, which is also the index of the next row to label.
                int row = 0;

                // Example: the lines "A", "[SpTemp_Menu]", "X", "Y", "[SpTemp_Menu_End]", "Z" give
                // two rows, X and Y. Without an end marker, reading goes on to the end of the
                // file. An end marker that comes before the start marker stops reading with no
                // rows.
                for (nextLine = sr.ReadLine(); nextLine != null; nextLine = sr.ReadLine())
                {
                    // This test runs before the row test, so the end marker itself never becomes a
                    // row.
                    if (nextLine == "[SpTemp_Menu_End]")
                    {
                        break;//结束循环 
                    }

                    // This test comes before the start-marker test on purpose. The marker line
                    // itself sets iFlag only after the test, so it never becomes a row.
                    if (iFlag == 1)
                    {
                        // A second "[SpTemp_Menu]" line after the first would also be added as a
                        // row, because this test runs before the marker check.
                        Grid.Rows.Add();
                        // Only the header shows the label. The data cells stay empty until
                        // FillSpTempCol writes them.
                        Grid.Rows[row].HeaderCell.Value = nextLine;
                        row += 1;
                    }

                    if (nextLine == "[SpTemp_Menu]")
                    {
                        iFlag = 1;
                    }
                }
            }
            catch
            {
                // Covers failures to open or read the file and failures while adding rows. Every
                // case gives the same message.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // Closing the reader also closes the stream under it. The second close handles the
                // case where the reader was never created.
                if (sr != null) sr.Close();
                if (aFile != null) aFile.Close();
            }

            if (bLoadData)
            {
                // Filling happens only after the file is closed and all rows exist, because
                // FillSpTempCol walks every row of the grid.
                FillSpTempGrid(Grid, p);
            }
            return 0;
        }

        /// <summary>
        /// Column i shows p.SpliceTemp[i]. The grid must have at least SP_TEMP_MAX_COL columns,
        /// because indexing a missing cell throws and nothing here catches it.
        /// </summary>
        private void FillSpTempGrid(DataGridView Grid, ParameterModule p)
        {
            for (int i = 0; i < SP_TEMP_MAX_COL; ++i)
            {
                FillSpTempCol(Grid, p, i);
            }
        }

        /// <summary>
        /// Writes every row of column Cnt from template Cnt. The meaning of row i comes from
        /// SpTemp_Table[i].strFlag, so rows must be in table order. If the template's bModeDefine
        /// is 0, every cell in the column is set to an empty string. This also clears values left
        /// from an earlier fill.
        /// </summary>
        private void FillSpTempCol(DataGridView Grid, ParameterModule p, int Cnt)
        {
            // 按栏位添加参数值
            for (int i = 0; i < Grid.Rows.Count; ++i)
            {
                // Checked for each row, but the result is the same for all rows of one column.
                if (p.SpliceTemp[Cnt].bModeDefine != 0)
                {
                    switch (SpTemp_Table[i].strFlag)
                    {
                        case "EditTemplateName":
                            // The Edit rows use the stored value as an index into str_Enable. A
                            // value of 1 shows str_Enable[1]. A value outside the array's range
                            // throws.
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TemplateName];
                            break;

                        case "EditModeName":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ModeName];
                            break;

                        case "EditModeNote":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ModeNote];
                            break;

                        case "EditTargetLoss":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TargetLoss];
                            break;

                        case "EditAlignType":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.AlignType];
                            break;

                        case "EditFocusRate":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FocusRate];
                            break;

                        case "EditFiberMfd":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FiberMfd];
                            break;

                        case "EditArcAdjust":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ArcAdjust];
                            break;

                        case "EditPullTest":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.PullTest];
                            break;

                        case "EditEstimateOption":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.EstimateOption];
                            break;

                        case "EditLossLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.LossLimit];
                            break;

                        case "EditCoreLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.CoreLimit];
                            break;

                        case "EditCleaveLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.CleaveLimit];
                            break;

                        case "EditKerfOption":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.KerfOption];
                            break;

                        case "EditClearArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ClearArc];
                            break;

                        case "EditPreheatArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.PreheatArc];
                            break;

                        case "EditFuseArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseArc];
                            break;

                        case "EditTaperArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TaperArc];
                            break;

                        case "EditSecondArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.SecondArc];
                            break;

                        case "EditAgainArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.AgainArc];
                            break;

                        case "EditFuseExposal":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseExposal];
                            break;

                        case "EditFuseSpeed":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseSpeed];
                            break;

                        case "ModeIndex":
                            // Numeric fields like this one are shown as stored, with no scaling.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bModeIndex;
                            break;

                        case "ModeLock":
                            // Flag fields are shown as str_OnOff text: a stored 0 shows
                            // str_OnOff[0], a stored 1 shows str_OnOff[1].
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeLock)];
                            break;

                        case "ModeDefine":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeDefine)];
                            break;

                        case "ModeActive":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeActive)];
                            break;

                        case "TemplateIndex":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bTemplateIndex;
                            break;

                        case "SpliceType":
                            // The stored type code is used as an index into str_SpliceType.
                            Grid.Rows[i].Cells[Cnt].Value = str_SpliceType[Convert.ToInt32(p.SpliceTemp[Cnt].bSpliceType)];
                            break;

                        case "TargetLoss":
                            // Stored in tenths: a stored 25 shows as 2.5. Math.Round keeps the
                            // shown value to one decimal.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bTargetLoss) / 10.0, 1);
                            break;

                        case "AlignType":
                            // The stored align code is used as an index into str_AlignType.
                            Grid.Rows[i].Cells[Cnt].Value = str_AlignType[Convert.ToInt32(p.SpliceTemp[Cnt].bAlignType)];
                            break;

                        case "LeftFocusRate":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bLeftFocus;
                            break;

                        case "RightFocusRate":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bRightFocus;
                            break;

                        case "LeftMFD":
                            // Also in tenths, so a stored 90 shows as 9.0. The right side below
                            // uses the same scale.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLeftMfd) / 10.0, 1);
                            break;

                        case "RightMFD":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bRightMfd) / 10.0, 1);
                            break;

                        case "ArcAdjust":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bArcAdjust)];
                            break;

                        case "PullTest":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bPullTest)];
                            break;

                        case "LossEstimate":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bLossEstimate)];
                            break;

                        case "MinLoss":
                            // Stored in hundredths: a stored 15 shows as 0.15, rounded to two
                            // decimals. The loss limit below uses the same scale.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLossMin) / 100.0, 2);
                            break;

                        case "LossLimit":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLossLimit) / 100.0, 2);
                            break;

                        case "CoreAngleLimit":
                            // The two angle limits are in tenths: a stored 10 shows as 1.0.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bCoreLimit) / 10.0, 1);
                            break;

                        case "CleaveAngleLimit":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bCleaveLimit) / 10.0, 1);
                            break;

                        case "GapPosition":
                            // Shown relative to 50: a stored 45 shows as -5, and 50 shows as 0.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfOff - 50;
                            break;

                        case "Gap":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfGap;
                            break;

                        case "Overlap":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfOverlap;
                            break;

                        case "ClearArcValue":
                            // Each arc has three rows: intensity, time unit and time count. The
                            // unit is an index into str_MsS, and the other two are shown as
                            // stored.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcClearArc.bIntensOff;
                            break;

                        case "ClearArcUnit":
                            // The stored unit code picks the str_MsS text.
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcClearArc.bTimeUnit)];
                            break;

                        case "ClearArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcClearArc.wTimeCount;
                            break;

                        case "PreheatArcValue":
                            // The preheat arc uses the same three-row layout as the clear arc.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcPreheatArc.bIntensOff;
                            break;

                        case "PreheatArcUnit":
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcPreheatArc.bTimeUnit)];
                            break;

                        case "PreheatArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcPreheatArc.wTimeCount;
                            break;

                        case "FuseArcValue":
                            // The fuse arc uses the same value, unit and time layout.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcFuseArc.bIntensOff;
                            break;

                        case "FuseArcUnit":
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcFuseArc.bTimeUnit)];
                            break;

                        case "FuseArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcFuseArc.wTimeCount;
                            break;

                        case "TaperArcValue":
                            // The taper arc uses the same value, unit and time layout.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcTaperArc.bIntensOff;
                            break;

                        case "TaperArcUnit":
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcTaperArc.bTimeUnit)];
                            break;

                        case "TaperArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcTaperArc.wTimeCount;
                            break;

                        case "SecondArcValue":
                            // The second arc uses the same value, unit and time layout.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcSecondArc.bIntensOff;
                            break;

                        case "SecondArcUnit":
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcSecondArc.bTimeUnit)];
                            break;

                        case "SecondArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcSecondArc.wTimeCount;
                            break;

                        case "AgainArcValue":
                            // The again arc uses the same value, unit and time layout.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcAgainArc.bIntensOff;
                            break;

                        case "AgainArcUnit":
                            Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcAgainArc.bTimeUnit)];
                            break;

                        case "AgainArcTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcAgainArc.wTimeCount;
                            break;

                        case "ExposalTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bFuseExposal;
                            break;

                        case "FuseMotorSpeed":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bFuseSpeed;
                            break;

                        case "TaperEnable":
                            // On/off text comes from str_OnOff, indexed by the stored flag.
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bTaperEnable)];
                            break;

                        case "TaperMotorSpeed":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bTaperSpeed;
                            break;

                        case "TaperWaitTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wTaperWait;
                            break;

                        case "TaperLength":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wTaperLength;
                            break;

                        case "SecondOnTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wSecondOn;
                            break;

                        case "SecondOffTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wSecondOff;
                            break;

                        case "Template":
                            // The name bytes are decoded with Encoding.Default, whose code page
                            // depends on the runtime and the system settings. The same bytes can
                            // therefore show differently on different machines. The mode name and
                            // note below are decoded the same way.
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].TemplateName);
                            break;

                        case "Name":
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].ModeName);
                            break;

                        case "Note":
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].ModeNote);
                            break;

                        case "Reserved[0]":
                            // Reserved bytes 0 through 28 are shown raw, one row per slot named in
                            // the flag.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[0];
                            break;

                        case "Reserved[1]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[1];
                            break;

                        case "Reserved[2]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[2];
                            break;

                        case "Reserved[3]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[3];
                            break;

                        case "Reserved[4]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[4];
                            break;

                        case "Reserved[5]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[5];
                            break;

                        case "Reserved[6]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[6];
                            break;

                        case "Reserved[7]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[7];
                            break;

                        case "Reserved[8]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[8];
                            break;

                        case "Reserved[9]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[9];
                            break;

                        case "Reserved[10]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[10];
                            break;

                        case "Reserved[11]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[11];
                            break;

                        case "Reserved[12]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[12];
                            break;

                        case "Reserved[13]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[13];
                            break;

                        case "Reserved[14]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[14];
                            break;

                        case "Reserved[15]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[15];
                            break;

                        case "Reserved[16]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[16];
                            break;

                        case "Reserved[17]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[17];
                            break;

                        case "Reserved[18]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[18];
                            break;

                        case "Reserved[19]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[19];
                            break;

                        case "Reserved[20]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[20];
                            break;

                        case "Reserved[21]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[21];
                            break;

                        case "Reserved[22]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[22];
                            break;

                        case "Reserved[23]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[23];
                            break;

                        case "Reserved[24]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[24];
                            break;

                        case "Reserved[25]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[25];
                            break;

                        case "Reserved[26]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[26];
                            break;

                        case "Reserved[27]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[27];
                            break;

                        case "Reserved[28]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[28];
                            break;

                        default:
                            // Rows whose flag has no case are blanked so they never keep a value
                            // from an earlier fill.
                            Grid.Rows[i].Cells[Cnt].Value = "";
                            break;
                    }
                }
                else
                {
                    // An undefined template gives an all-blank column, including its ModeDefine
                    // row.
                    Grid.Rows[i].Cells[Cnt].Value = "";
                }
            }
        }

    }
}
