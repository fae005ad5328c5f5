/*
 * Finds the tester on a serial port, reads its calibration constants into static fields and loads
 * user settings from setup.ini and param.ini. Form1_Load reads both files, sets up arm_port and
 * calls init_port. init_port sends an identification query to each port. On the first port that
 * answers, it calls init_arm, unless the device is in boot mode or set-up has already finished.
 * init_arm tries the binary constant block (receive_const) first, falls back to the text key=value
 * reply (read_old_const), and if needed takes constants from const.ast or built-in defaults,
 * sending them back through get_const and write_const. The open port, the constant fields and the
 * flags dev_present, initcomplete and open_f4 are shared between these steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Threading;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {

        public bool ch_selected = false; 
        public int ch_num = 0;
        public bool main = false;         
        public static bool norm_ochered = false;       
        public static bool motor = false;
        public bool motorsaved = false;
        public bool power_is_on = false;
        public static int spring_index = 5;
        public static int wire_index_test = 2;
        public static double wire_lenght_test=30;
        public static int wire_index_saved = 2;
        public static double wire_lenght_saved = 30;
        public String[,] str2 = new String[8, 100];
        public float V;
        /// <summary>
        /// Set by init_port when the identification reply contains BOOT; in that mode init_arm is
        /// not called and program_version_int is forced to 0.
        /// </summary>
        public static bool boot_on = false;
        /// <summary>
        /// Read from the three characters after the colon-plus-one of the boot-mode reply; 0 when
        /// they do not parse as an integer.
        /// </summary>
        public static int boot_version = 0;
        public uint time_first_shot2 = 0;
        /// <summary>
        /// Firmware version reported by the device (offset 0 of the binary block or the
        /// Program_version key); init_arm compares it with build_fw_ver and with the version in the
        /// online XML.
        /// </summary>
        public static int program_version_int = 0;
        private string ser_num_str;
        private double uc1 = 0;
        private double uc2 = 0;
        private double uc3 = 0;
        private double uc4 = 0;
        public static double[] Ish = new double[55];
        public static double[] Vsh = new double[55];
        public static double[] Vshmot = new double[55];
        private double[] Vshbat = new double[55];
        private double[] Ssh = new double[55];
        private double[] Ssh_zvezd = new double[55];
        private double[] Ssh_normir = new double[55];
        public static double[] Tsh = new double[55];
        private double[] Ish_test = new double[55];
        private double[] Vsh_test = new double[55];
        private double[] Ssh_test = new double[55];
        private double[] Ish_saved = new double[55];
        private double[] Vsh_saved = new double[55];
        private double[] Ssh_saved = new double[55];
        private double Imax;
        private double Vmax;
        private double Smax = 0;
        private double ensh;
        public string command;
        public static double[] ishort = new double[5700];
        public static double[] vshort = new double[5700];
        public static double[] vshort_mot = new double[5700];
        public static double ir = 0;
        public static double tim = 0;
        public static double dt = 0;
        public static int num = 0;
        private int nmax = 0;
        private int toz = 0;
        private string[] dtstr = new string[55];
        public static double[] irazpi = new double[55];
        public static double[] irazpi2 = new double[55];
        public static double[] isrpuls = new double[55];
        public static double[] ipuls = new double[5];
        public int[] nvis = new int[50];
        public double Isr = 0;
        /// <summary>
        /// The fields from init_complit to aux form the constant block: receive_const and
        /// read_old_const fill them from the device, init_arm fills them from const.ast or
        /// defaults, and get_const packs them in declaration order, with hwver after vcoef and aux
        /// last.
        /// </summary>
        public static uint init_complit = 0;
        public static int serial_number = 0;
       
        public static uint date_en = 0;

        public static uint ilimit = 0;
        public static double icoef = 0;
        public static double vcoef = 0;
        public static uint hwver = 0;
        public static uint fwver = 0;
        public static uint aux = 0;
      
        

        private string sh_ves_test;
        private string sh_speed_test;
        private string sh_ves_saved;
        private string sh_speed_saved;
        private string sh_ves;
        private string sh_speed;                
        private double Imaxgraf;
        /// <summary>
        /// init_port sets init_port_run while it is scanning ports and clears it on return, so
        /// other code can tell that a probe is in progress.
        /// </summary>
        public static bool init_port_en = false;
        public static bool init_port_run = false;
        public double rt1 = 0;
        public double rt2 = 0;
        public double rs = 0;
        public double rt1_test = 0;
        public double rt2_test = 0;
        public double rs_test = 0;
        public double rt1_saved = 0;
        public double rt2_saved = 0;
        public double rs_saved = 0;
        /// <summary>
        /// Shunt and track resistances in the units the code works in: the device and const.ast
        /// store them multiplied by 1000, so a stored 1.4 becomes 0.0014 here. device_not_present
        /// sets all three to 0.
        /// </summary>
        public static double rt1_current = 0.0014;
        public static double rt2_current = 0.002;
        public static double rs_current = 0.0017;
        public double v_pr_sredn = 0;
        public double v_mot_sredn = 0;
        public int[] nstart_single = new int[4];
        public int[] nstop_single = new int[4];



        public bool graffik_done = false;
        public bool graffik2_done = false;
        public bool sens_down_complite = false;
        public bool sens_up_complite = false;
        public static double porog = 2.5;
        /// <summary>
        /// Default capacity taken from the cap key of setup.ini, which is also shown in textBox7.
        /// </summary>
        public static int defcap=0;
        public int type_akb = 0;
        public double Vakb_percent = 0;
        private double Ucellmax = 0;
        private double Ucellmin = 0;
        private double Umax = 0;
        private double Umin = 0;
        private int ncell = 0;
        private bool noacb = true;
        private bool ncellsel = false;
        public double reiting_armv1 = 0;
        public double reiting_armv2 = 0;
        private double vactest = 0;
        public  uint update_massage = 0;
        public bool scan_progr = false;
        public bool cons_firm_update_ready = false;
        /// <summary>
        /// Set when init_arm completes or when read_old_const gets any reply.
        /// </summary>
        private bool scanen = false;
        private int numbershorts = 0;
        double maxy2 = 10;
        double maxy1 = 100;
        public bool singlesh = false;
        public bool singlesh_test = false;
        public bool singlesh_saved = false;
        public bool is_anal = false;
        public bool fireok = false;
        public bool command_thr_en = false;
        public bool command_thr_run = false;
        public int sel_ind_ncell = 0;
        public int zar = 0;
        public bool test_start = false;
        /// <summary>
        /// While true, device_not_present keeps the current vac value instead of zeroing it.
        /// </summary>
        private bool saveddata = false;
        private double vacsaved = 0;
        private double acbcap = 0;
        private bool savedtype = false;
        private String typeacbsaved = "";
        private String ncellsaved = "";
        private String capacbsaved = "";
        private String vactestsaved = "";
        private String typeacbtest = "";
        private String ncelltest = "";
        private String capacbtest = "";
        private double tim_saved = 0;
        private int num_saved = 0;
        private double tim_test = 0;
        private int num_test = 0;
        public bool waitfire = false;
        public bool vistr = false;
        public string sstrwof = "";
        public bool motortest = false;
        /// <summary>
        /// Set only by init_arm; while true, init_port skips the port scan entirely.
        /// </summary>
        private bool dev_present = false;
        private bool is_test_result = false;
        private bool is_saved_result = false;
        private double[] Xblanc = new double[1];
        private double[] Yblanc = new double[] { -1000 };
        public bool is_new_vver = false;
        public double V00 = 0;
        private double raszar1 = 0;
        private double raszar2 = 0;
        public bool[] no_single = new bool[4];
        public int[] n_vis_int = new int[4];
        public int[,] nvissingle = new int[4, 51];
        public int Numbermultishots = 0;
        public bool error_flash_write = false;
        public uint protection_time = 100;
        public bool prev_stop = false;

        bool sel = false;
        public int errdiag = 0;
        public int errdiag_test = 0;
        public int errdiag_saved = 0;
        public bool test_rezult_saved = false;
        

        bool test_or_saved = false;
        private byte[] inbuf;
        private bool[] no_stop;

        public static double speed;
        public static double speed_test;
        public static double speed_saved;
        public static int sens_saved;
        public static int sens_test;
        public static double rateoffire;
        public static bool set_t1;
        public static bool set_t2;
        public static double t1;
        public static double t2;
        public static double IR2;
        public static double dt_t2_t1;
        public static double vmothh;
        public double ihh = 0;
        /// <summary>
        /// 1 when setup.ini has poff=1, otherwise 0.
        /// </summary>
        public static int poff;
        public static bool change_esw = false;
        public static bool update_program_enable = false;
        public static int update_firmware_enable = 0;

        private OpenFileDialog openFileDialog1;
        private Label label45;
        private System.Windows.Forms.Timer timer1;
        private Button button27;
        private Button button19;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Button button26;
        private Button button25;
        private Button button15;
        private SaveFileDialog saveFileDialog2;
        private OpenFileDialog openFileDialog2;
        private OpenFileDialog openFileDialog3;
        private Label label10;
        private Label label23;
        private TextBox textBox1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private Label label5;
        private ToolStripMenuItem обновлениеПОToolStripMenuItem;
        private ToolStripMenuItem оПрограммеToolStripMenuItem;
        private ToolStripMenuItem aEGТестерToolStripMenuItem;
        private RadioButton radioButton1;
        private Label label28;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label label29;
        private Label label30;
        private Panel panel4;
        private Label label13;
        private Label label19;
        private Label label35;
        private Label label42;
        private Label label47;
        private Label label50;
        private Label label36;
        private Label label43;
        private Label label16;
        private TextBox textBox7;
        private RadioButton radioButton3;
        private Label vaclev1;
        private Label vaclev2;
        private Label vaclev3;
        private Label vaclev4;
        private Label vaclev5;
        private Label vaclev6;
        private Label vaclev7;
        private Label vaclev8;
        private Label vaclev0;
        private Label vaclev9;
        private Panel panel5;
        private Label label63;
        private Button button3;
        private System.Windows.Forms.Timer timer2;
        private ToolTip toolTip1;
        private Label label27;
        private Label label58;
        private Label label64;
        private System.Windows.Forms.Timer timer3;
        private TabPage tabPage3;
        private Button button5;
        private Panel panel7;
        private Label label76;
        private Label label69;
        private Label label74;
        private Label label77;
        private Label label78;
        private Label label32;
        private Label label33;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private Panel panel3;
        private Label label79;
        private Label label66;
        private Panel panel2;
        private Label label26;
        private Label label25;
        private Button button2;
        private Label label22;
        private Label label20;
        private Label label4;
        private Label label21;
        private TextBox textBox4;
        private TextBox textBox3;
        private Label label71;
        private Label label31;
        private Label label60;
        private Label label41;
        private Label label70;
        private Label label61;
        private Label label37;
        private TabControl tabControl1;
        private Panel panel8;
        private Label label3;
        private Button button1;
        private Label label14;
        private Label label57;
        private Label label11;
        private Label label39;
        private Label label38;
        private Label label56;
        private Label label54;
        private Label label18;
        private Label label51;
        private Label label17;
        private Label label53;
        private Label label55;
        private Label label48;
        private Label label46;
        private CheckBox checkBox1;
        private Panel panel6;
        private Label label1;
        private Label label2;
        private System.Windows.Forms.Timer timer4;
        private Label label8;
        private Label label9;
        private Label label6;
        private Label label7;
        private Panel panel1;
        private Label label49;
        private Label label62;
        private Label label65;
        private Label label24;
        private Label label52;
        private Label label72;
        private Label label73;
        private Label label80;
        private Label label81;
        private Label label82;
        private TabPage tabPage4;
        private TextBox textBox2;
        private Panel panel9;
        private Label label90;
        private Label label91;
        private Label label92;
        private TextBox textBox12;
        private HelpProvider helpProvider1;
        private ComboBox comboBox3;
        private ToolStripMenuItem инструкцияToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private Button button6;
        private Label label40;
        private Label label83;
        private Label label34;
        private Label label12;
        private Label label15;
        private Panel panel_speed_gun;
        private Panel panel_speed_mot;
        private TextBox textBox13;
        private TextBox textBox11;
        private Label label68;
        private Label label67;
        private Button button4;
        private Panel panel10;
        private Label label88;
        private TextBox textBox5;
        private Label label44;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Compares the last two bytes of indata, read as a UInt16 in the machine's byte order,
        /// with CRC over all the bytes before them. For the 46-byte block from get_const this
        /// checks bytes 44–45 against the CRC of bytes 0–43. indata must hold at least two bytes.
        /// </summary>
        private bool crc_control(byte[] indata)
        {
            UInt16 crc1 = BitConverter.ToUInt16(indata, indata.Length - 2);
            UInt16 crc2 = CRC(indata, indata.Length - 2);
            if (crc2 == crc1) return true; else return false;
        }

        /// <summary>
        /// Probes every serial port until one answers as the tester, and leaves arm_port open on
        /// that port. It does nothing while dev_present is true, so calling it again after success
        /// costs no port traffic.
        /// </summary>
        private void init_port()
        {
            bool find_first = false;
            init_port_run = true;
            if (!dev_present)
            {
                string indata = "";
                find_first = false;
                // Ports are tried in the order GetPortNames returns them, and the scan stops at
                // the first match.
                pnames = SerialPort.GetPortNames();
                for (int i = 0; i < pnames.Length; i++)
                {
                    try
                    {
                        arm_port.PortName = pnames[i];
                        // A short 300 ms timeout keeps each silent port from holding up the scan
                        // for long.
                        arm_port.ReadTimeout = 300;
                        arm_port.Open();
                        indata = "";
                        // Identification query; ReadLine returns the text up to the ">" NewLine
                        // set in Form1_Load.
                        arm_port.Write("I\r");

                        try
                        {
                            // A timeout leaves indata empty, so the marker test fails and the port
                            // is closed.
                            indata = arm_port.ReadLine();
                        }
                        catch { };

                        if (indata.Contains("Arm-V_AST"))
                        {
                            find_first = true;
                            // In boot mode the version digits follow the first colon: hwver is the
                            // single character right after it and boot_version the next three. For
                            // example, if the text after the colon begins "2105", hwver becomes 2
                            // and boot_version 105.
                            if (indata.Contains("BOOT"))
                            {
                                boot_on = true;
                                hwver = Convert.ToUInt32(indata.Substring(indata.IndexOf(":") + 1, 1));
                                program_version_int = 0;
                                try
                                {
                                    boot_version = Convert.ToInt32(indata.Substring(indata.IndexOf(":") + 2, 3));
                                }
                                catch { boot_version = 0; };
                            }
                            else
                            {
                                boot_on = false;
                            }
                            // Once the device is found, a 1 s timeout is used for the longer
                            // exchanges that follow.
                            arm_port.ReadTimeout = 1000;


                            // Constants are read only once per session (initcomplete) and never in
                            // boot mode.
                            if (!initcomplete && !boot_on) init_arm();
                            // Breaking here leaves arm_port open on the matched port for all later
                            // commands.
                            break;
                        }
                        // Ports that did not answer with the marker are closed and released before
                        // the next one is tried.
                        if (!find_first)
                        {
                            try
                            {
                                arm_port.Close();
                            }
                            catch { };
                            arm_port.Dispose();
                        }


                    }

                    catch { };

                }
                Thread.Sleep(100);
            }
            init_port_run = false;
        }




        /// <summary>
        /// Start-up sequence: show the no-device state, apply setup.ini and param.ini, configure
        /// arm_port, look for the tester, then start timer1. A leftover upd.tmp marks that the next
        /// successful device__present must open Form4.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            device_not_present();
            // Removes an updater.exe left in the working directory.
            if (File.Exists("updater.exe")) { File.Delete("updater.exe"); }
            
            if (File.Exists(Application.StartupPath + "/setup.ini"))
            {
                string str1 = File.ReadAllText(Application.StartupPath + "/setup.ini");
                char[] delim = { '\r', '\n', '=' };
                // Splitting on CR, LF and '=' with empty entries removed turns the file into a
                // flat key, value, key, value list. For "zoom=1\r\nsens=3" this gives
                // ["zoom","1","sens","3"]. The loop stops at Length-1, so x1[i+1] always exists.
                // Values are also visited as keys, but they match no case.
                string[] x1 = str1.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < x1.Length - 1; i++)
                {
                    switch (x1[i])
                    {
                        case "zoom":
                            if (x1[i + 1] == "1") zoom = true;
                            else zoom = false;
                            // Drag-to-zoom on the X axis of chart1 is enabled only when zoom is
                            // on.
                            if (zoom) chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                            else chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
                            break;
                        case "autoacc":
                            if (x1[i + 1] == "1") autoacc = true;
                            else autoacc = false;
                            break;
                        case "rating":
                            if (x1[i + 1] == "1") rating_en = true;
                            else rating_en = false;
                            break;
                        case "esw":
                            if (x1[i + 1] == "1") esw = true;
                            else esw = false;
                            break;
                        case "pow":
                            if (x1[i + 1] == "1") power_but = true;
                            else power_but = false;
                            break;
                        case "poff":
                            if (x1[i + 1] == "1") poff = 1;
                            else poff = 0;
                            break;
                        case "savepath":
                            savepath = x1[i + 1];
                            break;
                         case "auxgraf":
                             if (x1[i + 1] == "1") auxgraf = true;
                             else auxgraf = false;
                             break;
                        case "hispeed":
                             if (x1[i + 1] == "1")
                             {
                                 hispeed = true;
                                
                             }
                             else
                             {
                                 hispeed = false;
                                 
                             }
                             break;
                         case "sens":
                             // sens values 0 to 4 map to thresholds 1.5, 1.75, 2.0, 2.5 and 3.0;
                             // for example sens=3 sets porog_aux to 2.5. Any other number leaves
                             // porog_aux unchanged.
                             sens = Convert.ToInt32(x1[i + 1]);
                             switch (sens)
                             {
                                 case 0: porog_aux = 1.5; break;
                                 case 1: porog_aux = 1.75; break;
                                 case 2: porog_aux = 2.0; break;
                                 case 3: porog_aux = 2.5; break;
                                 case 4: porog_aux = 3.0; break;
                             }
                             break;
                        case "cap":
                             defcap = Convert.ToInt32(x1[i + 1]);
                             textBox7.Text = x1[i + 1];
                             break;
                    }
                }

            }
            else
            {
                // Without setup.ini only autoacc is switched on; every other option keeps its
                // field default.
                autoacc = true;
            }
            if (File.Exists(Application.StartupPath + "/param.ini"))
            {
                string str1 = File.ReadAllText(Application.StartupPath + "/param.ini");
                char[] delim = { '\r', '\n' };
                // param.ini is read one line at a time, and each line is split on '=' into a key
                // and a value.
                string[] x1 = str1.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < x1.Length; i++)
                {
                    char[] delim1 = { '=' };
                    string[] x2 = x1[i].Split(delim1, StringSplitOptions.RemoveEmptyEntries);
                    switch (x2[0])
                    {
                         case "wire_index":
                             wire_index = Convert.ToInt32(x2[1]);
                             break;
                         // The key is matched exactly as "wire_lehght", so the file must use that
                         // spelling.
                         case "wire_lehght":
                             // Commas become dots and parsing is culture-invariant, so both "30,5"
                             // and "30.5" give 30.5.
                             wire_lenght = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                             break;
                    }
                }
            }
            else
            {
                // Defaults used when param.ini is absent: wire_index 2, wire_lenght 30 and
                // shest_index 4.
                wire_index = 2;
                wire_lenght = 30;
                shest_index = 4;
            }
            // Copies the wire settings into prov_index and prov_dlina after whichever branch ran.
            prov_index = wire_index; prov_dlina = wire_lenght;

            

            if (checkver)
            {
               update_program();
            }
                // 230400 baud, 8 data bits, no parity, one stop bit, with RTS and DTR off. NewLine
                // is ">", so every ReadLine in this class ends at the device prompt character.
                arm_port.Encoding = Encoding.Default;
            arm_port.BaudRate = 230400;
            arm_port.Parity = Parity.None;
                arm_port.DataBits = 8;
                arm_port.StopBits = StopBits.One;
                arm_port.WriteTimeout = Timeout.Infinite;
                arm_port.RtsEnable = false;
                arm_port.DtrEnable = false;
                arm_port.NewLine = ">";
                arm_port.ReadBufferSize = 16384;
                // This is the same short probe timeout that init_port uses per port; init_port
                // raises it to 1 s once the device answers.
                arm_port.ReadTimeout = 300;
                init_port();
                chart1.Visible = false;
                timer1.Start();
                comboBox3.SelectedIndex = 1;
            // upd.tmp is consumed here and turned into open_f4, which device__present acts on the
            // next time the device is shown as present.
            if (File.Exists("upd.tmp"))
            {
                File.Delete("upd.tmp");
                open_f4=true;
            }
        }

        /// <summary>
        /// Puts the form in the "no tester" state: only label58 stays visible, waiting for a shot
        /// is cancelled and the resistances are zeroed. vac is kept only when saved data is loaded.
        /// </summary>
        private void device_not_present()
        {
            label58.Visible = true;
            button19.Visible = false;
            button4.Visible = false;
            button5.Visible = false;
            radioButton1.Visible = false;
            radioButton3.Visible = false;
            textBox1.Visible = false;
            label5.Visible = false;
            waitfire = false;
            label64.Visible = false;
            label27.Visible = false;
            button5.Visible = false;

            rt1_current = 0;
            rt2_current = 0;
            rs_current = 0;
            if (!saveddata)
            {
                vac = 0;
            }
        }

        /// <summary>
        /// Shows the measurement controls. If open_f4 is pending, it first clears the flag so this
        /// happens only once, sets firmloading, starts timer2, opens Form4 and hides this form.
        /// button4 appears only when the pow option was enabled in setup.ini.
        /// </summary>
        private void device__present()
        {
            if (open_f4)
            {
                open_f4 = false;
                firmloading = true;
                timer2.Enabled = true;
                timer2.Start();
                Form4 frm4 = new Form4();
                frm4.Show();
                this.Hide();
            }
            label58.Visible = false;
            button19.Visible = true;
            if (power_but) button4.Visible = true;
            button5.Visible = true;
            radioButton1.Visible = true;
            radioButton3.Visible = true;
            textBox1.Visible = true;
            label5.Visible = true;
            button5.Visible = true;
        }
        /// <summary>
        /// Loads the device constants and marks the device present. Binary reads come first; text
        /// reads are tried only after the device answers the binary request with an error.
        /// </summary>
        public void init_arm()
        {
            int c = 0;
            int r = 0;
            loaded_const = false;

            // Up to five binary attempts while receive_const returns 0 (no valid frame); the loop
            // stops early on 1 (valid block) or 2 (device replied with err).
            while (r == 0 && c < 5)
            {
                r = receive_const();
                c++;
            }
            // A text read is accepted only when all eleven keys parsed (d == 11) and the firmware
            // version is between 1 and 610. d == 0 means no reply, and setting c to 5 makes this
            // the last attempt.
            if (r == 2)
            {
                r = 0;
                c = 0;
                while (r == 0 && c < 5)
                {
                    int d = read_old_const();
                    if (d == 11 && program_version_int > 0 && program_version_int <= 610)
                    {
                        r = 1;
                    }
                    else if (d == 0)
                    {
                        c = 5;
                    }
                    c++;
                }
            }
            // A serial number of 0 or less means the device holds no constants. They are then
            // taken from const.ast or from defaults and written back, and loaded_const stays
            // false.
            if (r == 1)
            {
                if (serial_number <= 0)
                {
                    loaded_const = false;
                    if (File.Exists("const.ast"))
                    {
                        // const.ast holds eleven 4-byte fields at offsets 0–40 in the get_const
                        // order: uints and int as integers, coefficients and resistances as
                        // floats. A stored 1.4 becomes round(1.4, 2)/1000 = 0.0014. The file must
                        // hold at least 44 bytes.
                        byte[] buf1 = File.ReadAllBytes("const.ast");
                        init_complit = BitConverter.ToUInt32(buf1, 0);
                        serial_number = BitConverter.ToInt32(buf1, 4);
                        date_en = BitConverter.ToUInt32(buf1, 8);
                        ilimit = BitConverter.ToUInt32(buf1, 12);
                        icoef = BitConverter.ToSingle(buf1, 16);
                        vcoef = BitConverter.ToSingle(buf1, 20);
                        hwver = BitConverter.ToUInt32(buf1, 24);
                        rt1_current = (Math.Round(BitConverter.ToSingle(buf1, 28) ,2)/1000);
                        rt2_current = (Math.Round(BitConverter.ToSingle(buf1, 32), 2) / 1000);
                        rs_current = (Math.Round(BitConverter.ToSingle(buf1, 36), 2) / 1000);
                        aux=BitConverter.ToUInt32(buf1, 40);
                    }
                    else
                    {
                        // Built-in defaults with serial 1000 are sent to the device through
                        // get_const and write_const, so later reads find a positive serial.
                        icoef = 12.6; vcoef = 223.825; hwver = 2;
                        rt1_current = 0.0014; rt2_current = 0.0020; rs_current = 0.0017;
                        init_complit = 1; date_en = 1; aux = 0;
                        serial_number = 1000;
                        byte[] buf = get_const();
                        write_const(buf);
                    }
                }
                else
                {
                    // The device supplied a valid serial, so its constants are used as read.
                    loaded_const = true;
                }
                dev_present = true;
                initcomplete = true;
                scanen = true;
            }
            else
            {
                // After all attempts fail, the user may continue with defaults, with icoef 13.0
                // here instead of 12.6. On Cancel dev_present stays false, so a later init_port
                // call probes the ports again.
                String s33 = "";
                System.Windows.Forms.DialogResult result2 = MessageBox.Show("Ошибка чтения данных.\r\n Продолжить?", s33, MessageBoxButtons.OKCancel);
                if (result2 == System.Windows.Forms.DialogResult.OK)
                {
                    icoef = 13.0; vcoef = 223.825; hwver = 2;
                    rt1_current = 0.0014; rt2_current = 0.0020; rs_current = 0.0017;
                    init_complit = 1; date_en = 1; aux = 0;
                    serial_number = 1000;
                    dev_present = true;
                    initcomplete = true;
                    loaded_const = false;
                    scanen = true;
                }
            }

            // Checks online for newer firmware for this hardware version: the XML is loaded with
            // DTD processing prohibited and the first "version" element is compared with the
            // device firmware. Any failure, such as no network or a missing element, is ignored
            // silently.
            double ver = 0;
        try
            {
                // Создание XmlDocument для загрузки файла с данными
                XmlDocument _xmlDoc = new XmlDocument();

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader reader = XmlReader.Create("http://updates.example/programm_update/AST/hw" + hwver.ToString() + "/version_ast_fw.xml", settings))
                {
                    _xmlDoc.Load(reader);
                }

                string s = _xmlDoc.GetElementsByTagName("version")[0].InnerText;
                // The version text is parsed with commas turned into dots and invariant culture,
                // as in the ini parsing.
                ver = Convert.ToDouble(s.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                if (ver > program_version_int)
                {
                    System.Windows.Forms.MessageBox.Show("Доступна новая версия\r\nпрошивки AST тестера.\r\nДля обновления выберите в меню\r\n Помощь -> Обновление ПО");
                }
                
            }
            catch
            {
            }

            // Firmware older than build_fw_ver forces the update form: open_f4 makes
            // device__present open Form4.
            if (program_version_int < build_fw_ver)
            {
                System.Windows.Forms.MessageBox.Show("Необходимо обновление\r\nпрошивки AST тестера.\r\nДля обновления выберите в меню\r\n Помощь -> Обновление ПО");
                open_f4 = true;
            }
        }

        /// <summary>
        /// Sends a constant block to the device: the "#A" command, then, only if the reply contains
        /// '#', the first 44 bytes of b0. A second reply is read and discarded, and the 200 ms
        /// pause gives the device time before the next command. Timeouts in either read are
        /// swallowed.
        /// </summary>
        private void write_const(byte[] b0)
        {


            arm_port.DiscardInBuffer();
            arm_port.Write("#A\r");
            try
            {
                 string indata = arm_port.ReadLine();
                if (indata.Contains("#"))
                {
                    arm_port.Write(b0, 0, 44);
                }
                    
            }
            catch { }
            try
            {
                string indata = arm_port.ReadLine();
            }
            catch { }
            System.Threading.Thread.Sleep(200);

        }
        /// <summary>
        /// Packs the constant fields into a 46-byte block. Each field takes 4 bytes at offset i*4,
        /// in this order: init_complit, serial_number, date_en, ilimit, icoef, vcoef, hwver, rt1,
        /// rt2, rs, aux. The coefficients are stored as floats, and the resistances are multiplied
        /// by 1000, so 0.0014 becomes 1.4. CRC over bytes 0–43 goes into bytes 44–45, low byte
        /// first.
        /// </summary>
        private byte[] get_const()
        {
                int i = 0;
                byte[] b1=new byte[46];
                byte[] b2 = BitConverter.GetBytes(init_complit);
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                b2 = BitConverter.GetBytes(serial_number);
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                 b2 = BitConverter.GetBytes(date_en);
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                b2 = BitConverter.GetBytes(ilimit);
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                 b2 = BitConverter.GetBytes(Convert.ToSingle(icoef));
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                 b2 = BitConverter.GetBytes(Convert.ToSingle(vcoef));
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                b2 = BitConverter.GetBytes(hwver);
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                // Converting back to device units mirrors the /1000 applied when the block is
                // read.
                b2 = BitConverter.GetBytes(Convert.ToSingle(rt1_current * 1000));
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                  b2 = BitConverter.GetBytes(Convert.ToSingle(rt2_current * 1000));
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                b2 = BitConverter.GetBytes(Convert.ToSingle(rs_current * 1000));
                for(int k=0;k<4;k++)
                {
                    b1[i*4+k]=b2[k];
                }
                i++;
                b2 = BitConverter.GetBytes(aux);
                for (int k = 0; k < 4; k++)
                {
                    b1[i * 4 + k] = b2[k];
                }
                // The CRC covers only the 44 data bytes written above, matching how crc_control
                // would check a block of this size.
                byte[] b3 = BitConverter.GetBytes(CRC(b1, 44));
                b1[44] = b3[0];
                b1[45] = b3[1];
             return b1;
           
        }

        /// <summary>
        /// Reads constants through the text command "?". The reply is split into key=value tokens
        /// on ';', CR and LF after all spaces are removed. Returns how many known keys parsed,
        /// which is 11 when all are present, or 0 on timeout.
        /// </summary>
        private int read_old_const()
        {
            char[] delim = { ';', '\r', '\n' };
            char[] delim1 = { '=' };
            System.Threading.Thread.Sleep(10);
            string[] x;
            string[] x2;
            string res = "";
            int i = 0;
            arm_port.DiscardInBuffer();
            arm_port.Write("?\r");
            try
            {
                res = arm_port.ReadLine();
                // Any reply at all enables scanning, even one that later parses badly.
                scanen = true;
            }
            catch
            {
                return i;
            }
            x = res.Replace(" ", "").Split(delim, StringSplitOptions.RemoveEmptyEntries);
            // Every constant is reset before parsing, so a key missing from the reply stays 0.
            // date_en has no key and is always 0 after this method.
            program_version_int = 0;
            serial_number = 0;
            init_complit = 0;
            date_en = 0;
            ilimit = 0;
            icoef = 0;
            vcoef = 0;
            hwver = 0;
            aux = 0;
            for (int j = 0; j < x.Length; j++)
            {
                // No empty-entry removal here, so a token without '=' gives a one-element array
                // and x2[1] throws; the inner or outer catch skips that token.
                x2 = x[j].Split(delim1);
                try
                {
                    switch (x2[0])
                    {
                        case "Program_version":
                            program_version_int = Convert.ToInt32(x2[1]); i++;
                            break;
                        case "serial_number":
                            // The raw text is kept in ser_num_str even when it is not a valid
                            // integer.
                            ser_num_str = x2[1];
                            try
                            {
                                serial_number = Convert.ToInt32(x2[1]); i++;
                            }
                            catch { };
                            break;
                        case "init_complit":
                            try
                            {
                                init_complit = Convert.ToUInt32(x2[1]); i++;
                            }
                            catch { };
                            break;
                        case "ilimit":
                            try
                            {
                                ilimit = Convert.ToUInt32(x2[1]); i++;
                            }
                            catch { };
                            break;
                        case "icoef":
                            try
                            {
                                icoef = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo); i++;
                            }
                            catch { };
                            break;
                        case "vcoef":
                            try
                            {
                                vcoef = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo); i++;
                            }
                            catch { };
                            break;
                        case "hwver":
                            try
                            {
                                hwver = Convert.ToUInt32(x2[1]); i++;
                            }
                            catch { };
                            break;
                        case "aux":
                            try
                            {
                                aux = Convert.ToUInt32(x2[1]); i++;
                            }
                            catch { };
                            break;
                        case "RT1":
                            try
                            {
                                // The device sends ohms times 1000, rounded here to two decimals
                                // and then divided, so "1.404" gives 1.4 and then 0.0014. A zero
                                // falls back to the default, and the key still counts toward the
                                // total.
                                rt1_current = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                                rt1_current = Math.Round(rt1_current, 2) / 1000;
                                if (rt1_current == 0) rt1_current = 0.0014; i++;
                            }
                            catch { };
                            break;
                        case "RT2":
                            try
                            {
                                rt2_current = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                                rt2_current = Math.Round(rt2_current, 2) / 1000;
                                if (rt2_current == 0) rt2_current = 0.0020; i++;
                            }
                            catch { };
                            break;
                        case "RS":
                            try
                            {
                                rs_current = Convert.ToDouble(x2[1].Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                                rs_current = Math.Round(rs_current, 2) / 1000;
                                if (rs_current == 0) rs_current = 0.0017; i++;
                            }
                            catch { };
                            break;
                    }
                }
                catch { }
            }
            return i;

        }

        /// <summary>
        /// Requests the binary constant block with "!". After a 100 ms wait it reads whatever has
        /// arrived, pausing 50 ms between chunks until no more bytes come. It returns 1 for a
        /// 50-byte frame with a matching CRC, 2 when other-length text contains "err", and 0
        /// otherwise, including on any exception.
        /// </summary>
        private int receive_const()
        {
            int e = 0;
            try
            {
                arm_port.DiscardInBuffer();
                arm_port.Write("!\r");
                string indata = "";
                System.Threading.Thread.Sleep(100);
                byte[] b0 = new byte[100];
                int i = 0;
                int ns = arm_port.BytesToRead;
                while (ns > 0)
                {
                    arm_port.Read(b0, i, ns);
                    i = i + ns;
                    System.Threading.Thread.Sleep(50);
                    ns = arm_port.BytesToRead;
                }
                // A valid frame is exactly 48 data bytes plus a 2-byte CRC, and a CRC mismatch
                // returns 0 so init_arm retries. The layout is the get_const layout shifted by 4
                // bytes, with program_version_int at offset 0.
                if (i == 50)
                {
                    byte[] b1 = BitConverter.GetBytes(CRC(b0, 48));
                    if (b0[48] == b1[0] && b0[49] == b1[1])
                    {
                        program_version_int = BitConverter.ToInt32(b0, 0);
                        init_complit = BitConverter.ToUInt32(b0, 4);
                        serial_number = BitConverter.ToInt32(b0, 8);
                        date_en = BitConverter.ToUInt32(b0, 12);
                        ilimit = BitConverter.ToUInt32(b0, 16);
                        icoef = BitConverter.ToSingle(b0, 20);
                        vcoef = BitConverter.ToSingle(b0, 24);
                        hwver = BitConverter.ToUInt32(b0, 28);
                        // Resistances arrive in device units and are scaled the same way as in
                        // read_old_const, so 2.0 becomes 0.002.
                        rt1_current = (Math.Round(BitConverter.ToSingle(b0, 32), 2) / 1000);
                        rt2_current = (Math.Round(BitConverter.ToSingle(b0, 36), 2) / 1000);
                        rs_current = (Math.Round(BitConverter.ToSingle(b0, 40), 2) / 1000);
                        aux = BitConverter.ToUInt32(b0, 44);
                        e = 1;

                    }
                }
                else
                {
                    // Any other length is treated as text; the whole 100-byte buffer is decoded,
                    // so trailing zero bytes are included, and only the "err" marker matters.
                    indata = System.Text.Encoding.ASCII.GetString(b0);
                    if (indata.Contains("err"))
                    {
                        e = 2;
                    }

                }
            }
            catch { }
            return e;

        }
    }
}
