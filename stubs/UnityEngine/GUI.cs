// A stand-in of the game engine, not the engine: the immediate-mode GUI. Each control records what it
// draws this frame (kind, screen rectangle, text); a mouse release inside a control's rectangle is a
// click, and the first control drawn under the point takes it. A group clips what lies outside it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle(), horizontalScrollbar = new GUIStyle();
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		/// <summary>
		/// In this stub the content's text becomes the texture's name, unlike Unity, where
		/// GUIContent(Texture) leaves the text empty.
		/// </summary>
		public GUIContent(Texture image) { this.image = image; text = image != null ? image.name : ""; }
	}

	public struct Drawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public override string ToString() { return kind + " (" + rect.x + "," + rect.y + "," + rect.width + "," + rect.height + ") " + text; }
	}

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin(), current = defaultSkin;
		static readonly Stack<(Vector2, Rect)> groups = new Stack<(Vector2, Rect)>();
		static Vector2 offset;
		static Rect clip = Screen();
		static Rect Screen() { return new Rect(-1e6f, -1e6f, 2e6f, 2e6f); }
		static bool clickTaken;
		/// <summary>What the OnGUI calls drew in the last frame, in order.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;

		internal static void BeginFrame()
		{
			drawn.Clear(); groups.Clear(); offset = Vector2.zero; clip = Screen();
			defaultSkin = new GUISkin(); current = defaultSkin;
			color = new Color(1, 1, 1, 1); depth = 0; clickTaken = false;
		}

		static Rect Record(string kind, Rect r, string text)
		{
			var screen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			if (Intersect(screen, clip).width > 0 && Intersect(screen, clip).height > 0)
				drawn.Add(new Drawn { kind = kind, rect = screen, text = text ?? "" });
			return screen;
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.x + a.width, b.x + b.width) - x), Math.Max(0, Math.Min(a.y + a.height, b.y + b.height) - y));
		}

		static Vector2 Pointer { get { return new Vector2(Input.mousePosition.x, UnityEngine.Screen.height - Input.mousePosition.y); } }

		/// <summary>
		/// Any release inside the rectangle counts wherever the press began, unlike Unity, whose
		/// Button also needs the press to start on that button.
		/// </summary>
		static bool Click(Rect screen)
		{
			if (clickTaken || !Input.GetMouseButtonUp(0) || !Intersect(screen, clip).Contains(Pointer)) return false;
			return clickTaken = true;
		}

		public static void Label(Rect position, string text) { Record("Label", position, text); }
		public static void Label(Rect position, GUIContent content) { Record("Label", position, content.text); }
		public static void Label(Rect position, Texture image) { Record("Label", position, image != null ? image.name : ""); }
		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static bool Button(Rect position, string text) { return Click(Record("Button", position, text)); }
		public static bool Button(Rect position, GUIContent content) { return Click(Record("Button", position, content.text)); }

		public static bool RepeatButton(Rect position, string text)
		{
			var screen = Record("RepeatButton", position, text);
			if (clickTaken || !Input.GetMouseButton(0) || !Intersect(screen, clip).Contains(Pointer)) return false;
			return clickTaken = true;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push((offset, clip));
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
			clip = Intersect(clip, new Rect(offset.x, offset.y, position.width, position.height));
		}

		public static void EndGroup()
		{
			if (groups.Count > 0) (offset, clip) = groups.Pop();
			else { offset = Vector2.zero; clip = Screen(); }
		}

		/// <summary>Cells laid out in xCount columns; returns the clicked cell, else selected.</summary>
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			int rows = Math.Max(1, (texts.Length + xCount - 1) / xCount);
			float w = position.width / xCount, h = position.height / rows;
			int result = selected;
			for (int i = 0; i < texts.Length; i++)
			{
				var cell = new Rect(position.x + i % xCount * w, position.y + i / xCount * h, w, h);
				if (Click(Record(i == selected ? "SelectionGrid*" : "SelectionGrid", cell, texts[i]))) result = i;
			}
			return result;
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			return SelectionGrid(position, selected, texts, Math.Max(1, texts.Length));
		}

		/// <summary>A press or release inside the slider sets its value by where it falls from top to bottom.</summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			var screen = Record("VerticalSlider", position, value.ToString());
			if (clickTaken || !(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) || !Intersect(screen, clip).Contains(Pointer)) return value;
			clickTaken = true;
			return topValue + (Pointer.y - screen.y) / screen.height * (bottomValue - topValue);
		}
	}
}
