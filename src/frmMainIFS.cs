/*
 * Fills a DataGridView with splice-mode parameters: LoadSpliceModeGrid builds one header row per
 * label line read from a UTF-8 text file, then optionally calls FillSpliceModeGrid, which fills
 * each column through FillSpModeCol from the matching p.SpliceMode entry. Row i's content is
 * chosen by SpMode_Table[i].strFlag, not by the header text, so the label lines in the file and
 * the entries of SpMode_Table must be in the same order. The form's iUserType decides which end
 * marker stops the label list, so some user types get extra rows. StructToBytes is a separate
 * helper that turns a struct into its marshaled byte layout.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace F11temp
{
    public partial class frmMainIFS : Form
    {
        /// <summary>
        /// Returns the struct's unmanaged (marshaled) layout as a byte array by staging it in a
        /// temporary unmanaged block, copying that block out, then freeing it; the result follows
        /// the struct's StructLayout and marshaling attributes, including any padding.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            // Marshal.SizeOf gives the marshaled size, which can differ from the managed size; the
            // unmanaged block and the returned array are both exactly this length.
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structObj, intPtr, true);
            // The copy must come before FreeHGlobal; after this line the managed array holds its
            // own bytes and does not depend on the unmanaged block.
            Marshal.Copy(intPtr, bytes, 0, size);
            Marshal.FreeHGlobal(intPtr);
            return bytes;
        }

        /// <summary>
        /// Returns -1 after showing a message if reading the label file throws, otherwise 0. Only
        /// lines after "[SpMode_Menu]" become rows. Example file: "[SpMode_Menu]", "Name", "Note",
        /// "[SpMode_Menu_End]", "ModeIndex", "[SpMode_Ex_Menu_End]". For iUserType 0, 1 or 4 this
        /// yields two rows, Name and Note. For 2 or 3 it yields three rows, Name, Note and
        /// ModeIndex. For any other iUserType no end marker is checked, so every later line up to
        /// end of file becomes a row, the marker lines included.
        /// </summary>
        private int LoadSpliceModeGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Clearing first keeps repeated loads from appending rows, and it leaves the grid
            // empty if the file then fails to open.
            Grid.Rows.Clear();
            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream, Encoding.GetEncoding("utf-8"));
                string strLine = streamReader.ReadLine();
                int iFlag = 0;
                int iIndex = 0;
                while (strLine != null)
                {
                    // The end marker is tested before a row is added, so the marker line that
                    // stops the loop never becomes a row itself.
                    if (iUserType == 1 || iUserType == 0 || iUserType == 4)
                    {
                        if (strLine == "[SpMode_Menu_End]")
                        {
                            break;
                        }
                    }
                    else if (iUserType == 2 || iUserType == 3)
                    {
                        // User types 2 and 3 step past "[SpMode_Menu_End]" by reading the next
                        // line in its place. That next line then goes through the row and marker
                        // checks below as if it had been read normally, so the ordinary end marker
                        // itself never becomes a row.
                        if (strLine == "[SpMode_Menu_End]")
                        {
                            strLine = streamReader.ReadLine();
                        }
                        if (strLine == "[SpMode_Ex_Menu_End]")
                        {
                            break;
                        }
                    }
                    // The flag is tested before it is set further down, so the "[SpMode_Menu]"
                    // line itself is skipped, and only lines after it are added.
                    if (iFlag == 1)
                    {
                        Grid.Rows.Add();
                        // Because the grid was cleared, Rows.Add appends at position iIndex, so
                        // this index addresses the row just added; row order equals the order of
                        // lines in the file.
                        Grid.Rows[iIndex].HeaderCell.Value = strLine;
                        iIndex++;
                    }
                    if (strLine == "[SpMode_Menu]")
                    {
                        iFlag = 1;
                    }
                    strLine = streamReader.ReadLine();
                }
            }
            catch
            {
                // Any exception in the try block lands here, whether it comes from opening,
                // reading or adding rows. Rows added before the failure stay in the grid, and the
                // fill step is skipped.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // The reader is closed first. The stream is closed as well, which also covers the
                // case where opening succeeded but creating the reader did not; closing an already
                // closed stream has no further effect.
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            // With bLoadData false the grid keeps only its header labels and all cells stay empty.
            if (bLoadData)
            {
                FillSpliceModeGrid(Grid, p);
            }
            return 0;
        }

        /// <summary>
        /// Fills columns 0 to SP_MODE_MAX_COL - 1, one splice mode per column. This needs at least
        /// that many grid columns and p.SpliceMode entries; column n always shows SpliceMode[n].
        /// </summary>
        private void FillSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            for (int i = 0; i < SP_MODE_MAX_COL; i++)
            {
                FillSpModeCol(Grid, p, i);
            }
        }

        /// <summary>
        /// Fills column Cnt row by row. Each row's value is chosen by SpMode_Table[i].strFlag, so
        /// SpMode_Table needs at least Grid.Rows.Count entries in the same order as the label file.
        /// If the mode's bModeDefine is zero, every cell in the column is set to an empty string.
        /// </summary>
        private void FillSpModeCol(DataGridView Grid, ParameterModule p, int Cnt)
        {
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // This test depends only on Cnt, so it has the same result on every row of the
                // column; an undefined mode blanks the whole column.
                if (Convert.ToInt32(p.SpliceMode[Cnt].bModeDefine) != 0)
                {
                    // Every matched case ends in continue, which moves on to the next row and
                    // skips the blank assignment after the switch; only unmatched flags reach that
                    // line.
                    switch (SpMode_Table[i].strFlag)
                    {
                        case "Template":
                            // Fixed byte buffers are decoded with Encoding.Default, the platform
                            // default encoding. Any zero padding bytes in the buffer stay in the
                            // string as '\0' characters, because GetString does not stop at a zero
                            // byte.
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].TemplateName);
                            continue;
                        case "Name":
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].ModeName);
                            continue;
                        case "Note":
                            Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].ModeNote);
                            continue;
                        case "Splice Type":
                            // The stored byte is used directly as an index into str_SpliceType. A
                            // value past the end of that array throws IndexOutOfRangeException,
                            // and nothing in this method catches it.
                            Grid.Rows[i].Cells[Cnt].Value = str_SpliceType[Convert.ToInt32(p.SpliceMode[Cnt].bSpliceType)];
                            continue;
                        case "Target Loss":
                            // The target loss is stored in tenths: a raw value of 3 is shown as
                            // 0.3, rounded to one decimal place.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bTargetLoss) / 10.0, 1);
                            continue;
                        case "Align Type":
                            // The raw align-type byte is used as an index into str_AlignType, in
                            // the same way as the splice type above.
                            Grid.Rows[i].Cells[Cnt].Value = str_AlignType[Convert.ToInt32(p.SpliceMode[Cnt].bAlignType)];
                            continue;
                        case "Left Focus Rate":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bLeftFocus;
                            continue;
                        case "Right Focus Rate":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bRightFocus;
                            continue;
                        case "Left MFD":
                            // The MFD values are also stored in tenths: a raw 92 is shown as 9.2,
                            // and the right-side MFD below uses the same scale.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bLeftMfd) / 10.0, 1);
                            continue;
                        case "Right MFD":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bRightMfd) / 10.0, 1);
                            continue;
                        case "Arc Adjust":
                            // Arc Adjust, Pull Test and Loss Estimate all use the raw value as an
                            // index into str_OnOff, so 0 selects the first entry and 1 the second.
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bArcAdjust)];
                            continue;
                        case "Pull Test":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bPullTest)];
                            continue;
                        case "Loss Estimate":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bLossEstimate)];
                            continue;
                        case "Min Loss":
                            // The minimum loss and the loss limit below are stored in hundredths:
                            // a raw 5 is shown as 0.05, and a raw 20 as 0.2.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bLossMin) / 100.0, 2);
                            continue;
                        case "Loss Limit":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bLossLimit) / 100.0, 2);
                            continue;
                        case "Core Angle Limit":
                            // The core and cleave angle limits are stored in tenths: a raw 10 is
                            // shown as 1.0.
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bCoreLimit) / 10.0, 1);
                            continue;
                        case "Cleave Angle Limit":
                            Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceMode[Cnt].bCleaveLimit) / 10.0, 1);
                            continue;
                        case "Gap Position":
                            // The gap position is stored with an offset of 50, which is removed
                            // for display: a raw 50 is shown as 0, a raw 45 as -5, and a raw 60 as
                            // 10.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bKerfOff - 50;
                            continue;
                        case "Gap":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bKerfGap;
                            continue;
                        case "Overlap":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bKerfOverlap;
                            continue;
                        case "Clear Arc Value":
                            // Each arc stage (clear, preheat, fuse, taper, second, again) fills
                            // two rows: bIntensOff for its Value row and wTimeCount for its Time
                            // row. Both are shown unscaled.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcClearArc.bIntensOff;
                            continue;
                        case "Clear Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcClearArc.wTimeCount;
                            continue;
                        case "Preh Arc Value":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcPreheatArc.bIntensOff;
                            continue;
                        case "Preh Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcPreheatArc.wTimeCount;
                            continue;
                        case "Fuse Arc Value":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcFuseArc.bIntensOff;
                            continue;
                        case "Fuse Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcFuseArc.wTimeCount;
                            continue;
                        case "Taper Arc Value":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcTaperArc.bIntensOff;
                            continue;
                        case "Taper Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcTaperArc.wTimeCount;
                            continue;
                        case "Second Arc Value":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcSecondArc.bIntensOff;
                            continue;
                        case "Second Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcSecondArc.wTimeCount;
                            continue;
                        case "Again Arc Value":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcAgainArc.bIntensOff;
                            continue;
                        case "Again Arc Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].arcAgainArc.wTimeCount;
                            continue;
                        case "Exposal Time":
                            // From here to the taper and second-arc timing rows, values are shown
                            // raw, except Taper Enable, which goes through str_OnOff.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bFuseExposal;
                            continue;
                        case "Fuse Motor Speed":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bFuseSpeed;
                            continue;
                        case "Taper Enable":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bTaperEnable)];
                            continue;
                        case "Taper Motor Speed":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bTaperSpeed;
                            continue;
                        case "Taper Wait Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].wTaperWait;
                            continue;
                        case "Taper Length":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].wTaperLength;
                            continue;
                        case "Second On Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].wSecondOn;
                            continue;
                        case "Second Off Time":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].wSecondOff;
                            continue;
                        case "EditTemplateName":
                            // Each Edit* row uses the matching propModeProp field directly as an
                            // index into str_Enable, without Convert. A field value outside the
                            // range of str_Enable throws IndexOutOfRangeException.
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TemplateName];
                            continue;
                        case "EditModeName":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ModeName];
                            continue;
                        case "EditModeNote":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ModeNote];
                            continue;
                        case "EditTargetLoss":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TargetLoss];
                            continue;
                        case "EditAlignType":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.AlignType];
                            continue;
                        case "EditFocusRate":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FocusRate];
                            continue;
                        case "EditFiberMfd":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FiberMfd];
                            continue;
                        case "EditArcAdjust":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ArcAdjust];
                            continue;
                        case "EditPullTest":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.PullTest];
                            continue;
                        case "EditEstimateOption":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.EstimateOption];
                            continue;
                        case "EditLossLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.LossLimit];
                            continue;
                        case "EditCoreLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.CoreLimit];
                            continue;
                        case "EditCleaveLimit":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.CleaveLimit];
                            continue;
                        case "EditKerfOption":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.KerfOption];
                            continue;
                        case "EditClearArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ClearArc];
                            continue;
                        case "EditPreheatArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.PreheatArc];
                            continue;
                        case "EditFuseArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseArc];
                            continue;
                        case "EditTaperArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TaperArc];
                            continue;
                        case "EditSecondArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.SecondArc];
                            continue;
                        case "EditAgainArc":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.AgainArc];
                            continue;
                        case "EditFuseExposal":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseExposal];
                            continue;
                        case "EditFuseSpeed":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseSpeed];
                            continue;
                        case "ModeIndex":
                            // The mode and template index bytes are shown as raw numbers.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bModeIndex;
                            continue;
                        case "ModeLock":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeLock)];
                            continue;
                        case "ModeDefine":
                            // This row is reached only when bModeDefine is nonzero, so it never
                            // displays str_OnOff[0]. For example, a value of 1 shows str_OnOff[1].
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeDefine)];
                            continue;
                        case "ModeActive":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeActive)];
                            continue;
                        case "TemplateIndex":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].bTemplateIndex;
                            continue;
                        case "Reserved[0]":
                            // Reserved bytes 0 to 28 each get their own row and are shown as raw
                            // numbers. A row naming an index beyond the Reserved array's length
                            // would throw an exception.
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[0];
                            continue;
                        case "Reserved[1]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[1];
                            continue;
                        case "Reserved[2]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[2];
                            continue;
                        case "Reserved[3]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[3];
                            continue;
                        case "Reserved[4]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[4];
                            continue;
                        case "Reserved[5]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[5];
                            continue;
                        case "Reserved[6]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[6];
                            continue;
                        case "Reserved[7]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[7];
                            continue;
                        case "Reserved[8]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[8];
                            continue;
                        case "Reserved[9]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[9];
                            continue;
                        case "Reserved[10]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[10];
                            continue;
                        case "Reserved[11]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[11];
                            continue;
                        case "Reserved[12]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[12];
                            continue;
                        case "Reserved[13]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[13];
                            continue;
                        case "Reserved[14]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[14];
                            continue;
                        case "Reserved[15]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[15];
                            continue;
                        case "Reserved[16]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[16];
                            continue;
                        case "Reserved[17]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[17];
                            continue;
                        case "Reserved[18]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[18];
                            continue;
                        case "Reserved[19]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[19];
                            continue;
                        case "Reserved[20]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[20];
                            continue;
                        case "Reserved[21]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[21];
                            continue;
                        case "Reserved[22]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[22];
                            continue;
                        case "Reserved[23]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[23];
                            continue;
                        case "Reserved[24]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[24];
                            continue;
                        case "Reserved[25]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[25];
                            continue;
                        case "Reserved[26]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[26];
                            continue;
                        case "Reserved[27]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[27];
                            continue;
                        case "Reserved[28]":
                            Grid.Rows[i].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[28];
                            continue;
                    }
                    // A strFlag that matches no case, including an empty one, leaves a blank cell
                    // instead of the previous value.
                    Grid.Rows[i].Cells[Cnt].Value = "";
                }
                else
                {
                    // An undefined mode shows blank cells in every row, so stale values from an
                    // earlier fill do not remain in the column.
                    Grid.Rows[i].Cells[Cnt].Value = "";
                }
            }
        }
    }
}
