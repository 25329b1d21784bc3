// Stand-ins for plug-ins the scripts call: ControlFreak2's CF2Input (answers from Input), the
// standard assets' AutoCam (follows its target) and ProtectCameraFromWallClip (enabled only), and
// bl_SceneLoader (loads the scene at once, with no loading screen).
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
    }
}

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : MonoBehaviour
    {
        public float moveSpeed = 3f;
        private Transform target;

        public void SetTarget(Transform newTransform) { target = newTransform; }

        void LateUpdate()
        {
            if (target == null) return;
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * moveSpeed);
            transform.rotation = target.rotation;
        }
    }

    public class ProtectCameraFromWallClip : MonoBehaviour { }
}

public class bl_SceneLoader : MonoBehaviour
{
    public void LoadLevel(string level) { SceneManager.LoadScene(level); }
}
