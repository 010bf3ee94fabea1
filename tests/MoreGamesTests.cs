/*
 * Checks MoreGames built by Scene from a text of entries split by '|', each entry giving a title,
 * a description and a URL on separate lines. Tests read the generated rows under parent and click
 * rows and banners to catch the OpenURL line in console output. They also toggle the list and quit
 * panels through the Open and Close methods, along with the blocker on SceneManager.instnace and
 * the screen orientation.
 */
using UnityEngine;
using UnityEngine.UI;
using MeltaNix;
using Xunit;

public class MoreGamesTests
{
	const string Games = "Alpha\nFirst game\nhttp://a\n|Beta\nSecond game\nhttp://b\n|Gamma\nThird game\nhttp://c\n";

	static string Title(MoreGames moreGames, int row)
	{
		return moreGames.parent.Find("Image" + row).Find("Title").GetComponent<Text>().text;
	}

	[Fact]
	public void RowsShowTheGamesAndOpenTheirUrls()
	{
		MoreGames moreGames = Scene.MoreGames(Games);

		Assert.Equal(3, moreGames.parent.childCount);
		Transform row = moreGames.parent.Find("Image1");
		Assert.Equal("lan2", row.GetComponent<Image>().sprite.name);
		Assert.Equal("lan1", moreGames.parent.Find("Image2").GetComponent<Image>().sprite.name);
		// Image1 shows the second entry and Image2's button opens the third, so row numbers do not
		// begin with the first entry.
		Assert.Equal("Beta", Title(moreGames, 1));
		Assert.Equal("Second game", row.Find("Des").GetComponent<Text>().text);
		Assert.Contains("OpenURL http://c", Output.Of(() => Scene.Click(moreGames.parent.Find("Image2").Find("Button"))));
	}

	[Fact]
	public void BannersOpenTheGameThatSpecialIdxNames()
	{
		MoreGames moreGames = Scene.MoreGames(Games);

		// bigSpriteObj[0] opens the second entry's URL and quitBigSpriteObj[1] opens the first
		// entry's.
		Assert.Contains("OpenURL http://b", Output.Of(() => Scene.Click(moreGames.bigSpriteObj[0].transform)));
		Assert.Contains("OpenURL http://a", Output.Of(() => Scene.Click(moreGames.quitBigSpriteObj[1].transform)));
	}

	[Fact]
	public void PanelButtonsOpenAndCloseTheListAndTheQuitDialog()
	{
		MoreGames moreGames = Scene.MoreGames(Games);
		GameObject blocker = SceneManager.instnace.blockCollider;

		moreGames.OpenMoreGame();
		Assert.True(moreGames.moreGameObj.activeSelf);
		Assert.True(blocker.activeSelf);
		moreGames.CloseMoreGame();
		// Closing the list deactivates the whole MoreGames object and the blocker, not only the
		// list itself.
		Assert.False(moreGames.gameObject.activeSelf);
		Assert.False(blocker.activeSelf);

		moreGames.OpenQuitGame();
		Assert.True(moreGames.gameObject.activeSelf);
		Assert.True(moreGames.quitGameObj.activeSelf);
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
		moreGames.CloseQuitGame();
		Assert.False(moreGames.quitGameObj.activeSelf);
	}

	[Fact]
	public void ListOpenedFromTheQuitDialogReturnsThereOnce()
	{
		MoreGames moreGames = Scene.MoreGames(Games);

		moreGames.OpenQuitGame();
		// When opened from the quit dialog, the list hides the dialog, switches to portrait, and
		// returns to the dialog on close. When opened through OpenMoreGame afterwards, the same
		// close shuts everything.
		moreGames.OpenMoreGames();
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.False(moreGames.quitGameObj.activeSelf);
		moreGames.CloseMoreGames();
		Assert.True(moreGames.quitGameObj.activeSelf);
		Assert.False(moreGames.moreGameObj.activeSelf);
		Assert.True(moreGames.gameObject.activeSelf);

		moreGames.OpenMoreGame();
		moreGames.CloseMoreGames();
		Assert.False(moreGames.quitGameObj.activeSelf);
		Assert.False(moreGames.gameObject.activeSelf);
	}

	[Fact]
	public void QuitAppQuits()
	{
		MoreGames moreGames = Scene.MoreGames(Games);

		Assert.Contains("Quit", Output.Of(() => moreGames.gameObject.SendMessage("QuitApp")));
	}

	[Fact]
	public void ShortEntryIsLeftOutWithAnError()
	{
		MoreGames moreGames = null;
		// The Broken entry has only a title, so it is dropped with an error and the two full
		// entries remain, with Gamma now in Image1.
		string log = Output.Of(() => moreGames = Scene.MoreGames("Alpha\nFirst game\nhttp://a\n|Broken\n|Gamma\nThird game\nhttp://c"));

		Assert.Contains("Error: contents has error.", log);
		Assert.Equal(2, moreGames.parent.childCount);
		Assert.Equal("Gamma", Title(moreGames, 1));
		Assert.Contains("OpenURL http://c", Output.Of(() => Scene.Click(moreGames.parent.Find("Image1").Find("Button"))));
	}
}
