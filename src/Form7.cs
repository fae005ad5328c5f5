/*
 * A dialog for the wire's cross-section and length. Load shows the values it was given, OK parses
 * the length and copies both into Form1's static wire fields and param.ini, and Cancel closes with
 * nothing changed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wire parameters: the cross-section (sech_index, as prepare_test_data switches on it) and the
    /// length in cm. OK makes them the current wire settings and writes param.ini.
    /// </summary>
    public partial class Form7 : Form
    {
        public int sech_index;
        public double dlina;

        public Form7()
        {
            InitializeComponent();
        }

        private void Form7_Load(object sender, EventArgs e)
        {
            // An index outside the list, such as -1 when nothing was set, falls back to the third
            // entry.
            comboBox1.SelectedIndex = sech_index >= 0 && sech_index < comboBox1.Items.Count ? sech_index : 2;
            textBox1.Text = dlina.ToString(CultureInfo.InvariantCulture);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // A comma is turned into a point first, so "2,5" and "2.5" both parse as 2.5.
                dlina = Convert.ToDouble(textBox1.Text.Replace(",", "."), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                // The form stays open, so the length can be corrected and OK pressed again.
                textBox1.BackColor = System.Drawing.Color.Red;
                return;
            }
            sech_index = comboBox1.SelectedIndex;
            Form1.prov_index = sech_index;
            // The cross-section value is parsed from the selected item's text, so every entry must
            // be a number in invariant format.
            Form1.prov_sech = Convert.ToDouble(comboBox1.SelectedItem.ToString(), NumberFormatInfo.InvariantInfo);
            Form1.prov_dlina = dlina;
            // The whole file is rewritten with just these two keys each time OK succeeds.
            File.WriteAllText(Application.StartupPath + "/param.ini",
                "wire_index=" + sech_index.ToString() + "\r\nwire_lehght=" + dlina.ToString(CultureInfo.InvariantCulture) + "\r\n");
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
