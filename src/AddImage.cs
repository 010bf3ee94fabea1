/*
 * Builds a list at startup: Start clones the image prefab count times under parent, gives
 * even-indexed clones lan1 and odd ones lan2 as background, and renames each clone and its four
 * named children after the loop index.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddImage : MonoBehaviour {
	public GameObject image;
	public int count;
	public Transform parent;

	public Sprite lan1;
	public Sprite lan2;
	private Image icon;  
	private Text title;  
	private Text des;  
	private Button btn;  
	void Start () {
		for (int i = 0; i < count; i++) {
			GameObject go = Instantiate(image);
			if(i%2==0){
				go.GetComponent<Image>().sprite=lan1;
			}else{
				go.GetComponent<Image>().sprite=lan2;
			}
			go.transform.parent = parent;
			go.name = "Image" + i;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			// These fields are overwritten on each pass, so after Start they hold the last clone's
			// children; the title gets the index put in front, e.g. "2:" followed by the prefab's
			// own text.
			icon = go.transform.FindChild("Image").GetComponent<Image>();
			title = go.transform.FindChild("Text_Title").GetComponent<Text>();
			des = go.transform.FindChild("Text_Des").GetComponent<Text>();
			btn = go.transform.FindChild("Button").GetComponent<Button>();
			icon.name = "icon" + i; 
			title.name = "gameName" + i; 
			title.text = i + ":" + title.text;
			des.name = "describe" + i;
			btn.name = "button" + i;  
		}
	}  
  

	void Update () {  
	}	
}  
