using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml;

namespace WindowsFormsApplication1
{
    partial class Form1
    {
        private void button3_Click(object sender, EventArgs e)
        {
            button26.Visible = false;
            if (saveddata)
            {
                sens_saved = sens;
                panel4.Visible = false;
                label63.Visible = false;
                battary(true);
                saveddata = false;
                if (is_test_result)
                {
                    sh_ves = sh_ves_test;
                    sh_speed = sh_speed_test;
                    textBox3.Text = sh_ves;
                    textBox4.Text = sh_speed;
                    test_or_saved = true;
                    prepare_test_data(test_or_saved);
                }
                else
                {
                    chart1.Visible = false;
                    panel4.Visible = false;
                    panel7.Visible = false;
                    panel8.Visible = false;
                    panel1.Visible = false;
                    panel3.Visible = false;
                    checkBox1.Visible = false;
                    button26.Visible = false;
                    sens = sens_test;
                }
            }
            else if (is_saved_result)
            {
                sens_test = sens;
                sh_ves = sh_ves_saved;
                sh_speed = sh_speed_saved;
                textBox3.Text = sh_ves_saved;
                textBox4.Text = sh_speed_saved;
                panel4.Visible = false;
                label63.Visible = true;
                battary(false);
                test_or_saved = false;
                prepare_test_data(test_or_saved);
                saveddata = true;
            }
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            if (all_stop) timer3.Enabled = false;
            if (waitfire)
            {
                try
                {
                    int bytesToRead = arm_port.BytesToRead;
                    if (sstrwof != "" & bytesToRead == 0)
                    {
                        waitfire = false;
                        vistr = true;
                    }
                    else if (bytesToRead > 0)
                    {
                        sstrwof += arm_port.ReadExisting().Replace("\r", "").Replace("\n", "").Replace(">", "");
                    }
                }
                catch
                {
                    timer3.Enabled = false;
                }
            }
            else
            {
                timer3.Enabled = false;
                if (vistr)
                {
                    label64.Visible = false;
                    Application.DoEvents();
                    vistr = false;
                    toz = 0;
                    if (sstrwof.Contains("L"))
                    {
                        fireok = true;
                        string[] parts = sstrwof.Substring(sstrwof.IndexOf("L") + 1).Split(new char[] { ';' });
                        int secondValue = Convert.ToInt32(parts[1]);
                        int firstValue = Convert.ToInt32(parts[0]);
                        if (program_version_int >= build_fw_ver)
                        {
                            errdiag_test = Convert.ToInt32(parts[2]);
                        }
                        label27.Text = "Обработка данных";
                        label27.Visible = true;
                        Application.DoEvents();
                        receive_test_data(secondValue, firstValue);
                        test_complit = true;
                    }
                    else if (sstrwof.Contains("H"))
                    {
                        label27.Text = "Замыкание в системе";
                        label27.Visible = true;
                    }
                    test_start = false;
                }
                else
                {
                    arm_port.Write("Z\r");
                    System.Threading.Thread.Sleep(50);
                }
                if (test_complit)
                {
                    button26.Visible = true;
                }
                button27.Visible = true;
                button19.Visible = true;
                button19.Text = "Тест";
                button5.Visible = true;
                scanen = true;
            }
        }

        private void label64_Click(object sender, EventArgs e)
        {
            label64.Visible = false;
        }

        private void label27_Click(object sender, EventArgs e)
        {
            label27.Visible = false;
        }

        private void tabPage2_Click(object sender, EventArgs e)
        {
        }

        private void label58_Click(object sender, EventArgs e)
        {
        }

        private void button5_Click(object sender, EventArgs e)
        {
            bool failed = false;
            textBox12.Text = "";
            textBox11.Text = "";
            textBox13.Text = "";
            textBox11.BackColor = Color.White;
            textBox13.BackColor = Color.White;
            arm_port.DiscardInBuffer();
            vactest = vac;
            try
            {
                acbcap = Convert.ToDouble(textBox7.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                textBox7.BackColor = Color.White;
            }
            catch
            {
                textBox7.BackColor = Color.Red;
            }
            try
            {
                if (Convert.ToInt32(textBox1.Text) > 400)
                {
                    textBox1.Text = "400";
                }
                else if (Convert.ToInt32(textBox1.Text) < 10)
                {
                    textBox1.Text = "10";
                }
                arm_port.Write("M" + textBox1.Text + ";" + sens.ToString() + "\r");
            }
            catch
            {
                failed = true;
            }
            if (!failed)
            {
                acu = false;
                label27.Visible = false;
                chart1.Visible = false;
                motortest = true;
                singlesh_test = false;
                panel4.Visible = false;
                scanen = false;
                fireok = false;
                button5.Visible = false;
                test_complit = false;
                test_start = true;
                this.Refresh();
                num = 0;
                tim = 0d;
                Smax = 0d;
                Imax = 0d;
                Vmax = 0d;
                button19.Text = "Стоп";
                waitfire = true;
                toz = 200;
                sstrwof = "";
                timer3.Enabled = true;
            }
        }

        private void update_program()
        {
            try
            {
                double latestVersion = 0d;
                double currentVersion = Convert.ToDouble(ppc_version.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader reader = XmlReader.Create("http://updates.example/programm_update/AST/version_ast.xml", settings))
                {
                    doc.Load(reader);
                }
                string versionText = doc.GetElementsByTagName("version")[0].InnerText;
                latestVersion = Convert.ToDouble(versionText.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                if (currentVersion < latestVersion)
                {
                    MessageBox.Show("Доступна новая версия программы.\r\nДля обновления выберите в меню\r\n Помощь -> Обновление ПО");
                    is_new_vver = true;
                }
            }
            catch
            {
            }
        }

        private void battary(bool test_saved)
        {
            if (test_saved)
            {
                saveddata = false;
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    if (comboBox1.Items[i].ToString() == typeacbtest)
                    {
                        comboBox1.SelectedIndex = i;
                        savedtype = true;
                        Application.DoEvents();
                        break;
                    }
                }
                if (savedtype)
                {
                    for (int i = 0; i < comboBox2.Items.Count; i++)
                    {
                        if (comboBox2.Items[i].ToString().StartsWith(ncelltest))
                        {
                            comboBox2.SelectedIndex = i;
                            Application.DoEvents();
                            break;
                        }
                    }
                }
                textBox7.Text = capacbtest;
            }
            else
            {
                try
                {
                    acbcap = Convert.ToDouble(capacbsaved.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                }
                catch
                {
                    acbcap = 0d;
                }
                saveddata = true;
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    if (comboBox1.Items[i].ToString() == typeacbsaved)
                    {
                        comboBox1.SelectedIndex = i;
                        savedtype = true;
                        Application.DoEvents();
                        break;
                    }
                }
                if (savedtype)
                {
                    for (int i = 0; i < comboBox2.Items.Count; i++)
                    {
                        if (comboBox2.Items[i].ToString().StartsWith(ncellsaved))
                        {
                            comboBox2.SelectedIndex = i;
                            Application.DoEvents();
                            break;
                        }
                    }
                }
                vacsaved = Convert.ToDouble(vactestsaved.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                label10.Text = vactestsaved.Replace(",", ".");
                if (acbcap > 0d) textBox7.Text = capacbsaved.Replace(",", "."); else textBox7.Text = "";
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            button1.Visible = false;
            if (ncell > 0) label38.Text = string.Format("{0,0:f1} мОм", ir / ncell); else label38.Text = "";
            double current = 0d;
            double capacity = 0d;
            try
            {
                capacity = Convert.ToDouble(textBox7.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
            }
            if (capacity > 0d)
            {
                textBox7.BackColor = Color.Yellow;
                if (ncell > 0)
                {
                    current = Math.Sqrt(6d * capacity / ir * ncell);
                    label17.Text = string.Format("{0,0:f0}A", current);
                    label55.Text = string.Format("{0,0:f0}A", 2d * current);
                }
                int rate = Convert.ToInt32(current / capacity * 1000d);
                label51.Text = string.Format("{0,0:f0}C/{1,0:f0}C", rate, 2 * rate);
            }
            else label51.Text = "";
            try
            {
                label57.Text = string.Format("{0,0:f0}", capacity / raszar2 * 0.75);
            }
            catch
            {
            }
        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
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
        }

        private void reopen_port()
        {
            string portName = arm_port.PortName;
            arm_port.Dispose();
            arm_port = new SerialPort();
            arm_port.PortName = portName;
            arm_port.Encoding = System.Text.Encoding.Default;
            arm_port.ReadTimeout = 300;
            arm_port.BaudRate = 230400;
            arm_port.Parity = Parity.None;
            arm_port.DataBits = 8;
            arm_port.StopBits = StopBits.One;
            arm_port.ReceivedBytesThreshold = 1;
            arm_port.WriteTimeout = -1;
            arm_port.RtsEnable = false;
            arm_port.DtrEnable = false;
            arm_port.NewLine = ">";
            arm_port.ReadBufferSize = 16384;
            arm_port.Open();
        }

        private void zoomed()
        {
            try
            {
                double viewMaximum = chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                double viewMinimum = chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                int startIndex = Convert.ToInt32(viewMinimum / dt);
                int endIndex = Convert.ToInt32(viewMaximum / dt);
                double maxCurrent = 0d;
                if (endIndex > num) endIndex = num - 1;
                for (int i = startIndex; i < endIndex; i++)
                {
                    if (Ish[i] > maxCurrent) maxCurrent = Ish[i];
                }
                double scale = 0d;
                if (maxCurrent <= 5d) scale = 5d;
                else if (maxCurrent <= 7.5) scale = 7.5;
                else if (maxCurrent <= 10d) scale = 10d;
                else if (maxCurrent <= 15d) scale = 15d;
                else if (maxCurrent <= 20d) scale = 20d;
                else if (maxCurrent <= 30d) scale = 30d;
                else if (maxCurrent <= 50d) scale = 50d;
                else scale = maxy1;
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    double[] emptyX = new double[2];
                    double[] emptyY = new double[2];
                    chart1.Series[0].Points.DataBindXY(emptyX, emptyY);
                }
                chart1.ChartAreas[0].AxisY.ScaleView.Zoom(0d, scale);
                chart1.ChartAreas[0].AxisY.Interval = scale / 5d;
            }
            catch
            {
            }
        }

        private void chart1_MouseCaptureChanged(object sender, EventArgs e)
        {
            zoomed();
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            if (fireok && newsett)
            {
                newsett = false;
                graficdraw();
            }
        }

        private void label72_Click(object sender, EventArgs e)
        {
        }

        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsDigit(ch) && ch != '\b')
            {
                e.Handled = true;
            }
        }

        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsDigit(ch) && ch != '\b' && ch != '.')
            {
                e.Handled = true;
            }
        }

        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsDigit(ch) && ch != '\b' && ch != '.')
            {
                e.Handled = true;
            }
        }

        private void инструкцияToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/AST/AST manual.pdf");
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                prepare_test_data(test_or_saved);
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void textBox11_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsDigit(ch) && ch != '\b' && ch != '.')
            {
                e.Handled = true;
            }
        }

        private void textBox12_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsDigit(ch) && ch != '\b')
            {
                e.Handled = true;
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
        }

        private void button6_Click(object sender, EventArgs e)
        {
            Form6 form = new Form6();
            form.spd_priv = speed;
            form.Vhh_gun = vmothh;
            form.Isr_gun = ihh;
            form.Show();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void настройкиПрограммыToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form5 form = new Form5();
            form.Show();
        }

        private void параметрыToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form7 form = new Form7();
            form.sech_index = prov_index;
            form.dlina = prov_dlina;
            form.Show();
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            shest_index = comboBox3.SelectedIndex;
            switch (comboBox3.SelectedIndex)
            {
                case 0:
                    mnoz = 9.36;
                    break;
                case 1:
                    mnoz = 13.65;
                    break;
                case 2:
                    mnoz = 14.14;
                    break;
                case 3:
                    mnoz = 17.78;
                    break;
                case 4:
                    mnoz = 18.72;
                    break;
                case 5:
                    mnoz = 23.79;
                    break;
                case 6:
                    mnoz = 26.43;
                    break;
                case 7:
                    mnoz = 31.91;
                    break;
                case 8:
                    mnoz = 45d;
                    break;
            }
            speed = rateoffire * mnoz;
            label74.Text = string.Format("{0,0:F0}", speed);
        }

        private void textBox11_DoubleClick(object sender, EventArgs e)
        {
            set_t1 = true;
            set_t2 = false;
            textBox11.Text = "";
            textBox11.BackColor = Color.LightGreen;
        }

        private void textBox13_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox11_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox13_DoubleClick(object sender, EventArgs e)
        {
            set_t2 = true;
            set_t1 = false;
            textBox13.Text = "";
            textBox13.BackColor = Color.LightGreen;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            string answer = "";
            if (power_is_on)
            {
                arm_port.Write("E0\r");
                answer = arm_port.ReadLine();
                if (answer.Contains("OK")) power_is_on = false;
            }
            else
            {
                arm_port.Write("E1\r");
                answer = arm_port.ReadLine();
                if (answer.Contains("OK")) power_is_on = true;
            }
        }

        private void textBox5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double distance = Convert.ToDouble(textBox5.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);
                speed = distance * 10000d / dt_t2_t1;
                textBox12.Text = speed.ToString("F0");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
