/*
 * Describes the byte layout of a splicer parameter file as marshalable types with sequential
 * layout and Pack = 1, so no padding sits between fields. A module holds 40 splice modes of 160
 * bytes, then 20 templates of the same type, then the 128-byte option and machine blocks, 9984
 * bytes in all. The form's BytesToStruct and StructToBytes convert between these types and the
 * file bytes. Offsets come only from field order and sizes, so adding, removing or resizing any
 * field moves every field after it.
 */
using System.Runtime.InteropServices;

namespace F11temp
{
    /// <summary>
    /// The whole parameter set kept by the splicer, in the order the bytes are stored. A parameter
    /// file is exactly StructToBytes of one module, with nothing before or after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ParameterModule
    {
        /// <summary>
        /// SizeConst ties the marshalled length to the mode grid's column count: 40 × 160 = 6400
        /// bytes, starting at offset 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = frmMainIFS.SP_MODE_MAX_COL)]
        public SpliceModeParameter[] SpliceMode;
        /// <summary>
        /// Templates reuse the mode layout: 20 × 160 = 3200 bytes at offset 6400.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = frmMainIFS.SP_TEMP_MAX_COL)]
        public SpliceModeParameter[] SpliceTemp;
        /// <summary>
        /// Offset 9600. Together with MachineParameter these are the last 256 bytes, the only part
        /// Save rebuilds from the grids.
        /// </summary>
        public SpliceOptionParameter SpliceOptionParameter;
        /// <summary>
        /// Offset 9728, so the module ends at 9984 bytes.
        /// </summary>
        public MachineParameter MachineParameter;
    }

    /// <summary>
    /// One arc step of a splice mode: intensity offset, time unit (index into str_MsS) and time.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ArcParameter
    {
        public byte bIntensOff;
        /// <summary>
        /// 0 shows as ms and 1 as s.
        /// </summary>
        public byte bTimeUnit;
        /// <summary>
        /// With Pack = 1 this sits at offset 2 of the 4-byte step, and six steps fill 24 bytes of a
        /// mode.
        /// </summary>
        public ushort wTimeCount;
    }

    /// <summary>
    /// Edit permissions of a splice mode, one byte flag per group of settings (index into
    /// str_Enable).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ModeProperty
    {
        /// <summary>
        /// Each flag is 0 or 1. The 22 flags make a 22-byte block, and the template grid lists them
        /// as its first rows.
        /// </summary>
        public byte TemplateName;
        public byte ModeName;
        public byte ModeNote;
        public byte TargetLoss;
        public byte AlignType;
        public byte FocusRate;
        public byte FiberMfd;
        public byte ArcAdjust;
        public byte PullTest;
        public byte EstimateOption;
        public byte LossLimit;
        public byte CoreLimit;
        public byte CleaveLimit;
        public byte KerfOption;
        public byte ClearArc;
        public byte PreheatArc;
        public byte FuseArc;
        public byte TaperArc;
        public byte SecondArc;
        public byte AgainArc;
        public byte FuseExposal;
        public byte FuseSpeed;
    }

    /// <summary>
    /// One splice mode or splice template (160 bytes). A slot whose bModeDefine is 0 is unused.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SpliceModeParameter
    {
        /// <summary>
        /// 0 marks the slot unused, and the mode and template grids then leave its column empty.
        /// </summary>
        public byte bModeDefine;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] TemplateName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] ModeName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] ModeNote;
        public byte bSpliceType;
        /// <summary>
        /// Shown divided by 10: stored 5 is 0.5 dB.
        /// </summary>
        public byte bTargetLoss;
        public byte bAlignType;
        public byte bLeftFocus;
        public byte bRightFocus;
        /// <summary>
        /// Shown divided by 10: stored 92 is 9.2 um.
        /// </summary>
        public byte bLeftMfd;
        public byte bRightMfd;
        public byte bArcAdjust;
        public byte bPullTest;
        public byte bLossEstimate;
        public byte bLossMin;
        /// <summary>
        /// Shown divided by 100: stored 12 is 0.12 dB.
        /// </summary>
        public byte bLossLimit;
        public byte bCoreLimit;
        public byte bCleaveLimit;
        /// <summary>
        /// Shown as Gap Position. Stored 45 appears as -5.
        /// </summary>
        public byte bKerfOff;
        public byte bKerfGap;
        public byte bKerfOverlap;
        public ArcParameter arcClearArc;
        public ArcParameter arcPreheatArc;
        public ArcParameter arcFuseArc;
        public ArcParameter arcTaperArc;
        public ArcParameter arcSecondArc;
        public ArcParameter arcAgainArc;
        public byte bFuseExposal;
        public byte bFuseSpeed;
        public byte bTaperEnable;
        public byte bTaperSpeed;
        public ushort wTaperWait;
        public ushort wTaperLength;
        public ushort wSecondOn;
        public ushort wSecondOff;
        /// <summary>
        /// 22 bytes at offset 105 of the mode.
        /// </summary>
        public ModeProperty propModeProp;
        public byte bModeIndex;
        /// <summary>
        /// Shown through str_OnOff: 1 is On.
        /// </summary>
        public byte bModeLock;
        public byte bModeActive;
        public byte bTemplateIndex;
        /// <summary>
        /// 29 bytes pad the mode to 160. For user types 2 and 3, each byte is its own row at the
        /// end of the mode grid.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Splice options (128 bytes). DataCrc is crc32c of the 124 bytes before it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SpliceOptionParameter
    {
        /// <summary>
        /// The 22 fields are the first 22 option rows, in order. Each holds 0 or 1 for Off/On,
        /// except lFbrImgGap to lFbrImgEst, which hold a 1-based index into str_XY.
        /// </summary>
        public uint lEnableAutoStart;
        public uint lEnablePauseOne;
        public uint lEnablePauseTwo;
        public uint lDispCleaveAngle;
        public uint lDispAxisOffset;
        public uint lIgnoreCleaveErr;
        public uint lIgnoreAngleErr;
        public uint lIgnoreLossErr;
        public uint lIgnoreBubbleErr;
        public uint lIgnoreFatErr;
        public uint lIgnoreThinErr;
        public uint lArcCompPress;
        public uint lArcCompTemp;
        public uint lFbrImgGap;
        public uint lFbrImgOne;
        public uint lFbrImgAlign;
        public uint lFbrImgTwo;
        public uint lFbrImgArc;
        public uint lFbrImgEst;
        public uint lOthPauseRealign;
        public uint lRecStorDis;
        public uint lAdjustAutoAim;
        /// <summary>
        /// 36 bytes, each its own Int row at the end of the option grid, so the 58 rows cover every
        /// field except DataCrc.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        public byte[] Reserved;
        /// <summary>
        /// Offset 124. After a save it equals crc32c over the first 124 bytes of this block, so it
        /// must stay the last field.
        /// </summary>
        public uint DataCrc;
    }

    /// <summary>
    /// Machine settings (128 bytes). DataCrc is crc32c of the 124 bytes before it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MachineParameter
    {
        public uint lSysBuzzerVol;
        public uint lTempValueUnit;
        public uint lCurLangType;
        public uint lCurMonitorPos;
        public uint lOpenDustCheck;
        public uint lOpenPasswordLock;
        public uint lMonitorShutDown;
        public uint lMachineShutDown;
        public uint lKeypadLightShutDown;
        /// <summary>
        /// Packed BCD: 0x1234 shows as 1234, and typed 4321 is saved as 0x4321.
        /// </summary>
        public uint lSysPassWord;
        public uint lAutoHeaterOn;
        public uint lElecCautionCnt;
        public uint lElecWarningCnt;
        public uint lMaintLastClock;
        public uint lMaintFirstClock;
        /// <summary>
        /// Shown as lower-case hex text: 255 is ff.
        /// </summary>
        public uint lLangFlag0;
        public uint lLangFlag1;
        /// <summary>
        /// Combined with lMachSerNum into one serial row: 0x12 with 0x345678 shows as 01200345678,
        /// and 0xFFFF shows the prefix as zeros.
        /// </summary>
        public uint lMachSerNumF3;
        public uint lMachSerNum;
        public uint lSoftVerNum;
        public uint lParaVerNum;
        /// <summary>
        /// These three single bytes sit at offset 84, which leaves lMaintCount at offset 87. Pack =
        /// 1 keeps it there, unaligned.
        /// </summary>
        public byte bSerialLockFlag0;
        public byte bSerialLockFlag1;
        public byte bSerialLockFlag2;
        public uint lMaintCount;
        public uint lMaintFactoryLeave;
        /// <summary>
        /// 29 bytes bring the block to 124 before DataCrc.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
        public byte[] Reserved;
        public uint DataCrc;
    }
}
