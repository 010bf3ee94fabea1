/*
 * Works like the 720-wide carousel but with pages 430 units wide, a 200-unit grid height and a top
 * offset of -300. Its page indicators are assigned in the inspector rather than spawned. Each
 * holds a child named "dot" that is switched on for the current page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ShowPic1 : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    
    /// <summary>
    /// Needs at least as many entries as the grid has children, because index can reach dotCount
    /// minus 1.
    /// </summary>
    public GameObject[] dot;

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
    
     
        dotCount = this.transform.Find("Grid").transform.childCount;
        rect = this.transform.Find("Grid").GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(430 * dotCount, 200);
        rect.offsetMax = new Vector2(rect.offsetMax.x, -300);

        
        // With 4 pages, x is 2 times 430 minus 202, which is 658; with 3 pages it is 430; y is 100
        // in both cases.
        if(dotCount % 2 == 0)
        {
            rect.anchoredPosition = new Vector2((dotCount / 2) * 430 - 202, 100);
        } else
        {
            rect.anchoredPosition = new Vector2((dotCount / 2) * 430, 100);
        }
        

        sRect = this.transform.GetComponent<ScrollRect>();
        page.Add(0);

        // Pages are spaced i over (dotCount - 1): 5 pages give 0, 0.25, 0.5, 0.75 and 1.
        for (int i = 1; i < dotCount - 1; i++)
        {
            float horizontal = i / (dotCount - 1f);
            page.Add(horizontal);
        }
        page.Add(1);
        dot[0].transform.Find("dot").gameObject.SetActive(true);
        
    }

    void Update()
    {
        if (!isDrag)
        {
            sRect.horizontalNormalizedPosition = Mathf.Lerp(sRect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smoothing);
        }

        // The timer stays at zero while dragging, so a page is never advanced during a drag.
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
            // Clears every assigned indicator, including any beyond the page count, before
            // lighting the one for the new index.
            for(int i = 0; i < dot.Length; i++)
            {
                dot[i].transform.Find("dot").gameObject.SetActive(false);
            }
            dot[index].transform.Find("dot").gameObject.SetActive(true);
            targethorizontal = page[index];
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        dot[index].transform.Find("dot").gameObject.SetActive(false);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        float horizontal = sRect.horizontalNormalizedPosition;

        // The search starts from the current page and uses strict <, so a position halfway between
        // two pages keeps the current one.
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



        dot[index].transform.Find("dot").gameObject.SetActive(true);

        targethorizontal = page[index];

    }
}
