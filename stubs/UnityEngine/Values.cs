// Stand-in for the Unity engine: math, time, input, GUI, gizmos, resources and the console, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		N.Quaternion Numerics => new N.Quaternion(x, y, z, w);

		static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.Numerics);
			return new Vector3(v.X, v.Y, v.Z);
		}

		// Turns about Z, then X, then Y, as System.Numerics' yaw, pitch and roll do.
		public static Quaternion Euler(float x, float y, float z) => From(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(-MathF.Asin(f.y) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(N.Quaternion.Slerp(a.Numerics, b.Numerics, Mathf.Clamp(t, 0, 1)));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color blue => new Color { b = 1, a = 1 };

		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at one sixtieth and Frame sets time to frames over 60; in Unity both
		/// follow the real frame time.
		/// </summary>
		public static float deltaTime = 1 / 60f, time;
	}

	public enum KeyCode { None, Space, LeftShift, LeftControl, X }

	// The start sets the keys held and pressed in the next frame, the axes and a click at a screen point.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3? click;

		public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

		/// <summary>
		/// An axis never set gives 0 here; Unity throws for an axis that is not set up in its input
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUIStyle
	{
		public int fontSize;
	}

	// Keeps every draw of the last frame, the gizmos' too, for the start to print.
	public static class GUI
	{
		public static List<string> draws = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image == null)
				Debug.LogWarning("GUI.DrawTexture: the texture is null");
			draws.Add("DrawTexture " + position + " " + image);
		}

		public static void Label(Rect position, string text, GUIStyle style) => draws.Add("Label " + position + " size " + style.fontSize + ": " + text);

		public static bool Button(Rect position, string text)
		{
			draws.Add("Button " + position + " " + text);
			return Input.click is Vector3 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
		}
	}

	public static class Gizmos
	{
		public static Color color;

		/// <summary>
		/// Recorded among the GUI draws here; Unity draws gizmos only in the editor.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) => GUI.draws.Add("WireSphere " + center + " radius " + radius + " " + color);
	}

	public static class Resources
	{
		// A texture named by its path when the PNG is in the Resources folder beside the program, else null.
		public static Object Load(string path, Type systemTypeInstance) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}
