/*
 * Places this RectTransform by its child count, read once in Start, at 72.52 units per child: 8
 * children give y minus 145.04, and 3 give 411.2 minus 217.56, which is 193.64.
 */
using UnityEngine;

public class ChangeAnchorPos : MonoBehaviour {
	RectTransform rect;
	MoreGames ai;
	public float x,y;
	int count;
	void Start () {
		rect = GetComponent<RectTransform>();
		count = this.transform.childCount;
		if(count>=6){
			rect.anchoredPosition=new Vector2(x,y+(6-count)*72.52f);
		}else if(count>0&&count<6){
			rect.anchoredPosition=new Vector2(x,411.2f+count*-72.52f);
		}
	}
	void Update () {
		// Each frame this reapplies only the one-to-five-child case, using the count stored in
		// Start.
		if(count>0&&count<6){
			rect.anchoredPosition=new Vector2(x,411.2f+count*-72.52f);
		}
	}
}
