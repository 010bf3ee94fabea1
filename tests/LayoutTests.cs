/*
 * Checks three layout scripts, each built through Scene: AddImage's row naming and titles,
 * ChangeAnchorPos's placement by child count, and the resolution that ChangScreenSize's button
 * sets.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LayoutTests
{
	[Fact]
	public void AddImageRenamesRowsAndNumbersTheirTitles()
	{
		AddImage addImage = Scene.AddImage(3);

		Assert.Equal(3, addImage.parent.childCount);
		Transform row = addImage.parent.Find("Image1");
		// Rows alternate sprites, with the first row using lan2 and the second lan1. Each row's
		// children take the row number as a suffix.
		Assert.Equal("lan2", row.GetComponent<Image>().sprite.name);
		Assert.Equal("lan1", addImage.parent.Find("Image2").GetComponent<Image>().sprite.name);
		Assert.NotNull(row.Find("icon1"));
		Assert.NotNull(row.Find("describe1"));
		Assert.NotNull(row.Find("button1"));
		Assert.Equal("1:Game", row.Find("gameName1").GetComponent<Text>().text);
	}

	[Theory]
	[InlineData(8, 354.96f)]
	[InlineData(2, 266.16f)]
	public void ChangeAnchorPosMovesTheAnchorByChildCount(int children, float anchorY)
	{
		// The two cases differ by 88.8 over six children, so the anchor's y moves 14.8 per child.
		// A later Update leaves it where it is.
		ChangeAnchorPos anchor = Scene.ChangeAnchorPos(children, 10, 500);
		RectTransform rect = anchor.GetComponent<RectTransform>();

		Assert.Equal(10, rect.anchoredPosition.x);
		Assert.Equal(anchorY, rect.anchoredPosition.y, 0.01f);
		anchor.gameObject.SendMessage("Update");
		Assert.Equal(anchorY, rect.anchoredPosition.y, 0.01f);
	}

	[Theory]
	[InlineData(true, 720, 1280, "IsHorizontal")]
	[InlineData(false, 1280, 720, "IsVertical")]
	public void ChangScreenSizeSetsAFullScreenResolution(bool horizontal, int width, int height, string log)
	{
		Button button = Scene.ChangScreenSize(horizontal);

		// The horizontal button gives 720 by 1280 and logs IsHorizontal, while the other button
		// gives 1280 by 720.
		Assert.Contains(log, Output.Of(button.onClick.Invoke));
		Assert.Equal(width, Screen.width);
		Assert.Equal(height, Screen.height);
		Assert.True(Screen.fullScreen);
	}
}
