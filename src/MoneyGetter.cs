using UnityEngine;

/// <summary>
/// Writes a money amount into a label.
/// </summary>
public class MoneyGetter : MonoBehaviour {

	public UILabel moneyNum;
	// Use this for initialization
	void Start () 
	{
	}

	void UpdateMoney(int num)
	{
		moneyNum.text = num.ToString();
	}

	void OnEnable()
	{

	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
