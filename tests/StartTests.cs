/*
 * Starts Form1 with and without a Tester to check that device controls stay hidden when there is
 * none, and that closing the form sends Z and E0.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutTesterTheDeviceControlsStayHidden()
        {
            var form = App.Start();
            Assert.True(App.C<Label>(form, "label58").Visible);
            foreach (var name in new[] { "button19", "button5", "button4", "radioButton1", "radioButton3", "textBox1" })
                Assert.False(App.C<Control>(form, name).Visible, name);
            Assert.Equal(6, App.C<ComboBox>(form, "comboBox1").Items.Count);
            form.Close();
        }

        [Fact]
        public void ClosingSendsStopAndPowerOff()
        {
            var form = App.Start();
            form.Close();
            using (var tester = new Tester())
            {
                form = App.Start();
                App.Tick(form);
                Assert.False(App.C<Label>(form, "label58").Visible);
                form.Close();
                // Waiting 300 ms lets the commands sent while closing arrive before they are
                // checked.
                System.Threading.Thread.Sleep(300);
                Assert.True(tester.Got("Z"));
                Assert.True(tester.Got("E0"));
            }
        }
    }
}
