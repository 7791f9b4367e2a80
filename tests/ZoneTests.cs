/*
 * Checks push zones and the tutorial trigger against a player in a level built by Level(50), whose
 * Root plays the looping zone sounds. Zone makes a trigger box with a renderer and the component
 * under test. The player has no gravity and is moved into or out of zones by setting its position
 * between runs.
 */
using UnityEngine;
using Xunit;

public class ZoneTests : Scene
{
	static GameObject Zone<T>(float x, float y) where T : Component
	{
		GameObject zone = Obj("Zone", x, y);
		zone.AddComponent<Renderer>();
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent<T>();
		return zone;
	}

	[Theory]
	[InlineData(typeof(PushFan), "fan")]
	[InlineData(typeof(PushBubbles), "bubbles")]
	public void PushZonePushesThePlayerInsideAndStartsItsSound(System.Type kind, string sound)
	{
		Level(50);
		GameObject player = Player();
		GameObject zone = Obj("Zone", 0f, 0f);
		zone.AddComponent<Renderer>();
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent(kind);
		// PushAmount is set by reflection so that one theory covers both zone types.
		kind.GetField("PushAmount").SetValue(zone.GetComponent(kind), 10f);
		Host.Load(player, zone);
		Host.Run(0.5f);
		// The zone hides its renderer once it is running.
		Assert.False(zone.renderer.enabled);
		Assert.Contains("Sound: Root plays " + sound + " (looping)", Log);
		float pushed = player.rigidbody.velocity.x;
		Assert.InRange(pushed, 3f, 5f);
		Assert.Equal(0f, player.rigidbody.velocity.y, 3);
		player.transform.position = new Vector3(5f, 0f, 0f);
		Host.Run(0.5f);
		// Moved out of the zone, the player keeps the velocity it had: the push stops and nothing
		// slows the player.
		Assert.Equal(pushed, player.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void MutedPushZoneStartsNoSound()
	{
		SoundFxToggleBridge.BridgeSoundFXMuted = true;
		Level(50);
		Host.Load(Player(), Zone<PushFan>(0f, 0f));
		Host.Run(0.1f);
		// The muted flag set before Level reaches RootGameManager, and no fan sound starts.
		Assert.True(RootGameManager.SoundFXMuted);
		Assert.DoesNotContain("plays fan", Log);
	}

	[Fact]
	public void BothAxesPushYTakesPushAmountBelowOneAndAnyColliderLeavingStopsThePush()
	{
		Level(50);
		GameObject player = Player();
		GameObject zone = Zone<PushBubbles>(0f, 0f);
		PushBubbles bubbles = zone.GetComponent<PushBubbles>();
		bubbles.PushAmount = 10f;
		bubbles.PushYAmount = 0.5f;
		bubbles.CurrentAxis = PushBubbles.AxisOfEffect.BothXandY;
		GameObject crate = Obj("Crate", 0f, 0f);
		crate.AddComponent<BoxCollider>();
		crate.AddComponent<Rigidbody>().useGravity = false;
		Host.Load(player, zone, crate);
		Host.Run(0.5f);
		float pushed = player.rigidbody.velocity.x;
		Assert.InRange(pushed, 3f, 5f);
		// PushYAmount is below one, so the Y push equals the X push.
		Assert.Equal(pushed, player.rigidbody.velocity.y, 3);
		crate.transform.position = new Vector3(10f, 0f, 0f);
		Host.Run(0.5f);
		// The crate leaving the zone, not the player, ends the push, and the player keeps its
		// speed.
		Assert.False(bubbles.PushNow);
		Assert.Equal(pushed, player.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void YAxisFanPushesUp()
	{
		Level(50);
		GameObject player = Player();
		GameObject zone = Zone<PushFan>(0f, 0f);
		zone.GetComponent<PushFan>().PushAmount = 10f;
		zone.GetComponent<PushFan>().CurrentAxis = PushFan.AxisOfEffect.Yaxis;
		Host.Load(player, zone);
		Host.Run(0.5f);
		// A Y-axis fan pushes only upward.
		Assert.Equal(0f, player.rigidbody.velocity.x, 3);
		Assert.InRange(player.rigidbody.velocity.y, 3f, 5f);
	}

	[Fact]
	public void TutorialTriggerOpensItsPopUpAndRemovesItWhenThePlayerLeaves()
	{
		Level(50);
		GameObject player = Player(-3f, 0f);
		GameObject popUp = Host.Prefab("TutorialBox");
		popUp.AddComponent<PackedSprite>();
		popUp.AddComponent<TutorialScreenController>();
		GameObject trigger = Zone<TutorialScreenTrigger>(0f, 0f);
		trigger.name = "Tut1";
		TutorialScreenTrigger tutorial = trigger.GetComponent<TutorialScreenTrigger>();
		tutorial.TutorialScreenNumber = 2;
		tutorial.TutorialScreenPrefab = popUp;
		tutorial.Xpos = 1f;
		tutorial.Ypos = 2f;
		Host.Load(player, trigger);
		// The player starts outside and is moved in only after a frame, so it enters the trigger
		// during the run.
		Host.Frame();
		player.transform.position = Vector3.zero;
		Host.Run(0.5f);
		GameObject box = GameObject.Find("Tut1_TutBox");
		// The box is named after the trigger, placed at (Xpos, Ypos) and plays the animation
		// numbered by TutorialScreenNumber.
		Assert.Equal(new Vector3(1f, 2f, -0.849692f), box.transform.position);
		Assert.Equal(Vector3.one, box.transform.localScale);
		Assert.Contains("Sprite: Tut1_TutBox plays Tutorial2", Log);
		Assert.Contains("Sound: Tut1 plays hit2 once", Log);
		player.transform.position = new Vector3(-3f, 0f, 0f);
		Host.Run(0.2f);
		Assert.True(box);
		// After the player leaves, the box is still there at 0.2 seconds and is gone by 0.4.
		Host.Run(0.2f);
		Assert.False(box);
	}
}
