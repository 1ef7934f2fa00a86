using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of page dots under a paged grid. The dots are this object's UISprite children: the first
/// is copied until there is one per page and the rest are hidden; a UIGrid on this object lays
/// them out. The dot of the current page is shown fully, the others dimmed.
/// </summary>
public class UIPageGrid : MonoBehaviour
{
    public float dimAlpha = 0.3f;

    private List<UISprite> _dots = new List<UISprite>();
    private int _pageCount;
    private int _curPage = -1;

    public int PageCount { get { return _pageCount; } }
    public int CurPage { get { return _curPage; } }

    /// <summary>
    /// One dot per page, copied from dotPrefab when given, else from the first dot. The first
    /// page becomes current.
    /// </summary>
    public void SetPageInfo(int pageCount, GameObject dotPrefab = null)
    {
        _dots.RemoveAll(dot => dot == null);
        if (_dots.Count == 0)
            _dots.AddRange(GetComponentsInChildren<UISprite>(true));

        GameObject template = dotPrefab != null ? dotPrefab : (_dots.Count > 0 ? _dots[0].gameObject : null);
        while (template != null && _dots.Count < pageCount)
        {
            GameObject dot = NGUITools.AddChild(gameObject, template);
            dot.name = string.Format("{0}_{1}", template.name, _dots.Count);
            _dots.Add(dot.GetComponent<UISprite>());
        }

        _pageCount = pageCount;
        for (int i = 0; i < _dots.Count; ++i)
            _dots[i].gameObject.SetActive(i < pageCount);

        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();

        SetPageDot(0);
    }

    /// <summary>
    /// Marks page as the one shown; an index outside the pages marks none.
    /// </summary>
    public void SetPageDot(int page)
    {
        _curPage = (page >= 0 && page < _pageCount) ? page : -1;

        for (int i = 0; i < _dots.Count && i < _pageCount; ++i)
            _dots[i].alpha = (i == _curPage) ? 1f : dimAlpha;
    }

    /// <summary>
    /// Marks page as the selected one the view returns to, and shows it.
    /// </summary>
    public void SetReturnDot(int page)
    {
        SetPageDot(page);
    }
}
