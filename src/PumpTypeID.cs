namespace TorsaZa
{
    /// <summary>
    /// Pump driver kinds; field 2 of a product_config.txt row names one by Enum.Parse.
    /// </summary>
    public enum PumpTypeID
    {
        Null,
        ModbusRtu,
        BT300_2J,
        dLSP501,
        GD_Series,
        GF_Series,
        GS_Series,
        Tx00_Series,
        MSP1_CX,
        Legacy,
        dPOFLEX_mP01,
        dPOFLEX_mP02
    }
}
