/*
 * Relays damage from OnDamage to OnHit subscribers with weapon type and amount, and tells physics
 * to ignore every collision this collider meets.
 */
using UnityEngine;

//enemy的碰撞器管理
public class EnemyHealth : MonoBehaviour {
    public delegate void EventHandler(int weaponType,int hit);
	public event EventHandler OnHit;
    public void OnDamage(int weaponType,int damage)
    {
        if (OnHit != null) 
	    OnHit(weaponType,damage);
    }

    //我们会遇到一个问题试图在碰撞体接触上发生碰撞. 怎样才能避免物理引擎发生碰撞，但仍然使物体互相穿过或者当他们发生碰撞时发生器触发器事件? 
    //解决方案是忽略碰撞。-暂时不需要Collider的碰撞效果
    void OnCollisionEnter(Collision other){
        Physics.IgnoreCollision (this.collider, other.collider);
    }

} 
