using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Holds the UI root that state UIs are placed under.
    /// </summary>
    public class CanvasManager : Manager
    {
        public GameObject canvas;
    }
}
