/*
 * Drives the editor window as the program creates it, through real parameter files in the temp
 * folder. Each test builds a module from EmptyModule, sets a few fields, writes it with
 * StructToBytes and opens it with OpenParameterFile. Cells are found by the row titles the
 * language file supplies, so that file must sit beside the assembly. Save tests type text into
 * cells, call SaveParameterFile and read the result back with BytesToStruct to check the stored
 * numbers and CRCs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using F11temp;
using Xunit;

namespace F11temp.Tests
{
    public class ParameterEditorTests
    {
        // The window as the program starts it, with the user type as its first argument.
        static frmMainIFS Start(params string[] args)
        {
            // Same parsing as the command line: no argument, or a value outside 0 to 4, gives user
            // type 0.
            return Program.CreateForm(args);
        }

        static string Write(ParameterModule module)
        {
            // GetTempFileName creates an empty file, and WriteAllBytes then replaces its contents.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, frmMainIFS.StructToBytes(module));
            return path;
        }

        static ParameterModule Read(string path)
        {
            return (ParameterModule)frmMainIFS.BytesToStruct(File.ReadAllBytes(path), typeof(ParameterModule));
        }

        // The row whose title is the given text.
        static DataGridViewRow Row(DataGridView grid, string title)
        {
            // Single throws when no row, or more than one, has the title, so a changed title in
            // the language file fails here.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.HeaderCell.Value == title);
        }

        static object Cell(DataGridView grid, string title, int col = 0)
        {
            return Row(grid, title).Cells[col].Value;
        }

        static void Edit(DataGridView grid, string title, string text)
        {
            // Sets the cell as if typed. Nothing reaches pmSave until SaveParameterFile runs the
            // Check methods.
            Row(grid, title).Cells[0].Value = text;
        }

        [Fact]
        public void StartShowsTitlesWithEmptyCells()
        {
            using (frmMainIFS form = Start())
            {
                // User type 0 shows only the 40 core rows, ending at Second Off Time.
                Assert.Equal(40, form.dgvSpliceMode.Rows.Count);
                Assert.Equal("Template", form.dgvSpliceMode.Rows[0].HeaderCell.Value);
                Assert.Equal("Second Off Time", form.dgvSpliceMode.Rows[39].HeaderCell.Value);
                Assert.Equal(frmMainIFS.SP_MODE_MAX_COL, form.dgvSpliceMode.Columns.Count);
                // 73 names plus 29 Reserved rows.
                Assert.Equal(102, form.dgvSpliceTemp.Rows.Count);
                Assert.Equal(58, form.dgvOption.Rows.Count);
                Assert.Equal(43, form.dgvMachine.Rows.Count);
                // Cells stay null until a file is opened, because the constructor loads the grids
                // without data.
                Assert.Null(form.dgvOption.Rows[0].Cells[0].Value);
            }
            using (frmMainIFS form = Start("2"))
            {
                // User type 2 adds 27 edit and index rows and 29 Reserved rows: 40 + 27 + 29 = 96.
                Assert.Equal(96, form.dgvSpliceMode.Rows.Count);
                // The title differs from the flag EditTemplateName, since it comes from the
                // language file.
                Assert.Equal("Edit Template Name", form.dgvSpliceMode.Rows[40].HeaderCell.Value);
                Assert.Equal("Reserved 28", form.dgvSpliceMode.Rows[95].HeaderCell.Value);
            }
        }

        [Fact]
        public void OpenFillsSpliceModeGrid()
        {
            // Every array is allocated at its SizeConst, so indexes such as Reserved[28] can be
            // set directly.
            ParameterModule module = frmMainIFS.EmptyModule();
            module.SpliceMode[0].bModeDefine = 1;
            // The 7 ASCII bytes fill the front of the 17-byte array, and the other 10 stay zero.
            Encoding.ASCII.GetBytes("SM-G652").CopyTo(module.SpliceMode[0].ModeName, 0);
            module.SpliceMode[0].bSpliceType = 1;
            module.SpliceMode[0].bTargetLoss = 5;
            module.SpliceMode[0].bLossLimit = 12;
            module.SpliceMode[0].bKerfOff = 45;
            module.SpliceMode[0].arcFuseArc.wTimeCount = 1500;
            module.SpliceMode[0].bModeLock = 1;
            module.SpliceMode[0].Reserved[28] = 9;
            // Mode 1 keeps bModeDefine 0, so this value must not appear in its column.
            module.SpliceMode[1].bTargetLoss = 7;
            using (frmMainIFS form = Start("2"))
            {
                form.OpenParameterFile(Write(module));
                DataGridView grid = form.dgvSpliceMode;
                // The cell holds all 17 bytes as text, so the trailing NULs are trimmed before
                // comparing.
                Assert.Equal("SM-G652", ((string)Cell(grid, "Name")).TrimEnd('\0'));
                Assert.Equal("MM", Cell(grid, "Splice Type"));
                // Stored 5 is expected as 0.5 and stored 12 as 0.12, so these two rows use
                // different scales.
                Assert.Equal(0.5, (double)Cell(grid, "Target Loss (dB)"));
                Assert.Equal(0.12, (double)Cell(grid, "Loss Limit (dB)"));
                // Stored 45 is expected as -5.
                Assert.Equal(-5, (int)Cell(grid, "Gap Position"));
                Assert.Equal((ushort)1500, Cell(grid, "Fuse Arc Time"));
                Assert.Equal("On", Cell(grid, "Mode Lock"));
                // The last of the 29 Reserved bytes, row 95.
                Assert.Equal((byte)9, Cell(grid, "Reserved 28"));
                // An undefined mode is an empty column.
                Assert.Equal("", Cell(grid, "Target Loss (dB)", 1));
            }
        }

        [Fact]
        public void OpenFillsTemplateGrid()
        {
            ParameterModule module = frmMainIFS.EmptyModule();
            module.SpliceTemp[2].bModeDefine = 1;
            // 1 indexes str_Enable, giving Enabled.
            module.SpliceTemp[2].propModeProp.TemplateName = 1;
            // 1 indexes str_MsS, giving s.
            module.SpliceTemp[2].arcClearArc.bTimeUnit = 1;
            module.SpliceTemp[2].arcClearArc.wTimeCount = 30;
            module.SpliceTemp[2].bLeftMfd = 92;
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(Write(module));
                DataGridView grid = form.dgvSpliceTemp;
                Assert.Equal("Enabled", Cell(grid, "Edit Template Name", 2));
                Assert.Equal("s", Cell(grid, "Clear Arc Time Unit", 2));
                Assert.Equal((ushort)30, Cell(grid, "Clear Arc Time", 2));
                Assert.Equal(9.2, (double)Cell(grid, "Left MFD (um)", 2));
                // Template 0 is undefined, so even its unit row is an empty string.
                Assert.Equal("", Cell(grid, "Clear Arc Time Unit", 0));
            }
        }

        [Fact]
        public void OpenFillsOptionGrid()
        {
            ParameterModule module = frmMainIFS.EmptyModule();
            module.SpliceOptionParameter.lEnableAutoStart = 1;
            module.SpliceOptionParameter.lFbrImgGap = 2;
            module.SpliceOptionParameter.lAdjustAutoAim = 1;
            // Reserved rows have the Int type, so the byte 7 comes back as the uint 7.
            module.SpliceOptionParameter.Reserved[35] = 7;
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(Write(module));
                DataGridView grid = form.dgvOption;
                Assert.Equal("On", Cell(grid, "Auto Start"));
                Assert.Equal("Off", Cell(grid, "Pause 1"));
                // XY is stored 1-based: 2 is the second view, and 0 falls back to the first.
                Assert.Equal("Y", Cell(grid, "Fibre Image Gap Set"));
                Assert.Equal("X", Cell(grid, "Fibre Image Arc"));
                Assert.Equal("On", Cell(grid, "Adjust Auto Aim"));
                Assert.Equal(7u, Cell(grid, "Reserved 35"));
            }
        }

        [Fact]
        public void OpenFillsMachineGrid()
        {
            ParameterModule module = frmMainIFS.EmptyModule();
            // Index 7 of str_Language is Korean.
            module.MachineParameter.lCurLangType = 7;
            // BCD, expected as the decimal 1234.
            module.MachineParameter.lSysPassWord = 0x1234;
            // Expected as 2024-12-11. First Maintenance keeps 0, which is expected as 1970-1-1.
            module.MachineParameter.lMaintLastClock = 0x7E8C5800;
            module.MachineParameter.lLangFlag0 = 255;
            // Together with the next line, expected as 01200345678 in the single serial row.
            module.MachineParameter.lMachSerNumF3 = 0x12;
            module.MachineParameter.lMachSerNum = 0x345678;
            module.MachineParameter.Reserved[17] = 4;
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(Write(module));
                DataGridView grid = form.dgvMachine;
                Assert.Equal("Korean", Cell(grid, "Language"));
                Assert.Equal(1234u, Cell(grid, "Password"));
                Assert.Equal("2024-12-11", Cell(grid, "Last Maintenance"));
                Assert.Equal("1970-1-1", Cell(grid, "First Maintenance"));
                Assert.Equal("ff", Cell(grid, "Language Flag 0"));
                Assert.Equal("01200345678", Cell(grid, "Machine Serial Number"));
                Assert.Equal((byte)4, Cell(grid, "Reserved 17"));

                // An old machine has no serial prefix.
                module.MachineParameter.lMachSerNumF3 = 0xFFFF;
                // Reopening reloads every grid from the new file.
                form.OpenParameterFile(Write(module));
                Assert.Equal("00000345678", Cell(grid, "Machine Serial Number"));
            }
        }

        [Fact]
        public void SaveWritesEditedOptionAndMachineWithCrc()
        {
            // 0xE3069283 is the standard CRC-32C check value for the ASCII digits 1 to 9.
            Assert.Equal(0xE3069283u, frmMainIFS.crc32c(Encoding.ASCII.GetBytes("123456789"), 9));

            ParameterModule module = frmMainIFS.EmptyModule();
            module.SpliceMode[3].bModeDefine = 1;
            // No grid edit touches this mode value, so it shows whether modes are kept.
            module.SpliceMode[3].bKerfGap = 15;
            // Low bits 0x123 beside the date, which must survive the date edit.
            module.MachineParameter.lMaintLastClock = 0x7E8C5800 | 0x123;
            string opened = Write(module);
            string saved = Path.GetTempFileName();
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(opened);
                Edit(form.dgvOption, "Pause 2", "On");
                // Index 2 of str_XY, saved 1-based as 3.
                Edit(form.dgvOption, "Fibre Image Estimate", "X/Y");
                Edit(form.dgvMachine, "Password", "4321");
                Edit(form.dgvMachine, "Last Maintenance", "2023-5-17");
                // Index 1 of str_TU.
                Edit(form.dgvMachine, "Temperature Unit", "Fahrenheit");
                form.SaveParameterFile(saved);
            }
            ParameterModule result = Read(saved);
            Assert.Equal(1u, result.SpliceOptionParameter.lEnablePauseTwo);
            Assert.Equal(3u, result.SpliceOptionParameter.lFbrImgEst);
            Assert.Equal(0x4321u, result.MachineParameter.lSysPassWord);
            // The date bits change while 0x123 stays.
            Assert.Equal(0x7E758800u | 0x123, result.MachineParameter.lMaintLastClock);
            Assert.Equal(1u, result.MachineParameter.lTempValueUnit);
            // Each CRC covers the first 124 bytes of its 128-byte block, everything before
            // DataCrc.
            Assert.Equal(frmMainIFS.crc32c(frmMainIFS.StructToBytes(result.SpliceOptionParameter), 124), result.SpliceOptionParameter.DataCrc);
            Assert.Equal(frmMainIFS.crc32c(frmMainIFS.StructToBytes(result.MachineParameter), 124), result.MachineParameter.DataCrc);
            Assert.NotEqual(0u, result.MachineParameter.DataCrc);
            // Modes and templates are written as they were opened.
            int modes = File.ReadAllBytes(saved).Length - 256;
            // 9984 - 256 = 9600 bytes: all 40 modes and 20 templates must match the opened file
            // byte for byte.
            Assert.Equal(File.ReadAllBytes(opened).Take(modes), File.ReadAllBytes(saved).Take(modes));
        }

        [Fact]
        public void UnmatchedOnOffOrXYTextFallsBack()
        {
            string saved = Path.GetTempFileName();
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(Write(frmMainIFS.EmptyModule()));
                Edit(form.dgvOption, "Auto Start", "On");
                // Text outside str_OnOff is stored as 0.
                Edit(form.dgvOption, "Pause 1", "Maybe");
                Edit(form.dgvOption, "Arc Compensation Temperature", "Off");
                // Text outside str_XY is stored as 1, the first view.
                Edit(form.dgvOption, "Fibre Image Gap Set", "Z");
                form.SaveParameterFile(saved);
            }
            ParameterModule result = Read(saved);
            Assert.Equal(1u, result.SpliceOptionParameter.lEnableAutoStart);
            Assert.Equal(0u, result.SpliceOptionParameter.lEnablePauseOne);
            Assert.Equal(1u, result.SpliceOptionParameter.lFbrImgGap);
        }

        [Fact]
        public void OpenRefusesWrongLengthFileAndMissingLanguageFile()
        {
            ParameterModule module = frmMainIFS.EmptyModule();
            module.SpliceOptionParameter.lEnableAutoStart = 1;
            string good = Write(module);
            string shortFile = Path.GetTempFileName();
            // 100 bytes, far short of the 9984 a module takes.
            File.WriteAllBytes(shortFile, new byte[100]);
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(good);
                // The failed open must leave the grids and pmSave as the good file set them.
                form.OpenParameterFile(shortFile);
                Assert.Equal("Open file error", form.lblStatus.Text);
                Assert.Equal("On", Cell(form.dgvOption, "Auto Start"));
                Assert.Equal(1u, form.pmSave.SpliceOptionParameter.lEnableAutoStart);
            }
            using (frmMainIFS form = Start())
            {
                // With the language file missing, opening a valid file still reports Open file
                // error and leaves the option grid with no rows.
                form.langFile = Path.Combine(Path.GetTempPath(), "no-such-language.txt");
                form.OpenParameterFile(good);
                Assert.Equal("Open file error", form.lblStatus.Text);
                Assert.Equal(0, form.dgvOption.Rows.Count);
            }
        }

        /// <summary>
        /// 300 does not fit a Reserved byte, and Monitor Shutdown may not be empty.
        /// </summary>
        [Theory]
        [InlineData("option", "Reserved 0", "300")]
        [InlineData("machine", "Monitor Shutdown", "")]
        public void SaveRefusesBadInput(string gridName, string title, string text)
        {
            // A fresh name that does not exist yet. GetTempFileName would create the file and
            // defeat the File.Exists check.
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            using (frmMainIFS form = Start())
            {
                form.OpenParameterFile(Write(frmMainIFS.EmptyModule()));
                Edit(gridName == "option" ? form.dgvOption : form.dgvMachine, title, text);
                form.SaveParameterFile(saved);
                // A refusal is reported in the status bar, and no file is written.
                Assert.Equal("Input wrong, click to show the input range", form.lblStatus.Text);
            }
            Assert.False(File.Exists(saved));
        }
    }
}
