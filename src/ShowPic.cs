/*
 * A paging carousel over the children of "Grid". Start makes the grid 720 units wide per child and
 * spawns one indicator per page under parent. It also precomputes each page's normalized scroll
 * position. Update eases the ScrollRect toward the target page and, after 3 seconds without
 * dragging, moves to the next page and wraps back to the first. Dragging hides the current
 * indicator, and releasing snaps to the nearest page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ShowPic : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    
    public GameObject dot;

    public Transform parent;
    
    private int dotCount;
    private RectTransform rect;
    private ScrollRect sRect;

    private float targethorizontal;
    private bool isDrag;
    private float smoothing = 4f;
    private int index = 0;       
    private List<float> page = new List<float>();
    private List<GameObject> index_dot = new List<GameObject>();
    private float timer;

    
    void Start()
    {
        // The page count comes from the grid's children at Start; children added later get no
        // indicator or page.
        dotCount = this.transform.Find("Grid").transform.childCount;
        rect = this.transform.Find("Grid").GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(720 * dotCount, 0);
        rect.offsetMax = new Vector2(rect.offsetMax.x, -100);


        for(int i = 0; i < dotCount; i++)
        {
            GameObject go = Instantiate(dot);
            go.name = "dot" + i;
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            index_dot.Add(go);
        }

        // n/2 is integer division: 4 pages give an x of 2 times 405 minus 202, which is 608, and 3
        // pages give 720.
        if(dotCount % 2 == 0)
        {
            rect.anchoredPosition = new Vector2((dotCount / 2) * 405f - 202f, 0);
        } else
        {
            rect.anchoredPosition = new Vector2((dotCount / 2) * 720, -30);
        }
        

        sRect = this.transform.GetComponent<ScrollRect>();
        // Pages sit evenly from 0 to 1: with 4 pages the list is 0, 0.333, 0.667, 1.
        page.Add(0);

        for (int i = 1; i < dotCount - 1; i++)
        {
            float horizontal = i / (dotCount - 1f);
            page.Add(horizontal);
        }
        page.Add(1);
        index_dot[0].transform.Find("dot").gameObject.SetActive(true);
        
    }

    void Update()
    {
        if (!isDrag)
        {
            // The Lerp factor of deltaTime times 4 closes part of the remaining gap each frame, so
            // the motion slows as it nears the page.
            sRect.horizontalNormalizedPosition = Mathf.Lerp(sRect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smoothing);
        }

        // Dragging keeps the timer at zero, so auto-advance fires 3 seconds after the drag ends or
        // after the last advance.
        timer = isDrag ? 0 : timer + Time.deltaTime;
        if(timer >= 3)
        {
            timer = 0;
            // Auto-advance cycles through every page and wraps to the first.
            index++;
            if (index > dotCount - 1)
            {
                index = 0;
            }
            for(int i = 0; i < dotCount; i++)
            {
                index_dot[i].transform.Find("dot").gameObject.SetActive(false);
            }
            index_dot[index].transform.Find("dot").gameObject.SetActive(true);
            targethorizontal = page[index];
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        // Only the current indicator is switched off here; OnEndDrag switches on the one for the
        // page it snaps to.
        index_dot[index].transform.Find("dot").gameObject.SetActive(false);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        float horizontal = sRect.horizontalNormalizedPosition;

        // The current page is the starting best, and the strict < keeps it on ties; at 0.45 with 4
        // pages the distances are 0.45, 0.117, 0.217 and 0.55, so page 1 is chosen.
        float distance = Mathf.Abs(page[index] - horizontal);

        for (int i = 0; i < page.Count; i++)
        {
            float _distance = Mathf.Abs(page[i] - horizontal);
            if (_distance < distance)
            {
                index = i;
                distance = _distance;
            }
        }



        index_dot[index].transform.Find("dot").gameObject.SetActive(true);

        targethorizontal = page[index];

    }
}
