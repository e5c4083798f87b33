// Stands in for the Android runtime's Java classes: a static call is written to the log.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("CallStatic: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
