using UnityEngine;

/// <summary>
/// The page dots under a paged list: one child per page, the current page's dot highlighted (full
/// scale, the others at half). Paging wraps at both ends, as CharacterDetailBox's paging does.
/// </summary>
public class PagePoint : MonoBehaviour
{
    public int pageCount;
    public int curPage;

    /// <summary>
    /// isFirst is true when the list is first built and false when it is shown again; both set
    /// the dots the same way.
    /// </summary>
    public void Init(int pageCount, int curPage, bool isFirst)
    {
        this.pageCount = pageCount;
        this.curPage = curPage;
        Refresh();
    }

    public void NextPage()
    {
        curPage = (curPage + 1) % pageCount;
        Refresh();
    }

    public void PrePage()
    {
        curPage = (curPage - 1 + pageCount) % pageCount;
        Refresh();
    }

    private void Refresh()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform point = transform.GetChild(i);
            point.gameObject.SetActive(i < pageCount);
            point.localScale = Vector3.one * (i == curPage ? 1f : 0.5f);
        }
    }
}
