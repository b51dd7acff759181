/*
 * Turns a pump type into a pump object. Every listed enum value returns the matching class's
 * instance() result: the three G series share GxSeries, Legacy shares MSP1_CX, and unlisted values
 * give null. The string overload parses an enum name and delegates to the enum overload.
 */
using System;
namespace TorsaZa
{
    public class SimplePumpFactory
    {
        public static BasePump create(PumpTypeID type)
        {
            BasePump p = null;
            switch (type)
            {
                case PumpTypeID.ModbusRtu:
                    return ModbusRtuCommon.instance();
                case PumpTypeID.BT300_2J:
                    return BT300_2J.instance();
                case PumpTypeID.dLSP501:
                    return dLSP501.instance();
                case PumpTypeID.GD_Series:
                case PumpTypeID.GF_Series:
                case PumpTypeID.GS_Series:
                    return GxSeries.instance();
                case PumpTypeID.Tx00_Series:
                    return Tx00Series.instance();            
                case PumpTypeID.MSP1_CX:
                    return MSP1_CX.instance();
                case PumpTypeID.Legacy:
                    return MSP1_CX.instance();
                case PumpTypeID.dPOFLEX_mP01:
                    return dPOFLEX_mP01.instance();
                case PumpTypeID.dPOFLEX_mP02:
                    return dPOFLEX_mP02.instance();
                default:
                    return p;
            }
        }

        public static BasePump create(string type)
        {
            try
            {
                // Enum.Parse is case-sensitive here and also accepts numeric text. An unknown name
                // or null throws, and the catch turns that into null.
                var typeId = (PumpTypeID)System.Enum.Parse(typeof(PumpTypeID), type);
                return SimplePumpFactory.create(typeId);
            }
            catch { return null; }
        }
    }
}
