/*
 * Drives the help screen and the stage-select pager with simulated taps and touches, then checks
 * sounds, colours, pages and positions. Swipe feeds a Began, a Moved and an Ended touch, each in
 * its own frame, with host time run between them. StageSelect builds a one-stage screen whose
 * pages are 10 units wide and lets it start before any swipe.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void HelpScreenTapFlashesAndShakesThenTheRootRemovesIt()
	{
		GameObject help = Button("HelpScreen", 0f, 0f);
		help.AddComponent<HelpScreenController>();
		GameObject root = Obj("Root", tag: "RootGameManagerTag");
		root.AddComponent<RootGameManager>().HelpScreen = help;
		Host.Load(root);
		Host.Frame();
		// Time is stopped after loading, yet the flash, the shake and the removal below must still
		// finish within 0.2 seconds of host time.
		Time.timeScale = 0f;
		Tap(help);
		Assert.Contains("Sound: HelpScreen plays menupress once", Log);
		Assert.True(help);
		Host.Frame();
		Assert.NotEqual(1f, help.renderer.material.color.r);
		Host.Run(0.2f);
		Assert.False(help);
	}

	static void Swipe(float fromX, float toX, float seconds = 0.1f, float strayY = 0f)
	{
		Touch(TouchPhase.Began, fromX, 100f);
		Host.Run(seconds / 2f);
		Touch(TouchPhase.Moved, (fromX + toX) / 2f, 100f + strayY);
		Host.Run(seconds / 2f);
		Touch(TouchPhase.Ended, toX, 100f + strayY);
		Input.touches = new Touch[0];
	}

	static void Touch(TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Host.Frame();
		// Marking the touch Stationary after its frame keeps the frames run by Host.Run from
		// seeing the same Began, Moved or Ended again.
		Input.touches[0].phase = TouchPhase.Stationary;
	}

	GameObject StageSelect()
	{
		GameObject pages = new GameObject("StagePages");
		GameObject screen = Obj("StageSelect");
		screen.AddComponent<StageLevelSelectManager>().AmountOfStages = 1;
		SelectStageBtnController buttons = screen.AddComponent<SelectStageBtnController>();
		buttons.StagePages = pages;
		buttons.PageWidth = 10f;
		screen.AddComponent<TouchSlideController>().StageSelectBinding = buttons;
		Host.Load(screen);
		Host.Frame();
		return pages;
	}

	[Fact]
	public void SwipesScrollTheStagePagesWithinTheFirstAndLastPages()
	{
		GameObject pages = StageSelect();
		Swipe(300f, 200f);
		Assert.Equal(2, StageLevelSelectManager.GlobalCurrentPage);
		Host.Run(1.1f);
		// One leftward swipe of 100 pixels in 0.1 seconds moves to page 2, and the pages slide to
		// minus PageWidth.
		Assert.Equal(-10f, pages.transform.position.x, 3);
		Swipe(300f, 200f);
		Host.Run(1.1f);
		Assert.Equal(2, StageLevelSelectManager.GlobalCurrentPage);
		Assert.Equal(-10f, pages.transform.position.x, 3);
		// The first rightward swipe returns to page 1 and the second is held there, so the pages
		// end at x = 0.
		Swipe(200f, 300f);
		Swipe(200f, 300f);
		Host.Run(1.1f);
		Assert.Equal(1, StageLevelSelectManager.GlobalCurrentPage);
		Assert.Equal(0f, pages.transform.position.x, 3);
	}

	/// <summary>
	/// Each row breaks one condition: too slow at 0.6 seconds, too short at 14 pixels, or straying
	/// 80 pixels vertically.
	/// </summary>
	[Theory]
	[InlineData(0.6f, 100f, 0f)]
	[InlineData(0.1f, 14f, 0f)]
	[InlineData(0.1f, 100f, 80f)]
	public void SlowShortOrStrayingSwipesScrollNothing(float seconds, float distance, float strayY)
	{
		StageSelect();
		Swipe(300f, 300f - distance, seconds, strayY);
		Assert.Equal(1, StageLevelSelectManager.GlobalCurrentPage);
	}
}
