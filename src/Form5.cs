/*
 * Edits the program options held in Form1's static fields. Loading copies them into the check
 * boxes, the sensitivity list and two text boxes. OK copies them back, writes them as key=value
 * lines to setup.ini in the startup folder and sets Form1.newsett for Form1 to pick up.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Program settings: the options of setup.ini. OK applies them to Form1, writes setup.ini
    /// beside the program and raises the flags Form1's timers wait for.
    /// </summary>
    public partial class Form5 : Form
    {
        public Form5()
        {
            InitializeComponent();
        }

        private void Form5_Load(object sender, EventArgs e)
        {
            checkBox1.Checked = Form1.zoom;
            checkBox2.Checked = Form1.autoacc;
            checkBox3.Checked = Form1.rating_en;
            checkBox4.Checked = Form1.esw;
            checkBox5.Checked = Form1.power_but;
            checkBox6.Checked = Form1.poff == 1;
            checkBox7.Checked = Form1.auxgraf;
            checkBox8.Checked = Form1.hispeed;
            // Setting SelectedIndex outside the five items would throw, so a stored sensitivity
            // outside 0..4 shows index 2; e.g. sens 7 shows 2.
            comboBox1.SelectedIndex = Form1.sens >= 0 && Form1.sens <= 4 ? Form1.sens : 2;
            textBox1.Text = Form1.savepath;
            textBox2.Text = Form1.defcap.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int cap;
            // A capacity that isn't an integer, e.g. "12.5", turns the box red and keeps the
            // dialog open with nothing applied.
            if (!int.TryParse(textBox2.Text, out cap))
            {
                textBox2.BackColor = System.Drawing.Color.Red;
                return;
            }
            // These comparisons must run before the assignments below; afterwards old and new
            // would match and no flag would be set.
            if (Form1.esw != checkBox4.Checked || Form1.power_but != checkBox5.Checked) Form1.change_esw = true;
            if (Form1.sens != comboBox1.SelectedIndex) Form1.new_sens_set = true;
            Form1.zoom = checkBox1.Checked;
            Form1.autoacc = checkBox2.Checked;
            Form1.rating_en = checkBox3.Checked;
            Form1.esw = checkBox4.Checked;
            Form1.power_but = checkBox5.Checked;
            Form1.poff = checkBox6.Checked ? 1 : 0;
            Form1.auxgraf = checkBox7.Checked;
            Form1.hispeed = checkBox8.Checked;
            Form1.sens = comboBox1.SelectedIndex;
            Form1.savepath = textBox1.Text;
            Form1.defcap = cap;
            string s = "zoom=" + (Form1.zoom ? "1" : "0") + "\r\n";
            s += "autoacc=" + (Form1.autoacc ? "1" : "0") + "\r\n";
            s += "rating=" + (Form1.rating_en ? "1" : "0") + "\r\n";
            s += "esw=" + (Form1.esw ? "1" : "0") + "\r\n";
            s += "pow=" + (Form1.power_but ? "1" : "0") + "\r\n";
            s += "poff=" + Form1.poff.ToString() + "\r\n";
            // Form1_Load drops an empty value and would read the next key as the path.
            if (Form1.savepath != "") s += "savepath=" + Form1.savepath + "\r\n";
            s += "auxgraf=" + (Form1.auxgraf ? "1" : "0") + "\r\n";
            s += "hispeed=" + (Form1.hispeed ? "1" : "0") + "\r\n";
            s += "sens=" + Form1.sens.ToString() + "\r\n";
            s += "cap=" + Form1.defcap.ToString() + "\r\n";
            // The whole file is replaced with these lines on every OK.
            File.WriteAllText(Application.StartupPath + "/setup.ini", s);
            // This is reached only once the file is written; if WriteAllText throws, the flag
            // stays unset and the dialog stays open.
            Form1.newsett = true;
            Close();
        }

        /// <summary>
        /// Load only reads Form1's fields, so closing here leaves every setting as it was.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
