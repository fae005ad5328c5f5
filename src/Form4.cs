using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Firmware update. Shows the tester's hardware and firmware versions and the version this
    /// program needs, and writes a chosen firmware image to the tester over Form1.arm_port.
    /// The exchange, in the manner of write_const: "U" restarts a running tester into its
    /// bootloader; there "W" with the image's length is answered with '#', the image follows and
    /// the reply holds "OK" (or "err"); "G" starts the new firmware.
    /// </summary>
    public partial class Form4 : Form
    {
        private bool updated = false;

        public Form4()
        {
            InitializeComponent();
        }

        private void Form4_Load(object sender, EventArgs e)
        {
            label2.Text = Form1.hwver.ToString("D3");
            if (Form1.boot_on) label4.Text = String.Format("{0,0:F2}", Form1.boot_version / 100.0);
            else label4.Text = String.Format("{0,0:F2}", Form1.program_version_int / 100.0);
            label6.Text = String.Format("{0,0:F2}", Form1.build_fw_ver / 100.0);
            button2.Enabled = false;
            FormClosed += Form4_FormClosed;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "Прошивка|*.bin";
            if (f.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = f.FileName;
                button2.Enabled = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            button2.Enabled = false;
            label7.Text = "Запись...";
            Refresh();
            try
            {
                byte[] image = File.ReadAllBytes(textBox1.Text);
                Form1.arm_port.DiscardInBuffer();
                if (!Form1.boot_on)
                {
                    Form1.arm_port.Write("U\r");
                    Form1.arm_port.ReadLine();
                }
                Form1.arm_port.Write("W" + image.Length.ToString() + "\r");
                if (Form1.arm_port.ReadLine().Contains("#"))
                {
                    Form1.arm_port.Write(image, 0, image.Length);
                    if (Form1.arm_port.ReadLine().Contains("OK"))
                    {
                        Form1.arm_port.Write("G\r");
                        Form1.arm_port.ReadLine();
                        updated = true;
                    }
                }
            }
            catch
            {
            }
            if (updated)
            {
                // The tester restarts with the new firmware: the port is closed so that Form1
                // finds it again and init_arm reads its version.
                Form1.boot_on = false;
                Form1.arm_port.Close();
                label7.Text = "Прошивка записана.";
            }
            else
            {
                label7.Text = "Ошибка записи прошивки.";
                button2.Enabled = true;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form4_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!updated && Form1.boot_on) Form1.update_cancel = true;
            Form1.firmloading = false;
        }
    }
}
