// The engine's part for the example and the tests: builds each script's objects as its scene
// would, with blank placeholders for art, and sends the engine's messages.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using MeltaNix;

public static class Scene
{
	public const float FrameTime = 0.02f;

	/// <summary>
	/// Sends Awake to every object given, then Start, as a scene that loads.
	/// </summary>
	public static void Play(params GameObject[] objects)
	{
		foreach (GameObject go in objects) go.SendMessage("Awake");
		foreach (GameObject go in objects) go.SendMessage("Start");
	}

	/// <summary>
	/// Runs Update frame by frame for that many seconds.
	/// </summary>
	public static void Run(GameObject go, float seconds)
	{
		Time.deltaTime = FrameTime;
		int frames = (int)Math.Round(seconds / FrameTime);
		for (int i = 0; i < frames; i++) go.SendMessage("Update");
	}

	public static GameObject UI(string name, Transform parent, params Type[] components)
	{
		List<Type> types = new List<Type>(components);
		types.Add(typeof(RectTransform));
		GameObject go = new GameObject(name, types.ToArray());
		go.transform.parent = parent;
		return go;
	}

	static Sprite Art(string name)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	public static void Click(Transform button)
	{
		button.GetComponent<Button>().onClick.Invoke();
	}

	/// <summary>
	/// A list-row prefab: a background Image with an icon, a title, a description and a button.
	/// </summary>
	static GameObject Row(string icon, Type iconType, string title, string des)
	{
		GameObject row = UI("Row", null, typeof(Image));
		UI(icon, row.transform, iconType);
		UI(title, row.transform, typeof(Text)).GetComponent<Text>().text = "Game";
		UI(des, row.transform, typeof(Text));
		UI("Button", row.transform, typeof(Button));
		return row;
	}

	public static DSystem DSystem()
	{
		GameObject go = new GameObject("DSystem");
		DSystem system = go.AddComponent<DSystem>();
		Play(go);
		return system;
	}

	public static MoreGames MoreGames(string gameInfo)
	{
		GameObject blocker = new GameObject("BlockCollider");
		blocker.SetActive(false);
		GameObject managerObj = new GameObject("SceneManager");
		managerObj.AddComponent<SceneManager>().blockCollider = blocker;
		GameObject systemObj = new GameObject("DSystem");
		systemObj.AddComponent<DSystem>();

		GameObject panel = UI("MoreGames", null);
		MoreGames moreGames = panel.AddComponent<MoreGames>();
		moreGames.moreGameObj = UI("MoreGameList", panel.transform);
		moreGames.moreGameObj.SetActive(false);
		moreGames.quitGameObj = UI("QuitGame", panel.transform);
		moreGames.quitGameObj.SetActive(false);
		moreGames.parent = UI("Content", moreGames.moreGameObj.transform).transform;
		moreGames.image = Row("Icon", typeof(RawImage), "Title", "Des");
		moreGames.gameInfo = new TextAsset(gameInfo);
		moreGames.lan1 = Art("lan1");
		moreGames.lan2 = Art("lan2");

		// One blank icon per game in the file, an entry of title, description and URL.
		List<Texture> icons = new List<Texture>();
		foreach (string entry in gameInfo.Split('|'))
		{
			if (entry.Split('\n').Length >= 3) icons.Add(new Texture());
		}
		moreGames.icon_sprite = icons.ToArray();
		moreGames.big_sprite = new Texture[] { new Texture(), new Texture() };
		moreGames.bigSpriteObj = new GameObject[2];
		moreGames.quitBigSpriteObj = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			moreGames.bigSpriteObj[i] = UI(i.ToString(), moreGames.moreGameObj.transform, typeof(RawImage), typeof(Button));
			moreGames.quitBigSpriteObj[i] = UI(i.ToString(), moreGames.quitGameObj.transform, typeof(RawImage), typeof(Button));
		}
		moreGames.specialIdx = new int[] { 1, 0 };

		Play(managerObj, systemObj, panel);
		return moreGames;
	}

	/// <summary>
	/// A ScrollRect whose child Grid holds the pages, and a parent for the dots.
	/// </summary>
	static GameObject Carousel(int pages)
	{
		GameObject carousel = UI("Carousel", null, typeof(ScrollRect));
		GameObject grid = UI("Grid", carousel.transform);
		for (int i = 0; i < pages; i++) UI("Page" + i, grid.transform, typeof(Image));
		UI("Dots", carousel.transform);
		return carousel;
	}

	static GameObject Dot(string name, Transform parent)
	{
		GameObject dot = UI(name, parent, typeof(Image));
		UI("dot", dot.transform, typeof(Image)).SetActive(false);
		return dot;
	}

	public static ShowPic ShowPic(int pages)
	{
		GameObject carousel = Carousel(pages);
		ShowPic showPic = carousel.AddComponent<ShowPic>();
		showPic.dot = Dot("dot", null);
		showPic.parent = carousel.transform.Find("Dots");
		Play(carousel);
		return showPic;
	}

	public static ShowPic1 ShowPic1(int pages)
	{
		GameObject carousel = Carousel(pages);
		ShowPic1 showPic = carousel.AddComponent<ShowPic1>();
		showPic.parent = carousel.transform.Find("Dots");
		showPic.dot = new GameObject[pages];
		for (int i = 0; i < pages; i++) showPic.dot[i] = Dot("dot" + i, showPic.parent);
		Play(carousel);
		return showPic;
	}

	/// <summary>
	/// The index of the first dot whose inner dot is lit, or -1.
	/// </summary>
	public static int LitDot(Transform dots)
	{
		for (int i = 0; i < dots.childCount; i++)
		{
			if (dots.GetChild(i).Find("dot").gameObject.activeSelf) return i;
		}
		return -1;
	}

	/// <summary>
	/// A drag that lets go at that normalized position.
	/// </summary>
	public static void Drag(Component carousel, float position)
	{
		PointerEventData data = new PointerEventData();
		((IBeginDragHandler)carousel).OnBeginDrag(data);
		carousel.GetComponent<ScrollRect>().horizontalNormalizedPosition = position;
		((IEndDragHandler)carousel).OnEndDrag(data);
	}

	public static AddImage AddImage(int count)
	{
		GameObject go = UI("AddImage", null);
		AddImage addImage = go.AddComponent<AddImage>();
		addImage.image = Row("Image", typeof(Image), "Text_Title", "Text_Des");
		addImage.count = count;
		addImage.parent = UI("Content", go.transform).transform;
		addImage.lan1 = Art("lan1");
		addImage.lan2 = Art("lan2");
		Play(go);
		return addImage;
	}

	public static ChangeAnchorPos ChangeAnchorPos(int children, float x, float y)
	{
		GameObject go = UI("List", null);
		for (int i = 0; i < children; i++) UI("Item" + i, go.transform);
		ChangeAnchorPos anchor = go.AddComponent<ChangeAnchorPos>();
		anchor.x = x;
		anchor.y = y;
		Play(go);
		return anchor;
	}

	/// <summary>
	/// The button whose click calls ScreenChange.
	/// </summary>
	public static Button ChangScreenSize(bool horizontal)
	{
		GameObject go = UI("ScreenButton", null, typeof(Button));
		ChangScreenSize screenSize = go.AddComponent<ChangScreenSize>();
		screenSize.isHorizontal = horizontal;
		Button button = go.GetComponent<Button>();
		button.onClick.AddListener(screenSize.ScreenChange);
		Play(go);
		return button;
	}

	/// <summary>
	/// The inventory scene's database: two weapons and a shield. It replaces the last scene's.
	/// </summary>
	static GameObject Database()
	{
		InvDatabase.list.Clear();
		UIItemSlot.cursorItem = null;
		GameObject go = new GameObject("Database");
		InvDatabase database = go.AddComponent<InvDatabase>();
		database.items.Add(Item(1, "Sword", InvBaseItem.Slot.Weapon, 1, 5));
		database.items.Add(Item(2, "Axe", InvBaseItem.Slot.Weapon, 3, 8));
		database.items.Add(Item(3, "Shield", InvBaseItem.Slot.Shield, 2, 4));
		return go;
	}

	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, int min, int max)
	{
		InvBaseItem item = new InvBaseItem();
		item.id = id;
		item.name = name;
		item.slot = slot;
		item.minItemLevel = min;
		item.maxItemLevel = max;
		return item;
	}

	public static GameObject EquipItems(int[] ids)
	{
		GameObject database = Database();
		GameObject hero = new GameObject("Hero");
		hero.AddComponent<EquipItems>().itemIDs = ids;
		Play(database, hero);
		return hero;
	}

	public static EquipRandomItem EquipRandomItem()
	{
		GameObject database = Database();
		GameObject go = new GameObject("Hero");
		EquipRandomItem random = go.AddComponent<EquipRandomItem>();
		random.equipment = go.AddComponent<InvEquipment>();
		Play(database, go);
		return random;
	}

	/// <summary>
	/// Equipment filled from the ids, and a slot with a label for each kind of equipment slot.
	/// </summary>
	public static List<UIEquipmentSlot> UIEquipmentSlots(int[] ids)
	{
		InvEquipment equipment = EquipItems(ids).GetComponent<InvEquipment>();
		List<UIEquipmentSlot> slots = new List<UIEquipmentSlot>();
		foreach (InvBaseItem.Slot kind in Enum.GetValues(typeof(InvBaseItem.Slot)))
		{
			if (kind == InvBaseItem.Slot.None) continue;
			GameObject go = new GameObject(kind.ToString());
			UIEquipmentSlot slot = go.AddComponent<UIEquipmentSlot>();
			slot.equipment = equipment;
			slot.slot = kind;
			slot.label = new GameObject("Label").AddComponent<UILabel>();
			slot.label.transform.parent = go.transform;
			Play(go);
			slots.Add(slot);
		}
		return slots;
	}
}
