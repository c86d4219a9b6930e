/*
 * Two thin list wrappers, each tied to its owner at construction, keep their owner in step when
 * their contents change. Adding an option repaints its node. Adding or removing a node sets its
 * owner, and removal also drops its connections. The constructors are internal, so only PntNode
 * and PntNodeEditor create these collections. List order in the node collection is drawing order,
 * and the editor's hit tests walk it backwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PntNodeEditor
{
    public class PntNodeOptionCollection : IEnumerable<PntNodeOption>
    {
        private readonly List<PntNodeOption> _items = new List<PntNodeOption>();
        private readonly PntNode _owner;

        internal PntNodeOptionCollection(PntNode owner)
        {
            _owner = owner;
        }

        public int Count => _items.Count;
        public PntNodeOption this[int index] => _items[index];

        /// <summary>
        /// Accepts null and duplicates as given, then repaints the owning node's editor.
        /// </summary>
        public void Add(PntNodeOption option)
        {
            _items.Add(option);
            _owner.Invalidate();
        }

        public PntNodeOption Add(string text, Type type, bool isInput)
        {
            var option = new PntNodeOption(text, type, isInput);
            Add(option);
            return option;
        }

        public int IndexOf(PntNodeOption option) => _items.IndexOf(option);

        public IEnumerator<PntNodeOption> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>
    /// The nodes of an editor; adding sets the node's owner, removing drops its connections.
    /// </summary>
    public class PntNodeCollection : IEnumerable<PntNode>
    {
        private readonly List<PntNode> _items = new List<PntNode>();
        private readonly PntNodeEditor _editor;

        internal PntNodeCollection(PntNodeEditor editor)
        {
            _editor = editor;
        }

        public int Count => _items.Count;
        public PntNode this[int index] => _items[index];

        /// <summary>
        /// Null or already-present nodes are ignored without notice. SetOwner runs after the node
        /// is in the list.
        /// </summary>
        public void Add(PntNode node)
        {
            if (node == null || _items.Contains(node))
                return;
            _items.Add(node);
            node.SetOwner(_editor);
            _editor.Invalidate();
        }

        /// <summary>
        /// DetachNode runs before SetOwner(null), so the Disconnected notifications reach the node
        /// while it still has its owner. Unknown nodes cause no calls.
        /// </summary>
        public void Remove(PntNode node)
        {
            if (!_items.Remove(node))
                return;
            _editor.DetachNode(node);
            node.SetOwner(null);
            _editor.Invalidate();
        }

        /// <summary>
        /// Walks backwards because each Remove shrinks the list.
        /// </summary>
        public void Clear()
        {
            for (int i = _items.Count - 1; i >= 0; i--)
                Remove(_items[i]);
        }

        public int IndexOf(PntNode node) => _items.IndexOf(node);

        /// <summary>
        /// Moving the node to the end means it is drawn last and is found first by the editor's
        /// reverse-order hit tests.
        /// </summary>
        internal void BringToFront(PntNode node)
        {
            if (_items.Remove(node))
                _items.Add(node);
        }

        public IEnumerator<PntNode> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
