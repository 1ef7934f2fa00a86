/*
 * Works out a per-frame scroll direction by comparing the enclosing NGUI panel's local position
 * with the one recorded at the previous Update. Each Update shifts the current direction into the
 * previous one before recomputing. The pair can then show a change between two frames, such as
 * moving to stopped.
 */
using UnityEngine;
using NDream;

namespace ScrollGrid
{
    public class DirChecker
    {
        private SCROLL_DIR _currentScrollDir = SCROLL_DIR.NOT;
        private SCROLL_DIR _prevScrollDir = SCROLL_DIR.NOT;
        private SerializeInfo _scrollInfo;

        private UIPanel _panel;
        private Vector3 _prevPanelPos;

        public SCROLL_DIR _CurrentScrollDir { get { return _currentScrollDir; } private set { } }
        public SCROLL_DIR _PrevScrollDir { get { return _prevScrollDir; } private set { } }

        public DirChecker(GameObject owner, SerializeInfo scrollInfo)
        {
            if (owner != null)
            {
                _panel = NGUITools.FindInParents<UIPanel>(owner.gameObject);
            }

            _scrollInfo = scrollInfo;
        }

        public void Update()
        {
            _prevScrollDir = _currentScrollDir;
            _currentScrollDir = CalculateScrollDir();
            // The position is recorded only after CalculateScrollDir has compared against the old
            // one; recording it first would make every frame read NOT.
            if (null != _panel)
                _prevPanelPos = _panel.transform.localPosition;
        }

        private SCROLL_DIR CalculateScrollDir()
        {
            if (null == _panel)
            {
                WDebug.FLogError("mPanel Is Null");
                return SCROLL_DIR.NOT;
            }

            if (_prevPanelPos == _panel.transform.localPosition)
                return SCROLL_DIR.NOT;

            // Vertical: a higher y than last frame reads as TOP, otherwise BOT. Horizontal: a
            // smaller x reads as LEFT, otherwise RIGHT. Any other arrangement stays NOT.
            SCROLL_DIR scroll_dir = SCROLL_DIR.NOT;
            //if vertical
            if (_scrollInfo.arrangement == Arrangement.Vertical)
            {
                scroll_dir = ((_panel.transform.localPosition.y) > _prevPanelPos.y) ? SCROLL_DIR.TOP : SCROLL_DIR.BOT;
            }
            // if horizontal
            else if (_scrollInfo.arrangement == Arrangement.Horizontal)
            {
                scroll_dir = (_panel.transform.localPosition.x < _prevPanelPos.x) ? SCROLL_DIR.LEFT : SCROLL_DIR.RIGHT;
            }

            return scroll_dir;
        }

    }

}
