/*
 * Gives each MonoBehaviour subclass one shared instance: Instance reuses a component already in
 * the scene or builds a new GameObject carrying one, and Awake records the first instance and
 * keeps it across scene loads.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    protected MonoSingleton() { }

    static MonoSingleton()
    {
    }

    private static T m_Instance;
    public static T Instance
    {
        get {
            if (m_Instance == null) {
                m_Instance = Object.FindObjectOfType(typeof (T)) as T;
                if (m_Instance == null) {
                    m_Instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    // Init runs only for instances created here, not for ones found in the scene.
                    m_Instance.Init();
                }
            }

            return m_Instance;
        }
    }

    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this as T;

            DontDestroyOnLoad(gameObject);
        }
    }

    //! 在Awake调用之后再继续调整
    public virtual void Init()
    {
    }

    void OnApplicationQuit() {
        m_Instance = null;
    }
}
