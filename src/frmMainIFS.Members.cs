using System;
using System.Windows.Forms;

namespace F11temp
{
    public partial class frmMainIFS : Form
    {
        /// <summary>
        /// Number of splice modes the module holds; the mode grid has one column for each.
        /// </summary>
        public const int SP_MODE_MAX_COL = 40;

        /// <summary>
        /// Number of splice templates the module holds; the template grid has one column for each.
        /// </summary>
        public const int SP_TEMP_MAX_COL = 20;

        // Lookup lists: a stored value is the index of the text shown for it.
        private static readonly string[] str_OnOff = { "Off", "On" };
        private static readonly string[] str_Enable = { "Disabled", "Enabled" };
        // Fibre-image views, stored 1-based in the splice options.
        private static readonly string[] str_XY = { "X", "Y", "X/Y" };
        private static readonly string[] str_TU = { "Celsius", "Fahrenheit" };
        private static readonly string[] str_MP = { "Front", "Back" };
        private static readonly string[] str_Language = { "English", "Chinese", "Spanish", "Russian", "French", "Portuguese", "Japanese", "Korean" };
        private static readonly string[] str_SpliceType = { "SM", "MM", "DS", "NZ" };
        private static readonly string[] str_AlignType = { "Core", "Clad" };
        private static readonly string[] str_MsS = { "ms", "s" };

        /// <summary>
        /// The module that Save writes; CheckOptionGrid and CheckMachineGrid copy the edited grids
        /// into it.
        /// </summary>
        internal ParameterModule pmSave;

        /// <summary>
        /// 0 to 4. Types 2 and 3 also see the extended splice-mode rows.
        /// </summary>
        private int iUserType;

        /// <summary>
        /// Lang Flag 0 as hex text, set when the machine grid is filled.
        /// </summary>
        private string sLanguageFlag0;

        /// <summary>
        /// Shows a message in the status bar.
        /// </summary>
        private void ShowMsg(string strMsg)
        {
            lblStatus.Text = strMsg;
        }

        /// <summary>
        /// CRC-32C (Castagnoli, reflected polynomial 0x82F63B78) of the first length bytes.
        /// </summary>
        internal static uint crc32c(byte[] data, int length)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x82F63B78 : crc >> 1;
            }
            return crc ^ 0xFFFFFFFF;
        }

        /// <summary>
        /// Packed BCD to its number, one decimal digit a nibble: 0x1234 gives 1234.
        /// </summary>
        private static uint BcdToInt(uint bcd)
        {
            uint num = 0;
            for (uint scale = 1; bcd != 0; bcd >>= 4, scale *= 10)
                num += (bcd & 0xF) * scale;
            return num;
        }

        /// <summary>
        /// A number to packed BCD, one decimal digit a nibble: 1234 gives 0x1234.
        /// </summary>
        private static uint IntToBcd(uint num)
        {
            uint bcd = 0;
            for (int shift = 0; num != 0; num /= 10, shift += 4)
                bcd |= (num % 10) << shift;
            return bcd;
        }
    }
}
