/*
 * Checks the two carousel scripts, ShowPic and ShowPic1, each built through Scene with a given
 * page count. Tests move a carousel with Scene.Run for a span of seconds or with Scene.Drag to a
 * normalized scroll value. They then read the page back as the lit dot's index and as the
 * ScrollRect position, and the theories repeat each check for both scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarouselTests
{
	static MonoBehaviour Carousel(string script, int pages)
	{
		// Any name other than "ShowPic" builds a ShowPic1, and the cast gives the conditional a
		// single type so that both branches return as MonoBehaviour.
		return script == "ShowPic" ? (MonoBehaviour)Scene.ShowPic(pages) : Scene.ShowPic1(pages);
	}

	static int Lit(MonoBehaviour carousel)
	{
		return Scene.LitDot(carousel.transform.Find("Dots"));
	}

	static float Scroll(MonoBehaviour carousel)
	{
		return carousel.GetComponent<ScrollRect>().horizontalNormalizedPosition;
	}

	[Fact]
	public void ShowPicSizesTheGridMakesDotsAndAdvances()
	{
		ShowPic showPic = Scene.ShowPic(4);
		RectTransform grid = showPic.transform.Find("Grid").GetComponent<RectTransform>();

		Assert.Equal(2880, grid.sizeDelta.x);
		Assert.Equal(608, grid.anchoredPosition.x);
		Assert.Equal(4, showPic.parent.childCount);
		Assert.Equal(0, Lit(showPic));

		Scene.Run(showPic.gameObject, 3.1f);
		Assert.Equal(1, Lit(showPic));
		// The position must have moved off 0 but not beyond 1/3, which is one step of 1/(4-1) when
		// four pages span the range from 0 to 1.
		Assert.InRange(Scroll(showPic), 0.05f, 1 / 3f);
	}

	[Fact]
	public void ShowPic1SizesTheGridAndSnapsAfterADrag()
	{
		ShowPic1 showPic = Scene.ShowPic1(3);
		RectTransform grid = showPic.transform.Find("Grid").GetComponent<RectTransform>();

		Assert.Equal(1290, grid.sizeDelta.x);
		Assert.Equal(new Vector2(430, 100), grid.anchoredPosition);
		Assert.Equal(0, Lit(showPic));

		Scene.Drag(showPic, 0.9f);
		Assert.Equal(2, Lit(showPic));
		Scene.Run(showPic.gameObject, 2);
		Assert.InRange(Scroll(showPic), 0.99f, 1);
	}

	[Theory]
	[InlineData("ShowPic")]
	[InlineData("ShowPic1")]
	public void DragSnapsToTheNearestPageAndTiesKeepTheCurrentOne(string script)
	{
		MonoBehaviour carousel = Carousel(script, 3);

		// With three pages the lit dot changes only past 0.25 and 0.75, and a drag that lands
		// exactly on either value keeps whichever page was current.
		Scene.Drag(carousel, 0.25f);
		Assert.Equal(0, Lit(carousel));
		Scene.Drag(carousel, 0.26f);
		Assert.Equal(1, Lit(carousel));
		Scene.Drag(carousel, 0.25f);
		Assert.Equal(1, Lit(carousel));
		Scene.Drag(carousel, 0.75f);
		Assert.Equal(1, Lit(carousel));
		Scene.Drag(carousel, 0.76f);
		Assert.Equal(2, Lit(carousel));
	}

	[Theory]
	[InlineData("ShowPic", 4)]
	[InlineData("ShowPic1", 4)]
	[InlineData("ShowPic", 2)]
	[InlineData("ShowPic1", 2)]
	public void AutoAdvanceVisitsEveryPageAndWraps(string script, int pages)
	{
		MonoBehaviour carousel = Carousel(script, pages);

		for (int page = 1; page <= pages; page++)
		{
			Scene.Run(carousel.gameObject, 3.1f);
			// Each 3.1-second run is expected to advance exactly one page, and page % pages makes
			// the last expected value 0, so with 4 pages the lit dots go 1, 2, 3, 0.
			Assert.Equal(page % pages, Lit(carousel));
		}
	}

	[Theory]
	[InlineData("ShowPic")]
	[InlineData("ShowPic1")]
	public void AutoAdvanceFromTheLastPageDimsItsDot(string script)
	{
		MonoBehaviour carousel = Carousel(script, 4);

		Scene.Drag(carousel, 1);
		Scene.Run(carousel.gameObject, 3.1f);
		Assert.Equal(0, Lit(carousel));
		Assert.False(carousel.transform.Find("Dots").GetChild(3).Find("dot").gameObject.activeSelf);
	}
}
