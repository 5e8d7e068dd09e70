/*
 * xUnit tests that open FormAoE against seeded AC1INFO and AC1LOGS data and files served by a
 * local Web server, then press its buttons. With_Main_Window sets up the data, shows the window on
 * the Ui thread and waits for Shown. Message boxes are answered automatically and recorded in a
 * list. The tests then check the extracted game folders, the config file, the font count, the
 * AC1LOGS row, the rows shown in the ping dialog, and the executables the program starts. Those
 * executables write mark files, which is how the tests see that they ran.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AC1Play.Tests
{
    public class FormAoETests
    {
        /// <summary>
        /// This is the same temp folder FormAoE downloads into, so the tests can check that
        /// archives are gone and that mark files appeared.
        /// </summary>
        private static readonly string Temp = Path.GetTempPath();
        private static readonly byte[] Game = Encoding.UTF8.GetBytes("game data");

        /// <summary>
        /// Stores the AC1INFO row, shows FormAoE as Program.cs creates it and hands it to the body
        /// once its Shown handler has run; message boxes are answered with the given button.
        /// </summary>
        private static void With_Main_Window(MyInfo info, List<string> messages, string answer, Action<FormAoE> body, Action<Form> dialog = null)
        {
            Db.Reset(info);
            Ui.Run(() =>
            {
                using (Ui.OnDialog(messages, answer, dialog))
                using (var form = new FormAoE())
                {
                    bool shown = false;
                    // This handler is added after the constructor has subscribed FormAoE_Shown, so
                    // it runs second. That means the body starts only once the window has loaded
                    // its data.
                    form.Shown += (s, e) => shown = true;
                    form.Show();
                    Ui.WaitFor(() => shown);
                    body(form);
                }
            });
        }

        /// <summary>A .7z made with Debian's 7z, holding game.txt and FreeSerif.ttf.</summary>
        private static byte[] Package()
        {
            string folder = Path.Combine(Temp, "ac1play-package");
            // The folder is cleared first because "7z a" adds to an existing archive, and a
            // package.7z left over from an earlier run would otherwise keep its old contents.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "game.txt"), Game);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts", "FreeSerif.ttf"), Path.Combine(folder, "FreeSerif.ttf"));
            // -bd turns off the progress display. Standard output is read to the end before
            // waiting, so a full pipe cannot stall 7z.
            using (Process process = Process.Start(new ProcessStartInfo("7z", "a -bd package.7z game.txt FreeSerif.ttf") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            return File.ReadAllBytes(Path.Combine(folder, "package.7z"));
        }

        [DllImport("libfontconfig.so.1")]
        private static extern IntPtr FcConfigGetFonts(IntPtr config, int set);

        /// <summary>How many fonts fontconfig holds as this process's application fonts.</summary>
        private static int Application_Fonts()
        {
            // A null config means the current one, and set 1 is fontconfig's application set.
            // nfont, the first field of FcFontSet, holds the count. A null set, which happens when
            // none has been added yet, counts as 0.
            IntPtr set = FcConfigGetFonts(IntPtr.Zero, 1);
            return set == IntPtr.Zero ? 0 : Marshal.ReadInt32(set);
        }

        /// <summary>A managed .exe that, started, writes the mark file.</summary>
        private static byte[] Marker_Exe(string mark)
        {
            string exe = Path.Combine(Temp, "ac1play-marker.exe");
            // The source is compiled with CodeDom into a runnable executable whose Main only
            // writes the mark file.
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                $"class Marker {{ static void Main() {{ System.IO.File.WriteAllText(@\"{mark}\", \"started\"); }} }}");
            Assert.False(result.Errors.HasErrors);
            return File.ReadAllBytes(exe);
        }

        [Fact]
        public void Start_Shows_The_Message_And_This_Machines_Addresses()
        {
            var messages = new List<string>();
            With_Main_Window(new MyInfo { MESSAGE = "Chào mừng", VERSION = "1.0.0" }, messages, "No", form =>
            {
                Ui.WaitFor(() => Ui.Find<Label>(form, "LblMessage").Text == "Chào mừng");
                var expected = Machine.IPv4().Select(ip => ip.Address.ToString());
                var list = Ui.Find<ComboBox>(form, "CboIPv4");
                // Both sides are sorted, because the order of the addresses does not matter.
                Assert.Equal(expected.OrderBy(s => s), list.Items.Cast<object>().Select(i => i.ToString()).OrderBy(s => s));
                Assert.Equal(0, list.SelectedIndex);
            });
            // No message box appeared, so VERSION 1.0.0 raised no update prompt.
            Assert.Empty(messages);
        }

        // The test host's folder stands for the program's: the packages go there and are removed after.
        [Fact]
        public void AOE_Unpacks_The_Package_And_Installs_Its_Fonts()
        {
            string folder = Path.Combine(Application.StartupPath, "AOE");
            // A folder left by an earlier run is removed, so the checks below see only this run's
            // extraction.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var messages = new List<string>();
            using (var web = new Web())
            {
                web.Files["aoe.7z"] = Package();
                With_Main_Window(new MyInfo { LINK_AOE = web.Root + "aoe.7z" }, messages, "OK", form =>
                {
                    int fonts = Application_Fonts();
                    Ui.Find<Button>(form, "BtnAoE").PerformClick();
                    // Exactly one application font is added: the FreeSerif.ttf from the package.
                    Assert.Equal(fonts + 1, Application_Fonts());
                });
            }
            Assert.Empty(messages);
            Assert.Equal(Game, File.ReadAllBytes(Path.Combine(folder, "game.txt")));
            Assert.True(File.Exists(Path.Combine(folder, "FreeSerif.ttf")));
            // UnPack deleted the archive from the temp folder after extracting it.
            Assert.False(File.Exists(Temp + "aoe.7z"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CS1_Unpacks_The_Package_And_Writes_The_Config()
        {
            string folder = Path.Combine(Application.StartupPath, "CS1");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var messages = new List<string>();
            using (var web = new Web())
            {
                web.Files["cs1.7z"] = Package();
                With_Main_Window(new MyInfo { LINK_CS1 = web.Root + "cs1.7z" }, messages, "OK",
                    form => Ui.Find<Button>(form, "BtnCS1").PerformClick());
            }
            Assert.Empty(messages);
            Assert.Equal(Game, File.ReadAllBytes(Path.Combine(folder, "game.txt")));
            Assert.Equal(Properties.Resources.config, File.ReadAllBytes(Path.Combine(folder, "config.cfg")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Online_Saves_This_Machine_And_Pings_The_Valid_Addresses()
        {
            var messages = new List<string>();
            var rows = new List<string>();
            With_Main_Window(null, messages, "OK", form =>
            {
                Db.AddLog("BAD", "not an address", "2026-12-01 08:00:00", "bad");
                Db.AddLog("OTHER", "127.0.0.2", "2026-12-01 08:00:00", "binh");
                Ui.Find<Button>(form, "BtnOnline").PerformClick();
                // With an empty name, the first click only shows the warning and writes no row, so
                // only the two seeded logs remain.
                Assert.Single(messages);
                Assert.Equal(2, Db.Logs().Count);

                Ui.Find<TextBox>(form, "TxtName").Text = "an";
                Ui.Find<Button>(form, "BtnOnline").PerformClick();
                SysInfo mine = Db.Logs().Single(l => l.UID == MgntW32.GetUID());
                Assert.Equal("an", mine.USER);
                Assert.Equal(Ui.Find<ComboBox>(form, "CboIPv4").SelectedItem.ToString(), mine.IPV4);
                Assert.Equal(MgntW32.GetRAMInfo(), mine.RAM);
                Assert.InRange(DateTime.Parse(mine.CONN), DateTime.Now.AddMinutes(-1), DateTime.Now);
                // The ping dialog lists this machine and 127.0.0.2. The row whose address is not
                // an address was dropped.
                Assert.Equal(new[] { mine.IPV4 + " an", "127.0.0.2 binh" }.OrderBy(s => s), rows.OrderBy(s => s));
            }, ping =>
            {
                var view = Ui.Find<ListView>(ping, "listViewResults");
                Ui.WaitFor(() => view.Items.Count > 0);
                rows.AddRange(view.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                ping.Close();
            });
            Assert.Single(messages);
        }

        [Fact]
        public void Update_And_VPN_Download_And_Start_Their_Files()
        {
            string appMark = Temp + "ac1play-app.mark", vpnMark = Temp + "ac1play-vpn.mark";
            File.Delete(appMark);
            File.Delete(vpnMark);
            var messages = new List<string>();
            using (var web = new Web())
            {
                web.Files["AC1Play-9.exe"] = Marker_Exe(appMark);
                web.Files["vpn-setup.exe"] = Marker_Exe(vpnMark);
                var info = new MyInfo { VERSION = "9.0.0", LINK_APP = web.Root + "AC1Play-9.exe", LINK_VPN = web.Root + "vpn-setup.exe" };
                With_Main_Window(info, messages, "No", form =>
                {
                    // The first run answers "No" to the update prompt, so the application is
                    // neither downloaded nor started.
                    Ui.WaitFor(() => messages.Count == 1);
                    Ui.Find<Button>(form, "BtnVPN").PerformClick();
                    Ui.WaitFor(() => File.Exists(vpnMark));
                    Assert.False(File.Exists(appMark));
                });
                // The second run answers "Yes", so the window downloads and starts the update,
                // then closes itself.
                With_Main_Window(info, messages, "Yes", form =>
                {
                    Ui.WaitFor(() => form.IsDisposed);
                    Ui.WaitFor(() => File.Exists(appMark));
                });
            }
            // Each run raised exactly one update prompt.
            Assert.Equal(2, messages.Count);
        }
    }
}
