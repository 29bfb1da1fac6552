// Stand-in for the engine's smaller modules: UnityEngine.UI (images, raw images, sliders),
// TMPro (the text package's input fields and labels), UnityEngine.SceneManagement (loads through
// Motor's build list) and UnityEngine.AI (agents walking on the ground plane y=0).
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float dolu = 1f;
        public float fillAmount { get => dolu; set => dolu = Mathf.Clamp01(value); }
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Slider : Behaviour
    {
        float deger;
        public float value { get => deger; set => deger = Mathf.Clamp01(value); }
    }
}

namespace TMPro
{
    public class TMP_InputField : Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Takes effect at the end of the frame; a later request in the same frame stands.
        public static void LoadScene(int sceneBuildIndex) => Motor.istenenSahne = sceneBuildIndex;
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { sahne = sceneBuildIndex };
            Motor.yuklemeler.Add(op);
            return op;
        }
        internal static void Yuklendi(int no) => sceneLoaded?.Invoke(new Scene { buildIndex = no }, LoadSceneMode.Single);
        internal static void Temizle() => sceneLoaded = null;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3 hedef;
        bool hedefVar;

        public bool SetDestination(Vector3 target)
        {
            hedef = target;
            hedefVar = true;
            return true;
        }

        internal void Yuru()
        {
            if (!hedefVar || isStopped) return;
            Vector3 fark = hedef - transform.position;
            fark.y = 0;
            float adim = speed * Time.deltaTime;
            transform.position += fark.magnitude <= adim ? fark : fark.normalized * adim;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // The walkable ground is the plane y=0.
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }
}
