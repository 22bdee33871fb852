using System.Linq;

namespace HorseRacing.Common.Helpers
{
    public static class NameConverter
    {
        /// <summary>
        /// The key of a jockey or trainer in the rate tables: upper case, without dots or
        /// apostrophes, words separated by one space. "J. McDonald" gives "J MCDONALD".
        /// </summary>
        public static string ConvertName(string name)
        {
            if (name == null) return string.Empty;
            var words = name.ToUpperInvariant().Replace(".", " ").Replace("'", "")
                .Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", words.ToArray());
        }
    }
}
