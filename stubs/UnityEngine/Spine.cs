// Stand-in for the Spine runtime and Spine-Unity (no skeleton assets can be had here): skins and attachments
// are kept, animation events are what the scene declares on the SkeletonAnimation, and there are no bones.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

    public class EventData
    {
        public string name;
        public EventData(string name) { this.name = name; }
    }

    public class Event
    {
        public Event(EventData data) { Data = data; }
        public EventData Data { get; }
    }

    public class Bone
    {
        public float WorldX { get; }
        public float WorldY { get; }
    }

    public class Skeleton
    {
        readonly Dictionary<string, string> attachments = new Dictionary<string, string>();
        public string Skin { get; private set; }
        public void SetSkin(string skinName) { Skin = skinName; }
        public void SetAttachment(string slotName, string attachmentName) { attachments[slotName] = attachmentName; }
        public string GetAttachment(string slotName) { return attachments.TryGetValue(slotName, out string a) ? a : null; }
        public IReadOnlyDictionary<string, string> Attachments { get { return attachments; } }

        public Bone FindBone(string boneName) { return null; }
    }

    public class AnimationState
    {
        // Animations set, oldest first; one set later in the same frame replaces the one set before it.
        readonly List<(string name, int track, bool loop, int frame)> queue = new List<(string, int, bool, int)>();
        string current;

        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            current = animationName;
            if (queue.Count > 0 && queue[queue.Count - 1].frame == Engine.frameCount) queue.RemoveAt(queue.Count - 1);
            queue.Add((animationName, trackIndex, loop, Engine.frameCount));
        }

        public override string ToString() { return current ?? "<none>"; }

        // Animations set in earlier frames fire their events, then Complete if not looping and not cut off.
        internal void Advance(Dictionary<string, string[]> events)
        {
            while (queue.Count > 0 && queue[0].frame < Engine.frameCount)
            {
                var a = queue[0];
                queue.RemoveAt(0);
                if (events != null && events.TryGetValue(a.name, out string[] names))
                    foreach (string n in names) Event?.Invoke(this, a.track, new Event(new EventData(n)));
                bool cutOff = queue.Count > 0 && queue[0].frame < Engine.frameCount;
                if (!a.loop && !cutOff) Complete?.Invoke(this, a.track, 1);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        Skeleton skeletonInstance;
        AnimationState stateInstance;

        public float timeScale = 1f;
        // Stand-in for the skeleton asset: animation -> the events it fires.
        public Dictionary<string, string[]> events = new Dictionary<string, string[]>();

        public Skeleton skeleton { get { return skeletonInstance ??= new Skeleton(); } }
        public AnimationState state { get { return stateInstance ??= new AnimationState(); } }

        void Update() { state.Advance(events); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpineAnimation : Attribute { }
}
