using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens the start's scenes and runs frames, as the start does.
static class Play
{
	public static GameObject enemy, friend;

	public static void Open(string scene)
	{
		Program.Register();
		Application.Open(scene);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Application.Frame();
	}

	public static void Click(float x, float y)
	{
		Input.click = new Vector3(x, y, 0);
		Frames(1);
	}

	public static string[] Printed(int frames)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { Frames(frames); } finally { Console.SetOut(console); }
		return output.ToString().Split(Environment.NewLine);
	}

	// mainScene with its spawners and first wave gone: only the flags and what a test puts in.
	public static void Quiet()
	{
		Open("mainScene");
		enemy = GameObject.Find("AIspawn").GetComponent<AIspawn>().enemy;
		friend = GameObject.Find("friendlyspawn").GetComponent<friendlyspawn>().friendly;
		UnityEngine.Object.Destroy(GameObject.Find("AIspawn"));
		UnityEngine.Object.Destroy(GameObject.Find("friendlyspawn"));
		Frames(1);
		Clear("minion");
	}

	public static void Clear(string tag)
	{
		foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag))
			UnityEngine.Object.Destroy(g);
		Frames(1);
	}

	public static GameObject Spawn(GameObject prefab, float x, float z) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
}
