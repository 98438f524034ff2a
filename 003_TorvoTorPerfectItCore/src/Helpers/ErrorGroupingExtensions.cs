/*
 * Looks up an ErrorGrouping by GroupId in a list, and on a miss appends a new group with
 * MatchCount 0, changing the caller's list.
 */
using TorvoTor.PerfectIt.Core.Entities;
using System.Collections.Generic;
using System.Linq;

namespace TorvoTor.PerfectIt.Core.Helpers
{
    public static class ErrorGroupingExtensions
    {
        public static ErrorGrouping GetOrCreateById(this List<ErrorGrouping> groups, int groupId)
        {
            var group = groups.GetById(groupId);
            if (group == null)
            {
                group = new ErrorGrouping
                {
                    GroupId = groupId,
                    MatchCount = 0
                };

                // Added at the end, so a later GetById for the same id finds this instance.
                groups.Add(group);
            }

            return group;
        }

        public static ErrorGrouping GetById(this List<ErrorGrouping> groups, int groupId)
        {
            var id = groupId;
            // Linear scan that returns the first match, or null when no group has this id.
            return groups.FirstOrDefault(g => g.GroupId == id);
        }
    }
}
