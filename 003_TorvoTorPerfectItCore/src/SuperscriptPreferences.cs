/*
 * Choices for checking superscript and subscript text: enforce consistency, require one form,
 * require neither, or skip the check.
 */
namespace TorvoTor.PerfectIt.Core
{
    public enum SuperscriptPreferences
    {

        Consistency = 0,

        Subscript = 1,

        Superscript = 2,

        NoSuperOrSubscript = 3,

        DoNotCheck = 4
    }
}
