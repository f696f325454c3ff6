/*
 * Holds two article numbers and an integer rate for that pair, stored unchanged by the
 * constructor.
 */
namespace CompareWord
{
    class SameRate
    {
        public int narticle1;
        public int narticle2;
        public int nrate;

        public SameRate(int narticle1, int narticle2,int rate)
        {
            this.narticle1 = narticle1;
            this.narticle2 = narticle2;
            this.nrate = rate;
        }
    }
}
