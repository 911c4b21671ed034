/*
 * Languages the Mgc device option can name; option value 1 is French.
 */
namespace LogParser.Domain.Mgc
{
    public enum MgcLanguages
    {
        English,
        French,
        Spanish,
        German,
        Portuguese
    }
}
