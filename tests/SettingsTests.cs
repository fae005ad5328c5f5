/*
 * Checks that Form5 and Form7 write their ini files into the application folder and change Form1's
 * static state at once. A new Form1 must then read the same values back when it starts. Each test
 * deletes its ini file in finally, so later runs begin without it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>Form5 (program settings) and Form7 (wire parameters), opened from their menus.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Single throws unless exactly one form of type T is open, so each call also checks that
        /// the menu opened one window.
        /// </summary>
        static T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void ProgramSettingsApplyAtOnceAndAfterARestart()
        {
            string ini = Path.Combine(Application.StartupPath, "setup.ini");
            try
            {
                using (new Tester("--wait 0.3"))
                {
                    var form = App.Burst();
                    Assert.True(App.C<Panel>(form, "panel9").Visible);
                    App.Handle(form, "настройкиПрограммыToolStripMenuItem_Click");
                    var settings = Opened<Form5>();
                    // comboBox1 starts at index 2; choosing 4 below must be saved as sens=4.
                    Assert.Equal(2, App.C<ComboBox>(settings, "comboBox1").SelectedIndex);
                    App.C<CheckBox>(settings, "checkBox3").Checked = false;
                    App.C<CheckBox>(settings, "checkBox5").Checked = true;
                    App.C<ComboBox>(settings, "comboBox1").SelectedIndex = 4;
                    App.C<Button>(settings, "button1").PerformClick();
                    // Unchecking checkBox3 is written as rating=0. The three static flags must all
                    // be set so that Form1 applies the new values.
                    Assert.Contains("rating=0\r\n", File.ReadAllText(ini));
                    Assert.Contains("sens=4\r\n", File.ReadAllText(ini));
                    Assert.True(Form1.new_sens_set && Form1.change_esw && Form1.newsett);

                    // The next tick clears new_sens_set, sets porog_aux to 3.0 for the new index
                    // and shows button4; timer4_Tick then hides panel9.
                    App.Tick(form);
                    Assert.False(Form1.new_sens_set);
                    Assert.Equal(3.0, Form1.porog_aux);
                    Assert.True(App.C<Button>(form, "button4").Visible);
                    App.Handle(form, "timer4_Tick");
                    Assert.False(App.C<Panel>(form, "panel9").Visible);
                    form.Close();
                }
                // A new form reads setup.ini on start, so the saved values must still be in
                // Form1's statics afterwards.
                App.Start().Close();
                Assert.False(Form1.rating_en);
                Assert.True(Form1.power_but);
                Assert.Equal(4, Form1.sens);
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void WireParametersReachTheNextTest()
        {
            string ini = Path.Combine(Application.StartupPath, "param.ini");
            try
            {
                using (new Tester("--wait 0.3"))
                {
                    var form = App.Burst();
                    // Default wire resistance 0.017 × 0.3 / 1.31, about 0.00389, compared to 9
                    // decimal places.
                    Assert.Equal(0.017 * 0.3 / 1.31, Form1.rprov, 9);
                    App.Handle(form, "параметрыToolStripMenuItem_Click");
                    var wire = Opened<Form7>();
                    App.C<ComboBox>(wire, "comboBox1").SelectedIndex = 0;
                    App.C<TextBox>(wire, "textBox1").Text = "200";
                    App.C<Button>(wire, "button1").PerformClick();
                    // Index 0 and length 200 are written as the only two lines of param.ini.
                    Assert.Equal("wire_index=0\r\nwire_lehght=200\r\n", File.ReadAllText(ini));

                    App.C<Button>(form, "button19").PerformClick();
                    App.AwaitShot(form);
                    // The next shot uses 0.017 × 2 / 0.75, about 0.0453, for the wire resistance.
                    Assert.Equal(0.017 * 2 / 0.75, Form1.rprov, 9);
                    // Motor voltage at sample 3000 is the shunt voltage minus the current times
                    // the sum of rt2, rprov and 0.001.
                    Assert.Equal(Form1.Vsh[3000] - Form1.Ish[3000] * (App.Get<double>(form, "rt2") + Form1.rprov + 0.001), Form1.Vshmot[3000], 9);
                    form.Close();
                }
                App.Start().Close();
                Assert.Equal(0, Form1.prov_index);
                Assert.Equal(200, Form1.prov_dlina);
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
