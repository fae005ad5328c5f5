using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>The gun and motor tests, run from button19 and button5 against the tester stand-in.</summary>
    public class GunTests
    {
        static Form1 Ready()
        {
            var form = App.Start();
            App.Tick(form);
            return form;
        }

        static void Fire(Form1 form, string button = "button19")
        {
            App.C<Button>(form, button).PerformClick();
            App.AwaitShot(form);
        }

        [Fact]
        public void BurstIsDecodedAnalysedAndDrawn()
        {
            using (var tester = new Tester("--wait 0.3"))
            {
                var form = App.Burst();
                Assert.True(tester.Got("L500;0;1") && tester.Got("P"));
                Assert.Equal(0, App.Get<double[]>(form, "Ish_test")[0]);
                // Decoded samples are the raw counts divided by the form's coefficient, here 195 /
                // icoef for current and 2689 / vcoef for voltage.
                Assert.Equal(195 / Form1.icoef, App.Get<double[]>(form, "Ish_test")[1], 6);
                Assert.Equal(2689 / Form1.vcoef, App.Get<double[]>(form, "Vsh_test")[1], 6);
                Assert.InRange(App.Get<double[]>(form, "Ssh_test")[600], 1520, 1540);
                Assert.True(App.C<Control>(form, "chart1").Visible);
                Assert.Equal(12, App.Get<int>(form, "numbershorts"));
                Assert.Equal("72.8 A", App.C<Label>(form, "label9").Text);
                Assert.Equal("1.34 В 10.8 %", App.C<Label>(form, "label7").Text);
                Assert.Equal("18 мОм", App.C<Label>(form, "label11").Text);
                Assert.Equal("1522 в/мин", App.C<Label>(form, "label66").Text);
                Assert.Equal("6.58 Дж", App.C<Label>(form, "label60").Text);
                Assert.Equal("21.89 %", App.C<Label>(form, "label20").Text);
                Assert.Equal("80 мкГ", App.C<Label>(form, "label78").Text);
                Assert.True(App.C<Panel>(form, "panel9").Visible);
                // The speed must be the rate of fire times the multiplier mnoz.
                Assert.Equal(Form1.rateoffire * Form1.mnoz, Form1.speed, 6);
                form.Close();
            }
        }

        [Fact]
        public void SingleShotsAreAnalysedPerWindow()
        {
            using (var tester = new Tester("--wait 0.3"))
            {
                var form = Ready();
                // This radio button puts the form into single-shot mode, as singlesh then shows;
                // label54 must say so.
                App.C<RadioButton>(form, "radioButton3").Checked = true;
                Fire(form);
                Assert.True(tester.Got("L4;0"));
                Assert.True(App.Get<bool>(form, "singlesh"));
                Assert.Equal(new[] { false, false, false, false }, App.Get<bool[]>(form, "no_single"));
                Assert.Equal("одиночными\r\nвыстрелами", App.C<Label>(form, "label54").Text);
                Assert.Equal("61 мс", App.C<Label>(form, "label41").Text);
                Assert.True(App.C<Panel>(form, "panel3").Visible);
                form.Close();
            }
        }

        [Fact]
        public void MotorTestShowsIdleCurrentSpeedAndInductance()
        {
            using (var tester = new Tester("--wait 0.3"))
            {
                var form = Ready();
                // The third tab is the motor test, fired with button5.
                App.C<TabControl>(form, "tabControl1").SelectedIndex = 2;
                Fire(form, "button5");
                Assert.True(tester.Got("M400;2"));
                Assert.Equal("5.99 A", App.C<Label>(form, "label33").Text);
                Assert.Equal("29900", App.C<TextBox>(form, "textBox12").Text);
                Assert.Equal("80 мкГ", App.C<Label>(form, "label78").Text);
                Assert.True(App.C<Panel>(form, "panel_speed_mot").Visible);
                form.Close();
            }
        }

        [Fact]
        public void StopNoShotAndShortCircuit()
        {
            using (var tester = new Tester("--wait 60"))
            {
                var form = Ready();
                var button = App.C<Button>(form, "button19");
                // The first click starts a test and turns the button into Stop; the second must
                // send "Z" and turn it back to Test.
                button.PerformClick();
                Assert.Equal("Стоп", button.Text);
                button.PerformClick();
                Assert.True(tester.Got("Z"));
                Assert.Equal("Тест", button.Text);

                button.PerformClick();
                // With no reply, 41 ticks of timer1 must end in the "no shot" warning.
                App.Tick(form, 41);
                Assert.Equal("Нет выстрела.", App.C<Label>(form, "label27").Text);
                Assert.True(App.C<Label>(form, "label27").Visible);
                App.AwaitShot(form);
                Assert.Equal("Тест", button.Text);
                form.Close();
            }
            using (var tester = new Tester("--short --wait 0.3"))
            {
                var form = App.Burst();
                Assert.Equal("Замыкание в системе", App.C<Label>(form, "label27").Text);
                Assert.True(App.C<Label>(form, "label27").Visible);
                form.Close();
            }
        }

        [Theory]
        [InlineData(3, "ПЕРЕГРУЗКА ПО ТОКУ")]
        [InlineData(2, "НИЗКОЕ НАПРЯЖЕНИЕ")]
        public void ErrorCodeShowsItsWarning(int errdiag, string warning)
        {
            using (var tester = new Tester("--wait 0.3 --errdiag " + errdiag))
            {
                var form = App.Burst();
                Assert.Equal(warning, App.C<Label>(form, "label91").Text);
                Assert.True(App.C<Label>(form, "label91").Visible);
                // An error code shows its warning in label91 and hides panel3.
                Assert.False(App.C<Panel>(form, "panel3").Visible);
                form.Close();
            }
        }
    }
}
