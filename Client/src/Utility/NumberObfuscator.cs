namespace Utility
{
    /// <summary>
    /// Shows a player id as a short code that does not give the id away at a glance.
    /// </summary>
    public static class NumberObfuscator
    {
        private const string Digits = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const ulong Key = 0x5DEECE66DUL;

        public static string Obfuscate(ulong number)
        {
            var value = number ^ Key;
            var code = string.Empty;
            do
            {
                code = Digits[(int)(value % (ulong)Digits.Length)] + code;
                value /= (ulong)Digits.Length;
            } while (value > 0);
            return code;
        }
    }
}
