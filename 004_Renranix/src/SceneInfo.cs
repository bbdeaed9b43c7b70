using System;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// The scene a synced ad spot belongs to.
    /// </summary>
    [Serializable]
    public struct SceneInfo
    {
        [SerializeField]
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
