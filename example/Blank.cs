/*
 * Gives a component placeholder labels, sprites, clips and fonts for each public field of those
 * types that is empty. Fill walks the fields, Fillable picks the types, Missing decides what
 * counts as empty, and Make builds an asset object or a child object carrying the widget.
 */
using System;
using System.Reflection;
using UnityEngine;

// Blank placeholders for the UI widgets and art a scene leaves unset: labels, sprites, clips, fonts.
public static class Blank
{
	public static void Fill(Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (t.IsArray && Fillable(t.GetElementType()))
			{
				Array a = (Array)f.GetValue(script);
				// A null array is skipped, not created, so callers allocate the arrays whose slots
				// they want filled.
				if (a == null) continue;
				for (int i = 0; i < a.Length; i++)
					if (Missing(a.GetValue(i))) a.SetValue(Make(t.GetElementType(), script, f.Name + i), i);
			}
			else if (Fillable(t) && Missing(f.GetValue(script)))
				f.SetValue(script, Make(t, script, f.Name));
		}
	}

	static bool Fillable(Type t)
	{
		return t == typeof(UILabel) || t == typeof(UISprite) || t == typeof(SpriteRenderer)
			|| t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Font);
	}

	static bool Missing(object o)
	{
		// Unity's overloaded == makes destroyed objects count as missing too.
		return o == null || (o is UnityEngine.Object u && u == null);
	}

	static object Make(Type t, Component script, string name)
	{
		string asset = script.GetType().Name + "." + name;
		if (t == typeof(Sprite)) return new Sprite { name = asset };
		if (t == typeof(AudioClip)) return new AudioClip { name = asset };
		if (t == typeof(Font)) return new Font { name = asset };
		GameObject go = new GameObject(name);
		go.transform.SetParent(script.transform);
		go.transform.localPosition = Vector3.zero;
		if (t == typeof(UILabel)) return go.AddComponent<UILabel>();
		if (t == typeof(UISprite)) return go.AddComponent<UISprite>();
		return go.AddComponent<SpriteRenderer>();
	}
}
