namespace WindowsFormsApplication1
{
    /// <summary>
    /// The motor's inductance, read from the start of the record, where the current climbs
    /// against the winding: L = V·Δt / ΔI over the rising samples before the first peak.
    /// </summary>
    class indukt
    {
        public double dt;
        public double[] Ish;
        public double[] Tsh;
        public double[] Vsh;

        /// <summary>
        /// Microhenry: V in volts, t in ms and I in A give mH, times 1000. Samples with no current
        /// yet are passed over; a record that does not rise gives 0.
        /// </summary>
        public double induktivnost()
        {
            int i = 0;
            while (i + 1 < Ish.Length && Ish[i + 1] <= 0) i++;
            int start = i;
            double vdt = 0;
            while (i + 1 < Ish.Length && Ish[i + 1] > Ish[i])
            {
                vdt += Vsh[i] * dt;
                i++;
            }
            if (i == start) return 0;
            return vdt / (Ish[i] - Ish[start]) * 1000;
        }
    }
}
