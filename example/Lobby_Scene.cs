using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: builds the lobby scene in code, as the Unity scene holds it, and runs the
/// commands that stand for a player's taps and the passing of time.
/// </summary>
public static class Lobby_Scene {

	// One GameObject each, named after the class, in this order.
	static readonly Type[] Scripts = {
		typeof(DataBaseScript), typeof(DataStreamManager), typeof(Etc_Manager), typeof(EffectManager),
		typeof(EffectManager_GamePlay), typeof(ItemManager), typeof(ObManager), typeof(GameScript_UI),
		typeof(GameScript_GSM), typeof(GameScript_Hunting), typeof(BGM_MANAGER), typeof(SocialManager),
		typeof(FullAD_Ingame), typeof(UnityAds_GSUR), typeof(Shop_Script), typeof(UIEF_W_Script),
		typeof(Lobby_Tutorial), typeof(Player_Hero_Lobby), typeof(Game_Option),
	};

	// Wired arrays hold 4 placeholders unless their name starts as one here.
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
		["GUN_OB"] = 41, ["Sprite_Number"] = 8, ["UI_POPUP"] = 7, ["Sprite_ONOFF"] = 5,
		["ULT_BUFF_"] = 3, ["Language_Selected"] = 2, ["UNITYADS_"] = 2, ["BUFF_"] = 2,
	};
	// Placeholders that the scene holds hidden, and fields that only the scripts set.
	static readonly string[] Hidden = { "UI_POPUP", "Tutorial_Ob" };
	static readonly string[] Unwired = { "Drone_Gem_Ob" };
	// The scripts on the prefabs, by the field that holds the prefab.
	static readonly Dictionary<string, Type[]> PrefabScripts = new Dictionary<string, Type[]> {
		["Sprite_Number"] = new[] { typeof(UILabel), typeof(UI_Text_Popup) },
		["NGUI_TEXT"] = new[] { typeof(UILabel), typeof(UI_Text_Popup) },
		["OB_Bullet_Empty"] = new[] { typeof(Rigidbody2D), typeof(Item_Bullet_Empty) },
		["Drone_Item_Gem"] = new[] { typeof(Drone_Gem) },
		["Gun_Ob"] = new[] { typeof(Gun_Select_Object) },
	};

	/// <summary>The item prefabs that `spawn` drops; the scene starts with one gem, one gold and one chest.</summary>
	public static Dictionary<string, GameObject> Drops;

	public static void Build(string level = "GamePlay")
	{
		Engine.LoadScene = Build;
		foreach (Type script in Scripts)
		{
			Wire(new GameObject(script.Name).AddComponent(script));
		}
		Drops = new Dictionary<string, GameObject> {
			["Item_Gem"] = Gem("Item_Gem", false, false),
			["Item_Gem_Auto"] = Gem("Item_Gem_Auto", false, true),
			["Item_Gem_Hunting"] = Gem("Item_Gem_Hunting", true, false),
			["Item_Gold"] = Gold("Item_Gold", false, false),
			["Item_Gold_Auto"] = Gold("Item_Gold_Auto", false, true),
			["Item_Gold_Hunting"] = Gold("Item_Gold_Hunting", true, false),
			["Item_Chest"] = Drop<Item_Chest>("Item_Chest").gameObject,
		};
		foreach (string item in new[] { "Item_Gem", "Item_Gold", "Item_Chest" })
		{
			Object.Instantiate(Drops[item]).name = item;
		}
		Engine.Frame();
	}

	static T Drop<T>(string name) where T : Component
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<Rigidbody2D>();
		return prefab.AddComponent<T>();
	}

	static GameObject Gem(string name, bool hunting, bool auto)
	{
		Item_Gem gem = Drop<Item_Gem>(name);
		gem.MODE_HUNTING = hunting;
		gem.AUTO_GET = auto;
		return gem.gameObject;
	}

	static GameObject Gold(string name, bool hunting, bool auto)
	{
		Item_Gold gold = Drop<Item_Gold>(name);
		gold.MODE_HUNTING = hunting;
		gold.AUTO_GET = auto;
		return gold.gameObject;
	}

	/// <summary>Fills every empty public object field with a blank placeholder named after the field.</summary>
	static void Wire(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			Type type = field.FieldType, element = type.GetElementType();
			if (field.DeclaringType.Namespace == "UnityEngine" || Unwired.Contains(field.Name)) continue;
			if (type.IsArray && typeof(Object).IsAssignableFrom(element))
			{
				Array items = (Array)field.GetValue(script) ?? Array.CreateInstance(element,
					Lengths.Where(length => field.Name.StartsWith(length.Key)).Select(length => length.Value).FirstOrDefault(4));
				for (int index_a = 0; index_a < items.Length; index_a++)
				{
					if (items.GetValue(index_a) == null) items.SetValue(Placeholder(field.Name, element), index_a);
				}
				field.SetValue(script, items);
			}
			else if (typeof(Object).IsAssignableFrom(type) && field.GetValue(script) == null)
			{
				field.SetValue(script, Placeholder(field.Name, type));
			}
		}
	}

	static Object Placeholder(string name, Type type)
	{
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject placeholder = Engine.Prefab(name);
		placeholder.SetActive(!Hidden.Contains(name));
		foreach (Type script in PrefabScripts.GetValueOrDefault(name, Type.EmptyTypes))
		{
			Wire(placeholder.AddComponent(script));
		}
		if (type == typeof(GameObject)) return placeholder;
		return type == typeof(Transform) ? placeholder.transform : placeholder.AddComponent(type);
	}

	/// <summary>
	/// OBJECT MESSAGE [ARG] sends the message as an NGUI button does, then runs a frame;
	/// wait SECONDS runs frames of 1/30 s; show OBJECT prints its components' public fields;
	/// spawn OBJECT clones an item as a drop does; quit ends.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
		case "quit":
			Engine.QuitRequested = true;
			return;
		case "wait":
			for (int frame = 0; frame < float.Parse(words[1]) * 30 && !Engine.QuitRequested; frame++) Engine.Frame();
			return;
		case "show":
			Show(Find(words[1]));
			return;
		case "spawn":
			Object.Instantiate(Drops.GetValueOrDefault(words[1]) ?? Find(words[1]));
			Engine.Frame();
			return;
		}
		object arg = words.Length < 3 ? null : int.TryParse(words[2], out int number) ? number : words[2];
		Find(words[0]).SendMessage(words[1], arg);
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
	}

	static void Show(GameObject target)
	{
		foreach (Component script in target.GetComponents<Component>())
		{
			Console.WriteLine(script.GetType().Name + ":");
			Console.Write(Fields(script, "  "));
		}
	}

	static string Fields(object value, string indent)
	{
		return string.Concat(value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Namespace != "UnityEngine")
			.Select(f => indent + f.Name + " = " + Format(f.GetValue(value), indent + "  ") + "\n"));
	}

	static string Format(object value, string indent)
	{
		switch (value)
		{
		case null: return "null";
		case Object gone when gone == null: return "null";
		case UILabel label: return "\"" + label.text + "\" " + label.color;
		case UISprite sprite: return sprite.spriteName + " alpha " + sprite.alpha + " fill " + sprite.fillAmount + " " + sprite.color;
		case UISlider slider: return "" + slider.value;
		case Animator animator: return "last trigger " + animator.lastTrigger;
		case GameObject go: return go.name + (go.activeSelf ? " (on)" : " (off)");
		case Object asset: return asset.name;
		case string text: return "\"" + text + "\"";
		case Array items: return "[" + string.Join(", ", items.Cast<object>().Select(item => Format(item, indent))) + "]";
		case GameData data: return "\n" + Fields(data, indent).TrimEnd('\n');
		default: return "" + value;
		}
	}
}
