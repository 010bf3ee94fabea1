/*
 * Builds a "more games" panel from a text asset. SetContents parses gameInfo into parallel title,
 * description and URL arrays. Start then clones one row per icon texture, filling each row from
 * the same index. It also gives the large promo images their textures and maps their buttons
 * through specialIdx to a URL. The Open and Close methods switch the more-games and quit panels,
 * the screen orientation and the SceneManager collider. isQuit_More lets the more-games panel,
 * when it was opened from the quit panel, hand control back to it on close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Xml.Serialization;
using System.Linq;
using MeltaNix;
using FileHelpers;

public class MoreGames : MonoBehaviour
{
	/// <summary>
	/// The length of this array sets how many rows are made, so the parsed text must hold at least
	/// as many entries.
	/// </summary>
	public Texture[] icon_sprite;      
	public Texture[] big_sprite;     	
	public GameObject[] bigSpriteObj;
    public GameObject[] quitBigSpriteObj;
	/// <summary>
	/// Maps a promo button's numeric name to a URL index, e.g. a button named "2" with
	/// specialIdx[2] = 5 opens moregame_url[5].
	/// </summary>
	public int[] specialIdx;
	
	public GameObject image;
	public Transform parent;
	public TextAsset gameInfo;
	public GameObject moreGameObj;
	public GameObject quitGameObj;

	private Image icon;
	private Text title;
	private Text des;
	private Button btn;
	private string[] moregame_titles;
	private string[] moregame_des;
	private string[] moregame_url;
	/// <summary>
	/// Static and set in Start, so it reflects the last instance that ran Start.
	/// </summary>
	public static int count;  

	public Sprite lan1;
	public Sprite lan2;
    
    /// <summary>
    /// Set by OpenMoreGames and cleared by CloseMoreGames when that method returns to the quit
    /// panel.
    /// </summary>
    private bool isQuit_More = false;
    
    static MoreGames _instance;
	public static MoreGames Instance
	{
		get
		{
			return _instance;
		}
	}

    /// <summary>
    /// Both Awake and Start assign the instance, so the most recently woken object is the one
    /// Instance returns.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

	void Start () {
        _instance = this;
		// This must run before the loop below, which indexes the parsed title and description
		// arrays.
		SetContents();

		count = icon_sprite.Length;  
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
			go.transform.FindChild("Icon").GetComponent<RawImage>().texture = icon_sprite[i];  
			go.transform.FindChild("Title").GetComponent<Text>().text = moregame_titles[i];  
			go.transform.FindChild("Des").GetComponent<Text>().text = moregame_des[i];  
			btn = go.transform.FindChild("Button").GetComponent<Button>();
			// go is declared inside the loop, so each listener keeps its own row; "Image" is five
			// characters, so Substring(5) on "Image3" gives back 3.
			btn.onClick.AddListener(()=>{
				ClickUrl(int.Parse(go.name.Substring(5,go.name.Length - 5)));
			});
		}  

		// big_sprite must be at least as long as each promo array, because both arrays index it
		// from zero.
		if (bigSpriteObj != null) {
			for (int i = 0; i < bigSpriteObj.Length; i++) {
				bigSpriteObj [i].GetComponent<RawImage> ().texture = big_sprite [i];
			}
		}

        if (quitBigSpriteObj != null)
        {
            for (int i = 0; i < quitBigSpriteObj.Length; i++)
            {
                quitBigSpriteObj[i].GetComponent<RawImage>().texture = big_sprite[i];
            }
        }

		for (int i = 0; i < bigSpriteObj.Length; i++) {
			Button bso = bigSpriteObj [i].GetComponent <Button> ();

			bso.onClick.AddListener (() => {
				// The name is read when the button is clicked, so renaming the object changes
				// which entry it opens.
				ClickSpecialUrl(int.Parse(bso.name));
			});
		}
        for (int i = 0; i < quitBigSpriteObj.Length; i++)
        {
            Button qbo = quitBigSpriteObj[i].GetComponent<Button>();

            qbo.onClick.AddListener(() =>
            {
                ClickSpecialUrl(int.Parse(qbo.name));
            });
        }
	}

	public void SetContents(){
        #region Old
        List<string> titles = new List<string>();
        List<string> descriptions = new List<string>();
        List<string> urls = new List<string>();

        string DataContent = gameInfo.text;

        // Entries are separated by '|', and each one lists title, description and URL on separate
        // lines.
        string[] info = DataContent.Split('|');


        


        for (int i = 0; i < info.Length; ++i)
        {
            var line = info[i];
            if (line != null && line != string.Empty)
            {
                // Splitting on '\n' alone means a newline right after '|' makes an empty first
                // field, and any '\r' stays on the end of each field.
                var temp = line.Split('\n');
                // An entry with fewer than three lines is logged and skipped, so every later entry
                // moves down one index relative to the icons.
                if (temp != null && temp.Length >= 3)
                {
                    titles.Add(temp[0]);
                    descriptions.Add(temp[1]);
                    urls.Add(temp[2]);
                }
                else
                {
                    Debug.LogError("contents has error.");
                }

            }
        }

        moregame_titles = titles.ToArray();
        moregame_des = descriptions.ToArray();
        moregame_url = urls.ToArray();
        #endregion
    }



    public void HideAllObjs()
    {
        moreGameObj.SetActive(false);
        quitGameObj.SetActive(false);
    }

	public void OpenMoreGame(){
        gameObject.SetActive(true);
		moreGameObj.SetActive(true);
        quitGameObj.SetActive(false);
        SceneManager.instnace.EnableCollider();
	} 

	/// <summary>
	/// Unlike OpenMoreGame, this does not activate the root object, so the root has to be active
	/// already, as it is when the quit panel is showing.
	/// </summary>
	public void OpenMoreGames(){
        Screen.orientation = ScreenOrientation.Portrait;
        isQuit_More = true;
        moreGameObj.SetActive(true);
        quitGameObj.SetActive(false);
        SceneManager.instnace.EnableCollider();

    }

	public void CloseMoreGame(){
        moreGameObj.SetActive(false);
        quitGameObj.SetActive(false);
        gameObject.SetActive(false);
        SceneManager.instnace.DisableCollider();
    }

	/// <summary>
	/// When the panel was opened from the quit screen, this returns to the quit panel and keeps the
	/// root active; otherwise it hides everything.
	/// </summary>
	public void CloseMoreGames(){
        Screen.orientation = ScreenOrientation.Landscape;
        moreGameObj.SetActive(false);
        if(isQuit_More)
        {
            quitGameObj.SetActive(true);
            isQuit_More = false;
        }
        else
        {
            quitGameObj.SetActive(false);
            gameObject.SetActive(false);
        }
        SceneManager.instnace.DisableCollider();
    }

	/// <summary>
	/// This sets landscape and shows the quit panel but leaves the collider as it was;
	/// CloseQuitGame disables it and keeps the root active.
	/// </summary>
	public void OpenQuitGame(){
        Screen.orientation = ScreenOrientation.Landscape;
        gameObject.SetActive(true);
        quitGameObj.SetActive(true);
        moreGameObj.SetActive(false);
    }

	public void CloseQuitGame(){
        quitGameObj.SetActive(false);
        SceneManager.instnace.DisableCollider();
    }

	public void QuitApp(){
        DSystem.instance.DoPreApplicationQuit();
        
	}

    public void ClickUrl(int _idx)
    {
		Application.OpenURL(moregame_url[_idx]);
    }   

	/// <summary>
	/// _idx is a position in specialIdx, not in moregame_url.
	/// </summary>
	public void ClickSpecialUrl(int _idx){
		int index = specialIdx [_idx];
		string url = moregame_url [index];
		Application.OpenURL (url);
	}

    void Update () {
	}
}  
