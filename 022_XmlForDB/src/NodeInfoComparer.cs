/*
 * Supplies case-insensitive equality comparers for this namespace's record types, so the records
 * can serve as composite keys in dictionaries, such as the static lookups in ParamAttributesRID
 * and ScenarioSplitConditionsRID. Each Equals compares its chosen string fields with
 * string.Compare ignoring case and returns false at the first difference. Each GetHashCode sums
 * the hash codes of the lower-cased fields, so values that differ only in case land in the same
 * bucket. The comparers keep no state, so one instance can be shared by any number of collections.
 */
using System;
using System.Collections.Generic;

namespace XmlForDB
{
    public class NodeInfoComparer : IEqualityComparer<NodeInfo>
    {
        /// <summary>
        /// Two nodes are equal only when both NodeName and TreeID match ignoring case; for example
        /// "Root"/"T1" equals "ROOT"/"t1". string.Compare treats two nulls as equal, so null fields
        /// do not throw here.
        /// </summary>
        public bool Equals(NodeInfo x, NodeInfo y)
        {
            if (string.Compare(x.NodeName, y.NodeName, true) != 0
                || string.Compare(x.TreeID, y.TreeID, true) != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Sums the hashes of both lower-cased fields, and the addition wraps on overflow in C#'s
        /// default unchecked context. Both fields must be non-null, because ToLower on null throws
        /// NullReferenceException.
        /// </summary>
        public int GetHashCode(NodeInfo obj)
        {
            return ((obj.NodeName.ToLower().GetHashCode())
                + (obj.TreeID.ToLower().GetHashCode()));
        }
    }

    public class ParamInfoComparer : IEqualityComparer<ParamInfo>
    {
        /// <summary>
        /// ParamInfo records match on node RID, parameter name and both limits, all ignoring case.
        /// </summary>
        public bool Equals(ParamInfo x, ParamInfo y)
        {
            if (string.Compare(x.NodeRID, y.NodeRID, true) != 0
            || string.Compare(x.ParamName, y.ParamName, true) != 0
                || string.Compare(x.UL, y.UL, true) != 0
                || string.Compare(x.LL, y.LL, true) != 0)
                return false;
            return true;
        }

        /// <summary>
        /// Hashes the same four fields that Equals compares; addition is commutative, so the
        /// grouping of the parentheses does not change the result.
        /// </summary>
        public int GetHashCode(ParamInfo obj)
        {
            return ((obj.NodeRID.ToLower().GetHashCode())
                + (obj.ParamName.ToLower().GetHashCode()
                + (obj.LL.ToLower().GetHashCode())
                + (obj.UL.ToLower().GetHashCode())));
        }
    }

    public class ParamArrayInfoComparer : IEqualityComparer<ParamArrayInfo>
    {
        /// <summary>
        /// All six fields must match ignoring case. ParamArrayInfo.ColumnIndex stores an empty
        /// input as "0", so a column left empty and one given as "0" compare equal.
        /// </summary>
        public bool Equals(ParamArrayInfo x, ParamArrayInfo y)
        {
            if (string.Compare(x.ParamRID, y.ParamRID, true) != 0
                || string.Compare(x.ArrayName, y.ArrayName, true) != 0
                || string.Compare(x.ParamIndex, y.ParamIndex, true) != 0
                || string.Compare(x.ColumnIndex, y.ColumnIndex, true) != 0
                || string.Compare(x.UL, y.UL, true) != 0
                || string.Compare(x.LL, y.LL, true) != 0)
                return false;
            return true;
        }

        /// <summary>
        /// All six compared fields feed the sum, which keeps the hash consistent with Equals; every
        /// field, ColumnIndex included, must be non-null.
        /// </summary>
        public int GetHashCode(ParamArrayInfo obj)
        {
            return ((obj.ParamRID.ToLower().GetHashCode())
                + (obj.ArrayName.ToLower().GetHashCode()
                + (obj.ParamIndex.ToLower().GetHashCode()
                + (obj.ColumnIndex.ToLower().GetHashCode())
                + (obj.LL.ToLower().GetHashCode())
                + (obj.UL.ToLower().GetHashCode()))));
        }
    }

    public class RunTitleInfoComparer : IEqualityComparer<RunTitleInfo>
    {
        public bool Equals(RunTitleInfo x, RunTitleInfo y)
        {
            // Title name and title value must both match, ignoring case.
            if (string.Compare(x.TitleName, y.TitleName, true) != 0
                || string.Compare(x.TitleValue, y.TitleValue, true) != 0)
                return false;
            return true;
        }

        public int GetHashCode(RunTitleInfo obj)
        {
            return ((obj.TitleName.ToLower().GetHashCode())
                + (obj.TitleValue.ToLower().GetHashCode()));
        }
    }

    public class ErrorCodeInfoComparer : IEqualityComparer<ErrorCodeWithSubErrorCodeRIDInfo>
    {
        public bool Equals(ErrorCodeWithSubErrorCodeRIDInfo x, ErrorCodeWithSubErrorCodeRIDInfo y)
        {
            // Matches on the main error code and the sub-error-code combined-options RID, ignoring
            // case.
            if (string.Compare(x.MainErrorCode, y.MainErrorCode, true) != 0
                || string.Compare(x.SubErrorCodeCombinedOptionsRID, y.SubErrorCodeCombinedOptionsRID, true) != 0)
                return false;
            return true;
        }

        public int GetHashCode(ErrorCodeWithSubErrorCodeRIDInfo obj)
        {
            return ((obj.MainErrorCode.ToLower().GetHashCode())
                + (obj.SubErrorCodeCombinedOptionsRID.ToLower().GetHashCode()));
        }
    }

    public class SessionSubErrorCodeComparer : IEqualityComparer<SessionSubErrorCodeRIDInfo>
    {
        public bool Equals(SessionSubErrorCodeRIDInfo x, SessionSubErrorCodeRIDInfo y)
        {

            // All three fields must match ignoring case, and StartTime is compared as text, so
            // "1:00" and "01:00" count as different.
            if (string.Compare(x.SubErrorCodeDetailsRID, y.SubErrorCodeDetailsRID, true) != 0
                || string.Compare(x.SessionDataRID, y.SessionDataRID, true) != 0
                || string.Compare(x.StartTime, y.StartTime, true) != 0)
                return false;
            return true;
        }

        public int GetHashCode(SessionSubErrorCodeRIDInfo obj)
        {
            // Adds the three fields in a different order than Equals checks them, which does not
            // change the sum.
            return ((obj.SessionDataRID.ToLower().GetHashCode())
                + (obj.SubErrorCodeDetailsRID.ToLower().GetHashCode())
                + (obj.StartTime.ToLower().GetHashCode()));
        }
    }

    public class SubErrorCodeDetailsRIDInfoComparer : IEqualityComparer<SubErrorCodeDetailsRIDInfo>
    {
        public bool Equals(SubErrorCodeDetailsRIDInfo x, SubErrorCodeDetailsRIDInfo y)
        {
            // Matches on the ErrorCodeOptiosnRID and SubErrorCodeOptionsRID pair, ignoring case.
            if (string.Compare(x.ErrorCodeOptiosnRID, y.ErrorCodeOptiosnRID, true) != 0
                || string.Compare(x.SubErrorCodeOptionsRID, y.SubErrorCodeOptionsRID, true) != 0)
                return false;
            return true;
        }

        public int GetHashCode(SubErrorCodeDetailsRIDInfo obj)
        {
            return ((obj.ErrorCodeOptiosnRID.ToLower().GetHashCode())
                + (obj.SubErrorCodeOptionsRID.ToLower().GetHashCode()));
        }
    }

    public class ScenarioSplitOptionsInfoComparer : IEqualityComparer<ScenarioSplitOptionsInfo>
    {
        public bool Equals(ScenarioSplitOptionsInfo x, ScenarioSplitOptionsInfo y)
        {
            // Uses the same rule as RunTitleInfoComparer: title name and title value must match,
            // ignoring case.
            if (string.Compare(x.TitleName, y.TitleName, true) != 0
                || string.Compare(x.TitleValue, y.TitleValue, true) != 0)
                return false;
            return true;
        }

        public int GetHashCode(ScenarioSplitOptionsInfo obj)
        {
            return ((obj.TitleName.ToLower().GetHashCode())
                + (obj.TitleValue.ToLower().GetHashCode()));
        }
    }

    public class NodeDetailsInfoComparer : IEqualityComparer<NodeDetailsInfo>
    {
        public bool Equals(NodeDetailsInfo x, NodeDetailsInfo y)
        {
            // Node RID and scenario combined-options RID must both match, ignoring case.
            if (string.Compare(x.NodeRID, y.NodeRID, true) != 0
                || string.Compare(x.ScenarioCombinedOptionsRID, y.ScenarioCombinedOptionsRID, true) != 0)
                return false;

            return true;
        }

        public int GetHashCode(NodeDetailsInfo obj)
        {
            return ((obj.NodeRID.ToLower().GetHashCode())
                + (obj.ScenarioCombinedOptionsRID.ToLower().GetHashCode()));
        }
    }

    public class ParamDetailsInfoComparer : IEqualityComparer<ParamDetailsInfo>
    {
        public bool Equals(ParamDetailsInfo x, ParamDetailsInfo y)
        {
            // All three RIDs must match, ignoring case.
            if (string.Compare(x.NodeDetailsRID, y.NodeDetailsRID, true) != 0
                || string.Compare(x.ParamRID, y.ParamRID, true) != 0
                || string.Compare(x.ParamAttributesRID, y.ParamAttributesRID, true) != 0)
                return false;

            return true;
        }

        public int GetHashCode(ParamDetailsInfo obj)
        {
            // Hashes only NodeDetailsRID and ParamRID. Equal records share these two values, so
            // the hash stays consistent with Equals, while records that differ only in
            // ParamAttributesRID fall into one bucket.
            return ((obj.NodeDetailsRID.ToLower().GetHashCode())
                + (obj.ParamRID.ToLower().GetHashCode()));
        }
    }

    public class ScenarioSplitConditionsInfoComparer : IEqualityComparer<ScenarioSplitConditionsInfo>
    {
        public bool Equals(ScenarioSplitConditionsInfo x, ScenarioSplitConditionsInfo y)
        {
            // Node-details RID and scenario split options RID form the key for both dictionaries
            // in ScenarioSplitConditionsRID.
            if (string.Compare(x.NodeDetailsRID, y.NodeDetailsRID, true) != 0
                || string.Compare(x.ScenarioSplitOptionsRID, y.ScenarioSplitOptionsRID, true) != 0)
                return false;

            return true;
        }

        public int GetHashCode(ScenarioSplitConditionsInfo obj)
        {
            return ((obj.NodeDetailsRID.ToLower().GetHashCode())
                + (obj.ScenarioSplitOptionsRID.ToLower().GetHashCode()));
        }
    }

    public class ParamAttributesInfoComparer : IEqualityComparer<ParamAttributesInfo>
    {
        public bool Equals(ParamAttributesInfo x, ParamAttributesInfo y)
        {
            // Test name, parameter name and loop conditions must match ignoring case; these three
            // values form the key of the ParamAttributesRID lookup.
            if (string.Compare(x.TestName, y.TestName, true) != 0
                || string.Compare(x.ParamName, y.ParamName, true) != 0
                || string.Compare(x.LoopConditions, y.LoopConditions, true) != 0)
                return false;

            return true;
        }

        public int GetHashCode(ParamAttributesInfo obj)
        {
            // All three fields must be non-null. ParamAttributesRID fills them with trimmed
            // strings in both PopulateValues and GetIDFromLookup.
            return ((obj.TestName.ToLower().GetHashCode())
                + (obj.ParamName.ToLower().GetHashCode())
                + (obj.LoopConditions.ToLower().GetHashCode()));
        }
    }
 
}
