using System;
namespace ValtaNix.FTP
{
    public static class Output
	{
        public delegate void Callback(string str);
        public static Callback WriteCallback = null;
        public static Callback WriteLineCallback;

        public static void WriteLine(object obj)
        {
            // Both WriteLine overloads are chosen by argument type; a string with no extra
            // arguments is written as it is, braces and all. A null obj throws here.
            WriteLine("{0}", obj.ToString());
        }

        public static void Write(string format, params object[] objs)
        {
            string str = objs.Length == 0 ? format : string.Format(format, objs);

            // With no callback set, text goes to the process console; under Unity that output may
            // not be visible.
            if (WriteCallback != null)
            {
                WriteCallback(str);
            }
            else
            {
                Console.Write(str);
            }
        }

        public static void WriteLine(string format, params object[] objs)
        {
            string str = objs.Length == 0 ? format : string.Format(format, objs);

            if (WriteLineCallback != null)
            {
                WriteLineCallback(str);
            }
            else
            {
                Console.WriteLine(str);
            }
        }
    }
}
