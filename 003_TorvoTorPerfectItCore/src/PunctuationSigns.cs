/*
 * Supplies fixed string tables: punctuation symbols and their names, highlight colour names, and
 * option labels and descriptions chosen by an integer test chooser. The methods keep no state
 * between calls, and most build a new array on each call. PunctuationSymbols and
 * PresentPunctuationNames are parallel, so one index gives a symbol and its display name.
 * BespokeOptions and BespokeStyleDescriptions switch on the same chooser numbers. For chooser 14
 * both hand off to StyleObject, and chooser 36's option labels come partly from WordsForCase. A
 * chooser neither switch lists gets back a three-slot array of nulls.
 */
using System;

namespace TorvoTor.PerfectIt.Core
{
    public class PunctuationSigns
    {
        /// <summary>
        /// There is nothing to initialise, since every member works only from literals and its
        /// arguments.
        /// </summary>
        public PunctuationSigns()
        {
        }

        // The lists of BespokeStyleDescriptions that are not a test's own: the Cleanup list is kept under its test.
        public static class BespokeStyle
        {
            /// <summary>
            /// Exposes GlobalVar.TestCleanup under a BespokeStyle name; because it is const, its
            /// value is compiled into each caller.
            /// </summary>
            public const int Cleanup = GlobalVar.TestCleanup;
        }

        /// <summary>
        /// Returns twelve slots at the same indices as PresentPunctuationNames. For example, index
        /// 6 is the en dash named Endash and index 9 the ellipsis named Ellipsis. When
        /// blnSpaceBeforeAnd is true, slots 8 and 10 become "? " and "; ", matching the names
        /// Question Mark Space and Semicolon Space. Otherwise they are the bare marks.
        /// </summary>
        public string[] PunctuationSymbols(bool blnSpaceBeforeAnd)
        //KEEP THIS ARRAY IN LINE WITH THEIR COUNTERPARTS IN THE OVERALL NAMES FUNCTION
        {
            string[] strQuestionGroup = new string[12] ;
            strQuestionGroup[0] = "";
            strQuestionGroup[1] = "";
            strQuestionGroup[2] = "”";
            strQuestionGroup[3] = "“";
            strQuestionGroup[4] = "’";
            strQuestionGroup[5] = "‘";
            strQuestionGroup[6] = "–";
            strQuestionGroup[7] = "—";
            strQuestionGroup[9] = "…";
            strQuestionGroup[11] = "";

            // Both branches set slots 8 and 10, and every other index is assigned above, so no
            // slot of the returned array is null.
            if (blnSpaceBeforeAnd == true)
            {
                strQuestionGroup[8] = "? ";
                strQuestionGroup[10] = "; ";
            }
            else
            {
                strQuestionGroup[8] = "?";
                strQuestionGroup[10] = ";";
            }

            return strQuestionGroup;
        }


        /// <summary>
        /// Display names at the same indices as PunctuationSymbols; slot 0 is never assigned and
        /// stays null.
        /// </summary>
        public string[] PresentPunctuationNames()
        {
            string[] strQuestionGroup = new string[12];
            strQuestionGroup[1] = "Question Mark";
            strQuestionGroup[2] = "Close Double Inverted Comma";
            strQuestionGroup[3] = "Open Double Inverted Comma";
            strQuestionGroup[4] = "Close Single Inverted Comma";
            strQuestionGroup[5] = "Open Single Inverted Comma";
            strQuestionGroup[6] = "Endash";
            strQuestionGroup[7] = "Emdash";
            // This name pairs with the "? " form that PunctuationSymbols returns only when
            // blnSpaceBeforeAnd is true.
            strQuestionGroup[8] = "Question Mark Space";
            strQuestionGroup[9] = "Ellipsis";
            strQuestionGroup[10] = "Semicolon Space"; //be careful of space changes
            strQuestionGroup[11] = "Full Stop and one space";

            return strQuestionGroup;
        }

        /// <summary>
        /// Three slots: index 0 is left null, and 1 and 2 reuse the names PresentPunctuationNames
        /// gives at those same indices.
        /// </summary>
        public string[] NamePunctuationAction()
        {
            string[] strQuestionGroup = new string[3];
            strQuestionGroup[1] = "Question Mark";
            strQuestionGroup[2] = "Close Double Inverted Comma";

            return strQuestionGroup;
        }

        /// <summary>
        /// Returns option labels for the chooser, and testSection is read only by chooser 14. The
        /// array length depends on the chooser: 2 for 29 and 60, 12 for 44 and 45, and whatever the
        /// split yields for 14. Choosers with no case return the initial three null slots.
        /// </summary>
        public string[] BespokeOptions(int FunctionChooser, int testSection = 0)
        {
            // Choosers 9, 8, 46 and 47 fill this default array in place instead of replacing it.
            string[] strQuestionGroup = new string[3];

            switch (FunctionChooser)
            {
                case 13:
                    // A preference slot followed by three position options, paired with the
                    // question mark text that BespokeStyleDescriptions gives for chooser 13.
                    strQuestionGroup = new string[4];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = "Inside Sentence";
                    strQuestionGroup[2] = "End Sentence";
                    strQuestionGroup[3] = "Multiple Locations";
                    break;
                case 19:
                    strQuestionGroup = new string[5];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = "Preferred Second";
                    strQuestionGroup[2] = "Preferred Third";
                    strQuestionGroup[3] = "Preferred Fourth";
                    strQuestionGroup[4] = "Preferred Fifth";
                    break;
                case 29:
                    // Two spelling variants, matching the British and Australian description under
                    // the same chooser in BespokeStyleDescriptions.
                    strQuestionGroup = new string[2];
                    strQuestionGroup[0] = "British";
                    strQuestionGroup[1] = "Australian";
                    break;
                case 9:
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = "Preferred Second";
                    strQuestionGroup[2] = "Preferred Third";
                    break;
                case 8:
                    strQuestionGroup[0] = "Multiple Locations";
                    strQuestionGroup[1] = "Preferred Exceptions";
                    strQuestionGroup[2] = "Preferred Accompanying Words";
                    break;
                case 14:
                    TorvoTor.PerfectIt.Core.PerfectItTests.StyleObject so = new PerfectItTests.StyleObject();
                    string strThisScreen;
                    // The integer testSection is cast to the StyleType enum with no range check,
                    // so a number with no named member still passes through as that value.
                    strThisScreen = so.StyleTypePreferences((TorvoTor.PerfectIt.Core.PerfectItTests.StyleObject.StyleType)testSection);
                    char splitter = Convert.ToChar("|");
                    // Splitting on '|' gives one label per field: "A|B|C" yields three labels, and
                    // a string with no '|' yields a one-element array. The length here is
                    // therefore set by what StyleTypePreferences returns.
                    strQuestionGroup = strThisScreen.Split(new char[] {splitter});
                    break;
                case 44:
                case 45:
                    // Twelve slots, so the labels at 2, 7, 9 and 11 line up with the names at
                    // those indices in PresentPunctuationNames; the unassigned slots stay null.
                    strQuestionGroup = new string[12];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[2] = "Close Double Inverted Comma";
                    strQuestionGroup[7] = "Emdash";
                    strQuestionGroup[9] = "Ellipsis";
                    strQuestionGroup[11] = "Full Stop and Space";
                    break;
                case 46:
                case 47:
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = "Preferred Open Single Inverted Comma";
                    strQuestionGroup[2] = "Preferred Close Single Inverted Comma";
                    break;
                case 37 :
                case 38 :
                    // Slots 0 to 2 name the three dash parents and slot 3 a context. Slots 4 to 10
                    // list the unspaced and spaced em and en forms and the closed-up hyphen.
                    strQuestionGroup = new string[11];
                    strQuestionGroup[0] = "N-dash parent";
                    strQuestionGroup[1] = "H-dash parent";
                    strQuestionGroup[2] = "M-dash parent";
                    strQuestionGroup[3] = "Appositive Dashes";
                    strQuestionGroup[4] = "Single Em";
                    strQuestionGroup[5] = "Space Em";
                    strQuestionGroup[6] = "Space Em Space";
                    strQuestionGroup[7] = "Single En";
                    strQuestionGroup[8] = "Space En";
                    strQuestionGroup[9] = "Space En Space";
                    strQuestionGroup[10] = "Close up hyphen";
                    break;
                case 6:
                    // A shorter dash list than choosers 37 and 38 use: one en-dash parent, three
                    // en spacing forms, a single Em entry and the hyphen.
                    strQuestionGroup = new string[6];
                    strQuestionGroup[0] = "N-dash parent";
                    strQuestionGroup[1] = "Single En";
                    strQuestionGroup[2] = "Space En";
                    strQuestionGroup[3] = "Space En Space";
                    strQuestionGroup[4] = "Em";
                    strQuestionGroup[5] = "Close up hyphen";
                    break;
                case 60:
                    strQuestionGroup = new string[2];
                    strQuestionGroup[0] = "N-dash parent";
                    strQuestionGroup[1] = "Close up hyphen";
                    break;

                case 36 :

                    WordsForCase wfc = new WordsForCase();
                    // Takes entries 7, 2 and 6 of the WordsForCase array in that order, so that
                    // array needs at least eight elements. Slots 0 and 4 stay fixed labels.
                    string[] strArray = wfc.arrWordsForCase();

                    strQuestionGroup = new string[5];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = strArray[7];
                    strQuestionGroup[2] = strArray[2];   
                    strQuestionGroup[3] = strArray[6];
                    strQuestionGroup[4] = "Preferred Fifth";

                    break;
   
                case 20 :
                    // Choosers 19, 20 and 42 each build the same five Preferred labels as separate
                    // arrays.
                    strQuestionGroup = new string[5];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1] = "Preferred Second";
                    strQuestionGroup[2] = "Preferred Third";
                    strQuestionGroup[3] = "Preferred Fourth";
                    strQuestionGroup[4] = "Preferred Fifth";
                    break;
                case 42:
                    strQuestionGroup = new string[5];
                    strQuestionGroup[0] = "Preferred First";
                    strQuestionGroup[1]="Preferred Second";
                    strQuestionGroup[2] = "Preferred Third";
                    strQuestionGroup[3] = "Preferred Fourth";
                    strQuestionGroup[4] = "Preferred Fifth";
                    break;
                case 39 :
                    // Three labels: a Preferred Fifth slot first, then the serial comma style and
                    // exceptions.
                    strQuestionGroup = new string[3];
                    strQuestionGroup[0] = "Preferred Fifth";
                    strQuestionGroup[1] = "Preferred Serial Comma Style";
                    strQuestionGroup[2] = "Preferred Serial Comma Exceptions";
                    break;
            }

            return strQuestionGroup;
        }
        /// <summary>
        /// Eighteen entries: colour names fill indices 1 to 17. Index 0 holds the same N-dash
        /// parent label used in slot 0 of the dash option lists, so a caller wanting only colours
        /// starts at 1.
        /// </summary>
        public string[] HighlightColors()
        {
            string[] strQuestionGroup = new string[18];
            strQuestionGroup[0] = "N-dash parent";
            strQuestionGroup[1] = "Yellow";
            strQuestionGroup[2] = "Blue";
            strQuestionGroup[3] = "Cyan";
            strQuestionGroup[4] = "Violet";
            strQuestionGroup[5] = "Red";
            strQuestionGroup[6] = "Dark blue";
            strQuestionGroup[7] = "Dark cyan";
            strQuestionGroup[8] = "Dark magenta";
            strQuestionGroup[9] = "Dark red";
            strQuestionGroup[10] = "Dark green";
            strQuestionGroup[11] = "Dark yellow";
            strQuestionGroup[12] = "Gray";
            strQuestionGroup[13] = "Light gray";
            strQuestionGroup[14] = "Black";
            strQuestionGroup[15] = "White";
            strQuestionGroup[16] = "Bright green";
            strQuestionGroup[17] = "Dark gray";
            return strQuestionGroup;
         }

        /// <summary>
        /// Returns description text for every chooser that BespokeOptions handles except 20 and 42.
        /// Sentences run on from one element into the next, so the order of elements carries the
        /// text. Chooser 14 hands the whole array to StyleObject.
        /// </summary>
        public string[] BespokeStyleDescriptions(int FunctionChooser)
        {
            // Choosers with no case here, including 20 and 42, get this three-slot array of nulls.
            string[] strDescriptGroup = new string[3];

            switch (FunctionChooser)
            {
                case 13:
                    strDescriptGroup = new string[6];
                    strDescriptGroup[0] = "The question marks will be identified";
                    strDescriptGroup[1] = "in their place within a sentence.";
                    strDescriptGroup[2] = "You may set a preference so that the instances where a";
                    strDescriptGroup[3] = "question mark is in the wrong position are highlighted fully.";
                    strDescriptGroup[4] = "";
                    strDescriptGroup[5] = "";
                    break;
                case 36:
                    // Nine slots: seven lines of text, then two set to empty strings so that none
                    // is null.
                    strDescriptGroup = new string[9];
                    strDescriptGroup[0] = "Only one instance of the following will ";
                    strDescriptGroup[1] = "be allowed within a document and an inconsistency";
                    strDescriptGroup[2] = "identified in all other cases with a 90% confidence rating";
                    strDescriptGroup[3] = "suggesting that the first  instance of each is preferred.";
                    strDescriptGroup[4] = "(You may choose to use this 'likely' option setting,";
                    strDescriptGroup[5] = "which draws on the full document content for worldwide";
                    strDescriptGroup[6] = "language usage prediction, or a mechanical option)";
                    strDescriptGroup[7] = "";
                    strDescriptGroup[8] = "";
                    break;
                case 19:
                    strDescriptGroup = new string[3];
                    strDescriptGroup[0] = "You may select a preferred spelling for a word.";
                    strDescriptGroup[1] = "If no preference is made, only instances of an inconsistency will be highlighted.";
                    strDescriptGroup[2] = "If a preference is made, all cases against that preference will be highlighted.";
                    break;
                case 44:
                case 45:
                    strDescriptGroup = new string[3];
                    // The text for choosers 44 and 45 runs across all three slots as one passage.
                    strDescriptGroup[0] = "Mixed punctuation may be consistent in that they are each preceded or followed by a space,";
                    strDescriptGroup[1] = "or inconsistent where a space is inserted ";
                    strDescriptGroup[2] = "before the punctuation mark but not after, or vice versa.";
                    break;
                case 46:
                case 47:
                    strDescriptGroup = new string[3];
                    strDescriptGroup[0] = "You may select a preferred form of Apostrophe and expect it to be used exclusively";
                    strDescriptGroup[1] = "You may make a preference for either a closing or Opening Single Quotation";
                    strDescriptGroup[2] = "You should check whether the font that the document is being viewed in supports";
                    break;

                case 9 :
                    strDescriptGroup = new string[2];
                    strDescriptGroup[0] = "You may select a preferred spelling for a word.";
                    strDescriptGroup[1] = "If no preference is made, only instances of an inconsistency will be highlighted.";
                    break;
                case 8 :
                    strDescriptGroup = new string[1];
                    strDescriptGroup[0] = "You may select a preferred spelling for a word.";
                    break;
                case 6 :
                    strDescriptGroup = new string[1];
                    strDescriptGroup[0] = "You may select a preferred dash parent for numbered ranges.";
                    break;
                case 29 :
                    strDescriptGroup = new string[1];
                    strDescriptGroup[0] = "Minor differences in spelling between British and Australian English";
                    break;
                case 38 :
                    strDescriptGroup = new string[1];
                    strDescriptGroup[0] = "You may select a preferred dash parent.";
                    break;
                case 14 :
                    TorvoTor.PerfectIt.Core.PerfectItTests.StyleObject so = new PerfectItTests.StyleObject();
                    // The array is returned as StyleNames gives it, so its length is not fixed
                    // here.
                    strDescriptGroup= so.StyleNames();
                    break;
                case 39 :
                    strDescriptGroup = new string[1];
                    strDescriptGroup[0] = "You may select a preferred style type";
                    break;
                case 37 :
                    strDescriptGroup = new string[5];
                    strDescriptGroup[0] = "You may select a different dash parent in each context.";
                    strDescriptGroup[1] = "Also, you may select a preferred style (em, space em, space em space)";
                    strDescriptGroup[2] = "for each of them.  For example, you may select an m-dash parent that is";
                    strDescriptGroup[3] = "joined by spaces, and em-dashes only to set them off.";
                    strDescriptGroup[4] = "This will highlight all instances where a dash is applied incorrectly.";
                    break;
                case 60 :
                    // Thirty-two slots: seven lines of text in 0 to 6, with 7 to 31 each set to an
                    // empty string so that no slot is null.
                    strDescriptGroup = new string[32];
                    strDescriptGroup[0] = "Some publishers require a space either side of a m-dash as an aesthetic device";
                    strDescriptGroup[1] = "or to make a traditional distinction from an l-dash.";
                    strDescriptGroup[2] = "However, unless the publisher specifies a particular ratio of em or en dash, then either";
                    strDescriptGroup[3] = "form of m-dash is acceptable with or without space.";
                    strDescriptGroup[4] = "This is not the case with the l-dash, which should not be spaced at all.";
                    strDescriptGroup[5] = "You may alter the parent style between m-dash and l-dash and set it to space";
                    strDescriptGroup[6] = "according to your own house style or the publisher's style.";
                    strDescriptGroup[7] = "";
                    strDescriptGroup[8] = "";
                    strDescriptGroup[9] = "";
                    strDescriptGroup[10] = "";
                    strDescriptGroup[11] = "";
                    strDescriptGroup[12] = "";
                    strDescriptGroup[13] = "";
                    strDescriptGroup[14] = "";
                    strDescriptGroup[15] = "";
                    strDescriptGroup[16] = "";
                    strDescriptGroup[17] = "";
                    strDescriptGroup[18] = "";
                    strDescriptGroup[19] = "";
                    strDescriptGroup[20] = "";
                    strDescriptGroup[21] = "";
                    strDescriptGroup[22] = "";
                    strDescriptGroup[23] = "";
                    strDescriptGroup[24] = "";
                    strDescriptGroup[25] = "";
                    strDescriptGroup[26] = "";
                    strDescriptGroup[27] = "";
                    strDescriptGroup[28] = "";
                    strDescriptGroup[29] = "";
                    strDescriptGroup[30] = "";
                    strDescriptGroup[31] = "";
                    break;
            }

            return strDescriptGroup;
        }
    }
}
