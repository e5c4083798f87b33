/// <summary>
/// Plain class singleton: the one instance is made on first use and lives for the whole run.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}
