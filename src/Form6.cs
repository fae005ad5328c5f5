using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Drive figures: the motor's speed, its voltage and the average current handed in by Form1,
    /// and what follows from them alone, the speed per volt and the power.
    /// </summary>
    public partial class Form6 : Form
    {
        public double spd_priv;
        public double Vhh_gun;
        public double Isr_gun;

        public Form6()
        {
            InitializeComponent();
        }

        private void Form6_Load(object sender, EventArgs e)
        {
            label2.Text = string.Format("{0,0:F0}", spd_priv);
            label4.Text = string.Format("{0,0:F2}", Vhh_gun);
            label6.Text = string.Format("{0,0:F2}", Isr_gun);
            label8.Text = Vhh_gun > 0 ? string.Format("{0,0:F0}", spd_priv / Vhh_gun) : "---";
            label10.Text = string.Format("{0,0:F0}", Vhh_gun * Isr_gun);
        }
    }
}
