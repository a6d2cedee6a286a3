using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace F11temp
{
    public partial class frmMainIFS : Form
    {
        /// <summary>
        /// The language file that gives the row titles, beside the F11temp assembly (CodeBase is
        /// where it was loaded from, also when a test host runs a shadow copy).
        /// </summary>
        internal string langFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(frmMainIFS).Assembly.CodeBase).LocalPath), "Language", "English.txt");

        /// <summary>
        /// The module shown in the grids, as it was opened.
        /// </summary>
        private ParameterModule pmShow;

        /// <summary>
        /// Opens the window with the row titles of all four grids and empty cells.
        /// </summary>
        public frmMainIFS(int userType)
        {
            InitializeComponent();
            iUserType = userType;
            pmShow = EmptyModule();
            pmSave = EmptyModule();
            LoadGrids(false);
        }

        /// <summary>
        /// A module of zero bytes, with every array allocated.
        /// </summary>
        internal static ParameterModule EmptyModule()
        {
            return (ParameterModule)BytesToStruct(new byte[Marshal.SizeOf(typeof(ParameterModule))], typeof(ParameterModule));
        }

        /// <summary>
        /// The counterpart of StructToBytes: builds an object of the given type from its marshalled
        /// bytes, copied through unmanaged memory.
        /// </summary>
        public static object BytesToStruct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, intPtr, size);
            object structObj = Marshal.PtrToStructure(intPtr, type);
            Marshal.FreeHGlobal(intPtr);
            return structObj;
        }

        /// <summary>
        /// Rebuilds the rows of all four grids from the language file and, if asked, fills them
        /// from the shown module.
        /// </summary>
        private void LoadGrids(bool bLoadData)
        {
            LoadSpliceModeGrid(dgvSpliceMode, pmShow, langFile, bLoadData);
            LoadSpTempGrid(dgvSpliceTemp, pmShow, langFile, bLoadData);
            LoadOptionGrid(dgvOption, pmShow, langFile, bLoadData);
            LoadMachineGrid(dgvMachine, pmShow, langFile, bLoadData);
        }

        /// <summary>
        /// Reads a parameter file, one module's bytes exactly, and shows it. A file of another
        /// length is refused and nothing changes.
        /// </summary>
        internal void OpenParameterFile(string path)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch
            {
                bytes = null;
            }
            if (bytes == null || bytes.Length != Marshal.SizeOf(typeof(ParameterModule)))
            {
                ShowMsg("Open file error");
                return;
            }
            // Two separate copies: the grids show pmShow, and the Check methods write into pmSave.
            pmShow = (ParameterModule)BytesToStruct(bytes, typeof(ParameterModule));
            pmSave = (ParameterModule)BytesToStruct(bytes, typeof(ParameterModule));
            LoadGrids(true);
        }

        /// <summary>
        /// Copies the option and machine grids into pmSave and writes it to the file. Nothing is
        /// written if either grid holds bad input. The splice modes and templates are written as
        /// they were opened.
        /// </summary>
        internal void SaveParameterFile(string path)
        {
            if (CheckOptionGrid(dgvOption, pmSave) == -1 || CheckMachineGrid(dgvMachine, pmSave) == -1)
                return;
            File.WriteAllBytes(path, StructToBytes(pmSave));
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Parameter file (*.bin)|*.bin|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    OpenParameterFile(dlg.FileName);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Parameter file (*.bin)|*.bin|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SaveParameterFile(dlg.FileName);
            }
        }
    }
}
