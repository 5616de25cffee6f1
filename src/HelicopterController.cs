/*
 * Flies an enemy helicopter along a Bezier curve from its spawn point and removes it when the
 * flight ends. SetPathWithOutParent must run before movement, because it builds the curve and
 * resets the clock. Update then advances the helicopter along the curve while the state is
 * ENEMY_MOVE, and switching to ENEMY_MISSING leads StateChanged to destroy it.
 */
using UnityEngine;
/// <summary>
/// 直升机控制
/// </summary>
public class HelicopterController : BaseEnemy
{
    private Vector3 endPos;//结束位置
    private Vector3 startPos;//开始位置

    private Bezier curveBezier;//curve
    public float aerialtime;//直升机停留时间
    private float time;



    protected override void Awake()
    {
        //重写方法
        base.Awake();
        startPos = cacheTransform.position;
    }

    protected override void Update()
    {
        //直升机飞行的方法
        LineFly();
    }

    public override Vector3 GetHatchPos()
    {
        //建造TNT的世界坐标
        return new Vector3(cacheTransform.position.x, cacheTransform.position.y - 2, cacheTransform.position.z + 2);
    }

    /// <summary>
    /// 直升机飞行
    /// </summary>
    private void LineFly()
    {
        if (enemyState == ENEMYSTATE.ENEMY_MOVE)
        {
            time += Time.deltaTime;
            // The flight ends 2 seconds early, so the curve is sampled only up to
            // (aerialtime-2)/aerialtime; with aerialtime 10 it stops at 0.8.
            if (time < aerialtime - 2)
            {
                Vector3 targetPosition = curveBezier.GetPointAtTime(time / aerialtime);
                // Skips the rotation on a zero-length step, which LookRotation cannot face.
                if (targetPosition - cacheTransform.position != Vector3.zero)
                    cacheTransform.rotation = Quaternion.LookRotation(targetPosition - cacheTransform.position);
                cacheTransform.position = targetPosition;
            }
            else
            {
                enemyState = ENEMYSTATE.ENEMY_MISSING;
            }
        }
    }

    protected override void StateChanged()
    {
        if (enemyState == ENEMYSTATE.ENEMY_MISSING)//状态等于ENEMY_MISSING
        {
            //删除
            DestroyGameObject();
        }
    }

    public override void SetPathWithOutParent()
    {
        cacheTransform.position = startPos + UnityEngine.Random.Range(-2f, 2f) * Vector3.one;//位置
        cacheTransform.rotation = Quaternion.Euler(new Vector3(0, 270, 0));//角度
        time = 0; //从0秒开始

        endPos = cacheTransform.position + cacheTransform.forward * 100 - Vector3.forward * 50; //结束位置
        // The integer overload of Random.Range gives the control point a z of 60 to 79.
        curveBezier = new Bezier(startPos, new Vector3(0, 0, Random.Range(60, 80)), Vector3.zero, endPos);//创建贝赛尔曲线
    }
}
