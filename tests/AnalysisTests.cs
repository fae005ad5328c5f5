/*
 * Checks the analysis on synthetic records whose answers are known. A record is three arrays
 * (current, voltage and the channel that carries shots), and Shot adds decaying peaks to the
 * third. Analyse loads a record into Form1's test fields by reflection and runs prepare_test_data,
 * and the asserts read the fields it fills. The inductance and ripple classes are built by name
 * through New and checked on their own.
 */
using System;
using System.Linq;
using WindowsFormsApplication1;
using Xunit;

namespace Tests
{
    /// <summary>The analysis rules of a test shot, on records whose answers are known.</summary>
    public class AnalysisTests
    {
        /// <summary>
        /// Sample step in ms, so sample index = time in ms × 10.
        /// </summary>
        const double Dt = 0.1;

        /// <summary>A record of n samples 0.1 ms apart: 11 V, quiet, current on from the start.</summary>
        static double[][] Record(int n, double current)
        {
            // Arrays in the order current, voltage, shot channel; the shot channel's level is 30.
            var r = new[] { new double[n], new double[n], new double[n] };
            for (int i = 0; i < n; i++)
            {
                r[0][i] = current;
                r[1][i] = 11;
                r[2][i] = 30;
            }
            return r;
        }

        static void Shot(double[][] r, double ms, double peak = 1500)
        {
            int at = (int)(ms / Dt);
            // The peak starts at sample ms × 10 and decays with a 0.8 ms time constant over 50
            // samples (5 ms), so each shot occupies a short run of high samples.
            for (int k = 0; k < 50; k++) r[2][at + k] += peak * Math.Exp(-k * Dt / 0.8);
        }

        static Form1 Analyse(double[][] r, bool single, bool fast = false)
        {
            var form = App.Start();
            Form1.hispeed = fast;
            App.Set(form, "Ish_test", r[0]);
            App.Set(form, "Vsh_test", r[1]);
            App.Set(form, "Ssh_test", r[2]);
            App.Set(form, "num_test", r[0].Length);
            // The record length in ms, for example 5001 samples give 500 ms.
            App.Set(form, "tim_test", (r[0].Length - 1) * Dt);
            App.Set(form, "vactest", 12.0);
            App.Set(form, "singlesh_test", single);
            App.Set(form, "sens_test", Form1.sens);
            App.Call(form, "prepare_test_data", true);
            return form;
        }

        [Fact]
        public void ShotsNeedSpacingAndConfirmation()
        {
            var r = Record(5001, 10);
            Shot(r, 100);
            Shot(r, 140);
            Shot(r, 150);
            Shot(r, 200);
            r[2][3000] = 1800;
            var form = Analyse(r, false);
            // Shots at 100, 140, 150 and 200 ms with a lone spike at 300 ms: only three count, so
            // the shot 10 ms after 140 and the single-sample spike must both be dropped.
            Assert.Equal(3, App.Get<int>(form, "numbershorts"));
            Assert.Equal(new[] { 1000, 1400, 2000 }, App.Get<int[]>(form, "nvis").Take(3));
            form.Close();
        }

        [Fact]
        public void SingleShotWindowsNeedOneShotAndAStop()
        {
            var r = Record(8001, 0);
            // Four 200 ms windows of 2000 samples, with the current on from sample 10 to 1899 of
            // each. The shots fall one in each window except the third, which gets two (430 and
            // 470 ms) and is the only one flagged in no_single.
            foreach (double ms in new[] { 50.0, 250, 430, 470, 650 }) Shot(r, ms);
            for (int w = 0; w < 4; w++)
                for (int i = w * 2000 + 10; i < w * 2000 + 1900; i++) r[0][i] = 10;
            var form = Analyse(r, true);
            Assert.True(App.Get<bool>(form, "singlesh"));
            Assert.Equal(new[] { 1, 1, 2, 1 }, App.Get<int[]>(form, "n_vis_int"));
            Assert.Equal(new[] { false, false, true, false }, App.Get<bool[]>(form, "no_single"));
            // The first window stops at sample 1900, the first one where the current is off again.
            Assert.Equal(1900, App.Get<int[]>(form, "nstop_single")[0]);
            form.Close();

            // With the current on all the time the record must not be taken as single shots.
            r = Record(8001, 10);
            Shot(r, 50);
            form = Analyse(r, true);
            Assert.False(App.Get<bool>(form, "singlesh"));
            form.Close();

            // An idle window stops at its first sample and the last one never stops: neither
            // may touch the smoothed current of the windows before it.
            r = Record(8001, 0);
            Shot(r, 50);
            Shot(r, 650);
            for (int i = 10; i < 1900; i++) r[0][i] = 10;
            for (int i = 6010; i < 8001; i++) r[0][i] = 10;
            form = Analyse(r, true);
            Assert.True(App.Get<bool>(form, "singlesh"));
            Assert.InRange(App.Get<double[]>(form, "ishort")[1000], 9, 11);
            Assert.Equal(-1, App.Get<double[]>(form, "ishort")[1950]);
            form.Close();

            // At high speed a 200 ms window holds more than ten shots.
            r = Record(8001, 0);
            for (int i = 10; i < 1950; i++) r[0][i] = 10;
            // Thirteen shots 15 ms apart, from 10 to 190 ms, all inside the first window.
            for (int k = 0; k < 13; k++) Shot(r, 10 + 15 * k);
            form = Analyse(r, true, true);
            Assert.Equal(13, App.Get<int[]>(form, "n_vis_int")[0]);
            form.Close();
        }

        static object New(string type, params (string, object)[] fields)
        {
            // Creates the program's class of that name and sets its fields, so the analysis
            // classes can be tested without a form.
            var o = Activator.CreateInstance(typeof(Form1).Assembly.GetType("WindowsFormsApplication1." + type));
            foreach (var (name, value) in fields) App.Set(o, name, value);
            return o;
        }

        [Fact]
        public void InductanceIsVoltTimeOverCurrentRise()
        {
            var ind = New("indukt", ("dt", Dt), ("Vsh", new double[] { 10, 10, 10, 10, 10, 10, 10 }),
                ("Ish", new double[] { 0, 0, 5, 10, 15, 20, 18 }), ("Tsh", new double[7]));
            // Trace: the start is sample 1 and the rise runs through sample 5, adding 10 V × 0.1
            // ms four times for 4, over 20 A gives 0.2 mH, that is 200.
            Assert.Equal(200, (double)App.Call(ind, "induktivnost"), 6);
            App.Set(ind, "Ish", new double[] { 20, 18, 15, 10, 5, 0, 0 });
            // The current falls from the first sample, so nothing rises and the result is 0.
            Assert.True((double)App.Call(ind, "induktivnost") <= 0);
        }

        [Fact]
        public void RipplesAreCountedAroundTheSmoothedCurrent()
        {
            var ish = new double[400];
            var smooth = new double[400];
            for (int i = 0; i < 400; i++)
            {
                smooth[i] = 10;
                // A period of 4 samples with peaks of ±0.707 around 10; ihh = 10 makes the
                // threshold 0.1, so each period after the first counts once: 99 counts in 400
                // samples.
                ish[i] = 10 + Math.Sin(2 * Math.PI * (i + 0.5) / 4);
            }
            var sp = New("speed", ("nvisstart", 0), ("nvisstop", 400), ("num", 400), ("Ish", ish), ("ishort", smooth), ("ihh", 10.0));
            App.Call(sp, "spd");
            Assert.InRange(App.Get<int>(sp, "count"), 99, 100);
            // Peaks of ±0.035 stay inside the 0.1 band, so nothing may count.
            for (int i = 0; i < 400; i++) ish[i] = 10 + 0.05 * Math.Sin(2 * Math.PI * (i + 0.5) / 4);
            App.Call(sp, "spd");
            Assert.Equal(0, App.Get<int>(sp, "count"));
        }
    }
}
