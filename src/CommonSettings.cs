/*
 * Static helpers that format doubles with up to three decimal digits, test strings against regular
 * expressions, and round values up or down to a given number of decimal places.
 * getFormattedValueString relies on getValueDecimalPlaceFormat, which builds its format from
 * getValueDecimalDigits. ContainChinese combines the two Chinese checks. No state is shared.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TorsaZa
{
    public class CommonSettings
    {
        public static void PrintDebugInfo(string s)
        {
            Debug.WriteLine(s);
        }

        public static string getValueDecimalPlaceFormat(double val)
        {
            // This builds a fixed-point format such as "f2", so the output shows exactly the
            // digits counted below.
            return ( "f" + getValueDecimalDigits(val).ToString());
        }

        public static int getValueDecimalDigits(double val)
        {
            // Digits are counted by checking whether val, then val*10, then val*100 survives a
            // cast to long unchanged. For example, 2.5 fails the first test, but 25 equals
            // (long)25, so it returns 1. Anything finer is capped at 3.
            if ((long)val == val)
                return 0;
            else if ((long)(val * 10) == val * 10)
                return 1;
            else if ((long)(val * 100) == val * 100)
                return 2;
            else
                return 3;
        }

        public static string getFormattedValueString(double value)
        {
            string format = getValueDecimalPlaceFormat(value);
            return value.ToString(format);
        }

        public static Boolean ValidateProductSerialNumber(String serialnumber)
        {
            // The pattern has no anchors, so a match anywhere inside a longer string also returns
            // true.
            String strRegex = @"A\d{5}[A-Z0-9]\d{8}A";
            bool result = Regex.IsMatch(serialnumber, strRegex);
            return result;
        }

        public static bool ContainChineseCharacter(string str)
        {
            // The class covers the ideograph range from 一 to 龥.
            Regex reg = new Regex(@"[一-龥]");
            Match mt = reg.Match(str);//获取查找匹配的结果信息。  
            return mt.Success;//获取一个值，该值指示是否找到匹配项。如果找到，则为 true，否则为 false。  
        }

        public static bool ContainChinesePunctuation(string str)
        {
            Regex reg = new Regex(@"[，。；？~！：‘’“”【】\[\]{}（）]");
            return reg.IsMatch(str);
        }

        public static bool ContainChinese(string str)
        {
            return ContainChineseCharacter(str) || ContainChinesePunctuation(str);
        }

        public static bool ContainIllegalCharacter(string str)
        {
            Regex reg = new Regex(@"[~`!@#$%^&\[\]\\{}()-+=|\:;'<>/? ,！@#￥%……&* ；：‘’“”《》，。？、—·（）【】]");
            return reg.IsMatch(str)||str.Contains("*")||str.Contains("\"");
        }

        public static double formatMinimumValue(double value, uint decimalPlace)
        {
            var factor = Math.Pow(10, decimalPlace);
            // The value is scaled in decimal arithmetic. For example, 1.231 at 2 places gives
            // 123.1, which is not whole, so the ceiling gives 124 and the method returns 1.24.
            decimal newValue = (decimal)value * (decimal)factor;
            if (newValue != Math.Truncate(newValue))
            {
                newValue = Math.Ceiling(newValue);
            }
            return (double)newValue / factor;
        }

        public static double formatMaximumValue(double value, uint decimalPlace)
        {
            var factor = Math.Pow(10, decimalPlace);
            // Truncation drops the fraction, so 1.239 at 2 places gives 123.9, then 123, returned as
            // 1.23.
            return (double)Math.Truncate((decimal)value * (decimal)factor) / factor;
        }
    }
}
