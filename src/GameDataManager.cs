/*
 * Keeps one binary save record as raw bytes in a file placed under persistentDataPath on Android
 * and iOS, or under dataPath elsewhere. SaveRecord overwrites the whole file, LoadRecord reads it
 * back in full, and HasRecord tells whether it exists. CreateFile appends text lines to a separate
 * file for each day in the same folder.
 */
using UnityEngine;
using System.IO;


public class GameDataManager : MonoBehaviour
{
    private static GameDataManager instance;
    void Start()
    {
    }

    void Update()
    {

    }

    public static void SaveRecord(byte[] bytes)
    {
		SaveByteArray(bytes);
    }

	private static void SaveByteArray(byte[] bytes)
	{
		try
		{
			// Create truncates an existing file, so no old trailing bytes from
			// an earlier save remain in the file.
			FileStream fs = new FileStream (GetName(), FileMode.Create, FileAccess.ReadWrite);
			BinaryWriter bw = new BinaryWriter (fs);
			bw.Write (bytes);
			fs.Close ();
			bw.Close ();
		}
		catch (System.Exception)
		{
			// The original exception is dropped, so callers see only this message.
			throw new System.Exception("Save Data Error");
		}
	}

    public static byte[] LoadRecord()
    {
		return LoadByteArray();
    }

	private static byte[] LoadByteArray ()
	{
		try
		{
			FileStream fs = new FileStream (GetName(), FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader (fs);
			// Reads the whole file in one call. A length beyond int range makes Convert throw, and
			// that lands in the catch.
			byte[] bytes = br.ReadBytes (System.Convert.ToInt32 (fs.Length));
			br.Close ();
			fs.Close ();
			return bytes;
		}
		catch (System.Exception e)
		{
            // A missing file or any read error is logged and returns null, so callers must handle
            // null or check HasRecord first.
            QualityManager.CFDebug(e);
			return null;
		}
	}

	public static string GetName () 
	{
		if (GameManager.GetIsDevice())
		{
			return Application.persistentDataPath + "/DoomData";
		}
		else
			return Application.dataPath + "/DoomData";
	}

	public static bool HasRecord ()
	{
		FileInfo fileInfo = new FileInfo(GetName());
		if (fileInfo.Exists)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static void CreateFile(string str)
	{
		// For example, month 3 and day 7 give Month3Day7. The year is not included, so the same
		// day in another year appends to the same file.
		string s = "Month" + System.DateTime.Now.Month + "Day" + System.DateTime.Now.Day;
		StreamWriter sw;
		FileInfo t = new FileInfo(GetPath() + "/" + s);
		if(!t.Exists)
		{
			sw = t.CreateText();
		}
		else
		{
			sw = t.AppendText();
		}
		sw.WriteLine(str);
		sw.Close();
		sw.Dispose();
	}

	public static string GetPath ()
	{
		if (GameManager.GetIsDevice())
		{
			return Application.persistentDataPath;
		}
		return Application.dataPath;
	}
}
