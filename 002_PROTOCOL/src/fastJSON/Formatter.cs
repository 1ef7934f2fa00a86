/*
 * Re-indents a compact JSON string. Each opening bracket or comma starts a new line, each nesting
 * level adds one Indent, colons become " : ", and whitespace outside strings is dropped. String
 * literals are copied as they are, escapes included.
 */
using System.Text;

namespace fastJSON
{
    internal static class Formatter
    {
        public static string Indent = "   ";

        public static void AppendIndent(StringBuilder sb, int count)
        {
            // Appends nothing when count is zero or negative.
            for (; count > 0; --count) sb.Append(Indent);
        }

        public static string PrettyPrint(string input)
        {
            StringBuilder sb = new StringBuilder();
            char[] chs = input.ToCharArray();

            int offset = 0;
            int length = input.Length;
            for (int i = 0; i < length; i++)
            {
                char ch = chs[i];
                // Nothing inside a string is reformatted. The loop stops on the closing quote,
                // which the switch below then appends through its default case. Each string is
                // expected to close before the input ends.
                if (ch == '\"')
                {
                    while (true)
                    {
                        sb.Append(ch);

                        ch = chs[++i];

                        // A backslash and the character after it are copied together, so an
                        // escaped quote does not end the string.
                        if (ch == '\\')
                        {
                            sb.Append(ch);
                            ch = chs[++i];
                        }
                        else if (ch == '\"')
                        {
                            break;
                        }
                    }
                }

                // Example: {"a":1} becomes {, a newline, three spaces, "a" : 1, a newline, then }.
                switch (ch)
                {
                    case '{':
                    case '[':
                        sb.Append(ch);
                        sb.AppendLine();
                        AppendIndent(sb, ++offset);
                        break;
                    case '}':
                    case ']':
                        sb.AppendLine();
                        AppendIndent(sb, --offset);
                        sb.Append(ch);
                        break;
                    case ',':
                        sb.Append(ch);
                        sb.AppendLine();
                        AppendIndent(sb, offset);
                        break;
                    case ':':
                        sb.Append(" : ");
                        break;
                    default:
                        if (!char.IsWhiteSpace(ch))
                            sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
