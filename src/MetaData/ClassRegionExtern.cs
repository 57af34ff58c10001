/*
 * Extension tests on a ClassRegion value: EraseAll is checked as a set flag bit, while Onchip and
 * OnSBS need an exact match.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    public static class ClassRegionExtern
    {
        public static bool IsEraseAll(this ClassRegion classRegion) => (classRegion & ClassRegion.EraseAll) != 0;
        public static bool IsOnchip(this ClassRegion classRegion) => classRegion == ClassRegion.Onchip; 
        public static bool IsOnSBS(this ClassRegion classRegion) => classRegion == ClassRegion.OnSBS;
    }
}
