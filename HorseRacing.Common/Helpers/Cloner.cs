using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace HorseRacing.Common.Helpers
{
    public static class Cloner
    {
        /// <summary>
        /// A deep copy through binary serialization; the type must be [Serializable].
        /// </summary>
        public static T DeepClone<T>(this T source)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
