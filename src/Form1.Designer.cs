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
                        int sampleCount = Convert.ToInt32(parts[1]);
                        int recordTime = Convert.ToInt32(parts[0]);
                        if (program_version_int >= build_fw_ver)
                        {
                            errdiag_test = Convert.ToInt32(parts[2]);
                        }
                        label27.Text = "Обработка данных";
                        label27.Visible = true;
                        Application.DoEvents();
                        receive_test_data(sampleCount, recordTime);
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
                if (endIndex > num) endIndex = num;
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
            try
            {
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
            catch { }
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкиПрограммыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.параметрыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.обновлениеПОToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.инструкцияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.оПрограммеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aEGТестерToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label23 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label43 = new System.Windows.Forms.Label();
            this.vaclev0 = new System.Windows.Forms.Label();
            this.vaclev1 = new System.Windows.Forms.Label();
            this.vaclev2 = new System.Windows.Forms.Label();
            this.vaclev3 = new System.Windows.Forms.Label();
            this.vaclev4 = new System.Windows.Forms.Label();
            this.vaclev5 = new System.Windows.Forms.Label();
            this.vaclev6 = new System.Windows.Forms.Label();
            this.vaclev7 = new System.Windows.Forms.Label();
            this.vaclev8 = new System.Windows.Forms.Label();
            this.vaclev9 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.button19 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.button27 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label63 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label65 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label79 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.panel_speed_gun = new System.Windows.Forms.Panel();
            this.label76 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label69 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.panel_speed_mot = new System.Windows.Forms.Panel();
            this.label67 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel_speed_gun.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel_speed_mot.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "Файлы результатов|*.txt";
            this.saveFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog2_FileOk);
            // 
            // openFileDialog3
            // 
            this.openFileDialog3.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog3_FileOk);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_2);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 100;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timer4
            // 
            this.timer4.Enabled = true;
            this.timer4.Interval = 500;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1110, 24);
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.настройкиПрограммыToolStripMenuItem,
            this.параметрыToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Параметры";
            // 
            // настройкиПрограммыToolStripMenuItem
            // 
            this.настройкиПрограммыToolStripMenuItem.Name = "настройкиПрограммыToolStripMenuItem";
            this.настройкиПрограммыToolStripMenuItem.Text = "Настройки программы";
            this.настройкиПрограммыToolStripMenuItem.Click += new System.EventHandler(this.настройкиПрограммыToolStripMenuItem_Click);
            // 
            // параметрыToolStripMenuItem
            // 
            this.параметрыToolStripMenuItem.Name = "параметрыToolStripMenuItem";
            this.параметрыToolStripMenuItem.Text = "Параметры проводки";
            this.параметрыToolStripMenuItem.Click += new System.EventHandler(this.параметрыToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.обновлениеПОToolStripMenuItem,
            this.инструкцияToolStripMenuItem,
            this.toolStripMenuItem3});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Помощь";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // обновлениеПОToolStripMenuItem
            // 
            this.обновлениеПОToolStripMenuItem.Name = "обновлениеПОToolStripMenuItem";
            this.обновлениеПОToolStripMenuItem.Text = "Обновление ПО";
            this.обновлениеПОToolStripMenuItem.Click += new System.EventHandler(this.обновлениеПОToolStripMenuItem_Click);
            // 
            // инструкцияToolStripMenuItem
            // 
            this.инструкцияToolStripMenuItem.Name = "инструкцияToolStripMenuItem";
            this.инструкцияToolStripMenuItem.Text = "Инструкция";
            this.инструкцияToolStripMenuItem.Click += new System.EventHandler(this.инструкцияToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.оПрограммеToolStripMenuItem,
            this.aEGТестерToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Сведения";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // оПрограммеToolStripMenuItem
            // 
            this.оПрограммеToolStripMenuItem.Name = "оПрограммеToolStripMenuItem";
            this.оПрограммеToolStripMenuItem.Text = "О программе";
            this.оПрограммеToolStripMenuItem.Click += new System.EventHandler(this.оПрограммеToolStripMenuItem_Click);
            // 
            // aEGТестерToolStripMenuItem
            // 
            this.aEGТестерToolStripMenuItem.Name = "aEGТестерToolStripMenuItem";
            this.aEGТестерToolStripMenuItem.Text = "AEG тестер";
            this.aEGТестерToolStripMenuItem.Click += new System.EventHandler(this.aEGТестерToolStripMenuItem_Click);
            // 
            // chart1 series
            // 
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(90, 128, 128, 128);
            series3.Color = System.Drawing.Color.White;
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series4.Color = System.Drawing.Color.Magenta;
            series7.Color = System.Drawing.Color.Yellow;
            series7.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.Color = System.Drawing.Color.Red;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 32);
            this.label23.Name = "label23";
            this.label23.Text = "Напряжение аккумулятора";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(10, 50);
            this.label10.Name = "label10";
            this.label10.Text = "0.00 В";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label58.ForeColor = System.Drawing.Color.Red;
            this.label58.Location = new System.Drawing.Point(10, 92);
            this.label58.Name = "label58";
            this.label58.Text = "Тестер не подключен";
            this.label58.Click += new System.EventHandler(this.label58_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 125);
            this.label28.Name = "label28";
            this.label28.Text = "Тип АКБ";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "LiPo",
            "LiPolHV",
            "LiIon",
            "LiFe",
            "NiMh",
            "NiCd"});
            this.comboBox1.Location = new System.Drawing.Point(110, 122);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(140, 21);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 152);
            this.label29.Name = "label29";
            this.label29.Text = "Банок";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(110, 149);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(140, 21);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 179);
            this.label30.Name = "label30";
            this.label30.Text = "Ёмкость";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(110, 176);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(80, 20);
            this.textBox7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox7_KeyPress);
            this.textBox7.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(195, 179);
            this.label16.Name = "label16";
            this.label16.Text = "мАч";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label43);
            this.panel5.Controls.Add(this.vaclev0);
            this.panel5.Controls.Add(this.vaclev1);
            this.panel5.Controls.Add(this.vaclev2);
            this.panel5.Controls.Add(this.vaclev3);
            this.panel5.Controls.Add(this.vaclev4);
            this.panel5.Controls.Add(this.vaclev5);
            this.panel5.Controls.Add(this.vaclev6);
            this.panel5.Controls.Add(this.vaclev7);
            this.panel5.Controls.Add(this.vaclev8);
            this.panel5.Controls.Add(this.vaclev9);
            this.panel5.Controls.Add(this.label36);
            this.panel5.Location = new System.Drawing.Point(10, 203);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(250, 28);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(0, 6);
            this.label43.Name = "label43";
            this.label43.Text = "Заряд";
            // 
            // vaclev0
            // 
            this.vaclev0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev0.Location = new System.Drawing.Point(45, 3);
            this.vaclev0.Name = "vaclev0";
            this.vaclev0.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev1
            // 
            this.vaclev1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev1.Location = new System.Drawing.Point(61, 3);
            this.vaclev1.Name = "vaclev1";
            this.vaclev1.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev2
            // 
            this.vaclev2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev2.Location = new System.Drawing.Point(77, 3);
            this.vaclev2.Name = "vaclev2";
            this.vaclev2.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev3
            // 
            this.vaclev3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev3.Location = new System.Drawing.Point(93, 3);
            this.vaclev3.Name = "vaclev3";
            this.vaclev3.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev4
            // 
            this.vaclev4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev4.Location = new System.Drawing.Point(109, 3);
            this.vaclev4.Name = "vaclev4";
            this.vaclev4.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev5
            // 
            this.vaclev5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev5.Location = new System.Drawing.Point(125, 3);
            this.vaclev5.Name = "vaclev5";
            this.vaclev5.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev6
            // 
            this.vaclev6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev6.Location = new System.Drawing.Point(141, 3);
            this.vaclev6.Name = "vaclev6";
            this.vaclev6.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev7
            // 
            this.vaclev7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev7.Location = new System.Drawing.Point(157, 3);
            this.vaclev7.Name = "vaclev7";
            this.vaclev7.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev8
            // 
            this.vaclev8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev8.Location = new System.Drawing.Point(173, 3);
            this.vaclev8.Name = "vaclev8";
            this.vaclev8.Size = new System.Drawing.Size(14, 22);
            // 
            // vaclev9
            // 
            this.vaclev9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaclev9.Location = new System.Drawing.Point(189, 3);
            this.vaclev9.Name = "vaclev9";
            this.vaclev9.Size = new System.Drawing.Size(14, 22);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(210, 6);
            this.label36.Name = "label36";
            this.label36.Text = "-";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 243);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "Очередь";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(110, 242);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.Text = "500";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(175, 245);
            this.label5.Name = "label5";
            this.label5.Text = "мс";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 268);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "Одиночные выстрелы";
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(10, 298);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(120, 40);
            this.button19.Text = "Тест";
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button4
            // 
            this.button4.Visible = false;
            this.button4.Location = new System.Drawing.Point(140, 298);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(120, 40);
            this.button4.Text = "Питание";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.label64.Visible = false;
            this.label64.Location = new System.Drawing.Point(10, 345);
            this.label64.Name = "label64";
            this.label64.Click += new System.EventHandler(this.label64_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Visible = false;
            this.label27.Location = new System.Drawing.Point(60, 350);
            this.label27.Name = "label27";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(10, 385);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(250, 30);
            this.button27.Text = "Загрузить результаты";
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // button26
            // 
            this.button26.Visible = false;
            this.button26.Location = new System.Drawing.Point(10, 420);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(250, 30);
            this.button26.Text = "Сохранить результаты";
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button3
            // 
            this.button3.Visible = false;
            this.button3.Location = new System.Drawing.Point(10, 455);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(250, 40);
            this.button3.Text = "Сохраненные\r\nданные";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label63.Visible = false;
            this.label63.Location = new System.Drawing.Point(10, 500);
            this.label63.Name = "label63";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label91.ForeColor = System.Drawing.Color.Red;
            this.label91.Visible = false;
            this.label91.Location = new System.Drawing.Point(10, 525);
            this.label91.Name = "label91";
            // 
            // button6
            // 
            this.button6.Visible = false;
            this.button6.Location = new System.Drawing.Point(10, 560);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(250, 30);
            this.button6.Text = "Параметры привода";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(10, 725);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(60, 25);
            this.button25.Text = "RU";
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(75, 725);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(60, 25);
            this.button15.Text = "ENG";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // chart1
            // 
            chartArea1.AxisX.Title = "Время, мс";
            chartArea1.AxisY.Title = "Ток, А";
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Series.Add(series5);
            this.chart1.Series.Add(series6);
            this.chart1.Series.Add(series7);
            this.chart1.Series.Add(series8);
            this.chart1.Location = new System.Drawing.Point(310, 30);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(790, 400);
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseCaptureChanged += new System.EventHandler(this.chart1_MouseCaptureChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Visible = false;
            this.checkBox1.Location = new System.Drawing.Point(310, 435);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "Сглаживание";
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label42);
            this.panel4.Controls.Add(this.label19);
            this.panel4.Controls.Add(this.label47);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.label50);
            this.panel4.Controls.Add(this.label35);
            this.panel4.Visible = false;
            this.panel4.Location = new System.Drawing.Point(430, 432);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(400, 24);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(0, 5);
            this.label42.Name = "label42";
            this.label42.Text = "Ток:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(35, 5);
            this.label19.Name = "label19";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(120, 5);
            this.label47.Name = "label47";
            this.label47.Text = "Напр.:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(165, 5);
            this.label13.Name = "label13";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(250, 5);
            this.label50.Name = "label50";
            this.label50.Text = "Время:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(300, 5);
            this.label35.Name = "label35";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label65);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label62);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.label49);
            this.panel1.Visible = false;
            this.panel1.Location = new System.Drawing.Point(840, 432);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 52);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(0, 0);
            this.label65.Name = "label65";
            this.label65.Text = "Выбранный выстрел";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(0, 16);
            this.label24.Name = "label24";
            this.label24.Text = "Расход энергии\r\nна выстрел";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(110, 22);
            this.label62.Name = "label62";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(170, 16);
            this.label52.Name = "label52";
            this.label52.Text = "КПД";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(170, 32);
            this.label49.Name = "label49";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(310, 488);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(790, 262);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel6);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.panel9);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Выстрел";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel8);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "АКБ";
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button5);
            this.tabPage3.Controls.Add(this.panel7);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Ток и мотор";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label45);
            this.tabPage4.Controls.Add(this.textBox2);
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Заметки";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.label9);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Visible = false;
            this.panel6.Location = new System.Drawing.Point(5, 5);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(250, 100);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Text = "Энергия выстрела";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(140, 5);
            this.label1.Name = "label1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 30);
            this.label8.Name = "label8";
            this.label8.Text = "Пиковый ток";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(140, 30);
            this.label9.Name = "label9";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 55);
            this.label6.Name = "label6";
            this.label6.Text = "Просадка";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(140, 55);
            this.label7.Name = "label7";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.textBox3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.textBox4);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Location = new System.Drawing.Point(5, 110);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 120);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(0, 0);
            this.label26.Name = "label26";
            this.label26.Text = "Параметры шара";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(0, 25);
            this.label22.Name = "label22";
            this.label22.Text = "Масса, г";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(110, 22);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(60, 20);
            this.textBox3.Text = "0.20";
            this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox3_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 52);
            this.label4.Name = "label4";
            this.label4.Text = "Скорость, м/с";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(110, 49);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(60, 20);
            this.textBox4.Text = "120";
            this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox4_KeyPress);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(0, 78);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(170, 26);
            this.button2.Text = "Рассчитать энергию";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(0, 107);
            this.label25.Name = "label25";
            this.label25.Text = "E = m·v²/2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label79);
            this.panel3.Controls.Add(this.label70);
            this.panel3.Controls.Add(this.label37);
            this.panel3.Controls.Add(this.label61);
            this.panel3.Controls.Add(this.label60);
            this.panel3.Controls.Add(this.label31);
            this.panel3.Controls.Add(this.label41);
            this.panel3.Controls.Add(this.label90);
            this.panel3.Controls.Add(this.label21);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Controls.Add(this.label71);
            this.panel3.Controls.Add(this.label66);
            this.panel3.Controls.Add(this.label73);
            this.panel3.Controls.Add(this.label80);
            this.panel3.Controls.Add(this.label72);
            this.panel3.Visible = false;
            this.panel3.Location = new System.Drawing.Point(265, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 225);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(0, 0);
            this.label79.Name = "label79";
            this.label79.Text = "Расход энергии на выстрел";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(0, 20);
            this.label70.Name = "label70";
            this.label70.Text = "1-й выстрел";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(110, 20);
            this.label37.Name = "label37";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(200, 20);
            this.label61.Name = "label61";
            this.label61.Text = "в очереди";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(290, 20);
            this.label60.Name = "label60";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(0, 50);
            this.label31.Name = "label31";
            this.label31.Text = "Время до выстрела";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(140, 50);
            this.label41.Name = "label41";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(200, 50);
            this.label90.Name = "label90";
            this.label90.Text = "(среднее по 4)";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(0, 75);
            this.label21.Name = "label21";
            this.label21.Text = "КПД";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(140, 75);
            this.label20.Name = "label20";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(0, 100);
            this.label71.Name = "label71";
            this.label71.Text = "Скорострельность";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(140, 100);
            this.label66.Name = "label66";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(0, 125);
            this.label73.Name = "label73";
            this.label73.Text = "Просадка в очереди";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(140, 125);
            this.label80.Name = "label80";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(0, 160);
            this.label72.Name = "label72";
            this.label72.Text = "Цветом: зелёный хорошо, красный плохо";
            this.label72.Click += new System.EventHandler(this.label72_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label82);
            this.panel9.Controls.Add(this.label81);
            this.panel9.Controls.Add(this.label92);
            this.panel9.Visible = false;
            this.panel9.Location = new System.Drawing.Point(675, 5);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(100, 70);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(0, 0);
            this.label82.Name = "label82";
            this.label82.Text = "Рейтинг";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label81.Location = new System.Drawing.Point(0, 20);
            this.label81.Name = "label81";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(0, 48);
            this.label92.Name = "label92";
            this.label92.Text = "(1.0 - норма)";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label3);
            this.panel8.Controls.Add(this.label11);
            this.panel8.Controls.Add(this.label14);
            this.panel8.Controls.Add(this.label38);
            this.panel8.Controls.Add(this.label39);
            this.panel8.Controls.Add(this.label17);
            this.panel8.Controls.Add(this.label18);
            this.panel8.Controls.Add(this.label55);
            this.panel8.Controls.Add(this.label53);
            this.panel8.Controls.Add(this.label51);
            this.panel8.Controls.Add(this.label56);
            this.panel8.Controls.Add(this.label57);
            this.panel8.Controls.Add(this.label54);
            this.panel8.Controls.Add(this.button1);
            this.panel8.Controls.Add(this.label48);
            this.panel8.Controls.Add(this.label46);
            this.panel8.Visible = false;
            this.panel8.Location = new System.Drawing.Point(5, 5);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(770, 225);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 5);
            this.label3.Name = "label3";
            this.label3.Text = "Внутреннее сопротивление";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(200, 5);
            this.label11.Name = "label11";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0, 30);
            this.label14.Name = "label14";
            this.label14.Text = "на банку";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(200, 30);
            this.label38.Name = "label38";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(0, 55);
            this.label39.Name = "label39";
            this.label39.Text = "Токоотдача";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(200, 55);
            this.label17.Name = "label17";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(0, 80);
            this.label18.Name = "label18";
            this.label18.Text = "кратковременно";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(200, 80);
            this.label55.Name = "label55";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(0, 105);
            this.label53.Name = "label53";
            this.label53.Text = "Токоотдача в C";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(200, 105);
            this.label51.Name = "label51";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(0, 130);
            this.label56.Name = "label56";
            this.label56.Text = "Выстрелов на заряд";
            this.label56.Click += new System.EventHandler(this.label56_Click);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(200, 130);
            this.label57.Name = "label57";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(260, 130);
            this.label54.Name = "label54";
            // 
            // button1
            // 
            this.button1.Visible = false;
            this.button1.Location = new System.Drawing.Point(0, 165);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(170, 26);
            this.button1.Text = "Пересчитать";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(380, 5);
            this.label48.Name = "label48";
            this.label48.Text = "Ёмкость АКБ задаётся";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(380, 25);
            this.label46.Name = "label46";
            this.label46.Text = "на главном окне, мАч";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(5, 5);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(150, 30);
            this.button5.Text = "Тест мотора";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label32);
            this.panel7.Controls.Add(this.label33);
            this.panel7.Controls.Add(this.label34);
            this.panel7.Controls.Add(this.label12);
            this.panel7.Controls.Add(this.label15);
            this.panel7.Controls.Add(this.label40);
            this.panel7.Controls.Add(this.label83);
            this.panel7.Controls.Add(this.label77);
            this.panel7.Controls.Add(this.label78);
            this.panel7.Controls.Add(this.panel_speed_gun);
            this.panel7.Controls.Add(this.panel10);
            this.panel7.Controls.Add(this.panel_speed_mot);
            this.panel7.Visible = false;
            this.panel7.Location = new System.Drawing.Point(5, 40);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(770, 190);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(0, 0);
            this.label32.Name = "label32";
            this.label32.Text = "Средний ток\r\nвыстрела";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(150, 5);
            this.label33.Name = "label33";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(0, 40);
            this.label34.Name = "label34";
            this.label34.Text = "Мощность";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(70, 40);
            this.label12.Name = "label12";
            this.label12.Text = "средн. за выстрел";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(190, 40);
            this.label15.Name = "label15";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(0, 65);
            this.label40.Name = "label40";
            this.label40.Text = "Пиковая мощность";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(190, 65);
            this.label83.Name = "label83";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(0, 90);
            this.label77.Name = "label77";
            this.label77.Text = "Индуктивность";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(190, 90);
            this.label78.Name = "label78";
            // 
            // panel_speed_gun
            // 
            this.panel_speed_gun.Controls.Add(this.label76);
            this.panel_speed_gun.Controls.Add(this.label74);
            this.panel_speed_gun.Visible = false;
            this.panel_speed_gun.Location = new System.Drawing.Point(270, 0);
            this.panel_speed_gun.Name = "panel_speed_gun";
            this.panel_speed_gun.Size = new System.Drawing.Size(240, 40);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(0, 0);
            this.label76.Name = "label76";
            this.label76.Text = "Скорость мотора, об/мин";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label74.Location = new System.Drawing.Point(0, 18);
            this.label74.Name = "label74";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label69);
            this.panel10.Controls.Add(this.comboBox3);
            this.panel10.Visible = false;
            this.panel10.Location = new System.Drawing.Point(270, 45);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(240, 50);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(0, 0);
            this.label69.Name = "label69";
            this.label69.Text = "Передаточное число";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Items.AddRange(new object[] {
            "9.36:1",
            "13.65:1",
            "14.14:1",
            "17.78:1",
            "18.72:1",
            "23.79:1",
            "26.43:1",
            "31.91:1",
            "45:1"});
            this.comboBox3.Location = new System.Drawing.Point(0, 18);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(120, 21);
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // panel_speed_mot
            // 
            this.panel_speed_mot.Controls.Add(this.label67);
            this.panel_speed_mot.Controls.Add(this.textBox11);
            this.panel_speed_mot.Controls.Add(this.label68);
            this.panel_speed_mot.Controls.Add(this.textBox13);
            this.panel_speed_mot.Controls.Add(this.label88);
            this.panel_speed_mot.Controls.Add(this.textBox5);
            this.panel_speed_mot.Controls.Add(this.label44);
            this.panel_speed_mot.Controls.Add(this.textBox12);
            this.panel_speed_mot.Visible = false;
            this.panel_speed_mot.Location = new System.Drawing.Point(520, 0);
            this.panel_speed_mot.Name = "panel_speed_mot";
            this.panel_speed_mot.Size = new System.Drawing.Size(245, 130);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(0, 3);
            this.label67.Name = "label67";
            this.label67.Text = "Метка t1, мс";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(130, 0);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(100, 20);
            this.textBox11.DoubleClick += new System.EventHandler(this.textBox11_DoubleClick);
            this.textBox11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox11_KeyPress);
            this.textBox11.TextChanged += new System.EventHandler(this.textBox11_TextChanged);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(0, 30);
            this.label68.Name = "label68";
            this.label68.Text = "Метка t2, мс";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(130, 27);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(100, 20);
            this.textBox13.DoubleClick += new System.EventHandler(this.textBox13_DoubleClick);
            this.textBox13.TextChanged += new System.EventHandler(this.textBox13_TextChanged);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(0, 57);
            this.label88.Name = "label88";
            this.label88.Text = "Расстояние";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(130, 54);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(100, 20);
            this.textBox5.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(0, 84);
            this.label44.Name = "label44";
            this.label44.Text = "Скорость, об/мин";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(130, 81);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(100, 20);
            this.textBox12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox12_KeyPress);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(5, 5);
            this.label45.Name = "label45";
            this.label45.Text = "Описание привода";
            // 
            // textBox2
            // 
            this.textBox2.Multiline = true;
            this.textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox2.Location = new System.Drawing.Point(5, 25);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(770, 205);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 760);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.textBox7);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label64);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.button27);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label63);
            this.Controls.Add(this.label91);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "AST тестер";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel_speed_gun.ResumeLayout(false);
            this.panel_speed_gun.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel_speed_mot.ResumeLayout(false);
            this.panel_speed_mot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem настройкиПрограммыToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem параметрыToolStripMenuItem;

    }
}
