/*
 * Drives the launcher's main window. When the window is first shown, it lists this machine's IPv4
 * addresses, loads the fonts of an AOE folder that is already unpacked, and reads the AC1INFO row
 * from MySQL into Info. If that row names a newer version, it offers an update. The button
 * handlers all read the links they need from Info, so they depend on Shown having filled it. The
 * AOE and CS1 buttons download a package through DownLoad and extract it with UnPack. The VPN
 * button downloads a file and starts it. The Online button records this machine in AC1LOGS and
 * opens FormPing with every valid address in that table.
 */
using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Windows.Forms;

namespace AC1Play
{
    public partial class FormAoE : Form
    {
        /// <summary>
        /// The AC1INFO row; it stays empty when there is none, so every link is then reported as
        /// missing.
        /// </summary>
        private MyInfo Info = new MyInfo();

        //--------------------------------------
        public FormAoE()
        {
            InitializeComponent();
        }
        //--------------------------------------
        private void FormAoE_Shown(object sender, EventArgs e)
        {
            try
            {
                CboIPv4.Items.AddRange(MgntW32.GetAllIPv4().ToArray());
                // Selecting the first address means Online can proceed without the user choosing
                // one. When no address is found, nothing is selected, and Online warns instead.
                if (CboIPv4.Items.Count > 0) CboIPv4.SelectedIndex = 0;
                // AddFontResource lasts one session, so the fonts of an unpacked AOE are loaded at
                // every start.
                if (Directory.Exists(Game_Folder("AOE"))) Load_Fonts(Game_Folder("AOE"));

                using (MySqlConnection connection = new MySqlConnection(Properties.Settings.Default.ConnString))
                {
                    // Only the first row the query returns is used.
                    Info = connection.QueryFirstOrDefault<MyInfo>("SELECT * FROM AC1INFO") ?? new MyInfo();
                }
                LblMessage.Text = Info.MESSAGE;
                if (!String.IsNullOrEmpty(Info.MESSAGE)) new SoundPlayer(Properties.Resources.livechat).Play();

                if (Version.TryParse(Info.VERSION, out Version version) && version > GetType().Assembly.GetName().Version
                    && MessageBox.Show("Đã có phiên bản mới " + Info.VERSION + ". Cập nhật ngay ?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FormDwnLoad dwn = DownLoad(Info.LINK_APP);
                    if (dwn != null)
                    {
                        // Path.GetTempPath ends with a separator, so joining it directly with the
                        // file name gives the path DownLoad saved to.
                        Process.Start(Path.GetTempPath() + dwn.File_Name);
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, such as an unreachable database, is only shown as a message.
                // The window stays open with whatever was loaded before the failure.
                MessageBox.Show(ex.Message);
            }
        }
        //--------------------------------------
        private void BtnAoE_Click(object sender, EventArgs e)
        {
            // Fonts are installed only after UnPack reports success.
            if (UnPack(Info.LINK_AOE, Game_Folder("AOE"))) Load_Fonts(Game_Folder("AOE"));
        }
        //--------------------------------------
        private void BtnCS1_Click(object sender, EventArgs e)
        {
            // The config is written after extraction, so it replaces any config.cfg the package
            // contained.
            if (UnPack(Info.LINK_CS1, Game_Folder("CS1")))
                File.WriteAllBytes(Path.Combine(Game_Folder("CS1"), "config.cfg"), Properties.Resources.config);
        }
        //--------------------------------------
        private void BtnVPN_Click(object sender, EventArgs e)
        {
            FormDwnLoad dwn = DownLoad(Info.LINK_VPN);
            if (dwn != null) Process.Start(Path.GetTempPath() + dwn.File_Name);
        }
        //--------------------------------------
        private void BtnOnline_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(TxtName.Text))
            {
                MessageBox.Show("Vui lòng nhập tên người chơi !");
                return;
            }
            // SelectedItem is null when the list is empty, so the pattern match fails and the user
            // gets the warning.
            if (!(CboIPv4.SelectedItem is MyIPv4 ip))
            {
                MessageBox.Show("Chưa chọn địa chỉ IP !");
                return;
            }
            try
            {
                // CONN is local time in "yyyy-MM-dd HH:mm:ss" format, which is what the test
                // parses back.
                SysInfo info = new SysInfo()
                {
                    UID = MgntW32.GetUID(),
                    CPU = MgntW32.GetCPUInfo(),
                    RAM = MgntW32.GetRAMInfo(),
                    VGA = MgntW32.GetVGAInfo(),
                    DISK = MgntW32.GetDriveInfo(),
                    IPV4 = ip.IPv4,
                    CONN = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    USER = TxtName.Text
                };
                using (MySqlConnection connection = new MySqlConnection(Properties.Settings.Default.ConnString))
                using (FormPing form = new FormPing())
                {
                    // REPLACE makes MySQL delete any existing row that clashes on a unique key of
                    // AC1LOGS before inserting, so a clash replaces the old row rather than
                    // duplicating it. Which columns are unique is set by the table.
                    connection.Execute("REPLACE INTO AC1LOGS (UID, CPU, RAM, VGA, DISK, IPV4, CONN, USER) VALUES (@UID, @CPU, @RAM, @VGA, @DISK, @IPV4, @CONN, @USER)", info);
                    // Rows whose IPV4 fails Is_IPV4 are removed before IPAddress.Parse runs,
                    // because Parse would throw on them. The row just written for this machine is
                    // included.
                    form.LstIP = connection.Query<SysInfo>("SELECT * FROM AC1LOGS").Where(si => MgntW32.Is_IPV4(si.IPV4))
                        .Select(si => new IPsInfo(IPAddress.Parse(si.IPV4), si.USER)).ToList();
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //--------------------------------------
        private void BtnUser_Click(object sender, EventArgs e)
        {
            using (FormUser form = new FormUser())
            {
                form.ShowDialog(this);
            }
        }
        //--------------------------------------
        private static string Game_Folder(string name)
        {
            // For example, "AOE" resolves to an AOE folder beside the executable.
            return Path.Combine(Application.StartupPath, name);
        }
        //--------------------------------------
        /// <summary>
        /// Shows the download dialog for the link and returns it once the file is in the temp
        /// folder, or null when the link is empty or the download failed.
        /// </summary>
        private FormDwnLoad DownLoad(string link)
        {
            if (String.IsNullOrWhiteSpace(link))
            {
                MessageBox.Show("Chưa có đường dẫn tải về !");
                return null;
            }
            // File_Name is the last segment of the link: ".../aoe.7z" gives "aoe.7z".
            FormDwnLoad dwn = new FormDwnLoad() { Link_File = link, File_Name = Path.GetFileName(link) };
            dwn.ShowDialog(this);
            // The dialog is disposed as soon as it closes. Callers only read its properties and
            // call Delete_File afterwards.
            dwn.Dispose();
            if (!dwn.Is_Complete)
            {
                MessageBox.Show("Tải tập tin thất bại !");
                return null;
            }
            return dwn;
        }
        //--------------------------------------
        /// <summary>
        /// Downloads the package and unpacks it into the folder with the embedded 7-Zip.
        /// </summary>
        private bool UnPack(string link, string folder)
        {
            FormDwnLoad dwn = DownLoad(link);
            if (dwn == null) return false;
            try
            {
                string temp = Path.GetTempPath();
                // The embedded 7-Zip is rewritten into the temp folder on every unpack,
                // overwriting any earlier copy.
                File.WriteAllBytes(temp + "7z.exe", Properties.Resources._7zExe);
                File.WriteAllBytes(temp + "7z.dll", Properties.Resources._7zDll);
                // "x" extracts with full paths into the -o folder, and -y answers yes to every
                // prompt so existing files are overwritten. Both paths are quoted so that spaces
                // survive.
                ProcessStartInfo start = new ProcessStartInfo(temp + "7z.exe", $"x \"{temp + dwn.File_Name}\" -o\"{folder}\" -y")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process process = Process.Start(start))
                {
                    // This blocks the UI thread until 7-Zip exits.
                    process.WaitForExit();
                }
                // The downloaded archive is removed from the temp folder once extraction is done.
                dwn.Delete_File();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        //--------------------------------------
        private static void Load_Fonts(string folder)
        {
            // Every .ttf in any subfolder is considered, and fonts already installed are skipped.
            // The check uses the file name without its extension, so "fonts/arial.ttf" is checked
            // as "arial".
            MgntW32.Install_Fonts(Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories)
                .Where(f => !MgntW32.Font_Installed(Path.GetFileNameWithoutExtension(f))).ToArray());
        }
    }
}
