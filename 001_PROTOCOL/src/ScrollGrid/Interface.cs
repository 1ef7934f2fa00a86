/*
 * Thin facade over an InfinityGrid, built only through Create, which logs and returns null for a
 * null grid. Its queries are forwarded to the grid's rolling object manager.
 */
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    public class Interface
    {
        private InfinityGrid _owner;

        private Interface(InfinityGrid owner)
        {
            _owner = owner;

        }
        public static Interface Create(InfinityGrid owner)
        {
            if (owner == null)
            {
                WDebug.FLogError("ERROR, ScrollGrid.Interface.cs, Create(), owner is Null");
                return null;
            }

            return new Interface(owner);
        }

        // Return flag that last data is shown by infinity grid
        public bool LastDataIsShown()
        {
            return _owner._rollingObjManager.LastDataIsShown();
        }
    }
}
