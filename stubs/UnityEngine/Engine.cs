// A stand-in for the Unity engine: the game clock, input, screen, labels and collision reports. A host
// sets Time and Input for each frame; each label prints one line to standard output.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Input
	{
		public static string keyDown;
		public static float scrollWheel;

		public static bool GetKeyDown (string name)
		{
			return keyDown == name;
		}

		public static float GetAxis (string axisName)
		{
			// Any other axis gives 0 in this stub, where Unity reads the axes set in its Input
			// Manager and throws for an unknown name.
			return axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	public class Texture : Object
	{
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;

		public GUIStyle ()
		{
		}

		public GUIStyle (GUIStyle other)
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			System.Console.WriteLine($"label {position} font {style.fontSize} {style.alignment}: {text}");
		}

		public static void Label (Rect position, Texture image)
		{
			System.Console.WriteLine($"label {position}: {image.name}");
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}
}
