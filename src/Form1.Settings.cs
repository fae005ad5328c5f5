/*
 * Declares the static fields of the partial Form1 class that hold program-wide settings, version
 * values and on/off flags with their start-up defaults. Being static, each value is one copy
 * shared by every Form1 instance and by any code that reads Form1 by type, so a change made
 * anywhere is seen everywhere.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;
using System.IO.Ports;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        public static bool firmloading = false;

        /// <summary>
        /// Filled once, when the Form1 type is first initialized, so ports attached or removed
        /// later do not appear here unless the array is reassigned.
        /// </summary>
        private static string[] pnames = SerialPort.GetPortNames();

        public static string ppc_version = "1.15";

        public static int build_fw_ver = 611;

        /// <summary>
        /// A single shared port object; creating it does not open it, and its settings stay at the
        /// SerialPort defaults until set.
        /// </summary>
        public static SerialPort arm_port = new SerialPort();


        public static bool scan_en = true;

        public static bool power_but = false;
        public static bool zoom = true;
        public static bool autoacc = true;
        public static bool esw = false;
        public static bool acu = false;
        public static bool speedm = true;
        public static bool gear = true;
        public static bool checkver = true;
        public static bool hispeed = false;
        public static string savepath = "";

        public static bool all_stop = false;
        public static bool tim1_stop = false;
        public static string comanda = "";

        public static bool test_complit = false;

        public static bool initcomplete = false;

        public static bool auxgraf = false;

        public static bool newsett = false;

        public static bool rating_en = true;
        public static bool update_cancel = false;
        public static bool new_sens_set = false;
        public static bool open_f4 = false;
        public static bool loaded_const = false;
        public static bool saved_const = false;

        #region init_property


        public static int wire_index = 0;
        public static double wire_lenght = 0;

        public static string language = "ru";

        public static int shest_index = 3;

        public static double vac = 0.0;


        public static int sens = 2;

        public static int prov_index = 2;

        public static double prov_sech = 1.31;
        public static double prov_dlina = 20;

        public static double porog_aux = 2.0;


        public static double rprov = 0.0026;
        public static double mnoz = 18.72;


        #endregion init_property
    }
}
