/*
 * Turns one recorded test (sample arrays of current, voltages and times, plus the shot indices in
 * nvis) into the figures on the results form, handles chart clicks, and saves the record as text.
 * grafanalitic runs over the whole record and takes separate paths for single-shot tests (four
 * windows) and burst tests. It estimates battery resistance, inductance, mean current and power,
 * energy per shot, efficiency, rate of fire, battery endurance and a rating. chart1_Click uses the
 * same arrays and the sample step dt to interpolate a readout under the cursor. When the chart is
 * not zoomed, it draws series 0 as a box over the clicked shot or series and recomputes energy and
 * current for that span alone, overwriting labels that grafanalitic filled. The language buttons
 * retitle a few controls, the save button opens a dialog whose FileOk handler writes the file, and
 * CRC computes a 16-bit checksum.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the analysis labels and panels from the current record. It reads shared Form1
        /// fields (Ish, Vsh, Vshbat, Vshmot, Tsh, dt, nvis, numbershorts, singlesh and others) and
        /// writes back ir, IR2, ihh, vmothh, speed, rateoffire, raszar1/raszar2 and the two
        /// ratings, so it must run after the arrays and shot indices are filled.
        /// </summary>
        private void grafanalitic()
        {

            // raszar1 and raszar2 are built up with += below, so they are zeroed first; without
            // this a second call on the same record would add to the old totals.
            reiting_armv1 = 0;
            reiting_armv2 = 0;
            raszar1 = 0;
            double enc1 = 0;        //энергия на выстрел
            double kpd = 0;         //КПД, %
            raszar2 = 0;
            double enc2 = 0;        //энергия на выстрел очередью

            // Battery resistance estimate: for each early sample (the loop runs while Tsh stays
            // under 3), the drop from V00 is divided by the current and multiplied by 1000, and
            // the smallest positive value is kept. Example: V00 12.0, Vshbat 11.5, Ish 50 gives
            // 0.5/50*1000 = 10. A zero current gives an infinite or NaN quotient, which the
            // comparison rejects. If no sample qualifies, ir stays 1000.
            ir = 1000;
            for (int i = 1; Tsh[i] < 3; i++) //для не пушечных тестов
            {
                double tmpir = -(Vshbat[i] - V00) / Ish[i] * 1000;
                if (tmpir < ir && tmpir > 0) ir = tmpir;
            }

            // indukt works on the same current, voltage and time arrays; the result is shown only
            // when it is positive.
            indukt ind = new indukt();
            ind.dt = dt;
            ind.Ish = Ish;
            ind.Tsh = Tsh;
            ind.Vsh = Vsh;
            double L = ind.induktivnost(); //индуктивность

            if (L > 0) label78.Text = string.Format("{0,0:f0} мкГ", L);
            else label78.Text = "------";

            try
            {
                // Computes a·b·b/2000 from textBox3 and textBox4 (textBox4 squared), the form
                // m·v²/2 scaled by 1/1000. A comma decimal separator is accepted by turning it
                // into a dot, and any parse failure sets ensh to 0, which later makes every
                // efficiency 0.
                ensh = Convert.ToDouble(textBox3.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo) *
                     Convert.ToDouble(textBox4.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo) *
                     Convert.ToDouble(textBox4.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo) / 2000;
            }
            catch { ensh = 0; }
            double vsm = 0;
            ihh = 0;  
            double vbs = 0;
            vmothh = 0;


            // Power (current times motor voltage) at sample nmax.
            double ipoyasmax = Ish[nmax] * Vshmot[nmax];

            int nvis1 = 0;
            int nvis2 = 0;
            // Single-shot test: current and power are pooled over the four windows
            // nstart_single..nstop_single as one set of samples, so longer windows weigh more. vbs
            // and vmothh stay 0 on this path.
            if (singlesh)
            {
                int nch = 0;
                for (int j = 0; j < 4; j++)
                {
                    for (int i = nstart_single[j]; i < nstop_single[j]; i++)
                    {
                        ihh += Ish[i];
                        vsm += Ish[i] * Vshmot[i];
                        nch++;
                    }
                }
                ihh /= nch; //средний ток выстрела
                vsm /= nch;
            }
            else
            {
                // Burst test: the averaging window skips the first shots. With more than three
                // shots it runs from just after the third shot to the last; with three, from after
                // the second; with one or two, from sample 0; with none, over the last 1000
                // samples. Only the first case leaves norm_ochered unchanged. Example: nvis
                // {120,260,400,540,680} gives 401..680.
                if (numbershorts > 3)
                {
                    nvis1 = nvis[2] + 1;
                    nvis2 = nvis[numbershorts - 1];
                    
                }
                else if (numbershorts > 2)
                {
                    norm_ochered = false;
                    nvis1 = nvis[1] + 1;
                    nvis2 = nvis[numbershorts - 1];
                }
                else if (numbershorts > 0)
                {
                    norm_ochered = false;
                    nvis1 = 0;
                    nvis2 = nvis[numbershorts - 1];
                }
                else
                {
                    norm_ochered = false;
                    // With fewer than 1001 samples the start is clamped to 0.
                    nvis1 = num - 1000 - 1;
                    if (nvis1 < 0) nvis1 = 0;
                    nvis2 = num - 1;
                }

                // Takes the means of current, power, battery voltage and motor voltage over
                // [nvis1, nvis2). An empty window gives 0/0, so each mean is NaN.
                for (int i = nvis1; i < nvis2; i++)
                {
                    ihh += Ish[i];
                    vsm += Ish[i] * Vshmot[i];
                    vbs += Vshbat[i];
                    vmothh += Vshmot[i];
                }
                ihh /= (nvis2 - nvis1); //средний ток выстрела
                vsm /= (nvis2 - nvis1);
                vbs /= (nvis2 - nvis1);
                vmothh /= (nvis2 - nvis1);
            }
            // Second resistance estimate: the change in battery voltage between sample nmax and
            // the window mean, divided by the change in current between Imax and ihh.
            IR2 = -(Vshbat[nmax] - vbs) / (Imax - ihh);

            label33.Text = string.Format("{0,0:F2} A", ihh);
            label15.Text = string.Format("{0,0:F0} Вт", vsm);
            label83.Text = string.Format("{0,0:F0} Вт", ipoyasmax);

            // Speed is derived from the current trace only while speed is still 0, so a value
            // already set is kept. The count from spd is divided by the window length
            // dt·(nvis2−nvis1) and scaled by 10000.
            if (speedm)
            {
                if (speed == 0)
                {
                    speed sp = new speed();
                    sp.nvisstart = nvis1;
                    sp.nvisstop = nvis2;
                    sp.num = num;
                    sp.Ish = Ish;
                    sp.ishort = ishort;
                    sp.ihh = ihh;
                    sp.spd();
                    speed = sp.count / (dt * (nvis2 - nvis1)) * 10000.0;
                }
                // Gun mode shows speed in label74, and shows the gun panels only when norm_ochered
                // is set. Motor mode writes speed to textBox12 instead.
                if (!motor)
                {
                    label74.Text = string.Format("{0,0:F0}", speed);
                    panel_speed_mot.Visible = false;

                    if (norm_ochered)
                    {
                        panel_speed_gun.Visible = true;
                        panel10.Visible = true;
                    }
                    else
                    {
                        panel_speed_gun.Visible = false;
                        panel10.Visible = false;
                    }
                }
                else
                {
                    textBox12.Text = string.Format("{0,0:F0}", speed);   //для мотора вывод скорости в окно настроек
                    panel_speed_mot.Visible = true;
                    panel_speed_gun.Visible = false;
                    panel10.Visible = false;
                }
            }
            else
            {
                panel_speed_mot.Visible = false;
                panel_speed_gun.Visible = false;
                panel10.Visible = false;

            }


            // Rebinding series 0 to Xblanc/Yblanc removes the selection box that chart1_Click
            // draws.
            chart1.Series[0].Points.DataBindXY(Xblanc, Yblanc);
            panel8.Visible = true;
            panel7.Visible = true;
            if (numbershorts > 0)
                panel3.Visible = true;
            else
                panel3.Visible = false;

            // Short-circuit current estimate from textBox7 and ir: sqrt(6·vscm/ir·ncell); label55
            // shows twice that value. Example: vscm 5, ir 10, ncell 4 gives sqrt(12) ≈ 3.46. With
            // ncell 0, Iscth stays 0.
            double Iscth = 0;
            double vscm = 0;
            try
            {
                vscm = Convert.ToDouble(textBox7.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);
            }
            catch { }
            if (vscm > 0)
            {
                if (ncell > 0)
                {
                    Iscth = Math.Sqrt((6 * vscm / ir) * ncell);
                    label17.Text = string.Format("{0,0:f0} A", Iscth);
                    label55.Text = string.Format("{0,0:f0} A", 2 * Iscth);
                }
                try
                {
                    // Iscth/vscm·1000 is rounded to an int and shown as "xC/2xC". Example:
                    // 3.46/5·1000 gives "692C/1384C". A NaN or infinite ratio makes
                    // Convert.ToInt32 throw, and the label then shows "---".
                    int cmslu = Convert.ToInt32(Iscth / vscm * 1000);
                    label51.Text = string.Format("{0,0:f0}C/{1,0:f0}C", cmslu, 2 * cmslu);
                }
                catch
                {
                    label51.Text = "---";
                }
            }
            else label51.Text = "";
            string paz = "";
            if (numbershorts > 0)
            {
                double Tgc;

                // Burst efficiency: energy over the averaging window (I·V·dt/1000 per sample) is
                // divided by the number of shots the window covers. Those divisors follow the
                // window choice above: numbershorts−3, numbershorts−2, or both shots when there
                // are two; a single shot is not divided. Example: 12 J over 5 shots gives 6 J. kpd
                // = ensh / enc ·100, coloured green above 21 and red below 18.
                if (!singlesh)
                {
                    double enc = 0;
                    for (int i = nvis1; i < nvis2; i++)                                                               //по очереди
                    {
                        enc += Ish[i] * Vshmot[i] * dt / 1000;
                    }
                    if (numbershorts > 3)
                    {
                        enc /= (numbershorts - 3);
                    }
                    else if (numbershorts > 2)
                    {
                        enc /= (numbershorts - 2);
                    }
                    else if (numbershorts > 1)
                    {
                        enc /= numbershorts;
                    }
                    try
                    {
                        kpd = ensh / enc * 100;
                        label20.Text = string.Format("{0,0:F2} %", kpd);
                        if (kpd > 21) label20.ForeColor = Color.Green; else if (kpd < 18) label20.ForeColor = Color.Red; else label20.ForeColor = SystemColors.ControlText;
                    }
                    catch
                    {
                        label20.Text = "---";
                        label20.ForeColor = SystemColors.ControlText;
                    }

                    // Start-up cost of the burst: charge (Ish·dt/3600) and energy from sample 0 up
                    // to the first shot index. Tgc is the time at which that first shot occurs.
                    for (int i = 0; i < nvis[0]; i++)                 //считаем только первую очередь (запуск очереди)
                    {
                        raszar1 += Ish[i] * dt / 3600;
                        enc1 += Ish[i] * Vshmot[i] * dt / 1000;
                    }
                    Tgc = Tsh[nvis[0]]; //время заряда первого импульса конденсатора
                    label41.Text = string.Format("{0,0:f0} мс", Tgc);
                    label41.ForeColor = SystemColors.ControlText;
                    paz = string.Format("{0,0:f2} Дж", enc1);
                    label79.Text = "Расход энергии на выстрел";
                    label37.Text = paz;

                    // With at least three shots, per-shot charge and energy and the mean battery
                    // sag from Vshbat[0] are taken over nvis[1]..last shot, a span that holds
                    // numbershorts−2 shots.
                    if (numbershorts > 2)
                    {
                        v_pr_sredn = 0;
                        v_mot_sredn = 0;
                        for (int i = nvis[1]; i < nvis[numbershorts - 1]; i++)                                                               //по очереди
                        {
                            raszar2 += Ish[i] * dt / 3600;
                            enc2 += Ish[i] * Vshmot[i] * dt / 1000;
                            v_pr_sredn += Vshbat[0] - Vshbat[i];
                            v_mot_sredn += Vshmot[i];
                        }

                        v_pr_sredn /= nvis[numbershorts - 1] - nvis[1];
                        v_mot_sredn /= nvis[numbershorts - 1] - nvis[1];
                        double prcsr= v_pr_sredn / Vshbat[0] * 100;
                        label80.Text = string.Format("{0,0:f2} В {1,0:f1} %", v_pr_sredn, prcsr);
                        raszar2 /= (numbershorts - 2);
                        enc2 /= (numbershorts - 2);

                        paz = string.Format("{0,0:f2} Дж", enc2);
                        label60.Text = paz;

                        label54.Text = "очередью";
                        // Shots per 75 % of acbcap: acbcap divided by the charge per shot, times
                        // 0.75.
                        label57.Text = string.Format("{0,0:f0}", acbcap / raszar2 * 0.75);

                        double Tg;
                        Tg = Tsh[nvis[numbershorts - 1]] - Tsh[nvis[1]];
                        // Shots per minute: numbershorts−2 shot intervals over Tg. Example: 10
                        // shots with Tg 3000 gives 60000/3000·8 = 160.
                        rateoffire = 60000 / Tg * (numbershorts - 2);                               //скорострельность
                        label66.Text = string.Format("{0,0:f0} в/мин", rateoffire);

                        // Rating = ensh/1.44 × kpd/19 × rvnms, where rvnms is the rate of fire per
                        // mean motor volt, times 11/1000. Example: ensh 1.44, kpd 19, rate 1200,
                        // 11 V gives rvnms 1.2 and rating 1.2. rvnms also colours the rate label:
                        // red below 0.9, green above 1.1, blue above 1.3.
                        double rzbtin = ensh / 1.44;
                        rzbtin *= kpd / 19;
                        double rvnms = rateoffire / v_mot_sredn * 11 / 1000;
                        rzbtin *= rvnms;

                        if (rvnms < 0.9) label66.ForeColor = Color.Red;
                        else if (rvnms > 1.3) label66.ForeColor = Color.Blue;
                        else if (rvnms > 1.1) label66.ForeColor = Color.Green;
                        else label66.ForeColor = SystemColors.ControlText;

                        reiting_armv1 = rzbtin;

                        // With gear set, the ratio speed/rateoffire picks a comboBox3 entry by
                        // range. The selected index then sets mnoz, and speed is replaced by
                        // rateoffire·mnoz. Example: speed 12500 at rate 1000 gives aa 12.5, index
                        // 1, mnoz 13.65, so speed becomes 13650.
                        double aa = speed / rateoffire;
                        if (gear)
                        {
                            if (aa > 8 & aa < 11) comboBox3.SelectedIndex = 0;
                            else if (aa >= 11 & aa < 14) comboBox3.SelectedIndex = 1;
                            else if (aa >= 14 & aa < 16) comboBox3.SelectedIndex = 2;
                            else if (aa >= 16 & aa < 18) comboBox3.SelectedIndex = 3;
                            else if (aa >= 18 & aa < 20) comboBox3.SelectedIndex = 4;
                            else if (aa >= 20 & aa < 24) comboBox3.SelectedIndex = 5;
                            else if (aa >= 24 & aa < 30) comboBox3.SelectedIndex = 6;
                            else if (aa >= 30 & aa < 40) comboBox3.SelectedIndex = 7;
                            else if (aa >= 40 & aa < 50) comboBox3.SelectedIndex = 8;
                            else comboBox3.Text = "---";
                        }



                        // An index outside 0..8, including no selection, leaves mnoz at its
                        // previous value.
                        switch (comboBox3.SelectedIndex)
                        {
                            case 0: mnoz = 9.36; break;
                            case 1: mnoz = 13.65; break;
                            case 2: mnoz = 14.14; break;
                            case 3: mnoz = 17.78; break;
                            case 4: mnoz = 18.72; break;
                            case 5: mnoz = 23.79; break;
                            case 6: mnoz = 26.43; break;
                            case 7: mnoz = 31.91; break;
                            case 8: mnoz = 45; break;
                        }

                        speed = rateoffire * mnoz;
                        label74.Text = string.Format("{0,0:F0}", speed);


                    }
                    else if (numbershorts > 0)
                    {
                        // With one or two shots, endurance uses the first-shot charge raszar1.
                        label80.Text = "";
                        label54.Text = "одиночными\r\nвыстрелами";
                        label57.Text = string.Format("{0,0:f0}", acbcap / raszar1 * 0.75);
                    }

                    // The rating panel is shown only when the rating is positive and rating_en is
                    // set. The value turns red below 0.9, green above 1.3, and blue with "!!!"
                    // above 2.
                    if (reiting_armv1 > 0 && rating_en)
                    {
                        panel9.Visible = true; // = "Рейтинг"
                        label81.Text = string.Format("{0,0:f2}", reiting_armv1);
                        if (reiting_armv1 < 0.9) label81.ForeColor = Color.Red;
                        else if (reiting_armv1 > 2) { label81.ForeColor = Color.Blue; label81.Text += "  !!!"; }
                        else if (reiting_armv1 > 1.3) label81.ForeColor = Color.Green;
                        else label81.ForeColor = SystemColors.ControlText;

                    }
                    else { panel9.Visible = false; }
                }
                else
                {
                    // Single-shot test: the energy of the whole record divided by numbershorts
                    // gives energy per shot. The kpd colour thresholds here are 12 and 8.
                    double enmot = 0;
                    for (int i = 0; i < num; i++)                 //по одиночным
                    {
                        enmot += Ish[i] * Vshmot[i] * dt / 1000;
                    }
                    enmot /= numbershorts;
                    try
                    {
                        kpd = ensh / enmot * 100;
                        label20.Text = string.Format("{0,0:F2} %", kpd);
                        if (kpd > 12) label20.ForeColor = Color.Green; else if (kpd < 8) label20.ForeColor = Color.Red; else label20.ForeColor = SystemColors.ControlText;
                    }
                    catch
                    {
                        label20.Text = "---";
                        label20.ForeColor = SystemColors.ControlText;
                    }


                    // The rating starts as kpd/10 × ensh/1.44 and is scaled below by the charging
                    // time.
                    reiting_armv2 = kpd / 10;
                    reiting_armv2 *= ensh / 1.44;

                    // Charge and energy of the whole record are divided by 4, giving per-window
                    // figures for the four windows.
                    for (int i = 0; i < num; i++)
                    {
                        raszar1 += Ish[i] * dt / 3600;
                        enc1 += Ish[i] * Vshmot[i] * dt / 1000;
                    }
                    raszar1 /= 4;
                    enc1 /= 4;

                    // Tgm is the mean, over the four windows, of the time from window start to its
                    // first shot. Pln50 scales it by Vsh[0]/11.1; it sets the colour (above 60
                    // red, below 40 green) and the rating multiplier sqrt(50/Pln50). At 10 or
                    // below, the multiplier is held at sqrt(5), the value at 10. Example: Pln50 50
                    // gives ×1, and 25 gives ×1.41.
                    double Tgm = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        Tgm += Tsh[nvissingle[i, 0]] - Tsh[nstart_single[i]];
                    }
                    Tgm /= 4;

                    label41.Text = string.Format("{0,0:f0} мс", Tgm);
                    double Pln50 = Tgm * Vsh[0] / 11.1;                                    //пересчет на 50 Вольт
                    if (Pln50 > 60) label41.ForeColor = Color.Red; else if (Pln50 < 40) label41.ForeColor = Color.Green; else label41.ForeColor = SystemColors.ControlText;
                    if (Pln50 > 10) reiting_armv2 *= Math.Sqrt(50 / Pln50); else reiting_armv2 *= Math.Sqrt(5);


                    label57.Text = string.Format("{0,0:f0}", acbcap / raszar1 * 0.75);


                    paz = string.Format("{0,0:f2} Дж", enc1);
                    label79.Text = "Расход энергии на выстрел";
                    label37.Text = paz;

                    // Equal shot counts per window give "single shots" or "series of N"; otherwise
                    // the min–max range is shown. The minimum starts at 10, so if every count
                    // exceeds 10 the range reads "10-max".
                    int n_vis_min = 10, n_vis_max = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (n_vis_int[i] < n_vis_min) n_vis_min = n_vis_int[i];
                        if (n_vis_int[i] > n_vis_max) n_vis_max = n_vis_int[i];
                    }
                    if (n_vis_min == n_vis_max)
                    {
                        if (n_vis_max == 1) { label54.Text = "одиночными\r\nвыстрелами"; }
                        else { label54.Text = "сериями\r\nпо " + n_vis_max.ToString() + " выстрела"; }
                    }
                    else
                    {
                        label54.Text = "сериями\r\n" + n_vis_min.ToString() + "-" + n_vis_max.ToString() + " выстрела";
                    }

                    label80.Text = "";

                    // Otherwise label81 shows "---", and panel9 keeps whatever state it had.
                    if (reiting_armv2 > 0 && rating_en)
                    {
                        label81.Text = string.Format("{0,0:f2}", reiting_armv2);
                        if (reiting_armv2 < 0.9) label81.ForeColor = Color.Red;
                        else if (reiting_armv2 > 1.8) { label81.ForeColor = Color.Blue; label81.Text += "  !!!"; }
                        else if (reiting_armv2 > 1.3) label81.ForeColor = Color.Green;
                        else label81.ForeColor = SystemColors.ControlText;
                    }
                    else
                    {
                        label81.Text = "---";
                    }
                }


            }
        }

        /// <summary>
        /// Shows interpolated current and voltage at the chart cursor. In motor mode, two clicks
        /// mark a time interval from which speed is computed. On an unzoomed chart, the click
        /// selects the shot or series under the cursor and recomputes its figures.
        /// </summary>
        private void chart1_Click(object sender, EventArgs e)
        {

            int Nizh = 0;

            // Any exception in this block is swallowed: a cursor past the arrays makes Ish[Nizh+1]
            // go out of range, and textBox5 may not parse. Nizh keeps whatever value it had
            // reached when that happened.
            try
            {
                double xx = chart1.ChartAreas[0].CursorX.Position; //в ms
                // Cursor time in ms divided by dt gives a sample index. Math.Floor takes the
                // sample at or before the cursor, so the readout lies between it and the next.
                double zz = xx / dt;
                Nizh = (int)Math.Floor(zz);

                double yy1, yy2, prop; //yy2 interpolir
                double yy = Ish[Nizh];
                double yy11 = Ish[Nizh + 1];
                // The voltage follows the visible tab: tab 2 uses Vsh, any other tab uses Vshbat.
                if (tabControl1.SelectedIndex == 2)                             //текущий отображаемый график
                {
                    yy1 = Vsh[Nizh];
                    yy2 = Vsh[Nizh + 1];
                }
                else
                {
                    yy1 = Vshbat[Nizh];
                    yy2 = Vshbat[Nizh + 1];

                }
                // prop is the fraction of the way to the next sample. Example: xx 2.35, dt 0.1
                // gives zz ≈ 23.5, Nizh 23 and prop ≈ 0.5, so the readout lies halfway between
                // samples 23 and 24.
                prop = zz - Nizh;
                yy += (yy11 - yy) * prop;
                yy1 += (yy2 - yy1) * prop;
                label19.Text = string.Format("{0,0:f2} А", yy);
                label13.Text = string.Format("{0,0:f2} В", yy1);
                label35.Text = string.Format("{0,0:f2} мс", xx);
                panel4.Visible = true;

                // Motor timing takes two steps: a click while set_t1 is set records t1 and arms
                // t2. The next click records t2, and if t2 > t1, speed = len·10000/(t2−t1) with
                // len from textBox5 (len 20 over 4 gives 50000). If t2 ≤ t1, set_t2 stays set, so
                // the following click retries t2.
                if (motor)
                {
                    if (set_t1)
                    {
                        t1 = xx;
                        set_t1 = false;
                        set_t2 = true;
                        textBox13.BackColor = Color.LightGreen;
                        textBox11.BackColor = Color.White;
                        textBox11.Text = t1.ToString();
                    }
                    else if (set_t2)
                    {
                        t2 = xx;
                        set_t1 = false;
                        if (t2 - t1 > 0)
                        {
                            dt_t2_t1 = t2 - t1;
                            double len = Convert.ToDouble(textBox5.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);

                            speed = len * 10000 / dt_t2_t1;
                            textBox12.Text = speed.ToString("F0");
                            textBox13.BackColor = Color.White;
                            textBox13.Text = t2.ToString();
                            set_t2 = false;
                        }
                    }
                }


                
               
            }
            catch
            {
            }

            // Selection runs only on an unzoomed chart and uses Nizh from above, which is 0 if the
            // cursor could not be read.
            if (!chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                int n = 0;
                double ish = 0;
                if (singlesh)
                {
                    panel1.Visible = false;
                    int Nizh2 = 0;
                    int Nizh3 = 0;
                    sel = false;
                    // The first of the four windows that has shots and whose open range (start,
                    // end) contains Nizh is selected. Its end is the later of nstop_single and its
                    // last shot index.
                    for (int i = 0; i < 4; i++)
                    {
                        if (n_vis_int[i] > 0)
                        {
                            int NizhTMP;
                            if (nstop_single[i] < nvissingle[i, n_vis_int[i] - 1]) NizhTMP = nvissingle[i, n_vis_int[i] - 1]; else{ NizhTMP = nstop_single[i];}

                            if (Nizh < NizhTMP && Nizh > nstart_single[i])
                            {
                                Nizh2 = nstart_single[i];
                                Nizh3 = NizhTMP;
                                sel = true;
                                break;

                            }
                        }
                    }
                    
                    if (sel)
                    {
                        // The selection box is zero up to one sample before the start, maxy1
                        // across the window, then zero again out to tim.
                        double[] xx2 = new double[6] { 0, Tsh[Nizh2] - dt, Tsh[Nizh2], Tsh[Nizh3], Tsh[Nizh3] + dt, tim };
                        double[] yy2 = new double[6] { 0, 0, maxy1, maxy1, 0, 0 };
                        double Tzm = 0;
                        chart1.Series[0].Points.DataBindXY(xx2, yy2);
                        double ens = 0;
                        int maxt = Nizh2;
                        double ypm=0;
                         double Qbm=0;
                        int numsredn = 0;
                        // numsredn counts the shots whose index lies in (Nizh2, Nizh3].
                        for (int i = 0; i < numbershorts; i++)
                        {
                            if (nvis[i] > Nizh2 && nvis[i] <= Nizh3)
                            {
                                numsredn++;
                            }
                        }
                        // Over the window, the loop sums energy ens and power (for a mean) and
                        // finds the peak-current sample maxt. The mean current counts only samples
                        // above 1 A.
                        for (int i = Nizh2; i < Nizh3; i++)                                                               //по очереди
                        {
                            ens += Ish[i] * Vshmot[i] * dt / 1000;
                            Qbm += Ish[i]*Vshmot[i];
                            if (Ish[i] > ypm)
                            {
                                ypm = Ish[i];
                                maxt = i;
                            }
                            if (Ish[i] > 1)
                            {
                                n++;
                                ish += Ish[i];
                            }
                        }
                        if (n > 0)
                        {
                            ish /= n;

                        }
                        try
                        {
                            Qbm /= Nizh3 - Nizh2;
                            label15.Text = string.Format("{0,0:f0} Вт", Qbm);
                        }
                        catch
                        {
                            label15.Text = "";
                        }
                        label83.Text = string.Format("{0,0:f0} Вт", Ish[maxt] * Vshmot[maxt]);



                        // The first shot after the window start gives Tzm. It is scaled by
                        // Vsh[0]/11.1 and coloured like Tgm in grafanalitic, which relies on nvis
                        // being in ascending order.
                        for (int i = 0; i < numbershorts; i++)
                        {
                            if (nvis[i] > Nizh2)
                            {
                                label90.Visible = false;
                                Tzm = Tsh[nvis[i]] - Tsh[Nizh2];
                                label41.Text = Tzm.ToString("F0") + " мс";
                                double apl50 = Tzm * Vsh[0] / 11.1;                                    //пересчет на 50 Вольт


                                if (apl50 > 60) label41.ForeColor = Color.Red;

                                else if (apl50 < 40) label41.ForeColor = Color.Green;

                                else label41.ForeColor = SystemColors.ControlText;
                                break;
                            }
                        }
                        try
                        {
                            // Efficiency of the selection: ensh times the numsredn shots it holds,
                            // divided by ens.
                            double ovar = ensh / ens * 100 * numsredn;
                            label20.Text = ovar.ToString("F2") + " %";
                        }
                        catch
                        {
                            label20.Text = "---";
                        }
                        if (numsredn>1)
                        {
                            label79.Text = "Расход энергии на серию";
                            label32.Text = "средний ток\r\nсерии";
                            label12.Text = "средн. за серию";
                        }
                        else
                        {
                            label79.Text = "Расход энергии на выстрел";
                            label32.Text = "средний ток\r\nвыстрела";
                            label12.Text = "средн. за выстрел";


                        }

                        //============Выводим данные=============



                        label33.Text = ish.ToString("F2") + " А";
                        label37.Text = ens.ToString("F2") + " Дж";


                        label70.Visible = false;



                    }
                }
                else
                {
                    // Burst mode selects the span from just after the previous shot up to the next
                    // shot index, or from sample 0 when the click is before the first shot. A
                    // click exactly on a shot index, or after the last shot, selects nothing.
                    if (numbershorts > 0)
                    {
                        int Nizh2 = 0;
                        int Nizh3 = 0;
                        sel = false;
                        for (int i = 0; i < numbershorts; i++)
                        {
                            if (Nizh < nvis[i])
                            {
                                if (i > 0 && Nizh > nvis[i - 1])
                                {
                                    Nizh2 = nvis[i - 1] + 1;
                                    Nizh3 = nvis[i];
                                    sel = true;
                                    break;
                                }
                                else if (i == 0)
                                {
                                    Nizh2 = 0;
                                    Nizh3 = nvis[i];
                                    sel = true;
                                    break;
                                }
                            }

                        }
                        if (sel)
                        {
                            panel1.Visible = true;
                            double[] xx2 = new double[6] { 0, Tsh[Nizh2] - dt, Tsh[Nizh2], Tsh[Nizh3], Tsh[Nizh3] + dt, tim };
                            double[] yy2 = new double[6] { 0, 0, maxy1, maxy1, 0, 0 };
                            chart1.Series[0].Points.DataBindXY(xx2, yy2);
                            double ens = 0;
                            double Qbm=0;
                            // Here every sample counts toward the mean current, unlike the 1 A
                            // filter on the single-shot path.
                            for (int i = Nizh2; i < Nizh3; i++)                                                               //по очереди
                            {
                                ens += Ish[i] * Vshmot[i] * dt / 1000;
                                Qbm += Ish[i] * Vshmot[i];
                                n++;
                                ish += Ish[i];
                            }
                            if (n > 0)
                            {
                                ish /= n;
                            }
                            try
                            {
                                Qbm /= Nizh3 - Nizh2;
                                label15.Text = string.Format("{0,0:f0} Вт", Qbm);
                            }
                            catch
                            {
                                label15.Text = "";
                            }


                            label12.Text = "средн. за выстрел";
                            label32.Text = "средний ток\r\nвыстрела";
                            label33.Text = ish.ToString("F2") + " А";


                            // Results go to label49, label24 and label62, not to the labels that
                            // grafanalitic fills.
                            double ovar = ensh / ens * 100;
                            label49.Text = ovar.ToString("F2") + " %";
                            label24.Text = "Расход энергии\r\nна выстрел";
                            label62.Text = ens.ToString("F2") + " Дж";

                        }
                    }
                }
            }
        }

        /// <summary>
        /// CRC-16 with reflected polynomial 0xA001, start value 0xFFFF and no final XOR (the Modbus
        /// CRC), taken over the first lenght bytes of indata.
        /// </summary>
        private ushort CRC(byte[] indata, int lenght)
        {
            UInt32 w_crc = 0xFFFF;

            for (int i = 0; i < lenght; i++)
            {
                w_crc ^= indata[i];

                // Each byte is XORed into the low bits and then shifted out one bit at a time,
                // eight shifts per byte, XORing 0xA001 whenever a 1 bit leaves.
                for (int j = 0; j <= 7; j++)
                {
                    if ((w_crc & 0x0001) == 0)
                    {
                        w_crc >>= 1;
                    }
                    else
                    {
                        w_crc >>= 1;
                        w_crc ^= 0xA001;
                    }
                }
            }
            // The register never exceeds 16 bits, so the cast drops nothing.
            return (ushort)w_crc;
        }


        /// <summary>
        /// Retitles seven controls for "eng" or "ru"; any other value leaves them as they are.
        /// Callers set language before calling.
        /// </summary>
        public void change_lang()
        {
            if (language == "eng")
            {
                label23.Text = "Battery voltage";
                button19.Text = "Make test shot";
                toolStripMenuItem1.Text = "Options";
                toolStripMenuItem2.Text = "Help";
                обновлениеПОToolStripMenuItem.Text = "Update programm";
                button26.Text = "Save results";
                button27.Text = "Read results";
                
            }
            else if (language == "ru")
            {
                label23.Text = "Напряжение аккумулятора";
                button19.Text = "Тест";
                toolStripMenuItem1.Text = "Параметры";
                toolStripMenuItem2.Text = "Помощь";
                обновлениеПОToolStripMenuItem.Text = "Обновление ПО";
                button26.Text = "Сохранить результаты";
                button27.Text = "Загрузить результаты";
            }
            
        }

        private void button15_Click(object sender, EventArgs e)
        {
            language = "eng";
            change_lang();                                  //меняем язык интерфейса
        }

        private void button25_Click(object sender, EventArgs e)
        {
            language = "ru";
            change_lang();                                  //меняем язык интерфейса
        }

        /// <summary>
        /// Proposes today's short date as the file name in savepath. The file is written by
        /// saveFileDialog2_FileOk, which runs only when the user confirms the dialog.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)//сохраняем результаты
        {
                string tmp = DateTime.Now.ToShortDateString();
                // Dots and slashes are replaced so that the default name holds no dot before the
                // added .txt extension and no folder.
                tmp = tmp.Replace(".", "_");
                tmp = tmp.Replace("/", "_");
                saveFileDialog2.InitialDirectory = savepath;
                saveFileDialog2.FileName = tmp;
                saveFileDialog2.AddExtension = true;
                saveFileDialog2.DefaultExt = "txt";
                saveFileDialog2.ShowDialog();

        }

        /// <summary>
        /// Writes the record as semicolon-separated text. The header lines are followed by a
        /// settings line (textBox3/4, single marker, wire, speed, sens) and a line of tim, num,
        /// voltage, comboBox1, ncell, textBox7, rt1, rt2, rs and errdiag. After these comes one
        /// line per sample with Ish, Vsh and Ssh.
        /// </summary>
        private void saveFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string myf = ""; if (singlesh) myf = "single";
            string rez = "info\r\n";
            rez += "|EXT=" + textBox2.Text + "\r\n";
            if (motor)
            {
                rez += "|data motor;";
            }
            else
            {
                rez += "|data gun;";
            }
            double vact = 0;
            // The saved voltage is vacsaved when saveddata is set, otherwise vactest.
            if (saveddata) vact = vacsaved; else vact = vactest;
            rez += textBox3.Text + ";" + textBox4.Text + ";" + myf + ";" + Form1.wire_index.ToString() + ";" + Form1.wire_lenght.ToString("F0") + ";" + speed.ToString("F0") + ";" + sens.ToString("F0") +"\r\n";

            rez += string.Format("{0,0:f0};{1,0:f0};{2,0:f2};", tim, num,vact);
            rez += Convert.ToString(comboBox1.SelectedItem) + ';' + ncell + ';' + textBox7.Text + ';';
            rez += rt1.ToString("F4") + ';' + rt2.ToString("F4")+';'+ rs.ToString("F4") +';'+ errdiag.ToString()+"\r\n";

            for (int i = 0; i < num; i++)
            {
                rez += Ish[i].ToString("F3") + ';' + Vsh[i].ToString("F3") + ';' + Ssh[i] + "\r\n";
            }



            using (StreamWriter f1 = File.CreateText(saveFileDialog2.FileName))
            {
                // Every comma becomes a dot, so numbers formatted under a comma-decimal culture
                // are written with dots. Commas typed into the text boxes change too.
                // File.CreateText replaces an existing file.
                f1.Write(rez.Replace(",", "."));
            }
            // The confirmation appears only for "ru" or "eng".
            if (language == "ru")
            {
                MessageBox.Show("Результаты сохранены");
            }
            else if(language == "eng")
            {
                MessageBox.Show("The results are saved ");
            }
        }

    }

}
