/*
 * Declares a plain settings holder (model name, protocol, range, speed command, series models) and
 * three subclasses that add nothing, so they differ only by type.
 */
namespace TorsaZa
{
    public class PumpBaseSettings
    {
        public string modelName;
        public string protocol;
        public int range;
        public string speedCmd;
        public string seriesModels;
    }

    public class PeristalticPump : PumpBaseSettings
    {
        public PeristalticPump() 
        {
        }
    }

    public class SyringePump : PumpBaseSettings
    {
        public SyringePump() 
        {
        }
    }

    public class ModbusPump : PumpBaseSettings
    {
        public ModbusPump()
        {
        }
    }
}
