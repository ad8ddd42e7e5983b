/*
 * Creates one T through its parameterless constructor on the first read of Instance, then returns
 * that same object on every later read.
 */
namespace NorberoEngine
{
    /// <summary>
    /// 单例基类：Instance 第一次取用时创建唯一的实例，之后总是返回同一个。
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
