/*
 * Holds one export row: a horse name, a rating kept as text, and a date.
 */
using System;

namespace HorseRacing.BusinessEntities;

public class ExportInfo
{
    public string Horse { get; set; }

    public string RatingValue { get; set; }

    public DateTime Date { get; set; }
}
