/*
 * Moves the ball's parent transform to one of five fixed spawn points, chosen by the order index,
 * which must be set before SetPathWithOutParent runs.
 */
using UnityEngine;
///<summary>
///球
///</summary>
public class BallController : BaseEnemy
{
    /// <summary>
    /// 球的序号
    /// </summary>
    private int _order;
    /// <summary>
    /// 出生位置
    /// </summary>
    private Vector3[] Pos = 
	{
				      new Vector3(-11.78f, 0.46f, 0),
				      new Vector3(-5.27f, -0.89f, 0),
				      new Vector3(0f, 0f, 3f),
				      new Vector3(6.62f, 0.78f, 1),
				      new Vector3(13.3f, -0.76f, 0)
				  };
    public int order
    {
        get
        {
            return _order;
        }
        set
        {
            _order = value;
        }
    }

    public override void SetPathWithOutParent()
    {
        // order must be 0 to 4; any other value throws IndexOutOfRangeException.
        transform.parent.position = Pos[order];
    }
}
