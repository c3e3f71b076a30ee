// Stand-in for UnityEngine's renderers, camera and audio (Unity can't be had here): nothing is drawn or heard;
// the values the game sets are kept, audio is silent, and screen and world points coincide.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
        static Camera last;

        // The camera added last; one is made when there is none.
        public static Camera main
        {
            get
            {
                if (last == null || !last.gameObject.IsLive) new GameObject("Main Camera").AddComponent<Camera>();
                return last;
            }
        }

        internal override void OnAttach() { last = this; }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { }
    }
}
