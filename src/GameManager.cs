/// <summary>
/// 主要控制人物与敌人的控制器
/// 使用方法 把Snow，BeachFx，CityFx，Rain，Water，YanWu，YanWu1，odraz，enemy
/// 添加到对应的属性 没有的属性直接为NULL
/// m_Snow								Snow控制器
/// m_SnowCreatePos						Snow创建位置 
/// m_DustParticleObject			BeachFx控制器
/// m_CityFx							CityFx控制器
/// m_Rian								Rian控制器
/// m_WaterCollider		Trigger树脂类型的盒子 如果场景有触发水的创建和销毁函数 调用下面的代码
///  				m_WaterCollider.layer = GameManager.Instance.mapIndex == 0 ? LayerMask.NameToLayer("water") : LayerMask.NameToLayer("dust");
///	m_Water							Water控制器
///	m_Rian							Rain控制器
///	m_FlarePos						光晕位置
///	m_Flare							光晕的GameObject
///	m_Smoke							烟雾Gameobject数组
///	m_Odraz							倒影Gameobject
/// m_DirectionalLight				灯光 这样控制它的灯光颜色
/// m_LightColor					不同场景 阳光灯光颜色
/// m_AmbientLightColor				不同场景 天空颜色
/// m_SkyBoxColor					不同场景 模型颜色
/// mStaticParent					静态父Transform
/// mDynamicParent					动态父Transform
/// mSkyBoxObj						SkyBox控制器
/// 
/// mapIdex							修改这一个值后 所有参数就会变
/// </summary>
using UnityEngine;

/// <summary>
/// Scene-wide singleton. Awake publishes it through Instance, and the static pause, resume and
/// camera methods reach its input components through that instance, so Awake must have run before
/// they are called.
/// </summary>
public class GameManager : MonoBehaviour
{

    public enum WeatherType
    {
        SUN,
        RAIN,
        SNOW,
    }

    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            return instance;
        }
        private set
        {
            instance = value;
        }
    }

    public GameObject m_WaterCollider;

    public Vector3[] m_FlarePos;				// 光晕位置
    public GameObject m_Flare;					// 光晕的GameObject
    public GameObject m_Odraz;					// 倒影Gameobject
    public GameObject[] m_Smoke;				// 烟雾的Gameobject

    /// <summary>
    /// Static so that getGamePause can report the pause state without an instance.
    /// </summary>
    private static bool isGamePause;
    /// <summary>
    /// Set to -1 in Awake so that the first valid mapIndex assignment counts as a change and loads
    /// a skybox.
    /// </summary>
    private int mMapIndex;						// 天气系数 0沙漠 1雪山 2城市
    public GameObject m_Water;					// 不反射水
    public Transform[] m_SnowCreatePos;			// 下雪位置
    public GameObject m_Snow;					// 下雪控制器
    public GameObject m_CityFx;
    public GameObject m_Rian;					// 下雨控制器
    /// <summary>
    /// Chosen by RandWeather and read by the Set*Environment methods, by SetEnemyMaterial and by
    /// GetIsRain.
    /// </summary>
    private WeatherType mWeahter;				// 天气类型
    private MouseLook mMouseLook;				// 模拟PC下的移动程序
    private AccTest mAccTest;					// 重力感应下的移动程序
    public Light m_DirectionalLight;			// 光线的Light
    public GameObject m_DustParticleObject;		// 沙子/树叶控制器
    public Color[] m_LightColor;				// 阳光的颜色 streetLightColor sandLightColor snowLightColor
    public Color[] m_AmbientLightColor;			// 环境光的颜色 streetAmbientLightColor sandAmbientLightColor	 snowAmbientLightColor
    public Color[] m_SkyBoxColor;				// 2个天空盒的颜色 streetSkyBoxColor sandSkyBoxColor snowSkyBoxColor	

    public Transform mStaticParent;
    public Transform mDynamicParent;			// 动态的Parent
    public GameObject mSkyBoxObj;				// skybox
    // 规定 出现下面的所有预知物体摆放顺序为沙漠，雪山，城市
    public Material[] m_SoldierMaterial;		// 士兵
    public Material[] m_MeshMaterials;			// 天空盒边缘的雪崩| 可破坏的东西 | 箱子的里面
    public Color[] m_SoliderMaterialColor;		// 士兵颜色
    public Color[] m_MeshMaterialColor;			// m_MeshMaterials颜色

    public GameObject[] m_ChooseSplineRoots;
    /// <summary>
    /// Order matters. Instance is set and the input components are fetched before GameResume, which
    /// dereferences instance.mAccTest or instance.mMouseLook and also needs HUDController.Instance.
    /// Off Android and iOS, GameResume re-enables MouseLook, while AccTest stays on from
    /// InitMouseLook.
    /// </summary>
    void Awake()
    {
        Instance = this;
        InitMouseLook();
        GameResume();
        mMapIndex = -1;
        // Starts on the cheapest rendering path; Start switches to Forward when quality is High or
        // above.
        Camera.main.renderingPath = RenderingPath.VertexLit;
    }


    void Start()
    {
        if (QualityManager.GetCurrentQuality() >= QualityManager.Quality.High)
            Camera.main.renderingPath = RenderingPath.Forward;
    }

    /// <summary>
    /// Time.timeScale is global and outlives this object, so leaving a scene while paused would
    /// keep the next scene frozen.
    /// </summary>
    void OnDestroy()
    {
        if (Time.timeScale == 0.0f)
            Time.timeScale = 1.0f;
    }

    void UpdateDevice()
    {

	}

    /// <summary>
    /// Random.Range with ints excludes the maximum, so each index from 0 to Length-1 can be picked;
    /// the array needs at least one entry.
    /// </summary>
    public Vector3 GetSnowCreatePoint()
    {
        return m_SnowCreatePos[Random.Range(0, m_SnowCreatePos.Length)].position;
    }

    public bool GetIsRain ()
	{
		return mWeahter == WeatherType.RAIN;
	}

    /// <summary>
    /// Setting it rebuilds the environment for map 0, 1 or 2 and throws for any other value. Each
    /// assignment, even of the current value, rolls the weather again and reapplies lights and
    /// materials. Only the skybox reload is skipped when the value is unchanged.
    /// </summary>
    public int mapIndex
    {
        get
        {
            return mMapIndex;
        }
        set
        {
            if (value >= 0 && value <= 2)
            {
                if (mMapIndex != value)
                {
                    SetSkyBox(value);
                }
                mMapIndex = value;
                // The effect objects are created lazily on the first assignment, and a non-null
                // m_Snow is the sign that AddEnvironment has already run.
                if (m_Snow == null)
                {
                    AddEnvironment();
                }
                // The reset must come first so effects from the previous map or weather are
                // switched off. RandWeather must come before SetEnvironment and SetEnemyMaterial,
                // which both read the new weather.
                ResetEnvironment();
                RandWeather();
                SetEnvironment();
                SetEnemyMaterial();
                // Map 0 puts the water trigger on the water layer; maps 1 and 2 put it on dust.
                m_WaterCollider.layer = mapIndex == 0 ? LayerMask.NameToLayer("water") : LayerMask.NameToLayer("dust");
                ParticleManager.Instance.ChangeMaterial();
                // Listeners to MapIndexChanged run only after all of the environment state above
                // is in place.
                Messenger.Invoke("MapIndexChanged");
            }
            else
            {
                throw new System.Exception("Map Index illegal");
            }
        }
    }

    /// <summary>
    /// The old skybox is destroyed at once. The prefab for the map (0 sand, 1 snow, 2 city) is
    /// loaded from Game/SkyBox with an _512 suffix, placed at the camera, rotated (270, 180, 0) and
    /// parented to mStaticParent. UnloadUnusedAssets then releases assets that are no longer
    /// referenced.
    /// </summary>
    private void SetSkyBox(int _mapIndex)
    {
        string[] s = new string[] { "SandSkybox", "SnowSkybox", "CitySkybox" };
        if (mSkyBoxObj != null)
            DestroyImmediate(mSkyBoxObj);
        GameObject skyboxPrefab = Resources.Load("Game/SkyBox/" + s[_mapIndex] + "_512", typeof(GameObject)) as GameObject;
        mSkyBoxObj = GameObject.Instantiate(skyboxPrefab, Camera.main.transform.position, Quaternion.Euler(new Vector3(270, 180, 0))) as GameObject;
        mSkyBoxObj.transform.parent = mStaticParent;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Instantiates each effect prefab from Game/Environment at the origin under mDynamicParent and
    /// stores it in its field, replacing any inspector value. m_Smoke must already have at least
    /// two slots, because elements 0 and 1 are written by index.
    /// </summary>
    void AddEnvironment()
    {
        GameObject snowPrefab = Resources.Load("Game/Environment/Snow", typeof(GameObject)) as GameObject;
        m_Snow = GameObject.Instantiate(snowPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_Snow.transform.parent = mDynamicParent;

        GameObject dustParticleObjectPrefab = Resources.Load("Game/Environment/BeachFx", typeof(GameObject)) as GameObject;
        m_DustParticleObject = GameObject.Instantiate(dustParticleObjectPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_DustParticleObject.transform.parent = mDynamicParent;

        GameObject cityFxPrefab = Resources.Load("Game/Environment/CityFx", typeof(GameObject)) as GameObject;
        m_CityFx = GameObject.Instantiate(cityFxPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_CityFx.transform.parent = mDynamicParent;

        GameObject rainPrefab = Resources.Load("Game/Environment/Rain", typeof(GameObject)) as GameObject;
        m_Rian = GameObject.Instantiate(rainPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_Rian.transform.parent = mDynamicParent;

        GameObject waterPrefab = Resources.Load("Game/Environment/Water", typeof(GameObject)) as GameObject;
        m_Water = GameObject.Instantiate(waterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_Water.transform.parent = mDynamicParent;

        GameObject smokePrefab = Resources.Load("Game/Environment/YanWu", typeof(GameObject)) as GameObject;
        m_Smoke[0] = GameObject.Instantiate(smokePrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_Smoke[0].transform.parent = mDynamicParent;

        GameObject smokePrefab1 = Resources.Load("Game/Environment/YanWu1", typeof(GameObject)) as GameObject;
        m_Smoke[1] = GameObject.Instantiate(smokePrefab1, Vector3.zero, Quaternion.identity) as GameObject;
        m_Smoke[1].transform.parent = mDynamicParent;

        GameObject odrazPrefab = Resources.Load("Game/Environment/odraz", typeof(GameObject)) as GameObject;
        m_Odraz = GameObject.Instantiate(odrazPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        m_Odraz.transform.parent = mDynamicParent;
    }

    // 重置环境变量
    void ResetEnvironment()
    {
        // Every effect starts inactive, and the Set*Environment methods turn on only the ones for
        // the current map and weather.
        m_DustParticleObject.SetActive(false);
        SetSmokeActive(false);
        m_Water.SetActive(false);
        m_Flare.SetActive(false);
        m_Odraz.SetActive(false);
        m_Rian.SetActive(false);
        m_Snow.SetActive(false);
        m_CityFx.SetActive(false);
    }
    // 设置环境变量
    void SetEnvironment()
    {
        // m_FlarePos is indexed by map, so it needs three entries; the flare is moved even when it
        // stays hidden.
        m_Flare.transform.position = m_FlarePos[mMapIndex];
        switch (mapIndex)
        {
            case 0:
                SetBeachEnvironment();
                break;
            case 1:
                SetSnowEnvironment();
                break;
            case 2:
                SetCityEnvironment();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Map 0 shows water in both weathers. Rain adds rain with colour set 1; sun adds flare,
    /// reflection, smoke and dust with colour set 0.
    /// </summary>
    void SetBeachEnvironment()
    {
        m_Water.SetActive(true);
        if (mWeahter == WeatherType.RAIN)
        {
            m_Rian.SetActive(true);
            SetLightAndAmbient(1);
        }
        else
        {
            m_Flare.SetActive(true);
            m_Odraz.SetActive(true);
            SetSmokeActive(true);
            m_DustParticleObject.SetActive(true);
            SetLightAndAmbient(0);
        }
    }

    /// <summary>
    /// Colour sets used: 0 and 1 for desert sun and rain, 2 for snow, and 3 and 4 for city sun and
    /// rain, so all three colour arrays need five entries. mSkyBoxObj must already exist, and the
    /// first map assignment creates it through SetSkyBox.
    /// </summary>
    void SetLightAndAmbient(int index)
    {
        m_DirectionalLight.color = m_LightColor[index];
        RenderSettings.ambientLight = m_AmbientLightColor[index];
        Material[] ms = mSkyBoxObj.renderer.materials;
        foreach (Material m in ms)
        {
            m.color = m_SkyBoxColor[index];
        }
    }

    /// <summary>
    /// Map 1 uses colour set 2 in both weathers; snow shows snowfall, and sun shows the flare.
    /// </summary>
    void SetSnowEnvironment()
    {
        SetLightAndAmbient(2);
        if (mWeahter == WeatherType.SNOW)
        {
            m_Snow.SetActive(true);
        }
        else
        {
            m_Flare.SetActive(true);
        }
    }

    /// <summary>
    /// Map 2 shows rain with colour set 4 when raining; otherwise it shows dust and city effects
    /// with set 3.
    /// </summary>
    void SetCityEnvironment()
    {
        if (mWeahter == WeatherType.RAIN)
        {
            m_Rian.SetActive(true);
            SetLightAndAmbient(4);
        }
        else
        {
            m_DustParticleObject.SetActive(true);
            m_CityFx.SetActive(true);
            SetLightAndAmbient(3);
        }
    }
    // 设置烟雾是否激活
    private void SetSmokeActive(bool active)
    {
        // Only the two smoke objects that AddEnvironment creates are touched.
        m_Smoke[0].SetActive(active);
        m_Smoke[1].SetActive(active);
    }
    // 随机天气模式
    public void RandWeather()
    {
        // Maps 0 and 2 share the sun-or-rain roll, and map 1 rolls sun or snow. While the index is
        // still -1, nothing changes.
        switch (mapIndex)
        {
            case 0:
                RandSandWeather();
                break;
            case 1:
                RandSnowWeather();
                break;
            case 2:
                RandSandWeather();
                break;
            default:
                break;
        }
    }

    void RandSandWeather()
    {
        // Random.Range(0, 100) yields 0 to 99, so 26 to 99 gives sun (74%) and 0 to 25 gives rain
        // (26%).
        if (Random.Range(0, 100) > 25)
        {
            mWeahter = WeatherType.SUN;
        }
        else
        {
            mWeahter = WeatherType.RAIN;
        }

        // Applied after the roll, so sun wins whenever the tutorial is needed.
        if(TutorialManager.GetNeedTurorial())
            mWeahter = WeatherType.SUN;
    }

    void RandSnowWeather()
    {
        // 51 to 99 gives sun (49%); 0 to 50 gives snow (51%).
        if (Random.Range(0, 100) > 50)
        {
            mWeahter = WeatherType.SUN;
        }
        else
        {
            mWeahter = WeatherType.SNOW;
        }
    }

    /// <summary>
    /// Both components must be on the main camera. As written the flag ends up true, so this step
    /// enables AccTest and disables MouseLook on every platform.
    /// </summary>
    public void InitMouseLook()
    {
        mMouseLook = Camera.main.GetComponent<MouseLook>();
        mAccTest = Camera.main.GetComponent<AccTest>();
        bool isAccTest = false;
        isAccTest = true;
        if (isAccTest)
        {
            mMouseLook.enabled = false;
            mAccTest.enabled = true;
        }
        else
        {
            mMouseLook.enabled = true;
            mAccTest.enabled = false;
        }
    }
    /// <summary>
    /// 判断是鼠标还是陀螺仪装置
    /// </summary>
    /// <returns>true为鼠标陀螺仪装置</returns>
    public static bool GetIsDevice()
    {
        // Android and iOS players count as devices, and other platforms do not; GameDataManager
        // also uses this to choose its storage folder.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            return true;
        else
            return false;
    }

    /// <summary>
    /// On devices the flag applies only while PublicStaticManage._checkIsOpenBox is true, and
    /// otherwise AccTest is forced on. On other platforms MouseLook follows the flag.
    /// </summary>
    public void SetMouseEnable(bool enable)
    {
        if (GetIsDevice())
        {
            if (PublicStaticManage._checkIsOpenBox)
                mAccTest.enabled = enable;
            else
				mAccTest.enabled = true;
        }
        else
        {
            mMouseLook.enabled = enable;
        }
    }

    /// <summary>
    /// Only the desert tells weathers apart, so the snow map and the city use one colour each
    /// whatever the weather.
    /// </summary>
    void SetEnemyMaterial()
    {
        // Color slots: 0 desert sun, 1 desert rain, and 1 + mapIndex gives 2 for snow and 3 for
        // city, so the arrays need four entries.
        if (mapIndex == 0)
        {
            // 沙漠
            if (mWeahter == WeatherType.SUN)
            {
                for (int i = 0; i < m_SoldierMaterial.Length; i++)
                    m_SoldierMaterial[i].color = m_SoliderMaterialColor[0];
                for (int i = 0; i < m_MeshMaterials.Length; i++)
                    m_MeshMaterials[i].color = m_MeshMaterialColor[0];
            }
            else
			{
                for (int i = 0; i < m_SoldierMaterial.Length; i++)
                    m_SoldierMaterial[i].color = m_SoliderMaterialColor[1];
                for (int i = 0; i < m_MeshMaterials.Length; i++)
                    m_MeshMaterials[i].color = m_MeshMaterialColor[1];
			}
        }
        else
        {
            for (int i = 0; i < m_SoldierMaterial.Length; i++)
                m_SoldierMaterial[i].color = m_SoliderMaterialColor[1 + mapIndex];
            for (int i = 0; i < m_MeshMaterials.Length; i++)
                m_MeshMaterials[i].color = m_MeshMaterialColor[1 + mapIndex];
        }
    }

    public static bool getGamePause()
    {
        return isGamePause;
    }

    /// <summary>
    /// Freezes time with timeScale 0 and turns off camera input; on devices AccTest stays on while
    /// _checkIsOpenBox is true. It then disables the HUD buttons and notifies the stage info, so
    /// HUDController.Instance must exist.
    /// </summary>
    public static void GamePause()
    {
        isGamePause = true;
        Time.timeScale = 0.0f;
        if (GetIsDevice())
        {
            if (PublicStaticManage._checkIsOpenBox)
                instance.mAccTest.enabled = true;
            else
                instance.mAccTest.enabled = false;
        }
        else
        {
            instance.mMouseLook.enabled = false;
        }
        HUDController.Instance.SetBtnEnable(false);
        DataCentral.Visitor.StageInfo.PauseGame(null);
    }

    public static void SetCameraEnable(bool flag)
    {
        if (GetIsDevice())
        {
            if (PublicStaticManage._checkIsOpenBox)
                instance.mAccTest.enabled = flag;
            else
                instance.mAccTest.enabled = true;
        }
        else
        {
            instance.mMouseLook.enabled = flag;
        }
    }

    /// <summary>
    /// Reverses GamePause. Time runs at 1 again and the platform's input component is enabled
    /// whatever _checkIsOpenBox says; unlike GamePause, it sends nothing to the stage info.
    /// </summary>
    public static void GameResume()
    {
        isGamePause = false;
        Time.timeScale = 1.0f;
        if (GetIsDevice())
            instance.mAccTest.enabled = true;
        else
        {
            instance.mMouseLook.enabled = true;
        }
        HUDController.Instance.SetBtnEnable(true);
    }

    public GameObject GetChooseSplineRoot()
    {
        // Any index from 0 to Length-1 can be picked, so the array must not be empty.
        return m_ChooseSplineRoots[Random.Range(0, m_ChooseSplineRoots.Length)];
    }
}
