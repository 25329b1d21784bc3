/*
 * On start, tweens the assigned object's local position to Direction over Duration seconds, eased
 * by TweenType, passing RotationLoopType as the tween's loop type.
 */
using UnityEngine;

public class ObjectMove : MonoBehaviour
{
    
   
    
        
        public enum  LoopType 
        {
            Clamp,
            Count,
            Once,
            PingPong,
            LoopType,
        }
    [SerializeField] GameObject avatarRotate;
    public LoopType setLoopType = LoopType.Once;
    public bool local;      
    
    [SerializeField]
    private float RotationValue = 60.0f;
    [SerializeField]
    private float Duration = 5.0f;
    [SerializeField]
    private Vector3 Direction = new Vector3(0.0f, 0.0f, 1.0f);

    [SerializeField]
    private LeanTweenType TweenType = LeanTweenType.easeInCubic;
    [SerializeField]
    private LeanTweenType RotationLoopType = LeanTweenType.easeInCubic;

    public float Delay = 0.01f;
    // Start is called before the first frame update
    void Start()
    {
        
        // Direction is the target local position, not an offset: the default moves the object to
        // (0, 0, 1) in its parent's space.
        LeanTween.moveLocal (avatarRotate, Direction, Duration).setEase (TweenType).setLoopType(RotationLoopType);   
        
    }

}
