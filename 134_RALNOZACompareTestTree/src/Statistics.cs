/*
 * Counts how many nodes of a comparison report carry each delta value (Add, Change, Match, Remove)
 * and writes those counts back into the report as XML elements. Two sets of static counters are
 * shared by every caller. The current counts are rebuilt for one node on each DetermineStatics
 * call. The running totals are added to by DetermineStatics and incremented directly by the
 * recursive GlobalStatistic. The other GlobalStatistic overload writes the running totals out, and
 * ResetCount clears both sets, so it must run before a new report if the totals are to start from
 * zero.
 */
using System;

namespace RALNOZA.CompareTestTree
{
     class Statistics
    {
        /// <summary>
        /// Running totals across the whole report; they only grow until ResetCount sets them back
        /// to zero.
        /// </summary>
        public static int addCount = 0;
        public static int removeCount = 0;
        public static int matchCount = 0;
        public static int changeCount = 0;
        public static int totalCount = 0;

        /// <summary>
        /// Counts for the node last passed to DetermineStatics; each call clears them before it
        /// starts counting.
        /// </summary>
        public static int currentAddCount = 0;
        public static int currentRemoveCount = 0;
        public static int currentMatchCount = 0;
        public static int currentChangeCount = 0;
        public static int currentTotalCount = 0;

        public static int AddCount
        {
            get { return addCount; }
            set { addCount = value; }
        }

        public static int MatchCount
        {
            get { return matchCount; }
            set { matchCount = value; }
        }

        public static int RemoveCount
        {
            get { return removeCount; }
            set { removeCount = value; }
        }

        public static int ChangeCount
        {
            get { return changeCount; }
            set { changeCount = value; }
        }

        public static int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        public static int CurrentAddCount
        {
            get { return currentAddCount; }
            set { currentAddCount = value; }
        }

        public static int CurrentMatchCount
        {
            get { return currentMatchCount; }
            set { currentMatchCount = value; }
        }

        public static int CurrentRemoveCount
        {
            get { return currentRemoveCount; }
            set { currentRemoveCount = value; }
        }

        public static int CurrentChangeCount
        {
            get { return currentChangeCount; }
            set { currentChangeCount = value; }
        }

        public static int CurrentTotalCount
        {
            get { return currentTotalCount; }
            set { currentTotalCount = value;  }
        }

        /// <summary>
        /// Counts only the direct children of parentNode, not deeper descendants, and writes the
        /// counts as children of rootNode, which must belong to xmlDoc for AppendChild to accept
        /// the new elements.
        /// </summary>
        public static void DetermineStatics(System.Xml.XmlNode parentNode, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {

            System.Xml.XmlNodeList childNode;

            CurrentTotalCount = 0;
            CurrentChangeCount = 0;
            CurrentMatchCount = 0;
            CurrentRemoveCount = 0;
            CurrentAddCount = 0;

            childNode = parentNode.ChildNodes;
            // For example, children with delta Add, Add and Match plus one text node give Add 2,
            // Match 1, Change 0, Remove 0 and TotalCount 3.
            for (int i = 0; i < childNode.Count; i++)
            {

                try
                {
                    // Nodes with no attributes, such as text, give a null Attributes collection
                    // and are skipped.
                    if (childNode[i].Attributes != null && childNode[i].Attributes["delta"] != null)
                    {
                        // The total is raised for any delta value, so a value outside the four
                        // cases below counts in TotalCount but in no category, and the total can
                        // then exceed the sum of the four.
                        CurrentTotalCount++;
                        switch (childNode[i].Attributes["delta"].Value)
                        {
                            case "Add":
                                CurrentAddCount++;
                                break;

                            case "Change":
                                CurrentChangeCount++;
                                break;

                            case "Match":
                                CurrentMatchCount++;
                                break;

                            case "Remove":
                                CurrentRemoveCount++;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a plain Exception that keeps the original as its
                    // inner exception.
                    throw new Exception(ex.Message, ex);
                }

            }//For Totals


            System.Xml.XmlElement newElement;

            // Elements are written in the order Add, Change, Remove, Match, TotalCount;
            // GlobalStatistic uses the same order for the running totals.
            newElement = xmlDoc.CreateElement("Add");
            newElement.InnerText = CurrentAddCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Change");
            newElement.InnerText = CurrentChangeCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Remove");
            newElement.InnerText = CurrentRemoveCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Match");
            newElement.InnerText = CurrentMatchCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("TotalCount");
            newElement.InnerText = CurrentTotalCount.ToString();
            rootNode.AppendChild(newElement);

            // Folds this node's counts into the running totals, so calling DetermineStatics twice
            // on the same node counts its children twice.
            TotalCount = TotalCount + CurrentTotalCount;
            AddCount = AddCount + CurrentAddCount;
            ChangeCount = ChangeCount + CurrentChangeCount;
            RemoveCount = RemoveCount + CurrentRemoveCount;
            MatchCount = MatchCount + CurrentMatchCount;

        }

        /// <summary>
        /// Writes the running totals, not the current counts, under rootNode; they reflect every
        /// DetermineStatics call and every recursive GlobalStatistic call since the last
        /// ResetCount.
        /// </summary>
        public static void GlobalStatistic(ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            System.Xml.XmlElement newElement;

            newElement = xmlDoc.CreateElement("Add");
            newElement.InnerText = AddCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Change");
            newElement.InnerText = ChangeCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Remove");
            newElement.InnerText = RemoveCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("Match");
            newElement.InnerText = MatchCount.ToString();
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("TotalCount");
            newElement.InnerText = TotalCount.ToString();
            rootNode.AppendChild(newElement);

        }

        /// <summary>
        /// Walks the whole subtree depth-first, handling children before the node itself, and adds
        /// every node that has a delta attribute straight to the running totals without touching
        /// the current counts; parentNode itself is also counted if it has one.
        /// </summary>
        public static void GlobalStatistic(System.Xml.XmlNode parentNode)
        {
            if (parentNode.HasChildNodes)
            {

                System.Xml.XmlNodeList childNode;

                childNode = parentNode.ChildNodes;
                for (int i = 0; i < childNode.Count; i++)
                {
                    GlobalStatistic(childNode[i]);
                }
            }
            try
            {
                // Text and other nodes with no attributes give a null collection here, so they
                // are skipped.
                if (parentNode.Attributes != null && parentNode.Attributes["delta"] != null)
                {
                    TotalCount++;

                    switch (parentNode.Attributes["delta"].Value)
                    {
                        case "Add":
                            AddCount++;
                            break;

                        case "Change":
                            ChangeCount++;
                            break;

                        case "Match":
                            MatchCount++;
                            break;

                        case "Remove":
                            RemoveCount++;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Clears the current counts and the running totals; without this call, totals carry over
        /// from one report to the next within the process.
        /// </summary>
        public static void ResetCount()
        {
            CurrentTotalCount = 0;
            CurrentChangeCount = 0;
            CurrentMatchCount = 0;
            CurrentRemoveCount = 0;
            CurrentAddCount = 0;

            TotalCount = 0;
            ChangeCount = 0;
            MatchCount = 0;
            RemoveCount = 0;
            AddCount = 0;
        }
    }
}
