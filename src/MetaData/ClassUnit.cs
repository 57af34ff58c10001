/*
 * Holds a class ID, an offset and a class type, which defaults to Normal.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    public class ClassUnit
    {
        public int classID;
        public int offset;
        public ClassTypes classType = ClassTypes.Normal;
    }
}
