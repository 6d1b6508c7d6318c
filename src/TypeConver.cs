namespace SFliter
{
    public static class TypeConver
    {
        /// <summary>
        /// The text's whole number, or 0 where the text is not one.
        /// </summary>
        public static int StrToInt(string str)
        {
            int n;
            return int.TryParse(str, out n) ? n : 0;
        }
    }
}
