/*
 * Exercises the slider, lever and pusher parts by tapping or holding their buttons through the
 * Scene helpers. It then checks positions, rotations, physics state and logged sounds after set
 * amounts of host time. Each test builds its own objects and lets them start before it sends any
 * input.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartsTests : Scene
{
	/// <summary>
	/// Exposes the inherited SliderAtOriginalPosition so the test can read the toggle state.
	/// </summary>
	public class OldSlider : SliderMultiPointTriggerOld
	{
		public bool AtOrigin { get { return SliderAtOriginalPosition; } }
	}

	[Fact]
	public void SliderTriggerTogglesBackAtMoveTimeWhenReturnMoveTimeIsUnderOne()
	{
		GameObject slider = Button("Slider", 0f, 0f);
		slider.AddComponent<AudioSource>();
		SliderTrigger trigger = slider.AddComponent<SliderTrigger>();
		trigger.SliderGO = slider;
		trigger.Xpos = 3f;
		trigger.Ypos = 1f;
		trigger.MoveTime = 2f;
		trigger.ReturnMoveTime = 0.5f;
		trigger.ReturnToOrigin = true;
		Host.Frame();
		Tap(slider);
		// The first tap moves the slider to (Xpos, Ypos) over MoveTime, so 2.1 seconds is long
		// enough for it to arrive.
		Host.Run(2.1f);
		Assert.Equal(new Vector3(3f, 1f, 0f), slider.transform.position);
		Assert.Contains("Sound: Slider plays slider once", Log);
		Tap(slider);
		// One second into the return the slider is still away from the origin, even though
		// ReturnMoveTime is 0.5. It is back only after 2.1 seconds, so the return took MoveTime.
		Host.Run(1f);
		Assert.NotEqual(Vector3.zero, slider.transform.position);
		Host.Run(1.1f);
		Assert.Equal(Vector3.zero, slider.transform.position);
	}

	[Fact]
	public void SliderMultiControllerStepsThroughItsPointsAndStopsAtBothEnds()
	{
		GameObject left = Button("Left", -4f, -3f), right = Button("Right", 4f, -3f);
		GameObject slider = Obj("Slider");
		SliderMultiController multi = slider.AddComponent<SliderMultiController>();
		multi.LeftSliderBtn = left;
		multi.RightSliderBtn = right;
		multi.MoveTime = 0.1f;
		multi.PointsLeft = new[] { new Vector3(-2f, 0f, 0f), new Vector3(-1f, 0f, 0f) };
		multi.PointsRight = new[] { new Vector3(1f, 0f, 0f) };
		Host.Load(slider);
		Host.Frame();
		// From the origin, the first left tap goes to the nearest left point, x = -1, and further
		// left taps stop at the last one, x = -2.
		Tap(left);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(-1f, 0f, 0f), slider.transform.position);
		for (int i = 0; i < 2; i++) { Tap(left); Host.Run(0.2f); }
		Assert.Equal(new Vector3(-2f, 0f, 0f), slider.transform.position);
		// Four right taps are more than the steps from x = -2 back to the single right point, so
		// the extra taps leave the slider at x = 1.
		for (int i = 0; i < 4; i++) { Tap(right); Host.Run(0.2f); }
		Assert.Equal(new Vector3(1f, 0f, 0f), slider.transform.position);
		Assert.Contains("Sound: Slider plays slider once", Log);
	}

	[Fact]
	public void SliderMultiMoveByMovesByItsAmountAndBackOnAlternateButtonTaps()
	{
		GameObject left = Button("SliderBtnLeft", -4f, -3f), right = Button("SliderBtnRight", 4f, -3f);
		GameObject slider = Button("Slider", 0f, 0f);
		SliderMultiMoveBy moveBy = slider.AddComponent<SliderMultiMoveBy>();
		moveBy.LeftButtonGO = left;
		moveBy.RightButtonGO = right;
		moveBy.Xpos = 2f;
		moveBy.Ypos = 1f;
		moveBy.MoveTime = 0.2f;
		Host.Frame();
		// Tapping the slider itself moves nothing; only its buttons do.
		Tap(slider);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, slider.transform.position);
		Tap(left);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(2f, 1f, 0f), slider.transform.position);
		Tap(left);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, slider.transform.position);
		// Left taps move the slider to (+Xpos, Ypos) and right taps to (-Xpos, Ypos). The next
		// button tap, from either side, brings it back to the origin.
		Tap(right);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(-2f, 1f, 0f), slider.transform.position);
		Tap(left);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, slider.transform.position);
	}

	[Fact]
	public void OldMultiPointSliderButtonsToggleItsState()
	{
		GameObject left = Button("Left", -2f, 0f), right = Button("Right", 2f, 0f);
		OldSlider slider = new GameObject("Slider").AddComponent<OldSlider>();
		slider.LeftButtonGO = left;
		slider.RightButtonGO = right;
		Host.Frame();
		// No host time runs between the taps, so the state flips within the press and release
		// frames.
		Tap(left);
		Assert.False(slider.AtOrigin);
		Tap(right);
		Assert.True(slider.AtOrigin);
	}

	[Fact]
	public void SliderMultiTriggerLogsItsDirection()
	{
		Button("BtnL", -2f, 0f).AddComponent<SliderMultiTrigger>();
		Button("BtnR", 2f, 0f).AddComponent<SliderMultiTrigger>().SelectedDirection = SliderMultiTrigger.BtnDirection.RightBtn;
		Host.Frame();
		Tap(GameObject.Find("BtnR"));
		Assert.Contains("Right btn click", Log);
		Assert.DoesNotContain("Left btn click", Log);
		Tap(GameObject.Find("BtnL"));
		Assert.Contains("Left btn click", Log);
	}

	[Fact]
	public void LeverTurnsWhileItsGuiButtonIsHeld()
	{
		GameObject arm = new GameObject("Arm");
		GameObject button = new GameObject("LeverButton");
		button.transform.position = new Vector3(0.5f, 0.5f, 0f);
		GUITexture texture = button.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(-20f, -20f, 40f, 40f);
		Lever lever = button.AddComponent<Lever>();
		lever.myPrefab = arm;
		lever.RotationSpeed = 90f;
		lever.ButtonTexture_down = new Texture2D(1, 1);
		lever.ButtonTexture_up = new Texture2D(1, 1);
		// GUITouchController on the main camera routes the pointer to the GUI texture. The press
		// at the screen centre lands inside the texture's 40-pixel inset.
		Camera.main.gameObject.AddComponent<GUITouchController>();
		Host.Frame();
		Press(new Vector3(240f, 160f, 0f));
		Assert.Same(lever.ButtonTexture_down, texture.texture);
		Host.Run(1f);
		// The pointer leaves the button before the release, and the release still swaps back to
		// the up texture.
		Input.mousePosition = Vector3.zero;
		Release();
		Assert.Same(lever.ButtonTexture_up, texture.texture);
		// One second at 90 degrees a second turns the arm to about 270, that is minus 90, and it
		// stays there once released.
		Assert.InRange(arm.transform.eulerAngles.z, 268f, 272f);
		Host.Run(0.5f);
		Assert.InRange(arm.transform.eulerAngles.z, 268f, 272f);
	}

	[Fact]
	public void MultiDirectionLeverTurnsTheBodyWhileAButtonIsHeld()
	{
		GameObject left = Button("Left", -2f, 0f), right = Button("Right", 2f, 0f);
		GameObject body = new GameObject("Body");
		body.AddComponent<Rigidbody>().isKinematic = true;
		MultiDirectionLeverRB lever = body.AddComponent<MultiDirectionLeverRB>();
		lever.LeftLeverBtn = left;
		lever.RightLeverBtn = right;
		lever.RotationSpeed = 100f;
		Host.Frame();
		Press(ScreenOf(left));
		Host.Run(0.5f);
		Release();
		// Holding left for 0.5 seconds at 100 degrees a second turns the body about +50. Holding
		// right for 0.3 seconds then turns it back about 30, to roughly 20.
		Assert.InRange(body.transform.eulerAngles.z, 49f, 53f);
		Press(ScreenOf(right));
		Host.Run(0.3f);
		Release();
		Assert.InRange(body.transform.eulerAngles.z, 19f, 23f);
	}

	[Fact]
	public void PropelPusherPushesHoldsSnapsBackAndRests()
	{
		GameObject button = Button("PusherButton", 3f, 0f);
		GameObject pusher = Obj("Pusher", -2f, -1f);
		button.AddComponent<TriggerPusher>().PusherGameObj = pusher;
		pusher.AddComponent<Rigidbody>().useGravity = false;
		PropelPusher propel = pusher.AddComponent<PropelPusher>();
		propel.GUIObject = button;
		propel.ForceAmount = 5;
		propel.StopAfter = 0.5f;
		propel.timerToRetract = 0.3f;
		Host.Load(pusher);
		Host.Run(1f);
		// Before any press the pusher rests kinematic.
		Assert.True(pusher.rigidbody.isKinematic);
		Press(ScreenOf(button));
		Host.Run(0.3f);
		Assert.InRange(pusher.transform.position.y, 0f, 1f);
		Host.Run(0.4f);
		// At 0.7 seconds of holding, past StopAfter of 0.5, the pusher has stopped higher up with
		// zero velocity.
		Assert.InRange(pusher.transform.position.y, 1.3f, 1.7f);
		Assert.Equal(Vector3.zero, pusher.rigidbody.velocity);
		Host.Run(0.4f);
		// By 1.1 seconds, past StopAfter plus timerToRetract (0.8), it has snapped back to its
		// start and is kinematic again, although the button is still held.
		Assert.Equal(new Vector3(-2f, -1f, 0f), pusher.transform.position);
		Assert.True(propel.PusherAtStart);
		Assert.True(pusher.rigidbody.isKinematic);
		Release();
		// Only a new press after the release pushes again.
		Press(ScreenOf(button));
		Host.Run(0.3f);
		Assert.InRange(pusher.transform.position.y, 0f, 1f);
	}
}
