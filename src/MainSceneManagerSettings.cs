/*
 * Declares a serializable holder for a string array, _Scenes, that Unity can store with the scene
 * manager.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

    [Serializable]
    public sealed class MainSceneManagerSettings
    {
        public string[] _Scenes;
    }
