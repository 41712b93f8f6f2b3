/*
 * Generic base that gives each component type T one static reference through inst: an empty
 * reference is filled by FindObjectOfType, the first instance to wake claims it and gets Init, and
 * disable, quit or Remove clear it so the next read searches the scene again.
 */
using UnityEngine; 

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {
    //====================================================Variables
    private static T _instance; 
    static public T inst  { 
        get {
            if( _instance == null ) {
                _instance = FindObjectOfType( typeof(T) ) as T;
            }
            return _instance;
        }
    }

	//====================================================Public Functions
    void Awake() {
            if ( _instance == null ) {
                _instance = this as T;
                _instance.Init();
            }
    }
    public virtual void Init() {
    }
    void OnApplicationQuit () {
        _instance = null;
    }
    public virtual void OnDisable() {
        // static and stay alive during level loading, manully clear it
        _instance = null;
    }
    public virtual void Remove()
    {
        _instance = null;
    }
}
