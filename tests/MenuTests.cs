/*
 * Drives the start and lose menus with clicks and checks the last frame's GUI draws, the scene
 * loaded, the music kept and the quit flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	const string Background = "DrawTexture (0, 0, 800, 600) Background/babel";

	[Fact]
	public void TitleScreenDrawsBackgroundTitleAndButtons()
	{
		Play.Open("startScene");
		Play.Frames(1);
		Assert.Equal(new[] { Background, "Label (266, 150, 200, 20) size 40: Holy Monument", "Button (200, 450, 120, 20) Help", "Button (340, 450, 120, 20) Start", "Button (480, 450, 120, 20) Exit" }, GUI.draws);
	}

	[Fact]
	public void HelpShowsThePageAndReturnBringsTheMenuBack()
	{
		Play.Open("startScene");
		// (210, 455) lies inside the Help button, which spans x 200 to 320 and y 450 to 470.
		Play.Click(210, 455);
		Play.Frames(1);
		Assert.Equal(3, GUI.draws.Count);
		Assert.StartsWith("Label (200, 150, 200, 20) size 16: You are attacked", GUI.draws[1]);
		// Two line breaks, so the help text runs over three lines.
		Assert.Equal(3, GUI.draws[1].Split('\n').Length);
		Assert.Equal("Button (340, 450, 120, 20) Return", GUI.draws[2]);
		Play.Click(350, 455);
		Play.Frames(1);
		Assert.Contains("Button (200, 450, 120, 20) Help", GUI.draws);
	}

	[Fact]
	public void StartLoadsMainSceneWhileTheMusicPlaysOn()
	{
		Play.Open("startScene");
		Play.Frames(1);
		AudioSource music = GameObject.Find("music").GetComponent<AudioSource>();
		// Click runs one frame, and the pending load is carried out at the end of that same frame,
		// so the castle exists on return.
		Play.Click(350, 455);
		Assert.NotNull(GameObject.Find("castle"));
		// The same instance, so the music object was not killed by the load.
		Assert.Same(music, GameObject.Find("music").GetComponent<AudioSource>());
		Assert.True(music != null && music.isPlaying);
	}

	[Fact]
	public void ExitQuits()
	{
		Play.Open("startScene");
		Play.Click(490, 455);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void LoseScreenRestartsOrQuits()
	{
		Play.Open("loseScene");
		Play.Frames(1);
		Assert.Equal(new[] { Background, "Label (266, 150, 200, 20) size 28: You lose, try again?", "Button (200, 450, 120, 20) Restart", "Button (480, 450, 120, 20) Exit" }, GUI.draws);
		Play.Click(210, 455);
		Assert.NotNull(GameObject.Find("castle"));
		Play.Open("loseScene");
		Play.Click(490, 455);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void AClickOnNoButtonChangesNothing()
	{
		Play.Open("startScene");
		Play.Frames(1);
		string[] menu = GUI.draws.ToArray();
		// Inside none of the three buttons, so the draws stay the same.
		Play.Click(100, 100);
		Play.Frames(1);
		Assert.Equal(menu, GUI.draws);
		Assert.False(Application.hasQuit);
		Assert.Null(GameObject.Find("castle"));
	}
}
