namespace WindowsFormsApplication1
{
    /// <summary>
    /// Counts the commutator ripples of the raw current Ish around the smoothed current ishort
    /// between nvisstart and nvisstop. A ripple counts when the current climbs above ishort after
    /// having been below it, each time by more than 1% of the average current ihh, so that a
    /// sampling step does not count as a ripple.
    /// </summary>
    class speed
    {
        public int nvisstart;
        public int nvisstop;
        public int num;
        public double[] Ish;
        public double[] ishort;
        public double ihh;
        public int count;

        public void spd()
        {
            double h = ihh / 100;
            bool below = false;
            count = 0;
            for (int i = nvisstart; i < nvisstop && i < num; i++)
            {
                if (Ish[i] < ishort[i] - h)
                {
                    below = true;
                }
                else if (below && Ish[i] > ishort[i] + h)
                {
                    count++;
                    below = false;
                }
            }
        }
    }
}
