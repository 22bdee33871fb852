/*
 * XML-serializable record tagged with a BlackBookType and identified by a Guid. It holds horse,
 * jockey and trainer names plus a comment and an expiration date, each stored under an element
 * named like its property.
 */
using System;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.BlackBook
{
    [Serializable]
    [XmlRoot("BlackBook", IsNullable = true)]
    public class BlackBook
    {
        [XmlElement("Id")]
        public Guid Id { get; set; }

        [XmlElement("Type")]
        public BlackBookType Type { get; set; }

        [XmlElement("Horse")]
        public string Horse { get; set; }

        /// <summary>
        /// The jockey
        /// </summary>
        [XmlElement("Jockey")]
        public string Jockey { get; set; }

        [XmlElement("Trainer")]
        public string Trainer { get; set; }

        [XmlElement("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        [XmlElement("ExpirationDate")]
        public DateTime ExpirationDate { get; set; }

    }
}
