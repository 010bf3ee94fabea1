// The start: builds the scene of the script named by the first argument, sends it the engine's
// messages and the actions given after it, and prints what comes of them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using MeltaNix;
using SimpleJSON;
using DataNetworkTransfer;

public static class Program
{
	/// <summary>
	/// The first argument picks the script, and each script reads its own inputs from args[1] on. A
	/// missing or unknown name prints the usage line and returns 1. A missing or non-numeric input
	/// throws.
	/// </summary>
	public static int Main(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "MoreGames": RunMoreGames(args); return 0;
			case "ShowPic": RunCarousel(Scene.ShowPic(int.Parse(args[1])), args); return 0;
			case "ShowPic1": RunCarousel(Scene.ShowPic1(int.Parse(args[1])), args); return 0;
			case "AddImage": RunAddImage(int.Parse(args[1])); return 0;
			case "ChangeAnchorPos": RunChangeAnchorPos(args); return 0;
			case "ChangScreenSize":
				// Any second argument other than horizontal passes false. The click runs
				// ScreenChange through the listener that Scene.ChangScreenSize added, and Screen
				// then shows what it set.
				Scene.ChangScreenSize(args[1] == "horizontal").onClick.Invoke();
				Console.WriteLine("resolution " + Screen.width + "x" + Screen.height + ", full screen " + Screen.fullScreen);
				return 0;
			case "EquipItems":
				// Ids drops click: arguments, so EquipItems 1 3 equips ids 1 and 3.
				GameObject hero = Scene.EquipItems(Ids(args));
				PrintEquipment(hero.GetComponent<InvEquipment>());
				Console.WriteLine("EquipItems still there: " + (hero.GetComponent<EquipItems>() != null));
				return 0;
			case "EquipRandomItem":
				EquipRandomItem random = Scene.EquipRandomItem();
				// args[1] is the number of clicks, and the whole equipment is printed after each
				// one.
				for (int i = 0; i < int.Parse(args[1]); i++)
				{
					random.gameObject.SendMessage("OnClick");
					PrintEquipment(random.equipment);
				}
				return 0;
			case "UIEquipmentSlot": RunUIEquipmentSlot(args); return 0;
			case "UserData": RunUserData(args[1]); return 0;
		}
		Console.WriteLine("usage: <MoreGames|ShowPic|ShowPic1|AddImage|ChangeAnchorPos|ChangScreenSize|EquipItems|EquipRandomItem|UIEquipmentSlot|UserData> <input…> (see README.md)");
		return 1;
	}

	/// <summary>
	/// The invariant culture makes 0.5 parse the same under any system locale.
	/// </summary>
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string On(GameObject go)
	{
		return go.activeSelf ? "on" : "off";
	}

	static void RunMoreGames(string[] args)
	{
		// args[1] is the path of the games file. The rows are looked up as Image0, Image1 and so
		// on under moreGames.parent, MoreGames.count of them.
		MoreGames moreGames = Scene.MoreGames(File.ReadAllText(args[1]));
		for (int i = 0; i < MoreGames.count; i++)
		{
			Transform row = moreGames.parent.Find("Image" + i);
			Console.WriteLine(row.name + ": " + row.GetComponent<Image>().sprite.name + ", " + row.Find("Title").GetComponent<Text>().text + " - " + row.Find("Des").GetComponent<Text>().text);
		}
		for (int a = 2; a < args.Length; a++)
		{
			// row:N, banner:N and quitbanner:N click that button. Any other action is sent as a
			// message name to the MoreGames object, and then its panels, the orientation and the
			// block collider are printed.
			string[] action = args[a].Split(':');
			Console.WriteLine("> " + args[a]);
			if (action[0] == "row") Scene.Click(moreGames.parent.Find("Image" + action[1]).Find("Button"));
			else if (action[0] == "banner") Scene.Click(moreGames.bigSpriteObj[int.Parse(action[1])].transform);
			else if (action[0] == "quitbanner") Scene.Click(moreGames.quitBigSpriteObj[int.Parse(action[1])].transform);
			else
			{
				moreGames.gameObject.SendMessage(action[0]);
				Console.WriteLine("MoreGames " + On(moreGames.gameObject) + ", list " + On(moreGames.moreGameObj) + ", quit dialog " + On(moreGames.quitGameObj) + ", orientation " + Screen.orientation + ", collider " + On(SceneManager.instnace.blockCollider));
			}
		}
	}

	/// <summary>
	/// wait:S sends Update once per 0.02 seconds of S, so wait:0.5 is 25 frames. drag:P lets go at
	/// normalized position P and then runs one second. Other actions are skipped.
	/// </summary>
	static void RunCarousel(MonoBehaviour carousel, string[] args)
	{
		RectTransform grid = carousel.transform.Find("Grid").GetComponent<RectTransform>();
		Transform dots = carousel.transform.Find("Dots");
		ScrollRect scroll = carousel.GetComponent<ScrollRect>();
		Console.WriteLine("grid size " + grid.sizeDelta + ", anchored at " + grid.anchoredPosition);
		Console.WriteLine("dots " + dots.childCount + ", lit " + Scene.LitDot(dots));
		for (int a = 2; a < args.Length; a++)
		{
			string[] action = args[a].Split(':');
			if (action[0] == "wait")
			{
				Scene.Run(carousel.gameObject, Number(action[1]));
				Console.WriteLine(args[a] + ": scroll at " + scroll.horizontalNormalizedPosition.ToString("F3", CultureInfo.InvariantCulture) + ", lit " + Scene.LitDot(dots));
			}
			else if (action[0] == "drag")
			{
				Scene.Drag(carousel, Number(action[1]));
				// The dot is read before the following second of frames, so it shows what letting
				// go alone lit.
				int lit = Scene.LitDot(dots);
				Scene.Run(carousel.gameObject, 1);
				Console.WriteLine(args[a] + ": lit " + lit + ", a second later scroll at " + scroll.horizontalNormalizedPosition.ToString("F3", CultureInfo.InvariantCulture));
			}
		}
	}

	static void RunAddImage(int count)
	{
		AddImage addImage = Scene.AddImage(count);
		for (int i = 0; i < count; i++)
		{
			Transform row = addImage.parent.Find("Image" + i);
			List<string> children = new List<string>();
			for (int c = 0; c < row.childCount; c++) children.Add(row.GetChild(c).name);
			// The title comes from the child named gameName plus the row's index, not from a fixed
			// name.
			Console.WriteLine(row.name + ": " + row.GetComponent<Image>().sprite.name + ", " + string.Join(" ", children) + ", title " + row.Find("gameName" + i).GetComponent<Text>().text);
		}
	}

	static void RunChangeAnchorPos(string[] args)
	{
		// args[1] is how many children the list gets, and args[2] and args[3] are x and y. The
		// position is printed after Start and again after one Update.
		ChangeAnchorPos anchor = Scene.ChangeAnchorPos(int.Parse(args[1]), Number(args[2]), Number(args[3]));
		RectTransform rect = anchor.GetComponent<RectTransform>();
		Console.WriteLine("after Start " + rect.anchoredPosition);
		anchor.gameObject.SendMessage("Update");
		Console.WriteLine("after Update " + rect.anchoredPosition);
	}

	/// <summary>
	/// Every argument after the first that does not start with click: must be an int, or int.Parse
	/// throws. For example, 1 click:Weapon 3 gives 1 and 3.
	/// </summary>
	static int[] Ids(string[] args)
	{
		List<int> ids = new List<int>();
		for (int a = 1; a < args.Length; a++)
		{
			if (!args[a].StartsWith("click:")) ids.Add(int.Parse(args[a]));
		}
		return ids.ToArray();
	}

	static string Describe(InvGameItem item)
	{
		return item == null ? "empty" : item.name + " (" + item.quality + ", level " + item.itemLevel + ")";
	}

	static void PrintEquipment(InvEquipment equipment)
	{
		List<string> slots = new List<string>();
		// There is one entry per slot kind except None, in the enum's order. A null equipment
		// shows every slot as empty.
		foreach (InvBaseItem.Slot slot in Enum.GetValues(typeof(InvBaseItem.Slot)))
		{
			if (slot != InvBaseItem.Slot.None) slots.Add(slot + ": " + Describe(equipment == null ? null : equipment.GetItem(slot)));
		}
		Console.WriteLine(string.Join("; ", slots));
	}

	static void RunUIEquipmentSlot(string[] args)
	{
		List<UIEquipmentSlot> slots = Scene.UIEquipmentSlots(Ids(args));
		for (int a = 1; a < args.Length; a++)
		{
			if (!args[a].StartsWith("click:")) continue;
			foreach (UIEquipmentSlot slot in slots)
			{
				// Substring(6) drops click:, and the case-insensitive match lets click:weapon
				// reach the object named Weapon. A name that no slot has clicks nothing, but the
				// line is still printed.
				if (string.Equals(slot.name, args[a].Substring(6), StringComparison.OrdinalIgnoreCase)) slot.gameObject.SendMessage("OnClick");
			}
			List<string> labels = new List<string>();
			foreach (UIEquipmentSlot slot in slots)
			{
				// Labels change only in Update, so each slot gets one before its text is read.
				slot.gameObject.SendMessage("Update");
				labels.Add(slot.name + " [" + slot.label.text + "]");
			}
			Console.WriteLine(args[a] + ": " + string.Join(" ", labels) + "; cursor: " + Describe(UIItemSlot.cursorItem));
		}
	}

	static void RunUserData(string path)
	{
		// Built first, so that its Awake sets DSystem.instance, which the isLoadedCountry line
		// reads.
		Scene.DSystem();
		JSONNode node = JSONNode.Parse(File.ReadAllText(path));
		// The same node is loaded through ToThis and through the static ToUserData, and each
		// result is written back so the two can be compared.
		UserData loaded = new UserData();
		loaded.ToThis(node);
		UserData given = new UserData();
		UserData.ToUserData(node, given);
		Console.WriteLine("isLoadedCountry: " + DSystem.instance.isLoadedCountry);
		Console.WriteLine("ToThis, saved again: " + loaded.ToJsonClass());
		Console.WriteLine("ToUserData, saved again: " + given.ToJsonClass());
	}
}
