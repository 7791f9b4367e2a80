using UnityEngine;
using Xunit;

public class MachineTests : Scene
{
	[Fact]
	public void TweenPusherPushesByItsAmountThenMovesBack()
	{
		// The pusher moves by 2 over 0.5 seconds. At 0.45 seconds it is near the top, and by 0.75
		// it is back at the origin and has logged that it is over.
		GameObject button = Button("TweenButton", 3f, 0f);
		GameObject pusher = Obj("Pusher");
		pusher.AddComponent<Rigidbody>();
		TweenPusher tween = pusher.AddComponent<TweenPusher>();
		tween.GUIObject = button;
		tween.MovebyAmount = 2f;
		tween.intime = 0.5f;
		button.AddComponent<TriggerPusherTween>().PusherGameObj = pusher;
		Host.Load(pusher);
		Host.Frame();
		Tap(button);
		Assert.Contains("Sound: TweenButton plays hit2 once", Log);
		Host.Run(0.45f);
		Assert.InRange(pusher.transform.position.y, 1.5f, 2f);
		Host.Run(0.3f);
		Assert.Equal(Vector3.zero, pusher.transform.position);
		Assert.Contains("over now", Log);
	}

	[Fact]
	public void SwingArmsLaunchWithTheirDefaultMotorsAndReverseAfterStopAfter()
	{
		// The arms stay kinematic until tapped. Then the left motor turns at -1600 with force 100
		// and the right at 1600. After StopAfter's 0.5 seconds both reverse, and the left force is
		// expected at 50 with SwingForceVelocity set to 0.5.
		GameObject left = Button("SwingLeft", -3f, 0f), right = Button("SwingRight", 3f, 0f);
		GameObject leftArm = new GameObject("LeftArm"), rightArm = new GameObject("RightArm");
		foreach (GameObject arm in new[] { leftArm, rightArm })
		{
			arm.AddComponent<Rigidbody>().useGravity = false;
			arm.AddComponent<HingeJoint>();
		}
		SwingArm swing = leftArm.AddComponent<SwingArm>();
		swing.StopAfter = 0.5f;
		swing.SwingForceVelocity = 0.5f;
		rightArm.AddComponent<SwingArmRight>().StopAfter = 0.5f;
		left.AddComponent<TriggerSwingArm>().SwingArmGameObj = leftArm;
		right.AddComponent<TriggerSwingArmRight>().SwingArmGameObj = rightArm;
		Host.Frame();
		Assert.True(leftArm.rigidbody.isKinematic);
		Tap(left);
		Tap(right);
		Assert.Contains("Sound: SwingLeft plays swingarm once", Log);
		Assert.False(leftArm.rigidbody.isKinematic);
		Assert.True(leftArm.hingeJoint.useMotor);
		Assert.Equal(-1600f, leftArm.hingeJoint.motor.targetVelocity);
		Assert.Equal(100f, leftArm.hingeJoint.motor.force);
		Assert.Equal(1600f, rightArm.hingeJoint.motor.targetVelocity);
		Host.Run(0.6f);
		Assert.Equal(1600f, leftArm.hingeJoint.motor.targetVelocity);
		Assert.Equal(50f, leftArm.hingeJoint.motor.force);
		Assert.Equal(-1600f, rightArm.hingeJoint.motor.targetVelocity);
	}

	[Fact]
	public void TurningPartsTurnAtTheirSpeeds()
	{
		// The expected angles after 0.5 seconds give the speeds. The turnstile set to 90 reaches
		// 45 degrees, the combined mesh about 50 (100 a second) and the wheel about 210 (420 a
		// second). The torque body reaches an angular velocity of 4 on z.
		GameObject turnStyle = new GameObject("TurnStyle");
		turnStyle.AddComponent<TurnStyle>().RotationSpeed = 90f;
		GameObject combined = new GameObject("Combined");
		combined.AddComponent<Rigidbody>().isKinematic = true;
		combined.AddComponent<TurnStyleCombinedMesh>();
		GameObject wheel = new GameObject("Wheel");
		wheel.AddComponent<Rigidbody>().isKinematic = true;
		wheel.AddComponent<examplRot>();
		GameObject torque = new GameObject("Torque");
		torque.AddComponent<Rigidbody>().useGravity = false;
		torque.AddComponent<TurnStyleTorque>();
		Host.Run(0.5f);
		Assert.InRange(turnStyle.transform.eulerAngles.y, 44f, 46f);
		Assert.InRange(combined.transform.eulerAngles.y, 49f, 51f);
		Assert.InRange(wheel.transform.eulerAngles.z, 208f, 212f);
		Assert.Equal(4f, torque.rigidbody.angularVelocity.z, 3);
		Assert.NotEqual(0f, torque.transform.eulerAngles.z);
	}

	[Fact]
	public void MoverTurnsAtStopPosAndBackAtItsStartAndPropelPingPongsToXThree()
	{
		// The mover starts at x 1 with speed 4 and StopPos 3. Within 75 frames it should reach
		// about 3, turn, come back to about 1 and head out again. Propel should be at x 3 after 5
		// seconds and back at 0 after 9.
		GameObject mover = new GameObject("Mover");
		mover.transform.position = new Vector3(1f, 0f, 0f);
		Mover script = mover.AddComponent<Mover>();
		script.MoverType = "Horizontal";
		script.MoveSpeed = 4f;
		script.StopPos = 3f;
		float highest = 0f, lowest = 9f;
		for (int i = 0; i < 75; i++)
		{
			Host.Frame();
			highest = System.Math.Max(highest, mover.transform.position.x);
			lowest = System.Math.Min(lowest, mover.transform.position.x);
		}
		Assert.InRange(highest, 3f, 3.1f);
		Assert.InRange(lowest, 0.9f, 1f);
		Assert.True(mover.transform.position.x > 1f);
		GameObject propel = new GameObject("Propel");
		propel.AddComponent<Propel>();
		Host.Run(5f);
		Assert.Equal(3f, propel.transform.position.x, 1);
		Host.Run(4f);
		Assert.Equal(0f, propel.transform.position.x, 1);
	}

	[Fact]
	public void GravityAffectLightensTheFallAndLavaScrolls()
	{
		// Unity's default gravity would give about -9.81 after one second, so the expected -1.81
		// means about 8 of it is taken away. The lava texture offset moves 0.5 a second.
		GameObject body = new GameObject("Floaty");
		body.AddComponent<Rigidbody>().mass = 3f;
		body.AddComponent<GravityAffect>();
		GameObject lava = new GameObject("Lava");
		lava.AddComponent<Renderer>();
		lava.AddComponent<LavaAnimated>();
		Host.Run(1f);
		Assert.Equal(-1.81f, body.rigidbody.velocity.y, 1);
		Assert.Equal(0.5f, lava.renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void SpringPlaysOnceForThePlayerWhileItsAnimationRuns()
	{
		// The player hits the spring, is put back and hits it again within 0.4 seconds. Even so,
		// the spring animation starts only once and the boing plays.
		GameObject spring = Obj("Spring", 1f, 0f);
		spring.AddComponent<BoxCollider>();
		spring.AddComponent<AudioSource>();
		SpringDetect detect = spring.AddComponent<SpringDetect>();
		detect.AnimateSpring = spring.AddComponent<Animation>();
		detect.PushSound = new AudioClip { name = "boing" };
		GameObject player = Obj("Player", -1f, 0f, "Player");
		player.AddComponent<SphereCollider>();
		player.AddComponent<Rigidbody>().useGravity = false;
		Host.Load(spring, player);
		player.rigidbody.velocity = new Vector3(5f, 0f, 0f);
		Host.Run(0.2f);
		player.transform.position = new Vector3(-1f, 0f, 0f);
		Host.Run(0.2f);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "Spring plays springFront"));
		Assert.Contains("Sound: Spring plays boing once", Log);
	}

	[Fact]
	public void TargetGoalIsDestroyedByABombButNotByAnIgnoredOne()
	{
		// The object named bomb destroys the target and itself, while the object listing that bomb
		// as ignored survives. The null entry gives the Not set log, yet amountInArray counts both
		// entries.
		GameObject target = Obj("Target");
		target.AddComponent<BoxCollider>();
		target.AddComponent<TargetGoal>();
		GameObject bomb = Obj("bomb", 5f, 0f);
		bomb.AddComponent<BoxCollider>();
		bomb.AddComponent<Rigidbody>().useGravity = false;
		GameObject ignoring = Obj("Ignoring", 0f, 0f);
		ignoring.AddComponent<BoxCollider>();
		IgnoreCollisionWith ignore = ignoring.AddComponent<IgnoreCollisionWith>();
		ignore.NoCollideArray = new GameObject[] { bomb, null };
		ignoring.AddComponent<TargetGoal>();
		Host.Load(target, bomb, ignoring);
		Host.Frame();
		Assert.Contains("Ignore collision on Ignoring Not set", Log);
		Assert.Equal(2, ignore.amountInArray);
		bomb.transform.position = Vector3.zero;
		Host.Frame();
		Assert.False(target);
		Assert.False(bomb);
		Assert.True(ignoring);
	}

	[Fact]
	public void CageBreakLogsThePlayerOnly()
	{
		// An untagged rock touching the cage logs nothing. Once tagged Player, it is moved away
		// and back so it enters the trigger anew.
		GameObject cage = Obj("Cage");
		cage.AddComponent<BoxCollider>().isTrigger = true;
		cage.AddComponent<CageBreakDetection>();
		GameObject rock = Obj("Rock", 0f, 0f);
		rock.AddComponent<SphereCollider>();
		rock.AddComponent<Rigidbody>().useGravity = false;
		Host.Load(cage, rock);
		Host.Frame();
		Assert.DoesNotContain("CAGE BREAK", Log);
		rock.tag = "Player";
		rock.transform.position = new Vector3(9f, 0f, 0f);
		Host.Frame();
		rock.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Contains("CAGE BREAK", Log);
	}

	[Fact]
	public void ParticlesStopEmittingASecondAfterTheFlagIsSet()
	{
		// Once the flag is set, emission lasts about a second: it is still on at 0.9 and off by
		// 1.1, and the flag is cleared.
		GameObject dust = new GameObject("Dust");
		dust.AddComponent<ParticleEmitter>();
		dust.AddComponent<StopEmittingAfterDelay>();
		Host.Frame();
		StopEmittingAfterDelay.StartParticleDelete = true;
		Host.Run(0.9f);
		Assert.True(dust.particleEmitter.emit);
		Host.Run(0.2f);
		Assert.False(dust.particleEmitter.emit);
		Assert.False(StopEmittingAfterDelay.StartParticleDelete);
	}
}
