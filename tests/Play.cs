using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host at a level, as the player does, and reads what its scene holds.</summary>
public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	/// <summary>Unless briefing is asked for, presses OK on the briefing at once.</summary>
	public Play(int level, bool briefing = false)
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Host.Start(level);
		if (!briefing)
		{
			Do("send \"Scene Controller\" OnButtonOK", "wait 0.1");
		}
	}

	public void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
	}

	public GameObject this[string path] => Host.Find(path);
	public T Get<T>(string path) => Host.Find(path).GetComponent<T>();
	public bool On(string path) => Host.Find(path).activeInHierarchy;
	public string Text(string path) => Get<Text>(path).text;
	public Vector3 At(string path) => Host.Find(path).transform.position;
	public string Scene => SceneManager.GetActiveScene().name;
	public string Output => output.ToString();

	public void Dispose() => Console.SetOut(console);
}
