/*
 * Converts separator-delimited words into camel or Pascal case, and splits mixed-case text into
 * lower-case words joined by the separator.
 */
using System;
using System.Linq;

namespace Telrador.Common.Services.Extensions
{
    public static class StringExtensions
    {
        public static string ToCamelCase(this string source, string separator = "_")
        {
            // Empty pieces are dropped, so "__foo__bar" gives foo and bar and then "fooBar"; a
            // string with no words makes First throw.
            var words = source.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            return $"{words.First().ToLower()}{string.Join("",(from x in words.Skip(1) select x.ToCapital()))}";
        }
        
        public static string ToPascalCase(this string source, string separator = "_")
        {
            var words = source.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            return $"{string.Join("",(from x in words select x.ToCapital()))}";
        }

        public static string ToSnakeCase(this string source, string separator = "_")
        {
            // Walks backwards so each insertion leaves the lower, unvisited indices in place;
            // "MyValue2" becomes "My_Value_2", then "my_value_2".
            for (int i = source.Length - 1; i > 0; i--)
            {
                if (i > 0 && (Char.IsUpper(source[i]) || (Char.IsNumber(source[i]) && !Char.IsNumber(source[i - 1]))) && source[i - 1] != '.')
                {
                    source = source.Insert(i, separator);
                }
            }
            return source.ToLower();
        }

        /// <summary>
        /// Callers only pass words from Split with empty entries removed, so source[0] always
        /// exists here.
        /// </summary>
        static string ToCapital(this string source)
        {
            return $"{Char.ToUpper(source[0])}{source.Substring(1).ToLower()}";
        }
    }
}
