/*
 * Reports whether dates should show Buddhist-era years, read from cs_projct each time it is asked.
 */
namespace TruckSTD_weight
{
    public static class cs_dateDisplay
    {
        public static bool UseBuddhistYear
        {
            get { return cs_projct.pro_buddhist_era; }
        }
    }
}
