/*
 * Builds the row lists of the four grids as tabStruct arrays, where an entry's position is its row
 * index. Table makes each list from named flags followed by numbered Reserved entries.
 * SpMode_Table has 40 core rows, 27 edit and index rows and 29 Reserved rows, 96 in all.
 * SpTemp_Table lists the same fields in another order with extra arc unit rows. Only the option
 * table gives its entries a type other than None.
 */
using System.Linq;
using System.Windows.Forms;

namespace F11temp
{
    /// <summary>
    /// One grid row: the field it shows (strFlag) and, for the option grid, how it is shown.
    /// </summary>
    public struct tabStruct
    {
        /// <summary>
        /// The flag name, not the shown title. Titles come from the language file, so the
        /// Reserved[28] entry is titled Reserved 28.
        /// </summary>
        public string strFlag;
        /// <summary>
        /// An enumType cast to int: None 0, OnOff 1, XY 2, Int 3.
        /// </summary>
        public int type;
    }

    /// <summary>
    /// How an option row is shown and read back. None is for tables that do not use the type.
    /// </summary>
    public enum enumType
    {
        /// <summary>
        /// 0, the value a default tabStruct carries.
        /// </summary>
        None,
        OnOff,
        /// <summary>
        /// Saved 1-based: X/Y, index 2 of str_XY, is stored as 3.
        /// </summary>
        XY,
        /// <summary>
        /// Also used for the 36 Reserved option bytes. Typed 300 in one of them makes Save refuse.
        /// </summary>
        Int
    }

    public partial class frmMainIFS : Form
    {
        // Row i of a grid shows the field of Table[i].strFlag, and takes its title from line i of
        // the matching section of the language file, so both keep the same order.

        private static readonly tabStruct[] SpMode_Table = Table(enumType.None, 29,
            "Template", "Name", "Note", "Splice Type", "Target Loss", "Align Type", "Left Focus Rate",
            "Right Focus Rate", "Left MFD", "Right MFD", "Arc Adjust", "Pull Test", "Loss Estimate",
            "Min Loss", "Loss Limit", "Core Angle Limit", "Cleave Angle Limit", "Gap Position", "Gap",
            "Overlap", "Clear Arc Value", "Clear Arc Time", "Preh Arc Value", "Preh Arc Time",
            "Fuse Arc Value", "Fuse Arc Time", "Taper Arc Value", "Taper Arc Time", "Second Arc Value",
            "Second Arc Time", "Again Arc Value", "Again Arc Time", "Exposal Time", "Fuse Motor Speed",
            "Taper Enable", "Taper Motor Speed", "Taper Wait Time", "Taper Length", "Second On Time",
            "Second Off Time",
            "EditTemplateName", "EditModeName", "EditModeNote", "EditTargetLoss", "EditAlignType",
            "EditFocusRate", "EditFiberMfd", "EditArcAdjust", "EditPullTest", "EditEstimateOption",
            "EditLossLimit", "EditCoreLimit", "EditCleaveLimit", "EditKerfOption", "EditClearArc",
            "EditPreheatArc", "EditFuseArc", "EditTaperArc", "EditSecondArc", "EditAgainArc",
            "EditFuseExposal", "EditFuseSpeed", "ModeIndex", "ModeLock", "ModeDefine", "ModeActive",
            "TemplateIndex");

        /// <summary>
        /// Starts with the 22 edit flags and 5 index fields. Then come the settings, with a Unit
        /// row between each arc value and time, and last Template, Name and Note. That is 73 names
        /// plus 29 Reserved, 102 rows.
        /// </summary>
        private static readonly tabStruct[] SpTemp_Table = Table(enumType.None, 29,
            "EditTemplateName", "EditModeName", "EditModeNote", "EditTargetLoss", "EditAlignType",
            "EditFocusRate", "EditFiberMfd", "EditArcAdjust", "EditPullTest", "EditEstimateOption",
            "EditLossLimit", "EditCoreLimit", "EditCleaveLimit", "EditKerfOption", "EditClearArc",
            "EditPreheatArc", "EditFuseArc", "EditTaperArc", "EditSecondArc", "EditAgainArc",
            "EditFuseExposal", "EditFuseSpeed", "ModeIndex", "ModeLock", "ModeDefine", "ModeActive",
            "TemplateIndex", "SpliceType", "TargetLoss", "AlignType", "LeftFocusRate", "RightFocusRate",
            "LeftMFD", "RightMFD", "ArcAdjust", "PullTest", "LossEstimate", "MinLoss", "LossLimit",
            "CoreAngleLimit", "CleaveAngleLimit", "GapPosition", "Gap", "Overlap", "ClearArcValue",
            "ClearArcUnit", "ClearArcTime", "PreheatArcValue", "PreheatArcUnit", "PreheatArcTime",
            "FuseArcValue", "FuseArcUnit", "FuseArcTime", "TaperArcValue", "TaperArcUnit",
            "TaperArcTime", "SecondArcValue", "SecondArcUnit", "SecondArcTime", "AgainArcValue",
            "AgainArcUnit", "AgainArcTime", "ExposalTime", "FuseMotorSpeed", "TaperEnable",
            "TaperMotorSpeed", "TaperWaitTime", "TaperLength", "SecondOnTime", "SecondOffTime",
            "Template", "Name", "Note");

        /// <summary>
        /// Follows SpliceOptionParameter's order: 13 On/Off, 6 X/Y, 3 On/Off. The last Table call
        /// has no flags, so it yields only Reserved[0] to Reserved[35], typed Int, for 58 rows in
        /// all.
        /// </summary>
        private static readonly tabStruct[] SpOption_Table = Table(enumType.OnOff, 0,
            "Auto Start", "Pause 1", "Pause 2", "Cleave Angle", "Axis Offset", "Ignore Cleave Err",
            "Ignore Angle Err", "Ignore Loss Err", "Ignore Bubble Err", "Ignore Fat Err",
            "Ignore Thin Err", "Arc Comp Press", "Arc Comp Temp")
            .Concat(Table(enumType.XY, 0, "Gap Set", "Pause 3", "Align", "Pause 4", "Arc", "Estimate"))
            .Concat(Table(enumType.OnOff, 0, "Realign After Pause 2", "Cancel Data Storage", "Adjust Auto"))
            .Concat(Table(enumType.Int, 36)).ToArray();

        /// <summary>
        /// 25 names cover 26 fields, because one Machine Serial Num row stands for both
        /// lMachSerNumF3 and lMachSerNum. 18 Reserved rows make 43.
        /// </summary>
        private static readonly tabStruct[] Machine_Table = Table(enumType.None, 18,
            "Buzzer Value", "Temperature Unit", "Language", "Monitor Position", "Dust Check",
            "Password Lock", "Monitor Shutdown", "Machine Shutdown", "Kpad Light Shutdown", "Password",
            "Auto Heater", "Electrode Caution", "Electrode Warning", "Last Maintenance",
            "First Maintenance", "Lang Flag 0", "Lang Flag 1", "Machine Serial Num", "Software Version",
            "Parameter Version", "SerialLockFlag0", "SerialLockFlag1", "SerialLockFlag2",
            "Maintain Count", "MaintFactoryLeave");

        /// <summary>
        /// One entry of the given type for each flag, then "Reserved[0]" to
        /// "Reserved[reserved - 1]".
        /// </summary>
        private static tabStruct[] Table(enumType type, int reserved, params string[] flags)
        {
            // Reserved entries take the same type as the flags. Table(enumType.Int, 2) with no
            // flags gives Reserved[0] and Reserved[1], both with type 3, and a reserved count of 0
            // adds none.
            return flags.Concat(Enumerable.Range(0, reserved).Select(i => "Reserved[" + i + "]"))
                .Select(flag => new tabStruct { strFlag = flag, type = (int)type }).ToArray();
        }
    }
}
