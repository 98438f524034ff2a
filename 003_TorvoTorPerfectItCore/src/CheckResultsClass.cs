/*
 * Decides from a chooser number and a two-dimensional count array whether a result counts as
 * singular. Depending on the chooser, it checks that the array has exactly one row, that its first
 * cell equals 1, or both. Any chooser not listed returns false.
 */
namespace TorvoTor.PerfectIt.Core
{
    public static partial class Results
    {
        public static bool IsItSingular(int FunctionChooser, int[,] arrCountResults)
        {
            // Starts as false, so unlisted choosers and the group that only breaks return false
            // without reading the array.
            bool bolIsIt = false;

            switch (FunctionChooser)
            {
                case 1:
                case 2:
                case 7:
                case 8:
                case 9:
                case 16:
                case 17:
                case 18:
                case 21:
                case 23:
                case 25:
                case 27:
                case 31:
                case 35:
                    // GetUpperBound(0) is 0 only when the first dimension has one row: new
                    // int[1,3] gives true, while new int[2,3] gives 1 and so false.
                    if (arrCountResults.GetUpperBound(0) == 0)
                        bolIsIt = true;
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 19:
                case 20:
                case 22:
                case 24:
                case 26:
                case 28:
                case 30:
                case 32:
                case 33:
                case 34:            
                    break;
                case 29:
                case 38:
                    // Reads [0,0] with no row-count check, so for these choosers the array needs
                    // at least one row.
                    if (arrCountResults[0, 0] == 1)
                        bolIsIt = true;
                    break;
                case 36:
                case 37:
                    if (arrCountResults.GetUpperBound(0) == 0)
                    {
                        if (arrCountResults[0, 0] == 1)
                            bolIsIt = true;
                    }
                    break;
                case 49:
                case 54:
                    if (arrCountResults.GetUpperBound(0) == 0)
                    {

                        if (arrCountResults[0, 0] == 1)
                            bolIsIt = true;

                    }

                    break;
            }

            return bolIsIt;
        }

    }
}
