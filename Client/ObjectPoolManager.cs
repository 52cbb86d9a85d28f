using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// \brief Is a instance of UnitySingleton
/// 		- provides object exemplars
[AddComponentMenu("Manager/ObjectPoolManager")]
public class ObjectPoolManager : UnitySingleton<ObjectPoolManager>
{
	#region members
    [System.Serializable]
    public class ObjectPoolEntry
    {
		public GameObject Prefab; //<- Prefab that will be instantiated when pool is empty
		
		[HideInInspector]
		public GameObject Holder;
		
		[SerializeField]
		public int Count;//<- How many objects are instantiated on pool initializing
		
		public bool ExpandOnEmpty; //<- will Instantiate a replacement if list is empty, when object is requested
    }
	public ObjectPoolEntry[] Pools;
	
    [HideInInspector]
    public List<GameObject>[] Pool;
    protected GameObject ContainerObject;
	#endregion members
#region ObjectPoolInitialized EventHandling
    public delegate void ObjectPoolInitialized();
    /// \brief ObjectPoolInitialized event with documentation for event handler signature
    public event ObjectPoolInitialized OnObjectPoolInitialized;
#endregion
	#region MonoBehaviour implementation
    private void Start()
    {
        ContainerObject = new GameObject("ObjectPool");
        ContainerObject.transform.parent = transform;

        Pool = new List<GameObject>[Pools.Length];

        StartCoroutine(FillPools());
    }
	#endregion
	#region implementation
    private IEnumerator FillPools()
    {
        for (int i = 0; i < Pools.Length; i++)
        {
            ObjectPoolEntry objectPrefab = Pools[i];
            Pool[i] = new List<GameObject>();

			GameObject holder = null;
            for (int j = 0; j < objectPrefab.Count; j++)
            {
                GameObject prefab = Instantiate(objectPrefab.Prefab) as GameObject;
                prefab.name = objectPrefab.Prefab.name;
				if (holder == null && objectPrefab.Holder == null) //<- define a holder if none exist
				{
					holder = new GameObject(prefab.name);
                    holder.transform.parent = ContainerObject.transform;
					objectPrefab.Holder = holder;
				}
				PoolObject (prefab);
                yield return null;
            }
        }
        
        if (OnObjectPoolInitialized != null)
            OnObjectPoolInitialized();
    }

    /// \brief Request specific object type from pool
	/// \return a GameObject
    public GameObject GetObjectForType(string objectType, bool enabled = true)
    {
        for (int i = 0; i < Pools.Length; i++)
        {
            GameObject prefab = Pools[i].Prefab;
            if (prefab.name == objectType)
            {
                if (Pool[i].Count > 0)
                {
                    GameObject go = Pool[i][0];
                    Pool[i].RemoveAt(0);
                    go.transform.parent = null;
					go.SetActiveRecursively(enabled);
                    return go;
                }
                else if (Pools[i].ExpandOnEmpty)
                {
                    GameObject prefabPool = Instantiate(Pools[i].Prefab) as GameObject;
                    prefabPool.name = Pools[i].Prefab.name;
                    Pool[i].Add(prefabPool);
                    return GetObjectForType(objectType,enabled);
                }
            }
        }
        return null;
    }
	/// \brief pools an gameObject that was requested
	/// \param obj gameobect to pool
    public void PoolObject(GameObject obj)
    {
        for (int i = 0; i < Pools.Length; i++)
        {
            if (Pools[i].Prefab.name == obj.name)
            {
				obj.SetActiveRecursively(false);
				if (Pools[i].Holder == null) //<- define a holder if none exist
				{
					Pools[i].Holder = new GameObject(obj.name);
					Pools[i].Holder.transform.parent = ContainerObject.transform;
				}
                obj.transform.parent = Pools[i].Holder.transform;
                Pool[i].Add(obj);
                return;
            }
        }
    }
	#endregion
}
