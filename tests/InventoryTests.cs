/*
 * Checks the inventory icons through the last frame's texture draws. Each X press adds a 50-pixel
 * table icon 60 pixels below the last, and a friendly that reaches an item removes it and adds one
 * icon.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static string[] Icons => GUI.draws.Where(d => d.StartsWith("DrawTexture")).ToArray();

	[Fact]
	public void EachXPressAddsATableIconDownTheLeftEdge()
	{
		Play.Open("mainScene");
		for (int i = 0; i < 2; i++)
		{
			Input.pressed.Add(KeyCode.X);
			Play.Frames(1);
		}
		Assert.Equal(new[] { "DrawTexture (10, 10, 50, 50) Icon/table", "DrawTexture (10, 70, 50, 50) Icon/table" }, Icons);
	}

	[Fact]
	public void AFriendlyCollectsAnItemIntoTheInventory()
	{
		Play.Quiet();
		Play.Clear("flag");
		GameObject friend = Play.Spawn(Play.friend, 30, 0);
		friend.GetComponent<friendly>().mainGameController = GameObject.Find("GameManager");
		GameObject item = Play.Spawn(friend.GetComponent<friendly>().item[0], 33, 0);
		Play.Frames(60);
		// The stub's == counts a destroyed object as null.
		Assert.True(item == null);
		Assert.Equal(new[] { "DrawTexture (10, 10, 50, 50) Icon/table" }, Icons);
	}
}
