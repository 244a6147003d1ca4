// Stand-in for LiveCharts.Helpers: the collection that tells its chart when items are added or
// removed, so the chart schedules a redraw.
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

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            CollectionChanged?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            CollectionChanged?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            CollectionChanged?.Invoke();
        }
    }
}
