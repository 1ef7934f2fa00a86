/*
 * Detects the frame on which a scroll stops, from the current and previous directions handed to
 * CleanPerform. It then runs the clean step and returns whether it did.
 */
using UnityEngine;

namespace ScrollGrid
{
    public class MemoryCleaner
    {
        private SCROLL_DIR _currentScrollDir = SCROLL_DIR.NOT;
        private SCROLL_DIR _prevScrollDir = SCROLL_DIR.NOT;

        public MemoryCleaner()
        {
        }

        public bool CleanPerform(SCROLL_DIR currentScrollDir, SCROLL_DIR prevScrollDir)
        {
            _currentScrollDir = currentScrollDir;
            _prevScrollDir = prevScrollDir;

            return ScrollEndProcess();
        }

        private bool ScrollEndProcess()
        {
            if (!IsScrollEnd())
                return false;

            MemoryClean();
            return true;
        }

        /// <summary>
        /// Only the change from moving to stopped counts. Two still frames, or any frame still
        /// moving, return false.
        /// </summary>
        private bool IsScrollEnd()
        {
            if (_prevScrollDir == SCROLL_DIR.NOT)
                return false;

            if (_currentScrollDir != SCROLL_DIR.NOT)
                return false;

            return true;
        }

        private void MemoryClean()
        {
        }
    }
}
