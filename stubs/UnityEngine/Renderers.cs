// Stand-in for the engine's sprites, renderers, particle effects and audio: state only, nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>The sprite's area in its texture, in pixels.</summary>
        public Rect rect { get; internal set; }

        /// <summary>The sprite's size in world units, 100 pixels a unit.</summary>
        internal Vector2 UnitSize => new Vector2(rect.width / 100, rect.height / 100);
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class Renderer : Component
    {
        public int sortingLayerID;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public SpriteDrawMode drawMode;
        [SerializeField] private Vector2 _size = Vector2.one;
        [SerializeField] private bool _sizeSet;

        /// <summary>The sprite's size in units until a size is set; a set size is kept (Sliced and Tiled draw at it).</summary>
        public Vector2 size
        {
            get => !_sizeSet && sprite != null ? sprite.UnitSize : _size;
            set { _size = value; _sizeSet = true; }
        }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] _positions = { Vector3.zero, new Vector3(0, 0, 1) };

        public int positionCount
        {
            get => _positions.Length;
            set => Array.Resize(ref _positions, value);
        }

        public Vector3 GetPosition(int index) => _positions[index];

        public void SetPosition(int index, Vector3 position) => _positions[index] = position;

        /// <summary>Sets the first positionCount points; the count itself stays.</summary>
        public void SetPositions(Vector3[] positions) =>
            Array.Copy(positions, _positions, Math.Min(_positions.Length, positions.Length));
    }

    public class ParticleSystem : Component
    {
        public float time;
        public bool isPlaying { get; private set; }

        private IEnumerable<ParticleSystem> Systems(bool withChildren) =>
            withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play(bool withChildren = true)
        {
            foreach (var s in Systems(withChildren))
                s.isPlaying = true;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var s in Systems(withChildren))
                s.isPlaying = false;
        }

        /// <summary>Fast-forwards by t seconds (from 0 when restart), then leaves the system paused.</summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (var s in Systems(withChildren))
            {
                if (restart)
                    s.time = 0;
                s.time += t;
                s.isPlaying = false;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
