// Stand-in for Unity's UI (UnityEngine.UI): images, texts, buttons and mesh effects, with no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        // Sprites carry no size here, so the image keeps its size.
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : MonoBehaviour
    {
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount => vertices.Count;

        public void AddVert(UIVertex vertex) => vertices.Add(vertex);

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(vertices);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];

        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => gameObject.activeInHierarchy;

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
