using UnityEngine;
/// <summary>
/// 空中轰炸弹片
/// </summary>
public class AirAttackShell : MonoBehaviour
{

    public GameObject _expPrefab;//爆炸效果
    private Transform _transform;
    // Use this for initialization
    void Start()
    {
        _transform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Below y 0 the shell explodes once. Destroying it stops further Update calls.
        if (_transform.position.y < 0)
        {
            //实例化爆炸效果
            Instantiate(_expPrefab, _transform.position, Quaternion.identity);
            //删除本身
            Destroy(gameObject);
        }
    }
}
