/*
 * Turns a Test's raw result arrays into a list of ITextResult objects, choosing one of two
 * conversions by TestType.BasedOnParagraph. The rule-based path makes one TextResult per row that
 * arrResultsCount and arrResultsString both have, and keeps those reporting ResultIsFound. The
 * paragraph-based path groups the rows of arrResultsCount by the id in column 0 and emits one
 * TextResult per group that survives filtering. Both paths finish each result through
 * WrapOldResult, which hands the row to the test object from GetPerfectItTest and then asks that
 * object for the summary string.
 */
using System.Collections.Generic;
using System.Linq;

namespace TorvoTor.PerfectIt.Core.Wrappers
{
    using TorvoTor.PerfectIt.Core.Configuration;
    using TorvoTor.PerfectIt.Core.Entities;
    using TorvoTor.PerfectIt.Core.Extensions;
    using TorvoTor.PerfectIt.Core.Helpers;

    public static class TestExtensions
    {
        public static List<ITextResult> TransformToTextResultCollection(this Test data)
        {
            return data.TestType.BasedOnParagraph ? data.TransformToParagraphBased() : data.TransformToRuleBased();
        }
        
        private static List<ITextResult> TransformToRuleBased(this Test data)
        {
            List<ITextResult> results = new List<ITextResult>();

            // A null array counts as 0 rows, so a missing array yields an empty list instead of an
            // exception.
            var main = data.arrResultsCount?.GetLength(0) ?? 0;
            var reverse = data.arrResultsString?.GetLength(0) ?? 0;

            for (var i = 0; i < main; i++)
            {
                // Stops at the shorter array; for example, 10 count rows and 7 string rows allow
                // rows 0 to 6 at most.
                if (i >= reverse)
                {
                    break;
                }

                TextResult result = new TextResult();
                data.WrapOldResult(result, i);
                if (result.ResultIsFound)
                {
                    results.Add(result);
                }
            }

            return results;
        }

        private static List<ITextResult> TransformToParagraphBased(this Test data)
        {
            List<ITextResult> results = new List<ITextResult>();

            var main = data.arrResultsCount?.GetLength(0) ?? 0;
            // For the three table test types, rows are not split into main and reverse groups, so
            // every qualifying row goes into groups.
            var checkReverse = data.TestType != TestTypes.TableTitlesConsistency &&
                               data.TestType != TestTypes.TableBoxFigureOrder &&
                               data.TestType != TestTypes.TableTitlesMissing;
            var groups = new List<ErrorGrouping>();
            var reverseGroups = new List<ErrorGrouping>();

            // Row 0 is skipped, and so is any row whose column 0, which holds the group id, is not
            // positive.
            for (int i = 1; i < main; i++)
            {
                if (data.arrResultsCount == null || !(data.arrResultsCount[i, 0] > 0))
                {
                    continue;
                }
                
                var bespoke = false;
                var rowId = data.arrResultsCount[i, 0];
                switch (data.TestType.Id)
                {
                    case ItemTypes.ForwardAcrossenfigordereasy:
                    case ItemTypes.AcroFirstMention:
                    case ItemTypes.TableOrderConsistency:
                    case ItemTypes.FiguresOrderConsistency:
                        // Column 4 marks a row as bespoke for these four item types, and column 5
                        // does so for the end-of-sentence type. Bespoke rows bypass the main and
                        // reverse split.
                        if (data.arrResultsCount[i, 4] > 0)
                        {
                            bespoke = true;
                        }
                        break;
                    case ItemTypes.EndofsentancePeriodoptional:
                        if (data.arrResultsCount[i, 5] > 0)
                        {
                            bespoke = true;
                        }
                        break;
                    default:
                        break;
                }

                if (checkReverse && !bespoke)
                {
                    // A row whose columns 1 and 2 differ counts as a main match, and a row where
                    // they are equal counts as a reverse match. For example, 2 and 3 goes to
                    // groups, while 4 and 4 goes to reverseGroups.
                    if (data.arrResultsCount[i, 1] != data.arrResultsCount[i, 2])
                    {
                        var group = groups.GetOrCreateById(rowId);
                        group.MatchCount++;
                        // Each row overwrites this, so it ends up holding the last row index
                        // processed for the group.
                        group.FirstParagraphId = i;
                    }
                    else
                    {
                        var group = reverseGroups.GetOrCreateById(rowId);
                        group.MatchCount++;
                        group.FirstParagraphId = i;
                    }
                }
                else
                {
                    var group = groups.GetOrCreateById(rowId);
                    group.MatchCount++;
                    group.FirstParagraphId = i;
                    // Also overwritten on each row, so the group's flag follows its last row.
                    group.Bespoke = bespoke;
                }
            }

            var itCount = 0;

            foreach (var result in groups.OrderBy(o => o.GroupId))
            {
                var reverse = reverseGroups.GetById(result.GroupId);
                // When reversal is checked, a non-bespoke group is reported only if the same id
                // also has reverse rows. Ids found only in reverseGroups are never reported,
                // because only groups is iterated.
                if (!result.Bespoke && checkReverse && reverse == null)
                {
                    continue;
                }
                // GroupNumber counts emitted results only, while ClassicGroupNumber keeps the
                // original id. For example, ids 3, 5 and 9 with 5 skipped get GroupNumbers 0 and
                // 1.
                TextResult resultData = new TextResult()
                {
                    GroupNumber = itCount,
                    ClassicGroupNumber = result.GroupId,
                    MainLocationsCount = result.MatchCount,
                    ReverseLocationsCount = reverse?.MatchCount ?? 0,
                    Bespoke = result.Bespoke,
                    CheckReverse = checkReverse
                };
                data.WrapOldResult(resultData, result.FirstParagraphId);
                results.Add(resultData);
                itCount++;
            }

            return results;
        }

        private static void WrapOldResult(this Test data, TextResult target, int row)
        {
            // The summary is requested only after WrapOldResult has filled the target, so it is
            // built from the completed data.
            var test = data.TestType.GetPerfectItTest();

            test.WrapOldResult(target, data, row);
            target.ResultSummary = test.GetResultSummaryString(target);
        }
    }
}
