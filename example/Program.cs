// The start: does the engine's part and no more. It builds the scenes (Scenes.cs), starts at
// "menu" and reads typed commands until end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Boot("menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			Run(line);
		}
	}

	/// <summary>Registers the scene builders, loads the scene and runs its first frame.</summary>
	public static void Boot(string scene)
	{
		SceneManager.builders["menu"] = Scenes.Menu;
		SceneManager.builders["game"] = Scenes.Game;
		SceneManager.LoadScene(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>`frames N`, `show`, or `object method [argument]` as a button or the joystick would call it.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "show")
		{
			Show();
			return;
		}
		if (words[0] == "frames")
		{
			if (words.Length < 2 || !int.TryParse(words[1], out int n))
			{
				Console.WriteLine("usage: frames N");
				return;
			}
			for (int i = 0; i < n; i++)
			{
				Engine.Frame();
			}
			return;
		}
		GameObject target = GameObject.Find(words[0]);
		if (target == null)
		{
			Console.WriteLine($"no active object '{words[0]}'");
			return;
		}
		string name = words.Length > 1 ? words[1] : "";
		MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(b => Method(b, name) != null);
		if (script == null)
		{
			Console.WriteLine($"{words[0]} has no method '{name}'");
			return;
		}
		MethodInfo method = Method(script, name);
		ParameterInfo[] parameters = method.GetParameters();
		object[] args = new object[parameters.Length];
		string arg = words.Length > 2 ? words[2] : "";
		try
		{
			if (parameters.Length == 1)
			{
				args[0] = Convert(arg, parameters[0].ParameterType);
			}
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
		{
			Console.WriteLine($"cannot read '{arg}' as {parameters[0].ParameterType.Name}");
			return;
		}
		try
		{
			object result = method.Invoke(script, args);
			if (method.ReturnType != typeof(void))
			{
				Console.WriteLine(result?.ToString() ?? "null");
			}
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine($"{e.InnerException.GetType().Name} in {method.Name}: {e.InnerException.Message}");
		}
	}

	/// <summary>A public method of the project's own scripts, with at most one parameter.</summary>
	static MethodInfo Method(MonoBehaviour script, string name) =>
		script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
			m.Name == name && m.DeclaringType.Assembly == script.GetType().Assembly && !m.IsGenericMethod && m.GetParameters().Length <= 1);

	static object Convert(string arg, Type type)
	{
		if (type == typeof(Vector2))
		{
			string[] xy = arg.Split(',');
			if (xy.Length != 2)
			{
				throw new FormatException();
			}
			return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		}
		if (type == typeof(RectTransform))
		{
			return GameObject.Find(arg)?.GetComponent<RectTransform>() ?? throw new FormatException();
		}
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Prints the screen: active texts, bar fills, image sprites, overlays, and each active
	/// object with a collider and its position. UI moved far off screen is not on it.</summary>
	static void Show()
	{
		Console.WriteLine($"time scale {Time.timeScale}");
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			if (g.transform is RectTransform && Math.Abs(g.transform.position.x) >= 5000f)
			{
				continue;
			}
			foreach (Text t in g.GetComponents<Text>().Where(t => t.enabled))
			{
				Console.WriteLine($"text   {g.name}: {t.text}");
			}
			foreach (Bar b in g.GetComponents<Bar>())
			{
				Console.WriteLine($"bar    {g.name}: {b.pcur}/{b.pmax}");
			}
			foreach (Image i in g.GetComponents<Image>())
			{
				if (i.sprite != null)
				{
					Console.WriteLine($"image  {g.name}: {i.sprite.name}");
				}
				else if (i.color.a > 0f && i.color.a < 1f)
				{
					Console.WriteLine($"image  {g.name}: alpha {i.color.a:0.##}");
				}
			}
			foreach (GUITexture t in g.GetComponents<GUITexture>())
			{
				Console.WriteLine($"image  {g.name}: alpha {t.color.a:0.##}");
			}
			if (g.GetComponent<Collider>() != null)
			{
				Console.WriteLine($"object {g.name} at {g.transform.position} turned {g.transform.rotation.eulerAngles}");
			}
		}
	}
}
