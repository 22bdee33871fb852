/*
 * Pairs a full name with a short name, both stored as plain strings.
 */
namespace HorseRacing.BusinessEntities;

public class ClassInfo
{
    public string FullName { get; set; }

    public string ShortName { get; set; }
}
