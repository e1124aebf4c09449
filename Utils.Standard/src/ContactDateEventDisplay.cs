/*
 * Enumerates three display choices: full name, first name or initials.
 */
namespace Utils
{
    public enum ContactDateEventDisplay
    {
        FullName,
        FirstName,
        Initials,
    }
}
