using System.Text;

namespace CloudEFSStaticTools
{
    /// <summary>
    /// Writes non-negative whole numbers in base 62. The digits are letters and figures, never the
    /// separators , | &lt; &gt; of Encrypt.DicsEncrypt2Str.
    /// </summary>
    public static class Converter
    {
        internal const string Digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static string Decimal2Str(decimal number)
        {
            var sb = new StringBuilder();
            do
            {
                sb.Insert(0, Digits[(int) (number % Digits.Length)]);
                number = decimal.Floor(number / Digits.Length);
            } while (number > 0);
            return sb.ToString();
        }

        public static decimal Str2Decimal(string str)
        {
            decimal number = 0;
            foreach (char c in str)
            {
                number = number * Digits.Length + Digits.IndexOf(c);
            }
            return number;
        }
    }
}
