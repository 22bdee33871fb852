/*
 * Serializable name and numeric value pair with no behaviour of its own.
 */
using System;

namespace HorseRacing.BusinessEntities.Horse
{
    [Serializable]
    public class CNS
    {
        public string Name { get; set; }

        public double Value { get; set; }
    }
}
