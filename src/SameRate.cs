namespace CompareWord
{
    /// <summary>
    /// Similarity rate between two articles, identified by their article numbers.
    /// </summary>
    class SameRate
    {
        public int narticle1;
        public int narticle2;
        public int nrate;

        public SameRate(int arc1, int arc2,int rate)
        {
            this.narticle1 = arc1;
            this.narticle2 = arc2;
            this.nrate = rate;
        }
    }
}
