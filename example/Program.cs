// The Unity player's part for the game's first scene, the loading scene: it creates the scene's objects
// that SceneLoader uses, steps frames until the level load is done and prints what happened.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var root = new GameObject("Loading");
        var loader = root.AddComponent<SceneLoader>();
        loader.progress = new GameObject("Progress").AddComponent<UILabel>();
        loader.progressBar = new GameObject("ProgressBar").AddComponent<UISlider>();
        loader.foreground = new GameObject("Foreground");
        loader.progressground = new GameObject("Progressground");
        loader.logo = new GameObject("Logo");
        loader.logo.SetActive(false);

        UILabel label = loader.progress;
        string shown = null;
        for (int frame = 0; frame < 100 && Application.loadedLevelName == string.Empty; frame++)
        {
            PlayerLoop.Step(1f / 30f);
            if (label.text != shown) Console.WriteLine("progress: " + (shown = label.text));
        }
        Console.WriteLine("level loaded: " + Application.loadedLevelName);
        Console.WriteLine("save record: " + Application.persistentDataPath);
    }
}
