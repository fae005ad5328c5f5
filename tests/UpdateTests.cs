/*
 * Runs the firmware update through Form4. Image writes a temp file whose first four bytes hold a
 * version in the platform's byte order, as BitConverter writes it. Write picks that file through
 * the dialog and presses button1 then button2. Each test then checks Form4's labels, the commands
 * the tester received and the version Form1 reads after the update window is left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>The firmware update through Form4, against the tester stand-in.</summary>
    public class UpdateTests
    {
        static string Image(int version, int length = 64)
        {
            string file = Path.Combine(Path.GetTempPath(), "fw" + Guid.NewGuid().ToString("N") + ".bin");
            var bytes = new byte[length];
            // Math.Min keeps a short image from overflowing: Image(612, 2) holds only the first
            // two bytes of 612.
            Array.Copy(BitConverter.GetBytes(version), bytes, Math.Min(4, length));
            File.WriteAllBytes(file, bytes);
            return file;
        }

        static Form4 Write(Dialogs dialogs, string image)
        {
            var update = Application.OpenForms.OfType<Form4>().Single();
            dialogs.FileName = image;
            App.C<Button>(update, "button1").PerformClick();
            App.C<Button>(update, "button2").PerformClick();
            return update;
        }

        [Fact]
        public void OldFirmwareIsUpdatedAndReadAgain()
        {
            string image = Image(612);
            using (var tester = new Tester("--old"))
            using (var dialogs = new Dialogs())
            {
                var form = App.Start();
                App.Tick(form);
                // With old firmware, Form1 is hidden while Form4 is open; after button3,
                // timer2_Tick shows it again.
                Assert.False(form.Visible);
                var update = Write(dialogs, image);
                Assert.Equal("6.00", App.C<Label>(update, "label4").Text);
                Assert.Equal("6.11", App.C<Label>(update, "label6").Text);
                Assert.Equal("Прошивка записана.", App.C<Label>(update, "label7").Text);
                // A 64-byte image is sent as W64, between U and G.
                Assert.True(tester.Got("U") && tester.Got("W64") && tester.Got("G"));
                App.C<Button>(update, "button3").PerformClick();
                App.Handle(form, "timer2_Tick");
                Assert.True(form.Visible);
                // Two ticks let Form1 scan again and read the new version, 612.
                App.Tick(form, 2);
                Assert.Equal(612, Form1.program_version_int);
                Assert.True(Form1.initcomplete);
                form.Close();
            }
            File.Delete(image);
        }

        [Fact]
        public void RefusedImageShowsTheErrorAndKeepsTheVersion()
        {
            string image = Image(612, 2);
            using (var tester = new Tester("--old"))
            using (var dialogs = new Dialogs())
            {
                var form = App.Start();
                App.Tick(form);
                var update = Write(dialogs, image);
                Assert.Equal("Ошибка записи прошивки.", App.C<Label>(update, "label7").Text);
                Assert.Equal(600, Form1.program_version_int);
                // With the 2-byte image refused, G is never sent and the version stays 600.
                Assert.False(tester.Got("G"));
                form.Close();
            }
            File.Delete(image);
        }

        [Fact]
        public void BootloaderOpensTheUpdateUntilTheUserBacksOut()
        {
            using (new Tester("--boot"))
            {
                var form = App.Start();
                // --boot sets boot_on, and one tick opens Form4 showing 1.05 and 002.
                Assert.True(Form1.boot_on);
                App.Tick(form);
                var update = Application.OpenForms.OfType<Form4>().Single();
                Assert.Equal("1.05", App.C<Label>(update, "label4").Text);
                Assert.Equal("002", App.C<Label>(update, "label2").Text);
                // button3 sets update_cancel; after timer2_Tick and one tick, Form1 is visible and
                // no Form4 remains.
                App.C<Button>(update, "button3").PerformClick();
                Assert.True(Form1.update_cancel);
                App.Handle(form, "timer2_Tick");
                Assert.True(form.Visible);
                App.Tick(form);
                Assert.Empty(Application.OpenForms.OfType<Form4>());
                form.Close();
            }
        }
    }
}
