/*
 * Starts Form1 against a Tester in several modes and checks what the scan reads. A normal unit
 * supplies binary constants, old firmware supplies text-read values and brings an update request,
 * and a blank unit gets built-in constants. Battery readings and the power button are checked from
 * timer ticks.
 */
using System.Drawing;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    public class TesterTests
    {
        [Fact]
        public void ScanFindsTesterAndReadsBinaryConstants()
        {
            using (new Tester())
            {
                var form = App.Start();
                Assert.True(Form1.initcomplete);
                Assert.Equal(1234, Form1.serial_number);
                Assert.Equal(611, Form1.program_version_int);
                Assert.Equal(2u, Form1.hwver);
                // Coefficients are doubles, so they are compared to 5 or 6 decimal places.
                Assert.Equal(12.6, Form1.icoef, 5);
                Assert.Equal(0.0014, Form1.rt1_current, 6);
                Assert.True(Form1.loaded_const);
                // The device buttons appear only after a tick, not at construction.
                App.Tick(form);
                Assert.True(App.C<Button>(form, "button19").Visible);
                form.Close();
            }
        }

        [Fact]
        public void OldFirmwareIsReadByTextAndAskedToUpdate()
        {
            using (new Tester("--old"))
            using (var dialogs = new Dialogs())
            {
                var form = App.Start();
                // --old reports version 600, below the 611 of the normal case, and the form must
                // ask for an update and set open_f4.
                Assert.Equal(600, Form1.program_version_int);
                Assert.Equal(1234, Form1.serial_number);
                // Old firmware still yields constants, here vcoef 223.825 and rt2_current 0.002.
                Assert.Equal(223.825, Form1.vcoef, 3);
                Assert.Equal(0.002, Form1.rt2_current, 6);
                Assert.Contains(dialogs.Texts, t => t.StartsWith("Необходимо обновление"));
                Assert.True(Form1.open_f4);
                form.Close();
            }
        }

        [Fact]
        public void BlankTesterIsGivenTheBuiltInConstants()
        {
            using (new Tester("--blank"))
            {
                var form = App.Start();
                // A blank unit leaves loaded_const false but still ends with serial number 1000.
                Assert.False(Form1.loaded_const);
                Assert.Equal(1000, Form1.serial_number);
                // Clearing serial_number and calling receive_const directly shows that it returns
                // 1 and writes 1000 again.
                Form1.serial_number = 0;
                Assert.Equal(1, App.Call(form, "receive_const"));
                Assert.Equal(1000, Form1.serial_number);
                form.Close();
            }
        }

        [Fact]
        public void BatteryWatchShowsVoltageTypeCellsAndCharge()
        {
            using (var tester = new Tester("--volts 12.4"))
            {
                var form = App.Start();
                // Two ticks at 12.4 V: the form picks LiPo 3s and 93% charge, lighting vaclev8 but
                // not vaclev9.
                App.Tick(form, 2);
                Assert.Equal("12.40 В", App.C<Label>(form, "label10").Text);
                Assert.Equal("LiPo", App.C<ComboBox>(form, "comboBox1").Text);
                Assert.Equal("3s 11.1В", App.C<ComboBox>(form, "comboBox2").Text);
                Assert.Equal("93%", App.C<Label>(form, "label36").Text);
                Assert.Equal(Color.LimeGreen, App.C<Label>(form, "vaclev8").BackColor);
                Assert.Equal(Color.Transparent, App.C<Label>(form, "vaclev9").BackColor);
                Assert.True(App.C<RadioButton>(form, "radioButton1").Enabled);
                // At 0.5 V no battery type is selected, and the controls used to start a test are
                // disabled.
                tester.Volts(0.5);
                App.Tick(form);
                Assert.Equal(-1, App.C<ComboBox>(form, "comboBox1").SelectedIndex);
                Assert.False(App.C<RadioButton>(form, "radioButton1").Enabled);
                Assert.False(App.C<TextBox>(form, "textBox1").Enabled);
                Assert.False(App.C<Button>(form, "button19").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void PowerSwitchFollowsTheTester()
        {
            using (var tester = new Tester())
            {
                var form = App.Start();
                // power_is_on changes on each click, but the button colour follows only on the
                // next tick; E1 and E0 are sent.
                App.Handle(form, "button4_Click");
                Assert.True(App.Get<bool>(form, "power_is_on"));
                App.Tick(form);
                Assert.Equal(Color.Green, App.C<Button>(form, "button4").BackColor);
                App.Handle(form, "button4_Click");
                Assert.False(App.Get<bool>(form, "power_is_on"));
                App.Tick(form);
                Assert.Equal(Color.Gainsboro, App.C<Button>(form, "button4").BackColor);
                Assert.True(tester.Got("E1") && tester.Got("E0"));
                // After Freeze, a click must leave power_is_on false.
                tester.Freeze();
                App.Handle(form, "button4_Click");
                Assert.False(App.Get<bool>(form, "power_is_on"));
                form.Close();
            }
        }
    }
}
