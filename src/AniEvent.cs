using UnityEngine;

public class AniEvent : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Skips when no name is set; with no target, this object becomes the target for this and later
	/// calls.
	/// </summary>
	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}

		if (target == null)
		{
			target = gameObject;
		}

		target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
