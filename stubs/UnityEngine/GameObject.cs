// Stand-in for UnityEngine's GameObject (Unity can't be had here): a named, tagged node of the scene with
// its Transform, its components and its own active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        // An asset (marked by Engine.Prefab, or under one) never lives in the scene.
        internal bool IsAsset { get { return asset || (!(transform.parent is null) && transform.parent.gameObject.IsAsset); } }
        internal bool IsLive { get { return !destroyed && !IsAsset; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        internal void SetActiveQuietly(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            T component = Attach((T)Activator.CreateInstance(typeof(T), true));
            if (component is MonoBehaviour behaviour) Engine.TryAwake(behaviour);
            return component;
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.owner = this;
            components.Add(component);
            component.OnAttach();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        // Itself first, then its children depth first, inactive ones included.
        public T GetComponentInChildren<T>()
        {
            // Unity's parameterless overload skips inactive objects, while this stub returns
            // matches on them too.
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        // A live object of that name that is active in the hierarchy; the one created last wins.
        public static GameObject Find(string name)
        {
            // Names are compared whole, so "A/B" matches only an object literally named that,
            // unlike Unity, which reads '/' as a hierarchy path.
            for (int i = Engine.objects.Count - 1; i >= 0; i--)
            {
                GameObject go = Engine.objects[i];
                if (go.name == name && go.IsLive && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal override void Kill()
        {
            if (destroyed) return;
            destroyed = true;
            for (int i = transform.childCount - 1; i >= 0; i--) transform.GetChild(i).gameObject.Kill();
            foreach (Component c in components.ToArray()) if (!(c is Transform)) c.Kill();
            Engine.StopCoroutinesUnder(this);
            transform.destroyed = true;
            transform.Link(null);
            Engine.objects.Remove(this);
        }
    }
}
