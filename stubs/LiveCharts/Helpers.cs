// Stand-in for LiveCharts.Helpers: the collection that tells its chart when items are added or
// cleared, so the chart schedules a redraw.
using System;
using System.Collections.ObjectModel;

namespace LiveCharts.Helpers
{
    public class NoisyCollection<T> : Collection<T>
    {
        internal event Action CollectionChanged;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            CollectionChanged?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            CollectionChanged?.Invoke();
        }
    }
}
