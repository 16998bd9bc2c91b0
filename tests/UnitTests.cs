/*
 * Checks the enemy and friendly units in mainScene: wave and spawn timing, marching, fights
 * through collisions, lives and item drops, flag taking, gizmo markers and PassForbidEntry's
 * answers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnitTests
{
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	[Fact]
	public void EnemyWavesComeAtOnceAndEvery10Seconds()
	{
		Play.Open("mainScene");
		Play.Frames(1);
		GameObject[] wave = GameObject.FindGameObjectsWithTag("minion");
		Assert.InRange(wave.Length, 2, 7);
		var points = GameObject.Find("AIspawn").GetComponent<AIspawn>().spawnPoints.Select(p => p.position);
		Assert.All(wave, e => Assert.Contains(e.transform.position, points));
		Assert.All(wave, e => Assert.Same(GameObject.Find("castle").transform, e.GetComponent<AI>().castle));
		// That makes 600 frames in all. Time.time is 599/60 during the last of them and reaches 10
		// only in the next frame, where the second wave comes.
		Play.Frames(599);
		Assert.Equal(wave.Length, Count("minion"));
		Play.Frames(1);
		Assert.InRange(Count("minion") - wave.Length, 2, 7);
	}

	[Fact]
	public void EnemyMarchesToTheCastleAndStaysWithoutOne()
	{
		Play.Quiet();
		GameObject enemy = Play.Spawn(Play.enemy, 20, 0);
		enemy.GetComponent<AI>().castle = GameObject.Find("castle").transform;
		Play.Frames(60);
		// Moving toward the castle at the origin at 1 unit per second, x goes from 20 to 19 in 60
		// frames, and facing -x reads as a yaw of 270.
		Assert.Equal(19, enemy.transform.position.x, 2);
		Assert.Equal(270, enemy.transform.eulerAngles.y, 1);
		UnityEngine.Object.Destroy(GameObject.Find("castle"));
		Play.Frames(1);
		// The castle is gone at the end of the frame above, so from here the enemy must not move.
		Vector3 stood = enemy.transform.position;
		Play.Frames(60);
		Assert.Equal(stood, enemy.transform.position);
	}

	[Fact]
	public void EnemyHitByAFriendlyLeavesItsDeathEffect()
	{
		Play.Quiet();
		GameObject enemy = Play.Spawn(Play.enemy, 30, 0);
		// Half a unit away, under the default radii of 0.5 + 0.5, so the two overlap in the first
		// frame.
		Play.Spawn(Play.friend, 30, 0.5f);
		Play.Frames(1);
		Assert.True(enemy == null);
		Assert.Equal(new Vector3(30, 0, 0), GameObject.Find("deathEffect(Clone)").transform.position);
	}

	[Fact]
	public void AFriendlyComesEvery8SecondsUpTo8()
	{
		Play.Open("mainScene");
		// Frame 481 is the first to run at Time.time 8, so no friendly comes before it.
		Play.Frames(480);
		Assert.Equal(0, Count("friendly"));
		Play.Frames(1);
		GameObject friend = GameObject.FindGameObjectWithTag("friendly");
		Assert.Contains(friend.transform.position, GameObject.Find("friendlyspawn").GetComponent<friendlyspawn>().spawnPoints.Select(p => p.position));
		Assert.Same(GameObject.Find("GameManager"), friend.GetComponent<friendly>().mainGameController);
		for (int i = 0; i < 9; i++)
			GameObject.Find("friendlyspawn").GetComponent<friendlyspawn>().spawn();
		Assert.Equal(8, Count("friendly"));
	}

	[Fact]
	public void FriendlyAttacksThenTakesFlagsThenGoesHome()
	{
		Play.Quiet();
		GameObject friend = Play.Spawn(Play.friend, 30, 0);
		friend.transform.position.y = 1;
		GameObject enemy = Play.Spawn(Play.enemy, 35, 0);
		Animator animator = friend.GetComponent<Animator>();
		Play.Frames(10);
		Assert.Equal(2, animator.GetInteger("state"));
		// Ten frames at 4 units per second toward the enemy give 40/60, and the height of 1 is
		// left alone.
		Assert.Equal(30 + 40 / 60f, friend.transform.position.x, 3);
		Assert.Equal(1, friend.transform.position.y, 3);
		UnityEngine.Object.Destroy(enemy);
		friend.transform.position.y = 0;
		Play.Frames(2);
		Assert.Equal(1, animator.GetInteger("state"));
		// Six seconds to take both flags, then four more to come home within 7 to 8 units of the
		// origin.
		Play.Frames(360);
		Assert.Equal(0, Count("flag"));
		Play.Frames(240);
		Assert.Equal(0, animator.GetInteger("state"));
		Assert.InRange(Vector3.Distance(friend.transform.position, Vector3.zero), 7, 8);
	}

	[Fact]
	public void EachTouchDropsAnItemAndTheThirdCostsTheLastLife()
	{
		Play.Quiet();
		GameObject friend = Play.Spawn(Play.friend, 30, 0);
		Transform stood = friend.transform;
		for (int lives = 2; lives >= 0; lives--)
		{
			GameObject enemy = Play.Spawn(Play.enemy, 30, 0.5f);
			Play.Frames(1);
			Assert.True(enemy == null);
			// Each touch drops one more item, and the friendly is gone after the third.
			Assert.Equal(3 - lives, Count("item"));
			Assert.Equal(lives > 0, friend != null);
		}
		// The three enemies and the friendly each leave one effect.
		Assert.Equal(4, GameObject.Live.Count(g => g.name == "deathEffect(Clone)"));
		Assert.Contains(GameObject.Live, g => g.name == "deathEffect(Clone)" && g.transform.position.Equals(stood.position));
	}

	// The nearer flag wins even when it is found later and less than one unit nearer.
	[Fact]
	public void MarkersOnTheNearestFlagEnemyAndItem()
	{
		Play.Quiet();
		Play.Clear("flag");
		foreach (float z in new[] { 5.8f, -5.2f })
			new GameObject("flag") { tag = "flag" }.transform.position = new Vector3(30, 0, z);
		GameObject friend = Play.Spawn(Play.friend, 30, 0);
		Play.Spawn(Play.enemy, 35, 0);
		Play.Spawn(friend.GetComponent<friendly>().item[0], 27, 0);
		Play.Frames(1);
		Assert.Equal(new[] { "(30.00, 0.00, -5.20)", "(35.00, 0.00, 0.00)", "(27.00, 0.00, 0.00)" }.Select(at => "WireSphere " + at + " radius 1 RGBA(0, 0, 1, 1)"), GUI.draws);
	}

	[Fact]
	public void PassForbidEntryLetsStepsOutAndRefusesStepsIn()
	{
		Play.Quiet();
		friendly unit = Play.Spawn(Play.friend, 0, 3).GetComponent<friendly>();
		// At z = 3 a step along +z is allowed and one along -z refused; at 7.05 a step along -z is
		// still refused, and at 20 it is allowed.
		Assert.True(unit.PassForbidEntry(new Vector3(0, 0, 1), 4));
		Assert.False(unit.PassForbidEntry(new Vector3(0, 0, -1), 4));
		unit.transform.position = new Vector3(0, 0, 7.05f);
		Assert.False(unit.PassForbidEntry(new Vector3(0, 0, -1), 4));
		unit.transform.position = new Vector3(0, 0, 20);
		Assert.True(unit.PassForbidEntry(new Vector3(0, 0, -1), 4));
	}
}
