/*
 * Static helpers that walk a GameObject's hierarchy and filter the results by tag or name, plus
 * helpers for file paths, text files and indexed enumeration. The tag and name filters start from
 * Unity's GetComponentsInChildren, which includes the root object itself. They collect matches
 * into a BetterList and return an array. Overloads without findDisabled pass false, so inactive
 * objects are skipped. FindGameObjectInChildren builds on the name filter and returns the first
 * match or null.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
 
public static class ToolBox
{
 	public static GameObject[] GetGameObjectsInChildren(GameObject _gObj ,bool findDisabled)
    {
		// Each Transform in the subtree, the root included, maps to one GameObject, so the result
		// keeps the same length and order.
		Transform[] ts = _gObj.GetComponentsInChildren<Transform>(findDisabled);
		
		GameObject[] gObjs = new GameObject[ts.Length];
		
		for (int i = 0; i < ts.Length; i++)
		{
			gObjs[i] = ts[i].gameObject;	
		}
		
		return gObjs;
    }
	
	public static GameObject[] GetGameObjectsInChildren(GameObject _gObj )
    {
		return GetGameObjectsInChildren(_gObj, false);
    }
	
	public static GameObject[] GetGameObjectsInChildren(GameObject _gObj , bool findDisabled, string tag )
    {
		GameObject[] gs = GetGameObjectsInChildren(_gObj, findDisabled);
		
		BetterList<GameObject> list = new BetterList<GameObject>();
		
		foreach(GameObject g in gs)
		{
			// Exact, case-sensitive comparison with the tag string.
			if(g.tag == tag)
			{
				list.Add(g);
			}
		}
		
		return list.ToArray();
    }
	
	public static GameObject[] GetGameObjectsInChildren(GameObject _gObj , string tag )
    {
		return GetGameObjectsInChildren(_gObj, false, tag);
    }
	
	public static T[] GetComponentsInChildren<T>(GameObject _gObj , bool findDisabled, string tag ) where T : Component
    {
		T[] gs = _gObj.GetComponentsInChildren<T>(findDisabled);
		
		BetterList<T> list = new BetterList<T>();
		
		foreach(T g in gs)
		{
			if(g.gameObject.tag == tag)
			{
				list.Add(g);
			}
		}
		
		return list.ToArray();
    }
	
	public static T[] GetComponentsInChildren<T>(GameObject _gObj , string tag ) where T : Component
    {
		return GetComponentsInChildren<T>(_gObj, false, tag);
    }
	
	public static GameObject[] FindGameObjectsInChildren(GameObject _gObj , bool findDisabled, string child )
    {
		GameObject[] gs = GetGameObjectsInChildren(_gObj, findDisabled);
		
		BetterList<GameObject> list = new BetterList<GameObject>();
		
		foreach(GameObject g in gs)
		{
			// Several children may share a name, so every match is kept in hierarchy order.
			if(g.name == child)
			{
				list.Add(g);
			}
		}
		
		return list.ToArray();
    }
	
	public static GameObject[] FindGameObjectsInChildren(GameObject _gObj , string child )
    {
		return FindGameObjectsInChildren(_gObj, false, child);
    }
	
	
	public static GameObject FindGameObjectInChildren(GameObject _gObj , bool findDisabled, string child )
    {
		GameObject[] gs = FindGameObjectsInChildren(_gObj, findDisabled, child);
		// A null result and an empty result both log a warning and return null, so callers must
		// check the return value.
		if(gs == null) 
		{			
			QualityManager.CFDebugWarnning("++++++++++++++++++++++ gObj name is null");
			return null;
		}
		
		if(gs.Length < 1) {
			QualityManager.CFDebugWarnning("ToolBox Can Not FindGameObjectsInChildren " );
			return null;
		}
			
			
		// With several matches the first in hierarchy order wins, which is the root itself if its
		// name matches.
		return gs[0];
    }
	
	public static GameObject FindGameObjectInChildren(GameObject _gObj , string child )
    {
		return FindGameObjectInChildren(_gObj, false, child);
    }

    public static string GetFilePath(string fileName)
	{
        // Mobile players use persistentDataPath and every other platform, the editor included,
        // uses dataPath; for example, "save.txt" becomes dataPath + "/save.txt".
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android)
            return Application.persistentDataPath + "/" + fileName;
        else
            return Application.dataPath + "/" + fileName;
	}
	
    public static BetterList<string> GetTextFile(string path)
    {

        StreamReader sr = null;
        try
        {
            // A missing or unreadable file is logged and yields null rather than an empty list.
            sr = File.OpenText(path);
        }
        catch (Exception e)
        {
            QualityManager.CFDebugError("Cant Find File" + e.ToString());
        
            return null;
        }
        String input;
		BetterList<string> lines = new BetterList<string>();
        // ReadLine strips line endings, and an empty file gives an empty list.
        while ((input = sr.ReadLine()) != null)
        {
			lines.Add(input);
        }

		sr.Close();

        sr.Dispose();
		
		return lines;
    }
	
	                                                              
	///
	/// Executes a function on each element of this sequence.
	/// 
	/// <typeparam name="T">The type of the elements of source.</typeparam>
	/// <param name="source">A sequence of values to apply the specified function to.</param>
	/// <param name="action">An action to apply to each element.</param>
	public static void Each<T>(this System.Collections.Generic.IEnumerable<T> source, Action<T, int> action)
	{
		// The index counts from 0 in enumeration order; for example, items a, b give (a,0) then
		// (b,1).
		int i = 0;
		foreach (T item in source)
		{
			action(item, i++);
		}
	}
}
