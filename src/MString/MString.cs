namespace MString
{
    /// <summary>
    /// Encodes the Messenger path that the patcher leaves in data.tmp for the launcher.
    /// </summary>
    public static class MString
    {
        /// <summary>
        /// Moves each character's code by shift, wrapping within the char range, so a shift of
        /// -n is undone by a shift of n.
        /// </summary>
        public static string CaesarCipher(string text, int shift)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (char)(chars[i] + shift);
            }
            return new string(chars);
        }
    }
}
