using UnityEngine;

public abstract class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour {
    public bool DestroyOnLoad = false;

    public static T Instance { get; private set; }

    protected void Awake() {
        if (Instance == null) {
            // we are the first.
            Instance = this as T;

            if (!DestroyOnLoad) {
                if (transform.parent != null) {
                    // We only want GameObjects that do not have parents, see:
                    // http://unity3d.com/support/documentation/ScriptReference/Object.DontDestroyOnLoad.html
                    DontDestroyOnLoad(transform.root.gameObject);
                }
                // So the script component will not be destroyed when it is loaded to a new scene.
                DontDestroyOnLoad(gameObject);
            }
        }
        else if (Instance != this) {
            // we already has an instance. All new instances must copy the fields from the "old" instance,
            //  initialize the "old" instance - and then self-destruct.
            CopyFieldsToInstance();
            Destroy(gameObject);
            return;
        }

        // yes, we really need to call this
        AwakeDone();
    }

    protected void OnDestroy() {
        // Was I - the current instance - destroyed via Unitys Destroy?
        // 
        // When Unity destroys our singleton objects during game termination it may
        // destry the static variable refering to this instance before destroying 
        // this instance. Note that static variables are NOT destroyed when Unity 
        // reloads a level. Because of this it is important that OnDestroy checks that
        // the Instance is this instance before setting Instance to null.
        if (Instance == this) {
            Instance = null;
            OnDestroyDone();
        }
    }

    protected void OnLevelWasLoaded(int level) {
        if (DestroyOnLoad && gameObject.scene.buildIndex != level) {
            Destroy(gameObject);
        }
    }

    protected virtual void AwakeDone() {}

    protected virtual void OnDestroyDone() {}

    protected virtual void CopyFieldsToInstance() {}
}
