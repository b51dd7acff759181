using Xunit;

namespace TorsaZa.Tests
{
    /// <summary>
    /// The value/unit rule of the recipe registers (BasePump): a value and its unit go out as one
    /// register of at most four digits and a unit code, and come back in the largest unit the
    /// window offers that shows them whole.
    /// </summary>
    public class RecipeEncodingTests
    {
        private readonly BasePump pump = GxSeries.instance();

        private bool Encode(string quantity, double value, string unit, out ushort regVal, out ushort regUnit)
        {
            switch (quantity)
            {
                case "speed": return pump.convertSpeedValueUnitToRegisterData(value, unit, out regVal, out regUnit);
                case "flow": return pump.convertFlowRateValueUnitToRegisterData(value, unit, out regVal, out regUnit);
                case "volume": return pump.convertVolumeValueUnitToRegisterData(value, unit, out regVal, out regUnit);
                default: return pump.convertRunTimeValueUnitToRegisterData(value, unit, out regVal, out regUnit);
            }
        }

        private bool Decode(string quantity, ushort regVal, ushort regUnit, out double value, out string unit)
        {
            switch (quantity)
            {
                case "speed": return pump.convertSpeedRegisterDataToValueUnit(regVal, regUnit, out value, out unit);
                case "flow": return pump.convertFlowRateRegisterDataToValueUnit(regVal, regUnit, out value, out unit);
                case "volume": return pump.convertVolumeRegisterDataToValueUnit(regVal, regUnit, out value, out unit);
                default: return pump.convertRunTimeRegisterDataToValueUnit(regVal, regUnit, out value, out unit);
            }
        }

        [Theory]
        // Whole values up to 9999 go out as they are, in the unit entered (the window's unit names).
        [InlineData("flow", 250, "mL/min", 250, 0x67, 250, "mL/min")]
        [InlineData("time", 2, "Hour", 2, 0x68, 2, "Hour")]
        [InlineData("time", 500, "mSec", 500, 0x61, 500, "mSec")]
        // Other values: four digits in the first smaller unit that holds them.
        [InlineData("speed", 320.5, "rpm", 3205, 0x63, 320.5, "rpm")]
        [InlineData("speed", 12000, "rpm", 1200, 0x65, 12000, "rpm")]
        [InlineData("volume", 12.5, "mL", 1250, 0x65, 12.5, "mL")]
        [InlineData("time", 1.5, "Min", 9000, 0x62, 1.5, "Min")]
        // A decimal that the unit holds exactly goes out as it is; a real fraction is rounded up.
        [InlineData("speed", 16.01, "rpm", 1601, 0x62, 16.01, "rpm")]
        [InlineData("speed", 16.005, "rpm", 1601, 0x62, 16.01, "rpm")]
        // Read back in the largest unit that shows the value whole.
        [InlineData("volume", 2500, "uL", 2500, 0x64, 2.5, "mL")]
        [InlineData("flow", 0.25, "mL/min", 2500, 0x63, 250, "uL/min")]
        public void AValueGoesOutAsFourDigitsAndAUnitCodeAndComesBackWhole(string quantity, double value, string unit,
            int regVal, int regUnit, double shown, string shownUnit)
        {
            Assert.True(Encode(quantity, value, unit, out ushort val, out ushort code));
            Assert.Equal((regVal, regUnit), (val, code));
            Assert.True(Decode(quantity, val, code, out double back, out string backUnit));
            Assert.Equal((shown, shownUnit), (back, backUnit));
        }

        [Fact]
        public void AValueTooLargeForTheLargestUnitOrInAnUnknownUnitIsNotEncoded()
        {
            Assert.False(Encode("volume", 20000, "l", out _, out _));
            Assert.False(Encode("speed", 1000000, "rpm", out _, out _));
            Assert.False(Encode("flow", 1, "gal/min", out _, out _));
            Assert.False(Decode("flow", 100, 0x70, out _, out _));
        }
    }
}
