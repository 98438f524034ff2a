/*
 * Defines four integer constants, 1 to 4, and no other members.
 */
namespace TorvoTor.PerfectIt.Core
{
    public class ObjectsToDisplay
    {
        public const int MainOptionButton = 1;
        public const int ReverseOptionButton = 2;
        public const int DisplayFixInstructions = 3;
        public const int FixInstructionsAtBottom = 4;
    }

}
