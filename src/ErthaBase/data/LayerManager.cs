using System.Collections;
using System.Collections.Generic;

namespace ErthaBase.data
{
    /// <summary>
    /// The layers of the map, in drawing order. Each change is announced through onDataChanged
    /// while FireChanged is true.
    /// </summary>
    public class LayerManager : IEnumerable<Layer>
    {
        private static LayerManager istance = new LayerManager();

        public static LayerManager Istance
        {
            get { return istance; }
        }

        public List<Layer> store = new List<Layer>();

        public bool FireChanged;

        public delegate void OnDataChanged();

        public event OnDataChanged onDataChanged;

        public void DataChanged()
        {
            if (FireChanged && onDataChanged != null)
                onDataChanged();
        }

        public Layer this[int index]
        {
            get { return store[index]; }
        }

        public int Count
        {
            get { return store.Count; }
        }

        public void Add(Layer layer)
        {
            store.Add(layer);
            DataChanged();
        }

        public void RemoveAt(int index)
        {
            store.RemoveAt(index);
            DataChanged();
        }

        public void Clear()
        {
            store.Clear();
            DataChanged();
        }

        /// <summary>
        /// Moves the layer at the 1-based position one place up (to a smaller index).
        /// </summary>
        public void MoveUp(int posizione)
        {
            if (posizione > 1 && posizione <= store.Count)
                Scambia(posizione - 2, posizione - 1);
        }

        /// <summary>
        /// Moves the layer at index one place down (to a larger index).
        /// </summary>
        public void MoveDown(int index)
        {
            if (index >= 0 && index < store.Count - 1)
                Scambia(index, index + 1);
        }

        private void Scambia(int a, int b)
        {
            Layer l = store[a];
            store[a] = store[b];
            store[b] = l;
            DataChanged();
        }

        public IEnumerator<Layer> GetEnumerator()
        {
            return store.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return store.GetEnumerator();
        }
    }
}
