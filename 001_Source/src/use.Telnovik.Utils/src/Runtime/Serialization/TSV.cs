namespace Telnovik.Utils.Runtime
{
    public static class TSV
    {
        public static string[][] Parse( string input, string lineBreak = "\r\n" )
        {
            return default;
        }
    }
}
