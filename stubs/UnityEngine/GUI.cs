// Stand-in for the engine: immediate-mode GUI calls, recorded each frame instead of drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class Font : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public static class GUI
	{
		/// <summary>
		/// One call of the frame: a button, a text or a texture, with its label or texture name.
		/// </summary>
		public class Drawing
		{
			public string Kind;
			public string Label;
			public Rect Position;
			public Color Color;
		}

		public static readonly List<Drawing> Drawn = new List<Drawing>();
		static bool clicked;
		static float clickX, clickY;

		internal static void Begin(bool click, float x, float y)
		{
			Drawn.Clear();
			clicked = click;
			clickX = x;
			clickY = y;
		}

		/// <summary>
		/// True when this frame's click lies in the rect; the first button hit takes the click.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, text, style.normal.textColor);
			if (!clicked || clickX < position.x || clickX > position.x + position.width || clickY < position.y || clickY > position.y + position.height)
			{
				return false;
			}
			clicked = false;
			return true;
		}

		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			return Button(position, image.name, style);
		}

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			Draw("text", position, text, style.normal.textColor);
			return text;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Draw("texture", position, image.name, new Color());
		}

		static void Draw(string kind, Rect position, string label, Color color)
		{
			Drawn.Add(new Drawing { Kind = kind, Label = label, Position = position, Color = color });
		}
	}
}
