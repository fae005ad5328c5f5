using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>Form6 and the update server's notices.</summary>
    public class NoticeTests
    {
        [Fact]
        public void DriveFiguresFollowFromTheLastTest()
        {
            using (new Tester("--wait 0.3"))
            {
                var form = App.Burst();
                App.Handle(form, "button6_Click");
                var drive = Application.OpenForms.OfType<Form6>().Single();
                Assert.Equal(Form1.speed.ToString("F0"), App.C<Label>(drive, "label2").Text);
                Assert.Equal(Form1.vmothh.ToString("F2"), App.C<Label>(drive, "label4").Text);
                Assert.Equal(App.Get<double>(form, "ihh").ToString("F2"), App.C<Label>(drive, "label6").Text);
                // label8 is speed divided by vmothh and label10 is vmothh times ihh, both
                // formatted with F0, so the expected text is recomputed from the same live values
                // rather than written out.
                Assert.Equal((Form1.speed / Form1.vmothh).ToString("F0"), App.C<Label>(drive, "label8").Text);
                Assert.Equal((Form1.vmothh * App.Get<double>(form, "ihh")).ToString("F0"), App.C<Label>(drive, "label10").Text);
                form.Close();
            }
        }

        /// <summary>The update server's two files, served on this machine under the server's name.</summary>
        static Process Server(string program, string firmware)
        {
            string dir = Path.Combine(Path.GetTempPath(), "updates" + Guid.NewGuid().ToString("N"));
            // Creating hw2 also creates programm_update/AST, so both version files below already
            // have their folder.
            Directory.CreateDirectory(Path.Combine(dir, "programm_update/AST/hw2"));
            File.WriteAllText(Path.Combine(dir, "programm_update/AST/version_ast.xml"), "<version>" + program + "</version>");
            File.WriteAllText(Path.Combine(dir, "programm_update/AST/hw2/version_ast_fw.xml"), "<version>" + firmware + "</version>");
            var server = Process.Start(new ProcessStartInfo("python3", "-m http.server 80 --bind 127.0.0.1 --directory " + dir)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            // Polls up to 50 times, 100 ms apart (about 5 seconds), until port 80 accepts a
            // connection; if it never does, the loop just ends and the process is returned anyway.
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", 80).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            }
            return server;
        }

        /// <summary>
        /// 1.16 and 612 are above the 1.15 program and 611 firmware shown elsewhere for this app
        /// and tester, so both notices must appear; 1.15 and 611 are equal, so neither must.
        /// </summary>
        [Theory]
        [InlineData("1.16", "612", true, true)]
        [InlineData("1.15", "611", false, false)]
        public void NewerVersionsOnTheServerAreAnnounced(string program, string firmware, bool newProgram, bool newFirmware)
        {
            var server = Server(program, firmware);
            try
            {
                using (new Tester())
                using (var dialogs = new Dialogs())
                {
                    var form = App.Start();
                    Assert.Equal(newProgram, App.Get<bool>(form, "is_new_vver"));
                    Assert.Equal(newProgram, dialogs.Texts.Any(t => t.StartsWith("Доступна новая версия программы")));
                    Assert.Equal(newFirmware, dialogs.Texts.Any(t => t.StartsWith("Доступна новая версия\r\nпрошивки")));
                    form.Close();
                }
            }
            finally
            {
                // Killing and waiting in finally frees port 80 for the next case even when an
                // assertion fails.
                server.Kill();
                server.WaitForExit();
            }
        }
    }
}
