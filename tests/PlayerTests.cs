/*
 * Checks the player's walking, running, jumping, dashing, mouse turning and aim check, setting the
 * axes and keys frame by frame.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void WalkAndRunAlongTheFacing()
	{
		Play.Open("mainScene");
		Transform player = GameObject.Find("player").transform;
		Input.axes["Mouse X"] = 45;
		Play.Frames(1);
		Input.axes["Mouse X"] = 0;
		Input.axes["Vertical"] = 1;
		Play.Frames(60);
		// Mouse X 45 at sensitivity 2 turns the player 90 degrees to face +x. A second at walk
		// speed 5 then gives x = 5, and a second with LeftShift at run speed 10 gives 15.
		Assert.Equal(5, player.position.x, 2);
		Input.held.Add(KeyCode.LeftShift);
		Play.Frames(60);
		Assert.Equal(15, player.position.x, 2);
		Assert.Equal(-15, player.position.z, 2);
	}

	[Fact]
	public void JumpAndDashShareOneCooldown()
	{
		Play.Open("mainScene");
		Transform player = GameObject.Find("player").transform;
		Rigidbody body = player.GetComponent<Rigidbody>();
		Play.Frames(1);
		Input.pressed.Add(KeyCode.Space);
		Play.Frames(2);
		Assert.True(player.position.y > 0);
		Input.axes["Horizontal"] = 1;
		Input.pressed.Add(KeyCode.LeftControl);
		Play.Frames(1);
		Assert.Equal(0, body.velocity.x);
		Play.Frames(90);
		Assert.Equal(0, player.position.y);
		Input.pressed.Add(KeyCode.LeftControl);
		Play.Frames(1);
		Assert.Equal(10, body.velocity.x, 3);
	}

	[Fact]
	public void MouseTurnsTheBodyAndPitchesTheCameraWithinLimits()
	{
		Play.Open("mainScene");
		Input.axes["Mouse X"] = 5;
		Play.Frames(3);
		Assert.Equal(30, GameObject.Find("player").transform.eulerAngles.y, 1);
		Input.axes["Mouse X"] = 0;
		Input.axes["Mouse Y"] = 5;
		Play.Frames(2);
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		// Mouse Y 5 for two frames at sensitivity 2 pitches by 20, read as 340. Ten more frames
		// would reach 120, but the pitch is held at the limit of 60, read as 300.
		Assert.Equal(340, camera.eulerAngles.x, 1);
		Play.Frames(10);
		Assert.Equal(300, camera.eulerAngles.x, 1);
	}

	[Fact]
	public void AimCheckPrintsXWhileTheEnemyIsInTheRay()
	{
		Play.Open("mainScene");
		// Two frames print x twice, and the last element is the empty tail after the final
		// newline.
		Assert.Equal(new[] { "x", "x", "" }, Play.Printed(2));
		Input.axes["Mouse Y"] = 10;
		Assert.DoesNotContain("x", Play.Printed(2));
	}
}
