/// <summary>
/// 正常C#类 先不改成不能继承
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonNoMono<T> where T : new()
{
    private static T mInstance = default(T);
    private static object _lock = new object();

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                // For a reference type, the first call builds one instance with new T() under the
                // lock. For a value type, this check is always false.
                if (mInstance == null)
                {
                    //类型T的默认构造函数创建一个类的实例   
                    mInstance = default(T) != null ? default(T) : new T();
                }
                return mInstance;
            }
        }
    }
}
