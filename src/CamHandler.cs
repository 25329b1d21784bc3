/*
 * Chooses and sets up one of several cameras for the player and cycles presets on the follow
 * camera. AssignCamTarget finds the player through GameAssets on the same object, activates the
 * Cams entry matching _cameraType and hands it the player transform; for the follow camera it also
 * applies the first preset. Each LateUpdate, the configured key read through ControlFreak2 steps
 * between the presets _cam01 and _cam02, which are copied into the controller on the main camera.
 * Cams must be ordered to match the CameraType values 0 to 4.
 */
using UnityEngine;

public class CamHandler : MonoBehaviour {

    public Mode mode;

    public enum CameraType
    {
        ARPGCAMERA = 0,
        UNITYCAMERA = 1,
        CINEMATICCAMERA = 2,
        SIMPLELOOKAT = 3,
        BIKECAMERA = 4
    }

    public GameObject _CINEMATICCAMERA;
    public KeyCode _camera = KeyCode.C;
    public currentCameraMode _cam01 = new currentCameraMode();
    public currentCameraMode _cam02 = new currentCameraMode();
    public CameraType _cameraType;
    public GameObject[] Cams;
    /// <summary>
    /// Starts empty so ChangeCamAngle can tell whether Start has filled it and fill it itself if
    /// not.
    /// </summary>
    cameraMode[] cameraModes = new cameraMode[0];
    public enum Mode { cam01, cam02 }
    public Transform mPlayer;
    public Transform CameraComposerTarget { get { return mPlayer; } set { mPlayer = value; } }

    public Transform _Player;

    private GameAssets _GameAssets;

    void Start()
    {
        cameraModes = new cameraMode[2] { _cam01, _cam02 };
        _GameAssets = GetComponent<GameAssets>();
    }

    void LateUpdate()
    {
        if (ControlFreak2.CF2Input.GetKeyDown(_camera))
        {
            NextCameraMode();
        }
    }

    public void AssignCamTarget()
    {
        _GameAssets = GetComponent<GameAssets>();
        _Player = _GameAssets.getPlayer().transform;

        switch (_cameraType)
        {
            case CameraType.ARPGCAMERA:
                Cams[0].SetActive(true);
                Cams[0].GetComponent<ARPGFollowCameraController>().target = GetComponent<GameAssets>().getPlayer().transform;
                Cams[0].GetComponent<ARPGFollowCameraController>().enabled = true;
                ChangeCamAngle();
            break;
            case CameraType.UNITYCAMERA:
                if (_GameAssets == null)
                {
                    _GameAssets = GetComponent<GameAssets>();
                }
                var target = _GameAssets.getPlayer().transform;
                Cams[1].GetComponent<UnityStandardAssets.Cameras.AutoCam>().SetTarget(target);
                Cams[1].GetComponent<UnityStandardAssets.Cameras.AutoCam>().enabled = true;
                Cams[1].GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().enabled = true;
                Cams[1].SetActive(true);
            break;
            case CameraType.CINEMATICCAMERA:
                Cams[2].SetActive(true);
            break;
            case CameraType.SIMPLELOOKAT:
                Cams[3].SetActive(true);
                Cams[3].GetComponent<LookAt>().target = _Player;
            break;
            case CameraType.BIKECAMERA:
                Cams[4].SetActive(true);
                Cams[4].GetComponent<BikeCamera>().target = _Player;
            break;
            default:
            Debug.Log("Camera not Configured");
            break;
        }


    }

    public void NextCameraMode()
    {
        Debug.Log("Camera Change");
        if (!this.enabled)
        {
            return;
        }else
        {
            if (_cameraType == CameraType.ARPGCAMERA)
            {
                // Steps the enum past its last member and wraps: from cam02, (int)mode becomes 2,
                // which equals the array length, so it goes back to cam01.
                mode = (Mode)((int)mode + 1);
                if ((int)mode >= cameraModes.Length)
                    mode = Mode.cam01;
                // Only the ARPGFollowCameraController on the camera tagged MainCamera is changed,
                // so that object must carry one.
                cameraModes[(int)mode].SetValue(Camera.main.GetComponent<ARPGFollowCameraController>());
            }
        }

    }

    public void ChangeCamAngle(int i = 0)
    {
        if(cameraModes.Length == 0)
        {
            cameraModes = new cameraMode[2] { _cam01, _cam02 };
        }
        // Defaults to preset 0 (_cam01); i must be 0 or 1.
        cameraModes[i].SetValue(Camera.main.GetComponent<ARPGFollowCameraController>());

    }

    /// <summary>
    /// Only the simple look-at camera shakes; other camera types ignore the call.
    /// </summary>
    public void shakeCamera()
    {
        switch (_cameraType)
        {
            case CameraType.SIMPLELOOKAT:
                Cams[3].GetComponent<CameraShake>().ShakeCamera(0.2f, 0.2f);
                break;

        }
    }


}
