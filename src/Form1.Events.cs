/*
 * Event handlers of the main form. They load a saved result file into the *_saved fields, and run
 * a periodic timer that queries the device over arm_port for battery voltage, fills the charge
 * bar, counts down the shot wait and reconnects when the link is lost. They also handle
 * battery-type and cell-count selection, right-click measurement of one shot on the chart,
 * shot-energy entry and shutdown. Form fields carry the shared state: comboBox1 sets
 * Ucellmin/Ucellmax and uc1..uc4, and the timer and nocelldet read them together with vac and
 * ncell. saveddata and test_or_saved decide whether saved or live data is shown and passed to
 * prepare_test_data. A firmware update hides this form while Form4 runs, and timer2 shows it again
 * once firmloading is false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Loads a result file chosen by the user into the *_saved fields and switches the view to
        /// it. The current test settings are captured first so that button3 can return to the test.
        /// The file is then parsed line by line, with fixed fallbacks for fields a line may lack.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
            button26.Visible = false;
            // Settings are captured only while live data is shown, and only into *_test fields
            // that are still empty. Loading a second file therefore does not overwrite what was
            // captured from the live test.
            if (!saveddata)
            {
                if (typeacbtest == "")
                {
                    // SelectedItem is null when no battery type is chosen; the exception is
                    // swallowed and typeacbtest stays empty.
                    try
                    {
                        typeacbtest = comboBox1.SelectedItem.ToString();
                    }
                    catch
                    {
                    };
                }
                if (ncelltest == "")
                {
                    // An ncell of 0 means no cell count is known, so ncelltest stays empty.
                    if (ncell != 0) ncelltest = ncell.ToString();
                }
                if (capacbtest == "")
                {
                    // Spaces are stripped from the capacity text before it is kept.
                    capacbtest = textBox7.Text.Replace(" ", "");
                }
                if (sh_speed_test == "")
                {
                    sh_speed_test = textBox4.Text;
                }
                if (sh_ves_test == "")
                {
                    sh_ves_test = textBox3.Text;
                }
                
                sens_test = sens;
            }
            // These panels are hidden before the dialog opens, so they stay hidden even if the
            // dialog is cancelled.
            label27.Visible = false;
            panel4.Visible = false;

            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "Файлы результатов|*.txt";
            f.InitialDirectory = savepath;
            f.ShowDialog();
            // FileName is empty when the dialog is cancelled, and the check below uses that to
            // skip loading; the ShowDialog result itself is not examined.
            string filepath = f.FileName;
            string fname = f.SafeFileName;

            if (filepath != "")
            {
                // Every comma in the file becomes a dot before parsing, so decimal commas read
                // like decimal points. Fields are separated by ';', so this does not disturb the
                // field layout.
                string Rstr = File.ReadAllText(filepath, Encoding.UTF8).Replace(",", ".");
                string temp;
                char[] c1 = { '\r', '\n' };
                char[] c2 = { ';' };
                char[] c3 = { '=' };
                
                string[] spr ;
                string[] dtstr = null;
                // inddtstr stays 0, so the header line is spr[0] and the parameter line is spr[1].
                int inddtstr = 0;
                // num_i is the index of the line just before the samples; sample i is read from
                // spr[i + num_i + 1].
                int num_i = 0;

                // start stays 0 for files without an info header, so the whole text is parsed as
                // data.
                int start = 0;

                // Files starting with "info" carry a header of '|'-separated key=value pairs that
                // ends where "|data" begins. That header is shown in textBox2, and parsing of the
                // data continues from "|data".
                if (Rstr.StartsWith("info"))
                {
                    char[] c8 = { '|' };
                    start = Rstr.IndexOf("|data");
                    string infostr = Rstr.Substring(0, start);
                    string[] reginfo = infostr.Split(c8, System.StringSplitOptions.RemoveEmptyEntries);
                    textBox2.Text = "";
                    for (int i = 0; i < reginfo.Length; i++)
                    {
                        // Each pair is split at '=' and par[1] is its value. Keys are matched with
                        // Contains, so one key matching several names appends one line per match.
                        string[] par = reginfo[i].Split(c3);
                        if (par[0].Contains("AEG"))
                        {
                            textBox2.Text += "AEG " + par[1] + "\r\n";
                        }
                        if (par[0].Contains("MTR"))
                        {
                            textBox2.Text += "Мотор " + par[1] + "\r\n";
                        }
                        if (par[0].Contains("GEAR"))
                        {
                            textBox2.Text += "GEAR" + par[1] + "\r\n";
                        }
                        if (par[0].Contains("BARREL"))
                        {
                            textBox2.Text += "BARREL " + par[1];
                        }
                        if (par[0].Contains("AKB"))
                        {
                            textBox2.Text += "АКБ " + par[1] + "\r\n";
                        }
                        if (par[0].Contains("EXT"))
                        {
                            textBox2.Text += par[1];
                        }
                    }
                }
                else
                {
                }
                // For headed files temp begins at "|data", so after splitting on CR/LF (empty
                // lines dropped) the first line is the data header.
                temp = Rstr.Substring(start);
                spr = temp.Split(c1, System.StringSplitOptions.RemoveEmptyEntries);
                
                // A first line containing "data" marks the layout with a setup line: spr[0]
                // describes the setup, spr[1] the test parameters, and samples follow from spr[2].
                // Without it, spr[0] holds time;count and spr[1] the voltage.
                if (spr[inddtstr].Contains("data"))
                {
                    // The "single" marker is accepted on either of the first two lines.
                    if (spr[inddtstr].Contains("single") || spr[inddtstr + 1].Contains("single"))
                    {
                        singlesh_saved = true;
                    }
                    else
                    {
                        singlesh_saved = false;
                    }
                    // Field layout of a "gun" line: [1] goes to sh_ves_saved, [2] to
                    // sh_speed_saved, [4] is the wire index, [5] the wire length, [6] speed_saved
                    // and [7] the sensitivity. Fields [0] and [3] are not read. Each optional
                    // group has its own try, so a short line falls back group by group: wire to 2
                    // and 30, speed_saved to 0, sensitivity to the current sens.
                    if (spr[inddtstr].Contains("gun"))
                    {
                        dtstr = spr[inddtstr].Split(c2);
                        sh_ves_saved = dtstr[1];
                        sh_speed_saved = dtstr[2];
                        motorsaved = false;
                        try
                        {
                            wire_index_saved = Convert.ToInt32(dtstr[4]);
                            wire_lenght_saved = Convert.ToDouble(dtstr[5].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        catch
                        {
                            wire_index_saved = 2;
                            wire_lenght_saved = 30;
                        }
                        try
                        {
                            speed_saved = Convert.ToDouble(dtstr[6].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        catch
                        {
                            speed_saved = 0;
                        }
                        try
                        {
                            // Convert.ToInt32 only accepts an integer string, so a value with a
                            // decimal point also ends in the fallback to sens.
                            sens_saved = Convert.ToInt32(dtstr[7].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        catch
                        {
                            sens_saved = sens;
                        }

                    }
                    else if (spr[inddtstr].Contains("motor"))
                    {
                        // In the "motor" layout the first four fields share one try. Any failure
                        // there resets sh_ves_saved, sh_speed_saved and both wire values together
                        // to 0.2, 120, 2 and 30, even the ones already read.
                        try
                        {
                            dtstr = spr[inddtstr].Split(c2);
                            sh_ves_saved = dtstr[1];
                            sh_speed_saved = dtstr[2];
                            wire_index_saved = Convert.ToInt32(dtstr[4]);
                            wire_lenght_saved = Convert.ToDouble(dtstr[5].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        catch
                        {
                            sh_ves_saved = "0.2";
                            sh_speed_saved = "120";
                            wire_index_saved = 2;
                            wire_lenght_saved = 30;
                        }
                        try
                        {
                            speed_saved = Convert.ToDouble(dtstr[6].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        }
                        catch
                        {
                            speed_saved = 0;
                        }

                        motorsaved = true;
                    }
                    else
                    {
                        // A first line naming neither "gun" nor "motor" gets all setup values from
                        // these defaults.
                        sh_ves_saved = "0.2";
                        sh_speed_saved = "120";
                        wire_index_saved = 2;
                        wire_lenght_saved = 30;
                        speed_saved = 0;
                        motorsaved = false;
                    }
                    // Empty strings leave the mass and speed boxes unchanged. Non-empty ones
                    // overwrite them, and button2 computes the shot energy from these boxes.
                    if (sh_ves_saved != "") textBox3.Text = sh_ves_saved;
                    if (sh_speed_saved != "") textBox4.Text = sh_speed_saved;
                    savedtype = false;
                    // Parameter line layout: [0] test time, [1] sample count, [2] voltage text,
                    // [3] battery type, [4] cell count, [5] capacity, [6]..[8] rt1, rt2, rs, and
                    // [9] errdiag. Fields [0]–[5] are read without a fallback.
                    dtstr = spr[inddtstr + 1].Split(c2);
                    typeacbsaved = dtstr[3];
                    ncellsaved = dtstr[4];
                    capacbsaved = dtstr[5];
                    vactestsaved = dtstr[2];

                    tim_saved = Convert.ToInt32(dtstr[0]);
                    num_saved = Convert.ToInt32(dtstr[1]);
                    try
                    {
                        rt1_saved = Convert.ToDouble(dtstr[6].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        rt2_saved = Convert.ToDouble(dtstr[7].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        rs_saved = Convert.ToDouble(dtstr[8].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                    }
                    catch
                    {
                        // If any of fields [6]–[8] is missing or unparsable, all three take these
                        // fixed values together.
                        rt1_saved = 0.0014;
                        rt2_saved = 0.002;
                        rs_saved = 0.0017;
                    }
                    try
                    {
                        // A missing or non-integer field [9] gives errdiag_saved 0.
                        errdiag_saved = Convert.ToInt32(dtstr[9]);
                    }
                    catch
                    {
                        errdiag_saved = 0;
                    }
                    battary(false);
                    // With num_i = 1, sample 0 is read from spr[2], the line after the parameter
                    // line.
                    num_i = inddtstr + 1;
                }
                else
                {
                    savedtype = false;
                    // Layout without a "data" header: the first line gives the test time and
                    // sample count.
                    dtstr = spr[inddtstr].Split(c2);
                    tim_saved = Convert.ToInt32(dtstr[0]);
                    num_saved = Convert.ToInt32(dtstr[1]);
                    saveddata = true;

                    dtstr = spr[inddtstr + 1].Split(c2);
                    vactestsaved = dtstr[1];
                    // The voltage is kept both as text in vactestsaved and as a number in
                    // vacsaved. The label shows it with two decimals, e.g. "11.7" becomes "11.70
                    // В".
                    vacsaved = Convert.ToDouble(dtstr[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                    
                    label10.Text = String.Format("{0,0:F2} В", vacsaved);
                    if (acbcap > 0) textBox7.Text = capacbsaved;
                    else textBox7.Text = "";

                    // This layout carries no rt1/rt2/rs, so the same fixed values as the fallback
                    // above are used.
                    rt1_saved = 0.0014;
                    rt2_saved = 0.002;
                    rs_saved = 0.0017;
                    // Here num_i = inddtstr, i.e. 0, so samples are read starting from spr[1].
                    num_i = inddtstr;
                }

                
                // One slot per sample. Each sample line holds three ';'-separated numbers: the
                // current goes to Ish_saved, the voltage to Vsh_saved and the third value to
                // Ssh_saved. With the header layout and num_saved = 3, lines spr[2], spr[3] and
                // spr[4] are read.
                Ish_saved = new double[num_saved];
                Vsh_saved = new double[num_saved];
                Ssh_saved = new double[num_saved];
                for (int i = 0; i < num_saved; i++)
                {
                    string[] tstrp = spr[i + num_i + 1].Split(c2);
                    Ish_saved[i] = Convert.ToDouble(tstrp[0].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                    Vsh_saved[i] = Convert.ToDouble(tstrp[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                    Ssh_saved[i] = Convert.ToDouble(tstrp[2].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);

                }
                
                fireok = true;

                // test_or_saved = false makes prepare_test_data work on the saved arrays. The
                // timer uses the same flag when it re-runs that processing after a sensitivity
                // change.
                test_or_saved = false;
                prepare_test_data(test_or_saved);
                
 
                // The title uses the file name up to its first dot, e.g. "run1.txt" becomes
                // "run1".
                label63.Text = "Сохраненные данные (" + fname.Substring(0, fname.IndexOf(".")) + ")";
                label63.Visible = true;
                button3.Visible = true;
                button3.Text = "Вернуться\r\nк тесту";
                battary(false);
                // is_saved_result lets the timer reprocess saved data on a new sensitivity and
                // lets button2 redraw the analysis.
                is_saved_result = true;
 
            }

        }

        /// <summary>
        /// Each tick handles, in order: the stop request, the bootloader check, the test countdown
        /// and voltage query, reconnection when not initialised, the charge display for saved or
        /// live voltage, and the visibility of button4.
        /// </summary>
        private void timer1_Tick_2(object sender, EventArgs e)
        {
            
            // all_stop disables the timer and reports through tim1_stop that it has stopped.
            if (all_stop == true)
            {
                timer1.Enabled = false;
                tim1_stop = true;
            }
            else
            {
                tim1_stop = false;
                // In bootloader mode the firmware form is opened only once, because firmloading
                // blocks it on later ticks; update_cancel suppresses it entirely. This form stays
                // hidden until timer2 sees firmloading cleared.
                if (boot_on == true)
                {
                    if (firmloading == false && update_cancel ==false)
                    {

                        firmloading = true;
                        this.Hide();
                        Form f4 = new Form4();
                        f4.Show();
                        timer2.Enabled = true;
                        
                    }

                    // device_not_present runs on every tick while boot_on is set, whether or not
                    // the firmware form was opened.
                    device_not_present();
                }
                else
                {

                    if (firmloading == false)
                    {
                        if (initcomplete == true)
                        {
                            // With no test running, each tick enables scanning so the voltage is
                            // queried below.
                            if (test_start == false)
                            {
                                label64.Visible = false;
                                button19.Text = "Тест";
                                scanen = true; //запуск сканирования для замера напряжения
                            }
                            else
                            {

                        
                                // During a test, toz drops by 5 per tick. Once it falls below 5,
                                // the test ends with waitfire cleared and a no-shot message in the
                                // selected language, unless label27 is already visible.
                                if (toz >= 5)
                                {
                                    toz -= 5;
                                }
                                else
                                {
                                    waitfire = false; // выстрел не был произведён
                                    label64.Visible = false;
                                    toz = 0;
                                    if (label27.Visible == false)
                                    {
                                        if (language == "ru")
                                        {
                                            label27.Text = "Нет выстрела.";
                                        }
                                        else if (language == "eng")
                                        {
                                            label27.Text = "No short.";
                                        }
                                        label27.Visible = true;
                                    }
                                    test_start = false;
                                }
                                // The remaining wait is shown as toz/10 with no decimals, but only
                                // while toz lies strictly between 0 and 180.
                                if (toz < 180 && toz > 0)
                                {
                                    label64.Visible = true;
                                    label64.Text = String.Format("{0,3:F0}", toz / 10);
                                }
                                
                                button19.Text = "Стоп";
                            }
                            if (scanen == true)
                            {
                                // Query protocol: drop stale input, send "s\r" and read one line.
                                // The reply's first character is skipped and the rest is split on
                                // ';', '.', ',' and space. SSv[0] is then divided by vcoef to give
                                // vac, and SSv[1] == "1" means power is on. Example: reply
                                // "x1234;1" gives SSv = {"1234","1"}, vac = 1234 / vcoef and
                                // power_is_on true.
                                if (arm_port.IsOpen == true)
                                {                                    
                                    device__present();
                                    try
                                    {
                                        arm_port.DiscardInBuffer();
                                        arm_port.Write("s\r");
                                        char[] c = { ';', '.', ',', ' ' };

                                        // A ReadLine timeout or port error reaches the outer catch
                                        // and is handled as lost connection.
                                        string str = arm_port.ReadLine();
                                        // A reply that fails to parse is ignored without dropping
                                        // the connection, and vac keeps its previous value.
                                        try
                                        {
                                            string[] SSv = str.Substring(1).Split(c);

                                            vac = Convert.ToDouble(SSv[0].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo) / vcoef;
                                            // The test buttons are enabled only above 4 V.
                                            if (vac > 4)
                                            {
                                                button19.Enabled = true;
                                                button5.Enabled = true;
                                                button4.Enabled = true;
                                            }
                                            else
                                            {
                                                button19.Enabled = false;
                                                button5.Enabled = false;
                                                button4.Enabled = false;
                                            }
                                            // A reply with a single token leaves power_is_on as it
                                            // was.
                                            if (SSv.Length > 1)
                                            {
                                                if (SSv[1] == "1")
                                                    power_is_on = true;
                                                else
                                                    power_is_on = false;
                                            }
                                            if (power_is_on)
                                                button4.BackColor = Color.Green;
                                            else
                                                button4.BackColor = Color.Gainsboro;

                                            // Battery type guess while none is chosen. Entry 0 is
                                            // chosen when vac lies strictly between 3.5·i and
                                            // 4.2·i for 2 or 3 cells. Otherwise entry 2 is chosen
                                            // when vac lies strictly between i and 1.4·i for 4 to
                                            // 11 cells. Example: 7.8 V is in (7, 8.4), so entry 0;
                                            // 9 V misses both first ranges but is in (7, 9.8), so
                                            // entry 2. A voltage in no range leaves the type
                                            // unset.
                                            if (comboBox1.SelectedIndex == -1)
                                            {
                                                bool b1 = false;
                                                for (int i = 2; i < 4; i++)
                                                {
                                                    if (vac > 3.5 * i && vac < 4.2 * i)
                                                    {
                                                        b1 = true;
                                                        break;
                                                    }
                                                }
                                                if (b1)
                                                {
                                                    comboBox1.SelectedIndex = 0;
                                                    // DoEvents processes pending window messages right
                                                    // after the selection changes, before the tick
                                                    // continues.
                                                    Application.DoEvents();
                                                }
                                                else
                                                {
                                                    bool b2 = false;
                                                    for (int i = 4; i < 12; i++)
                                                    {
                                                        if (vac > i && vac < 1.4 * i)
                                                        {
                                                            b2 = true;
                                                            break;
                                                        }
                                                    }
                                                    if (b2)
                                                    {
                                                        comboBox1.SelectedIndex = 2;
                                                        Application.DoEvents();
                                                    }
                                                }
                                              
                                            }

                                        }
                                        catch
                                        {
                                            
                                        }
                                    }
                                    catch
                                    {
                                        // Any port exception marks the device absent, stops
                                        // scanning and clears initcomplete, so the next tick takes
                                        // the reconnect path.
                                        device_not_present();
                                        dev_present = false;
                                        initcomplete = false; // Потеря связи с устройством
                                        scanen = false;
                                    }
                                    scan_progr = false;
                                }
                                else
                                {
                                    // A closed port is handled the same way as a failed query.
                                    dev_present = false;
                                    initcomplete = false; // Потеря связи с устройством
                                    scanen = false;
                                    device_not_present();
                                }
                            }
                        }

                        // Если нет связи с устройством
                        else
                        {
                            // Reconnection is attempted only when init_port is not already
                            // running. timer1 is stopped around the call so no tick fires until it
                            // returns.
                            if(init_port_run==false)
                            {
                                timer1.Stop();
                                init_port();
                                timer1.Start();
                            }
                        }

                        // For saved data, the charge percentage is computed from vacsaved and the
                        // currently selected ncell.
                        if (saveddata == true)
                        {
                            label10.Text = String.Format("{0,0:F2} В", vacsaved);
                            zar = 0;
                            // The charge curve is piecewise linear over the per-cell breakpoints
                            // uc1..uc4 times ncell, mapping to 0%, 20%, 80% and 100%. Example with
                            // the LiPo values and 3 cells at 11.7 V: the voltage lies between
                            // 11.19 and 12.0, so zar = 20 + 60·0.51/0.27/3 ≈ 57.8. Convert.ToInt32
                            // rounds that to 58.
                            if (vacsaved >= uc1 * ncell && vacsaved < uc2 * ncell) zar = Convert.ToInt32(20 * (vacsaved - uc1 * ncell) / (uc2 - uc1) / ncell);
                            else if (vacsaved >= uc2 * ncell && vacsaved < uc3 * ncell) zar = 20 + Convert.ToInt32(60 * (vacsaved - uc2 * ncell) / (uc3 - uc2) / ncell);
                            else if (vacsaved >= uc3 * ncell && vacsaved < uc4 * ncell) zar = 80 + Convert.ToInt32(20 * (vacsaved - uc3 * ncell) / (uc4 - uc3) / ncell);
                            else if (vacsaved <= uc1 * ncell) zar = 0;
                            else if (vacsaved >= uc4 * ncell) zar = 100;
                            label36.Text = zar.ToString() + "%";

                            // The bar colour is red up to 20%, yellow up to 40% and lime green
                            // above.
                            Color col = Color.LimeGreen;
                            if (zar <= 20) col = Color.Red;
                            else if (zar <= 40) col = Color.Yellow;

                            

                            // Ten bars of 10% each: bar k lights when zar > 10·k + 5. So 58%
                            // lights bars 0–5 in lime green and leaves 6–9 transparent.
                            if (zar > 5) vaclev0.BackColor = col;
                            else vaclev0.BackColor = Color.Transparent;

                            if (zar > 15) vaclev1.BackColor = col;
                            else vaclev1.BackColor = Color.Transparent;

                            if (zar > 25) vaclev2.BackColor = col;
                            else vaclev2.BackColor = Color.Transparent;

                            if (zar > 35) vaclev3.BackColor = col;
                            else vaclev3.BackColor = Color.Transparent;

                            if (zar > 45) vaclev4.BackColor = col;
                            else vaclev4.BackColor = Color.Transparent;

                            if (zar > 55) vaclev5.BackColor = col;
                            else vaclev5.BackColor = Color.Transparent;

                            if (zar > 65) vaclev6.BackColor = col;
                            else vaclev6.BackColor = Color.Transparent;

                            if (zar > 75) vaclev7.BackColor = col;
                            else vaclev7.BackColor = Color.Transparent;

                            if (zar > 85) vaclev8.BackColor = col;
                            else vaclev8.BackColor = Color.Transparent;

                            if (zar > 95) vaclev9.BackColor = col;
                            else vaclev9.BackColor = Color.Transparent;
                            // A sensitivity change while a saved result is shown re-runs
                            // prepare_test_data on the saved data with the new sens.
                            if (new_sens_set == true && is_saved_result == true)
                            {
                                
                                sens_saved = sens;
                                new_sens_set = false;
                                test_or_saved = false;
                                prepare_test_data(test_or_saved);
                            }

                        }
                        else
                        {
                            label10.Text = String.Format("{0,0:F2} В", vac);
                            // Below 1 V no battery is assumed: the charge reads "-", the cell
                            // count and battery type are cleared, and the battery-related controls
                            // are disabled.
                            if (vac < 1)
                            {   //Определение отсутствия АКБ
                                label36.Text = "-";
                                noacb = true;
                                
                                ncellsel = false;
                                comboBox1.SelectedIndex = -1;

                                radioButton1.Enabled = false;
                                textBox1.Enabled = false;
                                label5.Enabled = false;
                                radioButton3.Enabled = false;
                            }
                            else
                            {
                                radioButton1.Enabled = true;
                                textBox1.Enabled = true;
                                label5.Enabled = true;
                                radioButton3.Enabled = true;
                                // Until a cell count is chosen, nocelldet guesses it from vac, and
                                // comboBox2 is set to the matching entry or to -1.
                                if (ncellsel == false)
                                {
                                    nocelldet();
                                    comboBox2.SelectedIndex = sel_ind_ncell;
                                }
                                noacb = false;
                            }
                            // Same curve and bars as for saved data, but from the live vac, and
                            // only with a known cell count and a battery present.
                            if (ncellsel == true && noacb == false)
                            {
                                zar = 0;
                                if (vac >= uc1 * ncell && vac < uc2 * ncell) zar = Convert.ToInt32(20 * (vac - uc1 * ncell) / (uc2 - uc1) / ncell);
                                else if (vac >= uc2 * ncell && vac < uc3 * ncell) zar = 20 + Convert.ToInt32(60 * (vac - uc2 * ncell) / (uc3 - uc2) / ncell);
                                else if (vac >= uc3 * ncell && vac < uc4 * ncell) zar = 80 + Convert.ToInt32(20 * (vac - uc3 * ncell) / (uc4 - uc3) / ncell);
                                else if (vac <= uc1 * ncell) zar = 0;
                                else if (vac >= uc4 * ncell) zar = 100;
                                label36.Text = zar.ToString() + "%";

                                Color col = Color.LimeGreen;
                                if (zar <= 20) col = Color.Red;
                                else if (zar <= 40) col = Color.Yellow;

                           

                                if (zar > 5) vaclev0.BackColor = col;
                                else vaclev0.BackColor = Color.Transparent;

                                if (zar > 15) vaclev1.BackColor = col;
                                else vaclev1.BackColor = Color.Transparent;

                                if (zar > 25) vaclev2.BackColor = col;
                                else vaclev2.BackColor = Color.Transparent;

                                if (zar > 35) vaclev3.BackColor = col;
                                else vaclev3.BackColor = Color.Transparent;

                                if (zar > 45) vaclev4.BackColor = col;
                                else vaclev4.BackColor = Color.Transparent;

                                if (zar > 55) vaclev5.BackColor = col;
                                else vaclev5.BackColor = Color.Transparent;

                                if (zar > 65) vaclev6.BackColor = col;
                                else vaclev6.BackColor = Color.Transparent;

                                if (zar > 75) vaclev7.BackColor = col;
                                else vaclev7.BackColor = Color.Transparent;

                                if (zar > 85) vaclev8.BackColor = col;
                                else vaclev8.BackColor = Color.Transparent;

                                if (zar > 95) vaclev9.BackColor = col;
                                else vaclev9.BackColor = Color.Transparent;
                            }

                            // A sensitivity change while a live result is shown re-runs
                            // prepare_test_data with test_or_saved true.
                            if (new_sens_set == true && is_test_result == true)
                            {
                                sens_test = sens;
                                new_sens_set = false;
                                test_or_saved = true;
                                prepare_test_data(test_or_saved);
                            }
                        }

                        if (motor == true)
                        {
                            button6.Visible = true; 
                        }
                        else
                        {
                            button6.Visible = true;
                        }

                        // change_esw stays set until it resolves. If power_but is set, button4 is
                        // shown at once; otherwise button4 is hidden only once power_is_on reads
                        // false.
                        if (change_esw == true)
                        {
                            if (power_but == true)
                            {
                                change_esw = false;
                                button4.Visible = true;
                            }
                            else
                            {
                                if (power_is_on == false)
                                {
                                    change_esw = false;
                                    button4.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the smallest cell count from 1 to 11 for which vac lies strictly between
        /// count·Ucellmin and count·Ucellmax, and sets ncell and ncellsel. It then stores in
        /// sel_ind_ncell the first comboBox2 entry whose text contains, e.g., "3s". If no count
        /// fits, sel_ind_ncell stays -1 and ncell is unchanged. Example with LiPo values at 11.7 V:
        /// 2 cells gives (7, 8.4), no match; 3 cells gives (10.5, 12.6), a match, so "3s 11.1В" is
        /// selected.
        /// </summary>
        private void nocelldet()
        {
            sel_ind_ncell = -1;
            for (int i = 1; i < 12; i++)
            {
                if (i * Ucellmax > vac && i * Ucellmin < vac)
                {
                    ncell = i;
                    ncellsel = true;
                    for (int k = 0; k < comboBox2.Items.Count; k++)
                    {
                        if (comboBox2.Items[k].ToString().Contains(ncell.ToString() + "s"))
                        {
                            sel_ind_ncell = k;
                            break;
                        }
                    }
                    return;
                }
            }
        }

        private void openFileDialog3_FileOk(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Starts a firmware update: this form is hidden while Form4 runs, and timer2 polls
        /// firmloading to bring it back.
        /// </summary>
        private void обновлениеПОToolStripMenuItem_Click(object sender, EventArgs e)
        {
            firmloading = true;
            timer2.Enabled = true;
            timer2.Start();
            Form4 f = new Form4();
            f.Show();
            this.Hide();

        }

        private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("QuanoMex AST\r\n    Ver." + ppc_version);
        }

        /// <summary>
        /// Device details are shown only while connected. The version integer is divided by 100, so
        /// 123 reads "1.23". The hardware version is shown as three digits (7 gives "007") and the
        /// serial number as six zero-padded digits.
        /// </summary>
        private void aEGТестерToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (initcomplete==true)
            {
                double pv = Convert.ToDouble(program_version_int) / 100;
                string spv = String.Format("{0,0:F2}", pv);

                MessageBox.Show("QuanoMex AEG tecter\r\n   HW Ver. " + hwver.ToString("D3") + "\r\n   SW Ver. " + spv +"\r\n    S/N " + String.Format("{0,6:D6}", serial_number));
            }
            else
            {
                MessageBox.Show("QuanoMex AST не подключен");
            }
        }

        /// <summary>
        /// Computes the shot energy as mass·speed²/2000 from textBox3 and textBox4, i.e. m·v²/2
        /// with the mass scaled by 1/1000. The defaults 0.2 and 120 give 1.44 J. A parse error
        /// shows a message and leaves ensh unchanged. The analysis is redrawn whenever a result is
        /// loaded, even after an error.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                ensh = Convert.ToDouble(textBox3.Text.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo) * Convert.ToDouble(textBox4.Text.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo) * Convert.ToDouble(textBox4.Text.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo) / 2000;
                label1.Text = string.Format("{0,0:F2}   Дж", ensh);
                panel1.Visible = false;
                // For a live result, the normalised mass and speed texts are also kept in the
                // *_test fields.
                if (test_or_saved == true)
                {
                    sh_ves_test = textBox3.Text.Replace(",", ".");
                    sh_speed_test = textBox4.Text.Replace(",", ".");
                }

            }
            catch
            {
                MessageBox.Show("Некорректные данные");
            }
            if (is_test_result == true || is_saved_result == true) 
            {               
                grafanalitic();
            }
        }

        /// <summary>
        /// A right click reads current, voltage and time at the chart cursor. On an unzoomed chart
        /// it also highlights the shot under the cursor and shows that shot's energy use and
        /// efficiency.
        /// </summary>
        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                int location;
                try
                {
                    // The cursor X value, in ms, is mapped to a sample index using the point count
                    // of Series[7]. Example: axis maximum 200, 1000 points, cursor at 50.3 gives
                    // zpos 251.5, location 251, and values halfway between samples 251 and 252.
                    // div = 200/1000 = 0.2 ms per sample.
                    double xpos = this.chart1.ChartAreas[0].CursorX.Position;
                    double zpos = (xpos / this.chart1.ChartAreas[0].AxisX.Maximum) * this.chart1.Series[7].Points.Count;
                    location = (int)Math.Floor(zpos);
                    double div = this.chart1.ChartAreas[0].AxisX.Maximum / this.chart1.Series[7].Points.Count;
                    double c = Ish[location];
                    // Reading location + 1 past the array end throws, and the empty catch below
                    // then leaves every label unchanged.
                    double d = Ish[location + 1];


                    double c2 = Vsh[location];
                    double d2 = Vsh[location + 1];

                    // The fractional part of zpos linearly interpolates current and voltage
                    // between the two neighbouring samples.
                    double num = zpos - location;
                    c += (d - c) * num;
                    c2 += (d2 - c2) * num;


                    label19.Text = String.Format("{0,0:f2} А", c);
                    label13.Text = String.Format("{0,0:f2} В", c2);
                    label35.Text = String.Format("{0,0:f2} мс", xpos);

                    panel4.Visible = true;

                    if (this.chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed == false)
                    {
                        if (singlesh == false)
                        {
                            // nvis[i] is the last sample index of shot i: shot 0 spans 0..nvis[0]
                            // and shot i spans nvis[i-1]+1..nvis[i]. A location past the last nvis
                            // matches no shot, so nothing is highlighted.
                            if (numbershorts > 0)
                            {
                                int start_m = 0;
                                int stop_m = 0;
                                bool bm = false;
                                for (int i = 0; i < numbershorts; i++)
                                {
                                    if (location <= nvis[i])
                                    {
                                        if (i > 0 && location > nvis[i - 1])
                                        {
                                            start_m = nvis[i - 1] + 1;
                                            stop_m = nvis[i];
                                            bm = true;
                                            break;
                                        }
                                        if (i == 0)
                                        {
                                            start_m = 0;
                                            stop_m = nvis[i];
                                            bm = true;
                                            break;
                                        }
                                    }
                                }
                                if (bm == true)
                                {
                                    panel1.Visible = true;
                                    // Series[0] draws a rectangle of height maxy1 from one sample
                                    // step before the shot to one step after it, and stays at zero
                                    // elsewhere up to tim.
                                    double[] z_ninds = { 0, Tsh[start_m] - div, Tsh[start_m], Tsh[stop_m], Tsh[stop_m] + div, tim };
                                    double[] w_ninds = { 0, 0, maxy1, maxy1, 0, 0 };
                                    this.chart1.Series[0].Points.DataBindXY(z_ninds, w_ninds);

                                    double energ = 0;
                                    double ach = 0;
                                    // Energy sums I·V·div/1000 over the shot, excluding its stop
                                    // sample, so div in ms yields joules. It uses Vshmot, while
                                    // the cursor readout uses Vsh.
                                    for (int i = start_m; i < stop_m; i++)
                                    {
                                        energ += Ish[i] * Vshmot[i] * div / 1000;
                                        ach += Ish[i] * div / 3600;
                                    }

                                    // Efficiency is shot energy over electrical energy, e.g. 1.44
                                    // J / 30 J gives "4.80 %". A zero energ makes the double
                                    // division infinite rather than throw.
                                    double et = ensh / energ * 100;
                                    label49.Text = et.ToString("F2") + " %";
                                    label24.Text = "Расход энергии\r\nна выстрел";

                                    label62.Text = energ.ToString("F2") + " Дж";
                                }
                            }

                        }
                        else
                        {
                            {
                                // Single-shot mode: a shot's right edge is the larger of nvis[i]
                                // and nstop_single[i]. Shot 0 starts at 0 and shot i > 0 at
                                // nstart_single[i]. Matching for i > 0 still compares the location
                                // with nvis[i-1].
                                panel1.Visible = false;
                                bool b =false;
                                int start_s = 0;
                                int stop_s = 0;
                                int nvis_l = 0;
                                for (int i = 0; i < numbershorts; i++)
                                {
                                    int nvis_r;
                                    if (nstop_single[i] < nvis[i])
                                        nvis_r = nvis[i];
                                    else
                                        nvis_r = nstop_single[i];
                                    nvis_l = nvis[i];
                                    if (location <= nvis_r)
                                    {
                                        if (i>0 && location > nvis[i-1])
                                        {
                                            start_s = nstart_single[i];
                                            stop_s = nvis_r;
                                            b = true;
                                            break;
                                        }
                                        if (i == 0)
                                        {
                                            start_s = 0;
                                            stop_s = nvis_r;
                                            b = true;
                                            break;
                                        }
                                    }
                                }
                                if (b == true)
                                {
                                    double[] z_ninds2 = { 0, Tsh[start_s] - div, Tsh[start_s], Tsh[stop_s], Tsh[stop_s] + div, tim };
                                    double[] w_ninds2 = { 0, 0, maxy1, maxy1, 0, 0 };
                                    double fi_time = 0;
                                    this.chart1.Series[0].Points.DataBindXY(z_ninds2, w_ninds2);
                                    
                                    double energ = 0;
                                    double ach = 0;
                                    for (int i = start_s; i < stop_s; i++)
                                    {
                                            energ += Ish[i] * Vshmot[i] * div / 1000;
                                            ach += Ish[i] * div / 3600;
                                    }
                                    // nvis_l holds nvis[i] of the matched shot because the loop
                                    // breaks right after setting it. The duration from the segment
                                    // start to that sample is shown in whole ms.
                                    fi_time = Tsh[nvis_l] - Tsh[start_s];
                                    label41.Text = fi_time.ToString("F0") + " мс";

                                    double et = ensh / energ * 100;
                                    label20.Text = et.ToString("F2") + " %";
                                    label24.Text = "Расход энергии\r\nна выстрел";
                                    
                                    label37.Text = energ.ToString("F2") + " Дж";
                                }
                            }

                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Switching the battery type clears the cell count list, the cell selection and the charge
        /// display. For a known type it then loads that type's cell count options, sets
        /// Ucellmin/Ucellmax for nocelldet and for Umin/Umax, and sets uc1..uc4 as the charge-curve
        /// breakpoints. An unlisted type leaves the list empty and the thresholds as they were.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox2.Items.Clear();
            ncellsel = false;
            comboBox2.SelectedIndex = -1;
            comboBox2.Text = "";
            zar = 0;
            label36.Text = "";
            vaclev0.BackColor = Color.Transparent;
            vaclev1.BackColor = Color.Transparent;
            vaclev2.BackColor = Color.Transparent;
            vaclev3.BackColor = Color.Transparent;
            vaclev4.BackColor = Color.Transparent;
            vaclev5.BackColor = Color.Transparent;
            vaclev6.BackColor = Color.Transparent;
            vaclev7.BackColor = Color.Transparent;
            vaclev8.BackColor = Color.Transparent;
            vaclev9.BackColor = Color.Transparent;

            if (comboBox1.SelectedIndex != -1)
            {
                switch (comboBox1.SelectedItem.ToString())
                {
                    case "LiPo":
                        {
                            string[] st = { "1s 3.7В", "2s 7.4В", "3s 11.1В", "4s 14.8В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 4.2;
                            Ucellmin = 3.5;
                            uc1 = 3.5;
                            uc2 = 3.73;
                            uc3 = 4;
                            uc4 = 4.2;
                            break;
                        }
                    case "LiPolHV":
                        {
                            string[] st = { "1s 3.7В", "2s 7.4В", "3s 11.1В", "4s 14.8В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 4.4;
                            Ucellmin = 3.6;
                            uc1 = 3.5;
                            uc2 = 3.6;
                            uc3 = 4.1;
                            uc4 = 4.4;
                            break;
                        }
                    case "LiIon":
                        {
                            string[] st = { "1s 3.3В", "2s 6.6В", "3s 9.9В", "4s 13.4В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 4.2;
                            Ucellmin = 3.0;

                            uc1 = 3.5;
                            uc2 = 3.6;
                            uc3 = 3.9;
                            uc4 = 4.1;

                            break;
                        }
                    case "LiFe":
                        {
                            string[] st = { "1s 3.7В", "2s 7.4В", "3s 11.1В", "4s 14.8В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 4.1;
                            Ucellmin = 3.5;

                            uc1 = 3.5;
                            uc2 = 3.6;
                            uc3 = 3.8;
                            uc4 = 4.1;
                            break;
                        }
                    case "NiMh":
                        {
                            string[] st = { "4s 4.8В", "5s 6.0В", "6s 7.2В", "7s 8.4В", "8s 9.6В", "9s 10.8В", "10s 12.0В", "11s 13.2В", "12s 14.4В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 1.45;
                            Ucellmin = 1.0;
                            uc1 = 1.1;
                            uc2 = 1.2;
                            uc3 = 1.3;
                            uc4 = 1.4;
                            break;
                        }
                    case "NiCd":
                        {
                            string[] st = { "4s 4.8В", "5s 6.0В", "6s 7.2В", "7s 8.4В", "8s 9.6В", "9s 10.8В", "10s 12.0В", "11s 13.2В", "12s 14.4В" };
                            this.comboBox2.Items.AddRange(st);
                            Ucellmax = 1.3;
                            Ucellmin = 1.0;
                            uc1 = 1.1;
                            uc2 = 1.2;
                            uc3 = 1.26;
                            uc4 = 1.3;
                            break;
                        }
                }
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox2.SelectedIndex != -1)
            {
                // The cell count is the text before the first 's', e.g. "3s 11.1В" gives 3; with
                // the LiPo values this gives Umax 12.6 and Umin 10.5.
                ncell = Convert.ToInt32(comboBox2.SelectedItem.ToString().Substring(0, comboBox2.SelectedItem.ToString().IndexOf('s')));
                Umax = Ucellmax * ncell;
                Umin = Ucellmin * ncell;

            }
            else
            {
                // With no selection the combo text is blanked.
                comboBox2.Text = "";
            }
        }

        private void textBox7_TextChanged(object sender, EventArgs e)
        {
            // Any edit of the capacity text makes button1 visible.
            button1.Visible = true;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Form f = new Form5();
            f.Show();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fireok == true)
            {
            }
        }

        private void label56_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before closing, "Z" is sent and its reply read, then "E0" is sent. Each sits in its own
        /// try, so a failure of the first does not skip the second. The handler then clears
        /// init_port_en and waits in 100 ms steps until init_port_run is false, blocking the close
        /// meanwhile.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // останавливаем потоки, закрываем порты
            string S;
            try
            {
                arm_port.Write("Z" + "\r");
                S = arm_port.ReadLine();

            }
            catch { }
            try
            {
                arm_port.Write("E0" + "\r");
            }
            catch { }  
            init_port_en = false;
            while (init_port_run == true)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Polls for the end of the firmware update: once firmloading is false, this form is shown
        /// again and timer2 disables itself.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if(firmloading==false)
            {
                this.Show();
                timer2.Enabled = false;
            }
        }
    }
}
