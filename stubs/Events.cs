// Stand-in for Unity's UnityEvent family (UnityEngine.Events): listeners added at run time, called in
// order on Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [System.Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                call();
        }
    }

    [System.Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var call in calls.ToArray())
                call(arg0);
        }
    }

    [System.Serializable]
    public class UnityEvent<T0, T1>
    {
        private readonly List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var call in calls.ToArray())
                call(arg0, arg1);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Stand-in for Unity's SceneManager: a load is carried out at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>
    /// Stand-in for Unity's attribute that keeps a renamed field's saved value.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class FormerlySerializedAs : System.Attribute
    {
        public FormerlySerializedAs(string oldName)
        {
            this.oldName = oldName;
        }

        public string oldName { get; }
    }
}
