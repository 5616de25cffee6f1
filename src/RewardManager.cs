/*
 * Spawns reward pickups on the HUD at a screen position and gives each one a fly-to destination
 * and a value. AddReward picks a helper by item type. Each helper calls InstantiateReward, which
 * parents the instance under m_RewardParent, converts the position to centre-based coordinates and
 * applies the HUD scale. SetBaseReward then sets the destination and value. Buff objects are
 * destroyed by tag when the data layer reports a removed buff. SharedInstance, set in Awake, gives
 * other code access to this object.
 */
using SimpleJson;
using UnityEngine;
public class RewardManager : MonoBehaviour {

	public static RewardManager SharedInstance;

	public Transform m_RewardParent;

	public GameObject[] m_RewardPrefabs;

	public Transform m_DefenseTransform;

	public Transform m_SpeedTransform;

	public Transform m_PowerTransform;

	public Transform m_GunBulletsTransform;

	public Transform m_CannonBulletsTransform;

	public Transform m_MedicalTransform;

	public GameObject mBuffRewardPrefab;

	/// <summary>
	/// RemoveBuff indexes this array by buff id: id 0 selects "DefenseUp", 1 selects "PowerUp" and
	/// 2 selects "SpeedUp".
	/// </summary>
	public string[] m_BuffTags = new string[] { "DefenseUp", "PowerUp", "SpeedUp"};

	void Awake() {
		SharedInstance = this;
	}

	// Use this for initialization
	void Start(){
		DataCentral.Visitor.on (DataCentral.VisitEvent.BuffRemoved, (JsonObject arg) => {
			object buff;
			if(arg.TryGetValue("buffid",out buff)){
				// The unboxing cast works only if the stored value is a boxed int; any other
				// numeric type throws InvalidCastException.
				RemoveBuff((int)buff);
			}
		});
	}

	public void Reset(){
		// The call omits includeInactive, so only active rewards are found and destroyed.
		BaseReward[] list = m_RewardParent.GetComponentsInChildren<BaseReward>();
		foreach(BaseReward item in list){
			Destroy(item.gameObject);
		}
	}

	private void RemoveBuff(int type){
		// Ids at or beyond the tag count are ignored.
		if(type < m_BuffTags.Length){
			GameObject[] objs = GameObject.FindGameObjectsWithTag(m_BuffTags[type]);
			foreach(GameObject item in objs){
				Destroy(item);
			}
		}
	}

	public void AddReward(Vector3 screenPos, DataCentral.ItemType type, int value, bool isKey){
		// ScreenPosToNGUI keeps z, so every reward ends up at local z of -1 under the parent.
		screenPos.z = -1;
		switch(type){
		case DataCentral.ItemType.Money:
			AddMoney(screenPos, type, value,isKey);
			break;
		case DataCentral.ItemType.ToneCoin:
			AddDiamond(screenPos, type, value);
			break;
		case DataCentral.ItemType.DamageOff:
			AddDefense(screenPos, type, value);
			break;
		case DataCentral.ItemType.SpeedUp:
			AddSpeed(screenPos, type, value);
			break;
		case DataCentral.ItemType.PowerUp:
			AddPower(screenPos, type, value);
			break;
		case DataCentral.ItemType.Clip:
			AddGunBullets(screenPos, type, value);
			break;
		case DataCentral.ItemType.Shell:
			AddCannonBullets(screenPos, type, value);
			break;
		case DataCentral.ItemType.SmallMK:
			AddMedical(screenPos, type, value);
			break;
		// Item types without a case spawn nothing.
		default:
			break;
		}
	}

	/// <summary>
	/// Follows the same steps as InstantiateReward, but with mBuffRewardPrefab and placed 40 pixels
	/// higher. The reward flies to the cannon-bullets transform, and m_Value holds the buff index
	/// rather than an amount.
	/// </summary>
	public void AddBuffReward(Vector3 screenPos,int index){
		screenPos.y += 40f;
		screenPos.z = -1;
		GameObject newPrefab = Instantiate(mBuffRewardPrefab,screenPos,Quaternion.identity) as GameObject;
		Vector3 scale = newPrefab.transform.localScale;
		newPrefab.transform.parent = m_RewardParent;
		newPrefab.transform.localPosition = ScreenPosToNGUI(screenPos);
		newPrefab.transform.localScale = scale * HUDController.HUDScale().x;
		newPrefab.transform.localRotation = Quaternion.identity;
		
		BaseReward reward = newPrefab.GetComponentInChildren<BaseReward>();
		reward.SetDestion(m_CannonBulletsTransform.position);
		reward.m_Value = index;
	}

	private void AddMoney(Vector3 screenPos, DataCentral.ItemType type, int value, bool isKey){
		GameObject newPrefab = InstantiateReward(RewardType.Money,screenPos);
		// Key rewards are scaled by 1.3 on x and y on top of the HUD scale; z is left unchanged.
		// For example, a scale of (1,1,1) becomes (1.3,1.3,1). The label is also tinted red.
		if(isKey){
			var arr = newPrefab.transform.localScale;
			var arry = arr.x;
			var arry1 = arr.y;
			var arry2 = arr.z;
			newPrefab.transform.localScale = new Vector3(arry*1.3f,arry1*1.3f ,arry2);
			newPrefab.GetComponentInChildren<UILabel>().color = Color.red;
		}
		newPrefab.GetComponentInChildren<UILabel>().text = value.ToString();
		// Passing a null transform makes SetBaseReward skip the destination and store only the
		// value.
		SetBaseReward(newPrefab, type, null, value);
	}
	
	private void AddDiamond(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.Diamond, screenPos);
		newPrefab.GetComponentInChildren<UILabel>().text = value.ToString();
		SetBaseReward(newPrefab, type, null, value);
	}
	
	private void AddDefense(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.Defense, screenPos);
		// Defense, speed and power rewards always carry a value of 1, whatever value was passed
		// in.
		SetBaseReward(newPrefab, type, m_DefenseTransform, 1);
	}
	
	private void AddSpeed(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.Speed, screenPos);
		SetBaseReward(newPrefab, type, m_SpeedTransform, 1);
	}
	
	private void AddPower(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.Power, screenPos);
		SetBaseReward(newPrefab, type, m_PowerTransform, 1);
	}
	
	private void AddGunBullets(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.GunBullets, screenPos);
		// Ammo and medical rewards pass the given amount through unchanged.
		SetBaseReward(newPrefab, type, m_GunBulletsTransform,value);
	}
	
	private void AddCannonBullets(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.CannonBullets, screenPos);
		SetBaseReward(newPrefab, type, m_CannonBulletsTransform, value);
	}
	
	private void AddMedical(Vector3 screenPos, DataCentral.ItemType type, int value){
		GameObject newPrefab = InstantiateReward(RewardType.Medical, screenPos);
		SetBaseReward(newPrefab, type, m_MedicalTransform, value);
	}

	private void SetBaseReward(GameObject newPrefab, DataCentral.ItemType type, Transform localTransform, int value){
		BaseReward reward = newPrefab.GetComponentInChildren<BaseReward>();
		if(localTransform != null){
			reward.SetDestion(localTransform.position);
		}
		reward.m_Value = value;
	}
	
	private GameObject InstantiateReward(RewardType rewardType, Vector3 screenPos){
		// The prefab is chosen by the RewardType's integer value, so m_RewardPrefabs must be
		// ordered to match that enum.
		GameObject newPrefab = Instantiate(m_RewardPrefabs[(int)rewardType],screenPos,Quaternion.identity) as GameObject;
		// The prefab's own scale is read before reparenting, because setting transform.parent
		// keeps the world scale. That scale is then reapplied multiplied by the HUD x scale.
		Vector3 scale = newPrefab.transform.localScale;
		newPrefab.transform.parent = m_RewardParent;
		newPrefab.transform.localPosition = ScreenPosToNGUI(screenPos);
		newPrefab.transform.localScale = scale * HUDController.HUDScale().x;
		newPrefab.transform.localRotation = Quaternion.identity;
		return newPrefab;
	}
	
	/// <summary>
	/// Moves the origin from the bottom-left of the screen to its centre. For example, on a
	/// 1280x720 screen, (640,360) becomes (0,0) and (0,0) becomes (-640,-360).
	/// </summary>
	public static Vector3 ScreenPosToNGUI(Vector3 screenPos){
		Vector3 pos = (Vector3)screenPos;
		pos.x -= Screen.width * 0.5f;
		pos.y -= Screen.height * 0.5f;
		return pos;
	}
	
}
