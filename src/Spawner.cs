/*
 * Pools instances per prefab and tracks live objects by integer key. Spawn takes a free or new
 * instance from InstantiateGameObject and records it under its key. SpawnerDestroy releases an
 * object by deactivating it, and SpawnerDestroyWithObstacle releases one by moving it to z 10000;
 * either way the object becomes reusable. Every static call goes through the instance set in
 * Awake, so Awake must run first.
 */
using UnityEngine;
using System.Collections;
using SimpleJson;

public class Spawner : MonoBehaviour
{
		
		static Spawner instance;		
		private ArrayList prefabCaches ;
		private Hashtable gameObjectPool = new Hashtable(); 
		
		
		void Awake ()
		{
				instance = this;
				prefabCaches = new ArrayList();
		}
		void OnDisable()
		{
		        // This only forgets the pooled objects; it does not destroy them, unlike
		        // SpawnerDestroyAll.
		        gameObjectPool.Clear();
				if(prefabCaches != null)
				{
					prefabCaches.Clear();
				}
		}
	
		public static void SpawnerDestroyAll()
		{
				for (int i=0; i<instance.prefabCaches.Count ; i++) {
						ObjectCache cache = (ObjectCache)instance.prefabCaches [i];
						for (int j = 0 ; j<cache.GOs.Count ; j++) {
								GameObject go = (GameObject)cache.GOs [j];
								Destroy(go);
						}
				}
				instance.gameObjectPool.Clear();
				if(instance.prefabCaches != null)
				{
					instance.prefabCaches.Clear();
				}
		}
	
		public static GameObject GetGameObjectByIndex (int i)
		{
				if (instance.gameObjectPool.ContainsKey(i)) {
						return (GameObject)instance.gameObjectPool[i];
				}
				QualityManager.CFDebugError("can not find enemy by index");
				return null;
		} 

		public static GameObject Spawn (GameObject prefab, Vector3 pos, Quaternion rotation, int index) {
				//add game object by key
				if (instance.gameObjectPool.ContainsKey(index)) {
						//trace the error
						QualityManager.CFDebugError ("Table ContainsKey");
				}
				GameObject go  = InstantiateGameObject(prefab,pos,rotation);
				// A duplicate index is logged above, and then Hashtable.Add throws
				// ArgumentException because it rejects duplicate keys.
				instance.gameObjectPool.Add (index, go);
				return go;
		}
		
		public static void SpawnerDestroy(GameObject prefab, int key){
				prefab.SetActive(false);
				instance.gameObjectPool.Remove (key);
		}
	
		public static void SpawnerDestroyWithObstacle(GameObject go, int key){
				go.transform.position = new Vector3 (0,0,10000);
				instance.gameObjectPool.Remove (key);			
		}
	
		private static GameObject InstantiateGameObject(GameObject prefab, Vector3 pos, Quaternion rotation){
				ObjectCache tpCache = null;
				// According cache
				for (int i=0; i<instance.prefabCaches.Count ; i++) {
						// Each prefab gets at most one cache, because a new cache is added only
						// when none matches.
						if (prefab == ((ObjectCache)instance.prefabCaches [i]).prefab) {
								tpCache = (ObjectCache)instance.prefabCaches [i];
						}
				}
				//if has not this cache
				if (tpCache == null) {
						tpCache = new ObjectCache ();
						tpCache.GOs = new ArrayList ();			
						GameObject newGO = Instantiate(prefab, pos,rotation) as GameObject;
						tpCache.prefab = prefab;
						tpCache.GOs.Add (newGO);
						instance.prefabCaches.Add (tpCache);
						return newGO;
				}
				//if has cache
				for (int j = 0; j < tpCache.GOs.Count; j++) {
						GameObject tpGO = (GameObject)tpCache.GOs [j];
						// An object counts as free if it is inactive or its z is above 1000. For
						// example, an object parked at z 10000 is still active but can be reused.
						if (tpGO.activeInHierarchy && tpGO.transform.position.z <= 1000) {
								continue;
						}
						tpGO.transform.position = pos;		
						tpGO.transform.rotation = rotation;	
						tpGO.SetActive(true);
						return tpGO;
				}
				//if have no recycle game object
				GameObject newGO2 = Instantiate(prefab, pos,rotation) as GameObject;
				tpCache.GOs.Add (newGO2);
				return newGO2;				
		
		}

		/// <summary>
		/// The pooled instances of one prefab.
		/// </summary>
		class ObjectCache
		{
				public GameObject prefab;
				public ArrayList GOs;
		}
}
