using System;

namespace MelroLix
{
    /// <summary>
    /// Carries the item an edit form has just filled in, for the list form to store.
    /// </summary>
    public class ContinueEventArgs : EventArgs
    {
        public object Item { get; }

        public ContinueEventArgs(object item)
        {
            Item = item;
        }
    }
}
