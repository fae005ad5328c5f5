/*
 * Runs a shot test over a serial link and turns the returned samples into chart traces and result
 * labels. button19_Click sends the start command and arms timer3, or stops a running test.
 * receive_test_data pulls the sample block through read_p, decodes it into current, voltage and
 * sensor arrays and snapshots the settings of that moment. prepare_test_data copies either that
 * snapshot or the saved record into shared working fields, derives compensated and smoothed traces
 * and shot markers, then calls graficdraw. All steps pass data through Form1 fields (arm_port,
 * inbuf, num, tim, Ish, Vsh, Ssh and many flags), so graficdraw is only meaningful after
 * prepare_test_data has filled axis limits, Tsh and the smoothed arrays.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        // ====================================================
        // ОБРАБОТЧИК КНОПКИ ПУСК/СТОП
        // ====================================================
        private void button19_Click(object sender, EventArgs e)
        {
            // The button is disabled while the handler runs and re-enabled at the end on every
            // path, including swallowed exceptions.
            button19.Enabled = false;
            button26.Visible = false;
            if (button19.Text == "Стоп")
            {
                // Stop branch: comboBox3 is restored and waitfire, test_start and timer3 are
                // cleared before the port exchange, so the test counts as stopped even if the
                // device never answers; button26 reappears only when a complete result exists.
                comboBox3.SelectedIndex = shest_index;
                waitfire = false;
                test_start = false;
                timer3.Enabled = false;
                if (test_complit) { button26.Visible = true; }
                button27.Visible = true;
                button5.Visible = true;
                try
                {
                    // reopen_port is called only for a closed port; any exception from it is
                    // swallowed by the outer catch.
                    if (!arm_port.IsOpen)
                    {
                        reopen_port();
                    }
                    try
                    {
                        // Sends "Z" and waits for one reply line; the caption returns to "Тест"
                        // only if both succeed. If Write or ReadLine throws, the caption stays
                        // "Стоп", while scanen and the button are still restored below.
                        arm_port.Write("Z" + "\r");
                        arm_port.ReadLine();
                        if (test_complit) { button26.Visible = true; }
                        button27.Visible = true;
                        button19.Text = "Тест";
                        button19.Enabled = true;
                        button5.Visible = true;
                        scanen = true;
                    }
                    catch
                    {
                    }
                    scanen = true;
                    button19.Enabled = true;
                }
                catch
                {
                }
            }
            else
            {  //  запуск теста
                // Start branch: the error code is reset and vac and sens are copied into the test
                // snapshot fields that prepare_test_data(true) reads back later.
                button4.BackColor = Color.Green;
                checkBox1.Visible = false;
                errdiag = 0;
                panel1.Visible = false;
                bool errorstart = false;
                vactest = vac;
                sens_test = sens;
                singlesh_test = false;
                motortest = false;

                try
                {
                    // Capacity accepts a comma or a dot as decimal separator; a parse failure only
                    // turns the field red, does not block the start and leaves acbcap at its
                    // previous value.
                    acbcap = Convert.ToDouble(textBox7.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                    textBox7.BackColor = Color.Yellow;
                }
                catch
                {
                    textBox7.BackColor = Color.Red;
                }

                // In this mode textBox1 is clamped to 10..800 before being sent, e.g. "900"
                // becomes "800" and "5" becomes "10"; a non-numeric entry makes Convert.ToInt32
                // throw, which sets errorstart and blocks the start.
                if (radioButton1.Checked)
                {
                    try
                    {
                        if (Convert.ToInt32(textBox1.Text) > 800)
                        {
                            textBox1.Text = "800";
                        }
                        else if (Convert.ToInt32(textBox1.Text) < 10)
                        {
                            textBox1.Text = "10";
                        }
                        // The two trailing fields depend on esw and power_is_on: ";1;1" with esw
                        // set and power off, ";0;" plus poff with esw set and power on, ";0;1"
                        // without esw. E.g. textBox1 "300", esw true, power on and poff 2 give
                        // "L300;0;2".
                        if (esw && !power_is_on)
                        {
                            arm_port.Write("L" + textBox1.Text + ";1;1" + "\r");

                        }
                        else if (esw)
                        {
                            string sstr = "L" + textBox1.Text + ";0;" + poff.ToString();
                            arm_port.Write(sstr + "\r");

                        }
                        else
                        {
                            arm_port.Write("L" + textBox1.Text + ";0;1" + "\r");

                        }
                        singlesh_test = false;
                    }
                    catch
                    {
                        errorstart = true;
                    }
                }
                else if (radioButton3.Checked)
                {
                    try
                    {
                        // Fixed command and singlesh_test true, which later makes
                        // prepare_test_data split the record into four windows.
                        arm_port.Write("L" + "4" + ";0" + "\r");
                        singlesh_test = true;
                    }
                    catch
                    {
                        errorstart = true;
                    }
                }

                // If neither radio button is checked, no L command is sent but errorstart stays
                // false, so the state below is still armed.
                if (!errorstart)
                {
                    label27.Visible = false;
                    chart1.Visible = false;
                    panel4.Visible = false;
                    button5.Visible = false;

                    // Repaints with the chart and panels hidden before the acquisition flags are
                    // set.
                    Refresh();

                    // Resets counters and flags for a new run; acu true lets receive_test_data
                    // decode the sensor channel instead of filling it with -50, and timer3 is
                    // enabled last, after all state is set.
                    acu = true;
                    scanen = false;
                    fireok = false;
                    motortest = false;
                    test_complit = false;
                    test_start = true;
                    num = 0;
                    tim = 0;
                    button19.Text = "Стоп";
                    toz = 200;
                    waitfire = true;
                    sstrwof = "";
                    timer3.Enabled = true;
                }
            }
            button19.Enabled = true;
        }
        /// <summary>
        /// Fetches num1 samples spanning tim1 from the device, decodes them, snapshots the settings
        /// and on success hands over to prepare_test_data(true). arm_port must be open; num1 fixes
        /// the size of every array used in later processing.
        /// </summary>
        void receive_test_data(int num1, double tim1)
        {

            // Room for 6 bytes per sample while 5 are expected, so a few extra incoming bytes
            // still fit the Read calls in read_p.
            inbuf = new byte[6 * num1];

            Ish_test = new double[num1];
            Vsh_test = new double[num1];
            Ssh_test = new double[num1];
            num_test = num1;
            tim_test = tim1;
            // Calibration, wire and text-box values are frozen now, so a later
            // prepare_test_data(true) uses the settings of this test even after the user changes
            // them.
            rt1_test = rt1_current; rt2_test = rt2_current; rs_test = rs_current;
            wire_index_test = prov_index; wire_lenght_test = prov_dlina;
            sh_ves_test = textBox3.Text;
            sh_speed_test = textBox4.Text;

            // Without loaded saved data, battery type, cell count and capacity come from the
            // controls; ncell 0 sets both type and count to "?". With saved data battary(true) is
            // called instead.
            if (!saveddata)
            {
                try
                {
                    typeacbtest = Convert.ToString(comboBox1.SelectedItem);

                    if (ncell != 0)
                        ncelltest = ncell.ToString();
                    else
                    {
                        ncelltest = "?"; typeacbtest = "?";
                    }
                    capacbtest = textBox7.Text.Replace(" ", "");
                }
                catch
                { }
            }
            else { battary(true); }


            ////получение данных
            bool repote = true;
            is_anal = false;
            // Each read_p call sends a fresh "P" request; a byte count other than exactly 5 per
            // sample triggers one retry, and a second mismatch abandons decoding.
            if (read_p() != (num1 * 5))
            {
                if (read_p() != (num1) * 5) { repote = false; }
            }

            if (repote)
            {
                for (int i = 0; i < num1; i++)
                {
                    // Each sample is 5 bytes: a UInt32 from the first four via BitConverter plus
                    // the fifth byte. Bits 31-20 give raw current, bits 19-8 raw voltage, and the
                    // low 8 bits times 16 plus the fifth byte the sensor value. E.g. SH1
                    // 0x12345678 gives current raw 0x123 = 291 and voltage raw 0x456 = 1102, then
                    // divided by icoef and vcoef.
                    UInt32 SH1 = BitConverter.ToUInt32(inbuf, i * 5);
                    UInt32 SH2 = inbuf[i * 5 + 4];
                    Ish_test[i] = (SH1 & 0xFFF00000) >> 20;
                    Ish_test[i] = Ish_test[i] / icoef;
                    Vsh_test[i] = (SH1 & 0xFFF00) >> 8;
                    Vsh_test[i] = Vsh_test[i] / vcoef;
                    // Spike filter from the third sample on: the previous voltage is replaced by
                    // the mean of its neighbours when it exceeds that mean by more than 0.1. E.g.
                    // 12.0, 12.5, 12.1: mean 12.05 and 12.4 > 12.05, so the middle becomes 12.05.
                    // Only upward spikes are corrected, and a corrected value feeds the next
                    // comparison.
                    if (i > 1)
                    {
                        if ((Vsh_test[i - 1] - 0.1) > (Vsh_test[i - 2] + Vsh_test[i]) / 2)
                        {
                            Vsh_test[i - 1] = (Vsh_test[i - 2] + Vsh_test[i]) / 2;
                        }
                    }
                    // Without acu the sensor channel is -50, which lies below the chart's zero
                    // axis minimum and stays hidden.
                    if (acu)
                    {
                        Ssh_test[i] = (SH1 & 0xFF) * 16 + SH2;
                    }
                    else
                    {
                        Ssh_test[i] = -50;
                    }
                }
                is_anal = true;

            }
            else
            {
                // On a failed transfer the new arrays stay zero-filled and test_complit is not
                // set.
                label27.Text = "Ошибка передачи данных";
                label27.Visible = true;
            }
            //проверка связи
            if (is_anal == true)
            {
                test_or_saved = true;
                prepare_test_data(true);
                test_complit = true;
            }
            // The timeout and is_test_result are set on both the success and the failure path.
            arm_port.ReadTimeout = 1000;
            is_test_result = true;
        }
        /// <summary>
        /// Requests data with "P" and collects every byte the device sends into inbuf from offset
        /// 0, returning the count that receive_test_data compares with 5 bytes per sample. The
        /// input buffer is discarded first so stale bytes cannot shift the records.
        /// </summary>
        private int read_p()
        {
            arm_port.DiscardInBuffer();
            arm_port.Write("P" + "\r");
            int Bytes_read = 0;
            try
            {
                int Counter = 0;

                // Waits up to 10 × 40 ms = 400 ms for the first byte; if none arrives, the method
                // returns 0.
                while (arm_port.BytesToRead == 0 && Counter < 10)
                {
                    System.Threading.Thread.Sleep(40);
                    Counter++;
                }
                // Reads while bytes remain, pausing 300 ms after each chunk; the transfer is taken
                // as complete when a pause brings no new bytes. Read throws ArgumentException if
                // more bytes wait than fit after Bytes_read in inbuf, which lands in the catch
                // below.
                while (arm_port.BytesToRead > 0)
                {

                    Bytes_read += arm_port.Read(inbuf, Bytes_read, arm_port.BytesToRead);
                    System.Threading.Thread.Sleep(300);  //почему то для 100 не успевает
                }
            }
            catch
            {
                // A port exception shows a message only for language "ru" or "eng", clears is_anal
                // and returns the count gathered so far.
                if (language == "ru")
                {
                    MessageBox.Show("P- Ошибка порта, проверьте подключение.");
                }
                else if (language == "eng")
                {
                    MessageBox.Show("Port error, check connection.");
                }
                is_anal = false;
            }
            return Bytes_read;
        }

        /// <summary>
        /// Loads the working fields from the test snapshot (true) or the saved record (false), then
        /// derives the time axis, compensated voltages, axis limits, shot markers and smoothed
        /// traces, runs grafanalitic for error-free data and draws. Ish, Vsh and Ssh are assigned
        /// by reference, so the in-place edits below (zeroing, cutting after stops) also change
        /// Ish_test or Ish_saved.
        /// </summary>
        void prepare_test_data(bool test_saved)
        {
            this.button1.Visible = false;
            if (test_saved == true)
            {

                errdiag = errdiag_test;
                motor = motortest;
                num = num_test;
                tim = tim_test;
                Ish = Ish_test;
                Vsh = Vsh_test;
                Ssh = Ssh_test;
                rt1 = rt1_test; rt2 = rt2_test; rs = rs_test;
                V00 = vactest;
                wire_index = wire_index_test;
                wire_lenght = wire_lenght_test;
                speed = 0;
                singlesh = singlesh_test;
                label63.Visible = false;
                sens = sens_test;
                this.button3.Text = "Сохраненные\r\nданные";


            }
            else
            {
                errdiag = errdiag_saved; motor = motorsaved; num = num_saved; tim = tim_saved;
                Ish = Ish_saved; Vsh = Vsh_saved; Ssh = Ssh_saved;
                rt1 = rt1_saved; rt2 = rt2_saved; rs = rs_saved;
                // Saved supply voltage is stored as text and accepts a comma; a parse failure
                // throws out of this method, since nothing here catches it.
                V00 = Convert.ToDouble(vactestsaved.Replace(",", "."), CultureInfo.InvariantCulture);
                singlesh = singlesh_saved;
                wire_index = wire_index_saved;
                wire_lenght = wire_lenght_saved;
                speed = speed_saved;
                sens = sens_saved;
                this.button3.Text = "Вернуться\r\nк тесту";
            }

            // rp0 depends on wire_index, and an index outside 0..4 keeps 1.31. rprov = 0.017 ×
            // (wire_lenght/100) / rp0, e.g. index 2 and wire_lenght 200 give 0.017 × 2 / 1.31 ≈
            // 0.026.
            double rp0 = 1.31;
            switch (wire_index)
            {
                case 0:
                    rp0 = 0.75;
                    break;
                case 1:
                    rp0 = 1;
                    break;
                case 2:
                    rp0 = 1.31;
                    break;
                case 3:
                    rp0 = 2.1;
                    break;
                case 4:
                    rp0 = 2.5;
                    break;
            }
            rprov = 0.017 * (wire_lenght/100) / rp0;

            Ssh_zvezd = new double[num];
            Ssh_normir = new double[num];
            Vshmot = new double[num];
            Vshbat = new double[num];
            Tsh = new double[num];
            ishort = new double[num];
            vshort = new double[num];
            vshort_mot = new double[num];
            Smax = 0; Imax = 0; Vmax = 0; Imaxgraf = 0;
            maxy2 = 10; maxy1 = 100;

            // Minimum spacing in time units between detected shots: 12 with hispeed, otherwise 24;
            // the initial 25 is always overwritten.
            int difdt = 25;
            if (hispeed)
            {
                difdt = 12;
            }
            else
            {
                difdt = 24;
            }

            // Sample period from tim and num, rounded to 3 decimals, e.g. tim 1000 and num 2001
            // give 0.5; num must be greater than 1.
            dt = Math.Round(tim / (num - 1), 3);
            for (int i = 0; i < num; i++)
            {
                // Current is zeroed wherever voltage is under 2, before any maximum or
                // compensation uses it.
                if (Vsh[i] < 2)
                    Ish[i] = 0;

                Tsh[i] = dt * i;
                // Imax and nmax come only from samples with Tsh below 200; if none exceeds 0, nmax
                // keeps its prior value. Imaxgraf covers the whole record and drives the current
                // axis.
                if (Ish[i] > Imax)
                {
                    if (Tsh[i] < 200)
                    {
                        Imax = Ish[i];
                        nmax = i;
                    }
                }
                if (Ish[i] > Imaxgraf)
                {
                    Imaxgraf = Ish[i];
                }
                // Smax ignores the first 11 samples.
                if (i > 10)
                {
                    if (Ssh[i] > Smax)
                    {
                        Smax = Ssh[i];
                    }
                }
                // Vshbat adds the drop across rt1, rs and 0.0035; Vshmot subtracts the drop across
                // rt2, rprov and 0.001. E.g. Vsh 10, Ish 100 and rt1 + rs 0.005 give Vshbat 10 +
                // 100 × 0.0085 = 10.85.
                Vshbat[i] = Vsh[i] + Ish[i] * (rt1 + rs + 0.0035);  // провода и АКБ 3.5мОм
                Vshmot[i] = Vsh[i] - Ish[i] * (rt2 + rprov + 0.001);

            }
            // The voltage axis follows the first compensated sample: below 10 gives 10, below 15
            // gives 15, else 20. The current axis takes the smallest step not below Imaxgraf, e.g.
            // 120 gives 150 and anything above 200 gives 400.
            Vmax = Vshbat[0];

            if (Vmax < 10) maxy2 = 10;
            else
                 if (Vmax < 15) maxy2 = 15;
            else maxy2 = 20;

            if (Imaxgraf <= 15) maxy1 = 15;
            else if (Imaxgraf <= 25) maxy1 = 25;
            else if (Imaxgraf <= 50) maxy1 = 50;
            else if (Imaxgraf <= 75) maxy1 = 75;
            else if (Imaxgraf <= 100) maxy1 = 100;
            else if (Imaxgraf <= 150) maxy1 = 150;
            else if (Imaxgraf <= 200) maxy1 = 200;
            else maxy1 = 400;

            ishort[0] = Ish[0]; vshort[0] = Vsh[0];
            // One slot per 10 time units of record, with tim/10 rounded by Convert.ToInt32.
            nvis = new int[Convert.ToInt32(tim / 10)];
            // Starting at -12 means the first shot must lie later than difdt - 12: after 0 with
            // hispeed, after 12 otherwise.
            double tim_prev = -12;
            numbershorts = 0;
            double hnorm = 1;
            // hnorm puts the sensor maximum at 60% of the voltage axis top, e.g. maxy2 15 and Smax
            // 300 give 0.03, so the peak plots at 9; Smax 0 keeps 1.
            if (Smax > 0) { hnorm = (maxy2 / Smax) * 0.6; }

            #region switch (sens) {...}
            // sens 0..4 picks the threshold divisor; any other value keeps the previous porog_aux.
            switch (sens)
            {
                case 0:
                    porog_aux = 1.5;
                    break;
                case 1:
                    porog_aux = 1.75;
                    break;
                case 2:
                    porog_aux = 2.0;
                    break;
                case 3:
                    porog_aux = 2.5;
                    break;
                case 4:
                    porog_aux = 3.0;
                    break;
            }
            #endregion

            for (int i = 0; i < num; i++)
            {

                // Shots are detected only for non-motor records with Smax over 50. A candidate
                // exceeds Smax/porog_aux/1.25 and lies more than difdt after the previous shot. It
                // is confirmed when more than 2 of the next samples (up to 100, fewer near the
                // end) exceed Smax/porog_aux. E.g. Smax 1000 and sens 2: candidates above 400,
                // confirmation above 500.
                if (!motor)
                {
                    if (Smax > 50)
                    {
                        Ssh_normir[i] = Ssh[i] * hnorm;
                        if ((Ssh[i] > Smax / porog_aux / 1.25) && (Tsh[i] > tim_prev + difdt))
                        {
                            int per = 100;
                            if (i > num - per) per = num - i;
                            int count_per = 0;
                            for (int k = i; k < i + per; k++)
                            {
                                if (Ssh[k] > (Smax / porog_aux))
                                {
                                    count_per++;
                                }
                            }
                            if (count_per > 2)
                            {
                                // A confirmed shot is marked 0, visible on the axis bottom; all
                                // other samples get -50 and stay hidden.
                                Ssh_zvezd[i] = 0;
                                nvis[numbershorts] = i;
                                numbershorts++;
                                tim_prev = Tsh[i];
                            }
                            else
                            {
                                Ssh_zvezd[i] = -50;
                            }
                        }
                        else
                        {
                            Ssh_zvezd[i] = -50;
                        }
                    }
                    else
                    {
                        // With Smax 50 or less no shot is kept, and numbershorts is reset on every
                        // iteration.
                        Ssh_zvezd[i] = -50;
                        Ssh_normir[i] = -50;
                        numbershorts = 0;
                    }
                }
                else
                {
                    Ssh_zvezd[i] = -50;
                    Ssh_normir[i] = -50;
                }

            }

            #region if (singlesh) {... }
            // Single-shot mode splits the record into 4 windows of 200 time units, tdif samples
            // each, e.g. dt 0.5 gives tdif 400. For each window it finds the stop, cuts current
            // after it, counts shots and builds smoothed traces.
            if (singlesh)
            {
                norm_ochered = false;
                int size = 4;
                nvissingle = new int[size, 51];
                no_stop = new bool[size];
                nstart_single = new int[size];
                nstop_single = new int[size];

                double tlim = 200;
                int tdif = Convert.ToInt32(tlim / dt);
                for (int i = 0; i < size; i++)
                {
                    // no_single and n_vis_int must already hold at least 4 elements.
                    no_single[i] = false;

                    nstart_single[i] = tdif * i;

                    // vistpos defaults to the window end clipped to num and moves to the stop
                    // index when one is found.
                    int vistpos = Math.Min(tdif * (i + 1), num);
                    double imaxint = 0;
                    int imaxpos = tdif * i;
                    bool stop_found = false;

                    n_vis_int[i] = 0;
                    no_single[i] = false;
                    no_stop[i] = false;

                    for (int k = tdif * i; k < tdif * (i + 1) && k < num; k++)
                    {
                        if (!stop_found)
                        {//определение остановки
                            // A stop is the first sample under 0.3 with no sample above 0.3 in the
                            // next 5 time units; a later rise cancels it and the search goes on.
                            // E.g. 0.2 at t 50 followed by 0.5 at t 52 is not a stop.
                            if (Ish[k] < 0.3)
                            {
                                stop_found = true;
                                for (int m = k + 1; m < tdif * (i + 1) && m < num; m++)
                                {
                                    if ((Tsh[m] - Tsh[k]) < 5)
                                    {
                                        if (Ish[m] > 0.3) { stop_found = false; break; }
                                    }
                                    else { break; }

                                }
                            }
                            if (stop_found) { vistpos = k; nstop_single[i] = k; }
                        }


                        // Before the stop the window peak imaxpos is tracked; from the stop sample
                        // on, Ish is set to 0.
                        if (!stop_found)
                        {//поиск максимального значения для обрезки до остановки. не обязательно.
                            if (imaxint < Ish[k]) { imaxint = Ish[k]; imaxpos = k; }
                        }
                        else
                        {//все что остается отсекается нулём
                            Ish[k] = 0;
                        }

                    }
                    if (!stop_found)
                    { //если не нашлось остановки
                        no_stop[i] = true;
                    }

                    int vis_num = 0;  //подсчет количества выстрелов по мелким
                    // Counts the shots from nvis that start inside this window; any count other
                    // than exactly one flags no_single.
                    for (int k = 0; k < numbershorts; k++)
                    {
                        if ((nvis[k] >= nstart_single[i] && nvis[k] < (nstart_single[i] + tdif)))
                        {
                            n_vis_int[i] += 1;
                            // This holds at most 51 shot indices per window.
                            nvissingle[i, vis_num++] = nvis[k];
                        }

                    }
                    if (n_vis_int[i] != 1)
                        no_single[i] = true;

                    // Smoothed traces copy raw values up to the peak, then lag toward the raw
                    // value by 1/60 of the gap per sample until the stop, e.g. previous 100 and
                    // raw 40 give 99. After the stop current is -1 (hidden) and voltages are raw.
                    for (int k = tdif * i; k <= imaxpos; k++)
                    {
                        ishort[k] = Ish[k];
                        vshort[k] = Vshbat[k];
                        vshort_mot[k] = Vshmot[k];
                    }
                    for (int k = imaxpos + 1; k < vistpos; k++)
                    {
                        ishort[k] = ishort[k - 1] - ((ishort[k - 1] - Ish[k]) / 60);
                        vshort[k] = vshort[k - 1] - ((vshort[k - 1] - Vshbat[k]) / 60);
                        vshort_mot[k] = vshort_mot[k - 1] - ((vshort_mot[k - 1] - Vshmot[k]) / 60);
                    }
                    for (int k = vistpos; k < tdif * (i + 1) && k < num; k++)
                    {
                        ishort[k] = -1;
                        vshort[k] = Vshbat[k];
                        vshort_mot[k] = Vshmot[k];
                    }
                }

                // If no window found a stop, single-shot treatment is dropped and the burst path
                // below runs instead.
                if (no_stop[0] == true && no_stop[1] == true && no_stop[2] == true && no_stop[3] == true)
                {
                    singlesh = false;
                }
            }
            #endregion

            if (!singlesh)
            {
                // Burst path: raw values up to nmax (index 0 was set above), then widening
                // averages, a centred 40-sample average and shrinking averages at the end.
                norm_ochered = true;
                for (int i = 1; i <= nmax; i++)
                {
                    ishort[i] = Ish[i];
                    vshort[i] = Vshbat[i];
                    vshort_mot[i] = Vshmot[i];
                }
                int n = 20;

                // For i from nmax+1 to nmax+19 the average spans nmax to 2i-nmax-1, e.g. i =
                // nmax+3 averages the 6 samples nmax..nmax+5, so smoothing widens gradually after
                // the peak.
                for (int i = nmax + 1; i < nmax + n; i++)
                {
                    ishort[i] = 0;
                    vshort[i] = 0;
                    vshort_mot[i] = 0;
                    int q = 0;
                    for (int t = nmax; t < i + (i - nmax); t++)
                    {
                        ishort[i] += Ish[t];
                        vshort[i] += Vshbat[t];
                        vshort_mot[i] += Vshmot[t];
                        q++;
                    }
                    ishort[i] = ishort[i] / q;
                    vshort[i] = vshort[i] / q;
                    vshort_mot[i] = vshort_mot[i] / q;
                }
                // это  сдвиг по срединной точке на 1/6 сек
                for (int i = nmax + n; i < num - n; i++)
                {
                    // Each middle point averages the 40 samples from i-20 to i+19.
                    ishort[i] = 0; vshort[i] = 0; vshort_mot[i] = 0;
                    for (int k = i - n; k < i + n; k++)
                    {
                        if (k < 0)
                        {
                            ishort[i] = ishort[i] + Ish[0];
                            vshort[i] = vshort[i] + Vshbat[0];
                            vshort_mot[i] = vshort_mot[i] + Vshmot[0];
                        }
                        else
                        {
                            ishort[i] = ishort[i] + Ish[k];
                            vshort[i] = vshort[i] + Vshbat[k];
                            vshort_mot[i] = vshort_mot[i] + Vshmot[k];
                        }
                    }
                    ishort[i] = ishort[i] / (2 * n);
                    vshort[i] = vshort[i] / (2 * n);
                    vshort_mot[i] = vshort_mot[i] / (2 * n);
                }

                // The last 20 points average from i-20 to the end of the record, e.g. i = num-1
                // uses 21 samples.
                for (int i = num - n; i < num; i++)
                {
                    int q = 0;
                    ishort[i] = 0; vshort[i] = 0; vshort_mot[i] = 0;
                    for (int t = i - n; t < num; t++)
                    {
                        ishort[i] += Ish[t];
                        vshort[i] += Vshbat[t];
                        vshort_mot[i] += Vshmot[t];
                        q++;
                    }

                    ishort[i] = ishort[i] / q;
                    vshort[i] = vshort[i] / q;
                    vshort_mot[i] = vshort_mot[i] / q;
                }

                //программно определяем, была ли остановка
                double av_I_last = 0;
                // A mean current under 1 over the last 50 samples sets prev_stop and clears
                // norm_ochered; num must be at least 50.
                for (int i = num - 50; i < num; i++)
                {
                    av_I_last += (Ish[i] / 50);
                }
                if (av_I_last < 1) { prev_stop = true; norm_ochered = false; }
                else prev_stop = false;

            }

            // grafanalitic runs only for error-free records, while drawing always happens; the
            // chart is shown only once graffik_done is set.
            if (errdiag == 0)
            {
                grafanalitic();
            }

            graficdraw();
            if (graffik_done) { chart1.Visible = true; }
        }


        /// <summary>
        /// Binds the working arrays to chart series and sets result labels and panels by record
        /// type; it needs prepare_test_data to have run first.
        /// </summary>
        void graficdraw()
        {
            checkBox1.Visible = true;
            label27.Visible = false;
            try
            {
                // All axes start at 0, so the -50 and -1 filler values stay hidden.
                chart1.ChartAreas[0].AxisX.Minimum = 0;
                chart1.ChartAreas[0].AxisX.Maximum = tim;
                chart1.ChartAreas[0].AxisY2.Minimum = 0;
                chart1.ChartAreas[0].AxisY2.Maximum = maxy2;
                chart1.ChartAreas[0].AxisY.Minimum = 0;
                chart1.ChartAreas[0].AxisY.Maximum = maxy1;

                chart1.ChartAreas[0].AxisY2.Title = "Напряжение АКБ, В";
                chart1.Series[3].Color = Color.Magenta;
                chart1.Series[3].Points.DataBindXY(Tsh, Ssh_zvezd);
                // Series 2 shows the normalised sensor only with auxgraf; otherwise it is bound to
                // the blank arrays Xblanc and Yblanc, which clears it.
                if (auxgraf)
                {
                    chart1.Series[2].Color = Color.White;
                    chart1.Series[2].Points.DataBindXY(Tsh, Ssh_normir);
                }
                else
                {
                    chart1.Series[2].Points.DataBindXY(Xblanc, Yblanc);
                }

                // checkBox1 selects the smoothed traces or the raw compensated ones.
                if (checkBox1.Checked)
                {
                    chart1.Series[7].Points.DataBindXY(Tsh, ishort);
                    chart1.Series[6].Points.DataBindXY(Tsh, vshort);
                }
                else
                {
                    chart1.Series[7].Points.DataBindXY(Tsh, Ish);
                    chart1.Series[6].Points.DataBindXY(Tsh, Vshbat);
                }


                chart1.Series[5].Points.DataBindXY(Xblanc, Yblanc);
                chart1.Series[1].Points.DataBindXY(Xblanc, Yblanc);
                chart1.Series[4].Points.DataBindXY(Xblanc, Yblanc);

                panel1.Visible = false;
                panel4.Visible = false;

                if (errdiag == 0)
                {
                    // Voltage sag at the current peak, absolute and as a percentage of V00: V00
                    // 12.6 and Vshbat[nmax] 9.45 give "3.15 В 25.0 %".
                    label7.Text = String.Format("{0,0:F2} В {1,0:F1} %", V00 - Vshbat[nmax],
                            (V00 - Vshbat[nmax]) / V00 * 100);

                    label9.Text = String.Format("{0,0:F1} A", Imax);

                    label1.Text = String.Format("{0,0:F2}  Дж", ensh);
                    label11.Text = String.Format("{0,0:f0} мОм", ir);
                    // The per-cell value is shown only for a positive ncell.
                    if (ncell > 0)
                        label38.Text = String.Format("{0,0:f1} мОм", ir / ncell);
                    else label38.Text = "";

                    // ensh above 1.65 shows green, below 1.3 red, otherwise the default colour.
                    if (ensh > 1.65)
                        label1.ForeColor = Color.Green;

                    else if (ensh < 1.3)
                        label1.ForeColor = Color.Red;
                    else
                        label1.ForeColor = SystemColors.ControlText;
                    // Layout is chosen by motor, then singlesh, then numbershorts and prev_stop;
                    // panel9 appears only with rating_en, either in single mode with exactly one
                    // shot in every window or for a burst of more than 2 shots without a stop.
                    if (!motor)
                    {
                        panel6.Visible = true;
                        if (singlesh)
                        {
                            label71.Visible = false; label66.Visible = false;
                            label61.Visible = false; label60.Visible = false;
                            label70.Text = "средний"; label70.Visible = true;
                            label73.Visible = false; label80.Visible = false;
                            label32.Text = "Средний ток\r\nвыстрела";
                            label12.Text = "средн. за выстрел";
                            if (!no_single[0] && !no_single[1] && !no_single[2] && !no_single[3])
                            {
                                panel3.Visible = true;
                                label37.Visible = true;
                                label56.Visible = true;
                                label54.Visible = true;
                                label57.Visible = true;
                                label21.Visible = true;
                                label20.Visible = true;
                                label90.Visible = true;
                                if (rating_en)
                                {
                                    panel9.Visible = true;
                                }
                                else
                                {
                                    panel9.Visible = false;
                                }
                            }
                            else
                            {
                                panel9.Visible = false;
                            }

                        }
                        else if (numbershorts == 0)
                        {
                            label32.Text = "Средний ток\r\nвыстрела";
                            label12.Text = "средн. за выстрел";
                            panel3.Visible = false;
                            panel6.Visible = false;
                            panel7.Visible = true;
                            label73.Visible = false; label80.Visible = false;

                        }
                        else
                        {
                            if (prev_stop == false)
                            {

                                if (numbershorts > 2)
                                {

                                    label32.Text = "Средний ток\r\nв очереди";
                                    label12.Text = "средн. в очереди";
                                    panel3.Visible = true;
                                    label90.Visible = false;
                                    label71.Text = "Скорострельность";
                                    label71.Visible = true;
                                    label66.Visible = true;
                                    label61.Visible = true;
                                    label60.Visible = true;
                                    label21.Visible = true;
                                    label20.Visible = true;
                                    if (rating_en)
                                    {
                                        panel9.Visible = true;
                                    }
                                    else
                                    {
                                        panel9.Visible = false;
                                    }

                                    panel7.Visible = true;
                                    label70.Text = "1-й выстрел";
                                    label70.Visible = true;
                                    label37.Visible = true;
                                    label56.Visible = true;
                                    label54.Visible = true;
                                    label54.Text = "очередью";
                                    label57.Visible = true;
                                    label73.Visible = true; label80.Visible = true;

                                }
                                else if (numbershorts == 2)
                                {
                                    label32.Text = "Средний ток\r\nвыстрела";
                                    label12.Text = "средн. за выстрел";
                                    panel3.Visible = true;
                                    label71.Visible = false; label66.Visible = false;
                                    label61.Visible = false; label60.Visible = false;
                                    label70.Text = "1-й выстрел"; label70.Visible = true;
                                    panel7.Visible = true;
                                    label90.Visible = false;
                                    label73.Visible = false; label80.Visible = false;
                                    label21.Visible = false;
                                    label20.Visible = false;
                                    panel9.Visible = false;
                                }
                                else
                                {
                                    label32.Text = "Средний ток\r\nвыстрела";
                                    label12.Text = "средн. за выстрел";
                                    panel3.Visible = true;

                                    label71.Visible = false; label66.Visible = false; label70.Visible = false;
                                    label61.Visible = false; label60.Visible = false;
                                    panel7.Visible = true; label90.Visible = false;
                                    label73.Visible = false; label80.Visible = false;
                                    label21.Visible = false;
                                    label20.Visible = false;
                                    panel9.Visible = false;
                                }

                            }
                            else // prev stop==true
                            {

                                label32.Text = "Средний ток\r\nсерии";
                                label12.Text = "средн. за серию";

                                panel3.Visible = true;
                                label71.Visible = false; label66.Visible = false;
                                label21.Visible = false;
                                label20.Visible = false;
                                panel9.Visible = false;
                                label90.Visible = false; label70.Visible = false;
                                label61.Visible = false; label60.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        label32.Text = "Ток\r\nхолостого хода";
                        label12.Text = "на холостом ходу";
                        panel6.Visible = false;
                        label71.Visible = false; label66.Visible = false; label61.Visible = false; label60.Visible = false;
                        panel7.Visible = true;
                        label70.Visible = false;
                        label56.Visible = false; label54.Visible = false; label57.Visible = false;
                        label73.Visible = false; label80.Visible = false;
                        label21.Visible = false;
                        label20.Visible = false;
                        label90.Visible = false;
                        panel9.Visible = false;
                    }
                    label91.Text = "";
                    label91.Visible = false;
                }
                else
                {
                    // With a nonzero errdiag the result panels are hidden; codes 1 and 3 show the
                    // current overload text, 2 and 4 the low voltage text, and other codes hide
                    // label91.
                    panel2.Visible = false;
                    panel3.Visible = false;
                    panel8.Visible = false;
                    panel6.Visible = false;
                    panel7.Visible = false;
                    if (errdiag == 1 || errdiag == 3)
                    {
                        label91.Text = "ПЕРЕГРУЗКА ПО ТОКУ";
                        label91.Visible = true;
                    }
                    else if (errdiag == 2 || errdiag == 4)
                    {
                        label91.Text = "НИЗКОЕ НАПРЯЖЕНИЕ";
                        label91.Visible = true;
                    }
                    else
                    {
                        label91.Visible = false;
                    }
                }
                // graffik_done is set only here, so an exception above leaves its previous value;
                // the zoom is reset when the view reaches beyond tim, e.g. after a shorter record.
                graffik_done = true;
                if (chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum > tim)
                {
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                }
                zoomed();
                checkBox1.Visible = true;
                button26.Visible = true;
            }
            catch
            {
                // Any drawing exception shows a message only for language "ru" or "eng" and skips
                // the remaining steps.
                if (language == "ru")
                {
                    MessageBox.Show("gr2-Ошибка данных, попробуйте снова.");
                }
                else if (language == "eng")
                {
                    MessageBox.Show("Data error, try again.");
                }
            }
        }

    }
}
