// Stand-in for the Unity engine (UnityEngine.Component): not Unity's code, only what the game calls.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject { get { return gameObjectValue; } }

        public Transform transform { get { return gameObjectValue.transform; } }

        public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }

        public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }

        public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }

        public Component GetComponent(Type type) { return gameObjectValue.GetComponent(type); }
    }
}
