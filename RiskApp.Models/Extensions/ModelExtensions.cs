/*
 * Keeps the Iterator numbers of task, hazard, control and proposed-control items matched to their
 * position in an observable collection. Each overload subscribes a CollectionChanged handler that
 * rewrites Iterator as one-based positions after every change. Callers therefore hook a collection
 * once, right after creating it, and do not set Iterator by hand.
 */
using System.Collections.ObjectModel;
using RiskApp.Models.Models;

namespace RiskApp.Models.Extensions
{
    public static class ModelExtensions
    {
        /// <summary>
        /// The handler is bound to this collection instance only. A collection swapped in later
        /// through a property setter stays unnumbered until this method is called on it. Calling it
        /// twice on one collection attaches two handlers that do the same work.
        /// </summary>
        public static void FixIteratorOnCollectionChanged(
            this ObservableCollection<TaskPO> collection)
        {
            collection.CollectionChanged += (sender, args) =>
                                            {
                                                // Renumbers the whole list rather than only the
                                                // changed range. Removing the second of three items
                                                // leaves the other two numbered 1 and 2. After Clear
                                                // the count is zero, so the loop does nothing.
                                                for (var i = 0; i < collection.Count; i++)
                                                {
                                                    collection[i].Iterator = i + 1;
                                                }
                                            };
        }

        public static void FixIteratorOnCollectionChanged(
            this ObservableCollection<HazardPO> collection)
        {
            collection.CollectionChanged += (sender, args) =>
                                            {
                                                for (var i = 0; i < collection.Count; i++)
                                                {
                                                    collection[i].Iterator = i + 1;
                                                }
                                            };
        }

        public static void FixIteratorOnCollectionChanged(
            this ObservableCollection<ControlPO> collection)
        {
            collection.CollectionChanged += (sender, args) =>
                                            {
                                                for (var i = 0; i < collection.Count; i++)
                                                {
                                                    collection[i].Iterator = i + 1;
                                                }
                                            };
        }

        public static void FixIteratorOnCollectionChanged(
            this ObservableCollection<ProposedControlPO> collection)
        {
            collection.CollectionChanged += (sender, args) =>
                                            {
                                                for (var i = 0; i < collection.Count; i++)
                                                {
                                                    collection[i].Iterator = i + 1;
                                                }
                                            };
        }
    }
}
