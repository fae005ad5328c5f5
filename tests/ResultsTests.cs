/*
 * Drives the main window through simulated test results: saving them and loading them back,
 * reading an older file layout, clicking and zooming the chart, the projectile, battery and gear
 * calculators, speed from two chart marks, and the about boxes and language switch. Each test
 * starts the form through App, with Burst when a finished shot is needed and Start otherwise. It
 * then invokes handlers by name and compares label texts and private fields. Dialogs answers file
 * dialogs with a chosen path and collects the texts of message boxes shown along the way.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>Saving and loading results, reading the chart and the calculators of the main window.</summary>
    public class ResultsTests
    {
        /// <summary>
        /// Returns the Text of the control called name on form, so many labels can be compared in
        /// one line.
        /// </summary>
        static string Text(Form form, string name)
        {
            return App.C<Control>(form, name).Text;
        }

        [Fact]
        public void SavedResultsLoadBackToTheSameAnalysis()
        {
            // A fresh Guid in the name keeps repeated runs from reading each other's results file.
            string file = Path.Combine(Path.GetTempPath(), "burst" + Guid.NewGuid().ToString("N") + ".txt");
            using (var tester = new Tester("--wait 0.3"))
            using (var dialogs = new Dialogs { FileName = file })
            {
                var form = App.Burst();
                App.C<TextBox>(form, "textBox2").Text = "AEG test";
                App.Handle(form, "button26_Click");
                // The save dialog should suggest today's short date with dots and slashes turned
                // into underscores, which covers either date separator of the current culture.
                Assert.Equal(DateTime.Now.ToShortDateString().Replace(".", "_").Replace("/", "_"), dialogs.Offered);
                // Only the start of the file is checked: an info line, the EXT line carrying
                // textBox2's text, then the first fields of the semicolon-separated data line.
                Assert.StartsWith("info\r\n|EXT=AEG test\r\n|data gun;0.20;120;;2;30;", File.ReadAllText(file));
                Assert.Contains("Результаты сохранены", dialogs.Texts);
                // These four labels are captured before loading so the loaded analysis can be
                // compared with what the live one showed.
                var live = new[] { "label9", "label60", "label66", "label20" }.Select(l => Text(form, l)).ToArray();
                int shots = App.Get<int>(form, "numbershorts");

                // Clearing the description first proves the value seen after loading comes from
                // the file.
                App.C<TextBox>(form, "textBox2").Text = "";
                App.Handle(form, "button27_Click");
                Assert.Equal("Сохраненные данные (" + Path.GetFileNameWithoutExtension(file) + ")", Text(form, "label63"));
                Assert.Equal(shots, App.Get<int>(form, "numbershorts"));
                Assert.Equal(live, new[] { "label9", "label60", "label66", "label20" }.Select(l => Text(form, l)).ToArray());
                // The loaded description comes back with a trailing line break.
                Assert.Equal("AEG test\r\n", Text(form, "textBox2"));
                Assert.Equal("Вернуться\r\nк тесту", Text(form, "button3"));

                // button3 toggles between saved data and the live test, and its caption shows
                // which of the two is active.
                App.Handle(form, "button3_Click");
                Assert.False(App.C<Label>(form, "label63").Visible);
                Assert.Equal("Сохраненные\r\nданные", Text(form, "button3"));
                form.Close();
            }
            File.Delete(file);
        }

        [Fact]
        public void OldLayoutLoads()
        {
            string file = Path.Combine(Path.GetTempPath(), "old" + Guid.NewGuid().ToString("N") + ".txt");
            // Old layout: a 500;5001 header, then 5001 rows of two voltages and a value. Rows
            // whose index mod 1000 is 500, 501 or 502 hold 1500 instead of 30, so rows 500–502,
            // 1500–1502 and so on up to 4500–4502 give five spikes, which must load as five shots;
            // vacsaved must equal the second column, 11.5.
            var lines = new[] { "500;5001" }.Concat(Enumerable.Range(0, 5001).Select(i =>
                "10.000;11.500;" + (i % 1000 == 500 || i % 1000 == 501 || i % 1000 == 502 ? 1500 : 30)));
            File.WriteAllLines(file, lines);
            using (new Dialogs { FileName = file })
            {
                var form = App.Start();
                App.Handle(form, "button27_Click");
                Assert.True(App.C<Label>(form, "label63").Visible);
                Assert.Equal(5, App.Get<int>(form, "numbershorts"));
                Assert.Equal(11.5, App.Get<double>(form, "vacsaved"));
                form.Close();
            }
            File.Delete(file);
        }

        static double Y(Series series, int index)
        {
            // Series.Points is read through its non-public List property, and each entry's public
            // Y field is cast to double; this depends on that internal shape of the chart library.
            var list = (IList)series.Points.GetType().GetProperty("List", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(series.Points);
            var point = list[index];
            return (double)point.GetType().GetField("Y").GetValue(point);
        }

        [Fact]
        public void ChartClicksZoomSmoothingAndEscape()
        {
            using (var tester = new Tester("--wait 0.3"))
            {
                var form = App.Burst();
                var chart = App.Get<Chart>(form, "chart1");
                // The click handler reads the cursor position, so setting it first chooses the
                // clicked time, shown as 120.00 ms.
                chart.ChartAreas[0].CursorX.Position = 120;
                App.Handle(form, "chart1_Click");
                Assert.True(App.C<Panel>(form, "panel4").Visible);
                Assert.Equal("120.00 мс", Text(form, "label35"));
                Assert.True(App.C<Panel>(form, "panel1").Visible);
                // The click leaves 6 points in series 0; Escape below brings it back to 1.
                Assert.Equal(6, chart.Series[0].Points.Count);
                string energy = Text(form, "label62");
                Assert.EndsWith(" Дж", energy);

                chart.ChartAreas[0].CursorX.Position = 70;
                // A right-button press at 70 ms moves the mark and recomputes the energy, which
                // must change from the 120 ms figure but keep its unit.
                App.Call(form, "chart1_MouseDown", chart, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal("70.00 мс", Text(form, "label35"));
                Assert.NotEqual(energy, Text(form, "label62"));
                Assert.EndsWith(" Дж", Text(form, "label62"));

                App.Call(form, "Form1_KeyDown", form, new KeyEventArgs(Keys.Escape));
                Assert.Equal(1, chart.Series[0].Points.Count);

                // Zooming X to 100..130 and then firing the capture-changed handler rescales Y to
                // a maximum of 20 with a step of 4, and series 0 then holds 2 points.
                chart.ChartAreas[0].AxisX.ScaleView.Zoom(100, 130);
                App.Handle(form, "chart1_MouseCaptureChanged");
                Assert.Equal(20, chart.ChartAreas[0].AxisY.ScaleView.ViewMaximum);
                Assert.Equal(4, chart.ChartAreas[0].AxisY.Interval);
                Assert.Equal(2, chart.Series[0].Points.Count);

                // Each OnClick toggles checkBox1: the first switches series 7 to ishort, the
                // second back to Ish, both checked at sample 3000.
                App.Call(App.C<CheckBox>(form, "checkBox1"), "OnClick", EventArgs.Empty);
                Assert.Equal(Form1.ishort[3000], Y(chart.Series[7], 3000));
                App.Call(App.C<CheckBox>(form, "checkBox1"), "OnClick", EventArgs.Empty);
                Assert.Equal(Form1.Ish[3000], Y(chart.Series[7], 3000));
                form.Close();
            }
        }

        [Fact]
        public void CalculatorsProjectileBatteryAndGear()
        {
            using (var tester = new Tester("--wait 0.3"))
            using (var dialogs = new Dialogs())
            {
                var form = App.Burst();
                string efficiency = Text(form, "label20");
                App.C<TextBox>(form, "textBox3").Text = "0.25";
                App.C<TextBox>(form, "textBox4").Text = "100";
                App.Handle(form, "button2_Click");
                // 1.25 equals 0.5 × (0.25 / 1000) × 100², the kinetic energy formula with the
                // first field divided by 1000; the efficiency label must change with it.
                Assert.Equal("1.25   Дж", Text(form, "label1"));
                Assert.NotEqual(efficiency, Text(form, "label20"));
                // A value with two decimal points cannot be parsed, so an error message must be
                // shown.
                App.C<TextBox>(form, "textBox4").Text = "1.2.3";
                App.Handle(form, "button2_Click");
                Assert.Contains("Некорректные данные", dialogs.Texts);

                App.C<TextBox>(form, "textBox7").Text = "2000";
                App.Handle(form, "button1_Click_1");
                // For 2000 in textBox7 the current is the square root of 6 × 2000 / ir × 3, shown
                // with no decimals and an A. The C rate is that current divided by 2000, times
                // 1000 and rounded, with its double after the slash: 40 A gives 20C/40C.
                double current = Math.Sqrt(6 * 2000 / Form1.ir * 3);
                Assert.Equal(string.Format("{0,0:f0}A", current), Text(form, "label17"));
                int rate = Convert.ToInt32(current / 2000 * 1000);
                Assert.Equal(rate + "C/" + 2 * rate + "C", Text(form, "label51"));
                // label57 is 2000 divided by raszar2, times 0.75, with no decimals.
                Assert.Equal(string.Format("{0,0:f0}", 2000 / App.Get<double>(form, "raszar2") * 0.75), Text(form, "label57"));

                // Setting the index alone recomputes label74 as rateoffire times 45, with no
                // handler call.
                App.C<ComboBox>(form, "comboBox3").SelectedIndex = 8;
                Assert.Equal((Form1.rateoffire * 45).ToString("F0"), Text(form, "label74"));
                form.Close();
            }
        }

        [Fact]
        public void MotorSpeedFromTwoMarksAndTheDistance()
        {
            using (var tester = new Tester("--wait 0.3"))
            {
                var form = App.Start();
                App.Tick(form);
                App.Handle(form, "button5_Click");
                App.AwaitShot(form);
                var chart = App.Get<Chart>(form, "chart1");
                // After textBox11 is double-clicked, the next two chart clicks, at 100 and 110 ms,
                // are taken as marks, and the field then shows 100.
                App.Handle(form, "textBox11_DoubleClick");
                chart.ChartAreas[0].CursorX.Position = 100;
                App.Handle(form, "chart1_Click");
                chart.ChartAreas[0].CursorX.Position = 110;
                App.Handle(form, "chart1_Click");
                Assert.Equal("100", Text(form, "textBox11"));
                // Typing 5 into textBox5 updates textBox12 at once, here to 5000, with no handler
                // call.
                App.C<TextBox>(form, "textBox5").Text = "5";
                Assert.Equal("5000", Text(form, "textBox12"));
                form.Close();
            }
        }

        [Fact]
        public void AboutBoxesAndLanguage()
        {
            using (var dialogs = new Dialogs())
            {
                var form = App.Start();
                App.Handle(form, "aEGТестерToolStripMenuItem_Click");
                // With no tester connected, the tester about box ends with the not-connected text;
                // with one, it lists the hardware, software and serial number read from it.
                Assert.EndsWith("не подключен", dialogs.Texts.Last());
                form.Close();
                using (new Tester())
                {
                    form = App.Start();
                    App.Handle(form, "оПрограммеToolStripMenuItem_Click");
                    Assert.EndsWith("Ver.1.15", dialogs.Texts.Last());
                    App.Handle(form, "aEGТестерToolStripMenuItem_Click");
                    Assert.Contains("HW Ver. 002\r\n   SW Ver. 6.11\r\n    S/N 001234", dialogs.Texts.Last());

                    // button15 switches the captions to English and button25 back to Russian,
                    // checked on two controls.
                    App.Handle(form, "button15_Click");
                    Assert.Equal("Battery voltage", Text(form, "label23"));
                    Assert.Equal("Read results", Text(form, "button27"));
                    App.Handle(form, "button25_Click");
                    Assert.Equal("Напряжение аккумулятора", Text(form, "label23"));
                    Assert.Equal("Загрузить результаты", Text(form, "button27"));
                    form.Close();
                }
            }
        }
    }
}
