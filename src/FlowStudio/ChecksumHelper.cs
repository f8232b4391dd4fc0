namespace FlowStudio
{
    public static class ChecksumHelper
    {
        // sum of the character codes of the text
        public static int Value(string str)
        {
            int sum = 0;
            foreach (char c in str)
            {
                sum += c;
            }
            return sum;
        }
    }
}
