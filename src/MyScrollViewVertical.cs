/*
 * The tool grid pages by setting its local y to the page number times pageHeight, and requests for
 * pages out of range are ignored.
 */
using UnityEngine;

//the tool grid, moved a page down or up
public class MyScrollViewVertical : MonoBehaviour {

    public int pageCount = 2;
    public float pageHeight = 400f;
    private int page;

    public void NextPage()
    {
        MoveToPage(page + 1);
    }

    public void PreviousPage()
    {
        MoveToPage(page - 1);
    }

    void MoveToPage(int newPage)
    {
        // With pageCount 2, NextPage from page 1 asks for page 2 and nothing moves. Page 0 sits at
        // y=0 and page 1 at y=400.
        if (newPage >= 0 && newPage < pageCount)
        {
            page = newPage;
            transform.localPosition = new Vector3(transform.localPosition.x, page * pageHeight, 0f);
        }
    }
}
